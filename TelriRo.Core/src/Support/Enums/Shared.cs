using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Support.Enums;

/// <summary>
/// Texts shared by many values: whether something applies, and whether a row is active.
/// </summary>
public enum Shared
{
    [Display(ResourceType = typeof(SharedLocalizer), Name = nameof(SharedLocalizer.NotApplicable_Text))]
    NotApplicable,

    [Display(ResourceType = typeof(SharedLocalizer), Name = nameof(SharedLocalizer.Applicable_Text))]
    Applicable,

    [Display(ResourceType = typeof(SharedLocalizer), Name = nameof(SharedLocalizer.Active_Text))]
    Active,

    [Display(ResourceType = typeof(SharedLocalizer), Name = nameof(SharedLocalizer.Inactive_text))]
    Inactive
}
