namespace TelriRo.Core.Support.Enums;

/// <summary>
/// Where along its panel edge a component sits: the edge is split into 20 steps and the
/// component is centred on step (value + 1), so P0 is the first step and P18 the last.
/// </summary>
public enum SystemComponentPositionPercent
{
    P0,
    P1,
    P2,
    P3,
    P4,
    P5,
    P6,
    P7,
    P8,
    P9,
    P10,
    P11,
    P12,
    P13,
    P14,
    P15,
    P16,
    P17,
    P18
}
