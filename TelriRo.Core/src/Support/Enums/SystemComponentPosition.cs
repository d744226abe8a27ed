namespace TelriRo.Core.Support.Enums;

/// <summary>
/// Where on its panel a component sits.
/// </summary>
public enum SystemComponentPosition
{
    Start,
    End,
    Top,
    Bottom,
    Derecha,
    Down,
    Izquierda,
    Left,
    MIDDLE,
    Right,
    TOP,
    Up
}
