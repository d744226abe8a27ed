using System.ComponentModel.DataAnnotations;

using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Support.Enums;

/// <summary>
/// The filter dialog a grid column asks its host to open.
/// </summary>
public enum FilterDialogType
{
    [Display(Name = nameof(EnumLocalizer.DialogType_FilterDate_Title), Description = nameof(EnumLocalizer.DialogType_FilterDate_Description), ResourceType = typeof(EnumLocalizer))]
    Date
}
