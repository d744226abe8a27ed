/*
 * Length units MM, CM and M, each with a long and a short localized label.
 */
using System.ComponentModel.DataAnnotations;

namespace TelriRo.Core.Support.Enums;

using Resources = TelriRo.Core.Resources.Localization;

public enum LinearMeasure
{
    /// <summary>
    /// Name and ShortName both hold property names on the enum localizer, so the long and short
    /// unit labels come from separate resource entries.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.LinearMeasure_MM_Text), ShortName = nameof(Resources.EnumLocalizer.LinearMeasure_MM_TextShort))]
    MM, // Milimetros

    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.LinearMeasure_CM_Text), ShortName = nameof(Resources.EnumLocalizer.LinearMeasure_CM_TextShort))]
    CM, // Centimetros

    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.LinearMeasure_M_Text), ShortName = nameof(Resources.EnumLocalizer.LinearMeasure_M_TextShort))]
    M // Metros
}
