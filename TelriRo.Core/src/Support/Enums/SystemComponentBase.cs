namespace TelriRo.Core.Support.Enums;

/// <summary>
/// The panel of a layout that a component sits on.
/// </summary>
public enum SystemComponentBase
{
    Left,
    Middle,
    Right,
    MiddleLeft,
    MiddleRight,
    Top,
    Down,
    UpperRight,
    Upperleft
}
