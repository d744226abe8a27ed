/*
 * Validation steps for a measure; All is 0 and the other steps follow.
 */
namespace TelriRo.Core.Support.Enums;

public enum MeasureValidatorType
{
    All,
    GlassTypeThickness,
    GlassMeasures,
    FrostedGlass,
    Extras,
    GlassDesign,
    Drilling,
    Perforation,
    Quantity,
    Price,
    Adjustment
}
