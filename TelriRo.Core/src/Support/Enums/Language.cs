/*
 * Interface languages with localized names; English is 0 and Spanish is 1.
 */
using System.ComponentModel.DataAnnotations;

namespace TelriRo.Core.Support.Enums;

using Resources = TelriRo.Core.Resources.Localization;

public enum Language
{
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.Language_EnglishUs))]
    English,

    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.Language_SpanishMx))]
    Spanish,

    /// <summary>
    /// Unset is -1 and has no Display attribute, so it has no localized name.
    /// </summary>
    Unset = -1
}
