namespace TelriRo.Core.Support.Enums;

/// <summary>
/// The flat edge of a cut-to-size line: ground (0) or slate (1), as the template without
/// tempering sets 1.
/// </summary>
public enum FlatType
{
    Grinding,
    Slate
}
