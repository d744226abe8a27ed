using System.ComponentModel.DataAnnotations;
using Resources = TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Support.Enums;

public enum HighlighterColor
{
    // Do not sort; IDs correspond with database fields

    // Computed (default):
    Base = 0,

    // 1. Manual:
    Blue = 1, // Blue
    /// <summary>
    /// The trailing comments give only the base hue, and LightBlue through LightYellow repeat those
    /// hues for imported rows.
    /// </summary>
    Green = 2, // Green
    Orange = 3, // Orange
    Purple = 4, // Purple
    Red = 5, // Red
    Yellow = 6, // Yellow

    // 2. Imported:
    LightBlue = 7, // Blue
    /// <summary>
    /// Each imported colour is its manual counterpart plus 6, e.g. Green 2 becomes LightGreen 8.
    /// </summary>
    LightGreen = 8, // Green
    LightOrange = 9, // Orange
    LightPurple = 10, // Purple
    LightRed = 11, // Red
    LightYellow = 12, // Yellow

    // 3. Settings default:
    MediumGray = 13,

    // 4. Glass design:
    Pink = 14
}
