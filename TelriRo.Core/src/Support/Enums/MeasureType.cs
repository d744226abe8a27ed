/*
 * Measure kinds; Free and Ceiling get localized labels from the enum localizer.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Support.Enums;

public enum MeasureType
{
    [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.MeasureType_Free_Text))]
    Free, // "Libres"

    [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.MeasureType_Ceiling_Text))]
    Ceiling, // "Cielo"

    /// <summary>
    /// Unit has no Display attribute, so it has no localized label.
    /// </summary>
    Unit
}
