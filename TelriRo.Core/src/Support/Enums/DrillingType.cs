/*
 * Drilling choices clip, hinge or other, each labelled by a Display attribute whose Name names a
 * property of the enum localizer.
 */
using System.ComponentModel.DataAnnotations;

namespace TelriRo.Core.Support.Enums;

using Resources = TelriRo.Core.Resources.Localization;

/// <summary>
/// Type of perforation and orientation.
/// </summary>
public enum DrillingType
{
    /// <summary>
    /// Clip is 0, Hinge 1 and Other 2 by declaration order, so reordering changes their numeric
    /// values.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DrillingType_Clip_Text))]
    Clip, // "Clip"

    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DrillingType_Hinge_Text))]
    Hinge, // "E. pasador"

    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DrillingType_Other_Text))]
    Other // "Otros"
}
