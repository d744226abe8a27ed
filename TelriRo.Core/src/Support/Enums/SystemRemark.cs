namespace TelriRo.Core.Support.Enums;

/// <summary>
/// A note shown on a system drawing; None shows nothing.
/// </summary>
public enum SystemRemark
{
    None,
    Fixed
}
