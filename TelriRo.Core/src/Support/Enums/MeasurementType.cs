/*
 * Whether measures are given as a gap or as the finished size, each with a localized label.
 */
using System.ComponentModel.DataAnnotations;

namespace TelriRo.Core.Support.Enums;

using Resources = TelriRo.Core.Resources.Localization;

public enum MeasurementType
{
    /// <summary>
    /// Gap is 0 and Finished is 1 by declaration order.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.MeasurementType_Gap_Text))]
    Gap, // "Holgura"

    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.MeasurementType_Finished_Text))]
    Finished // "Tamaño Final"
}
