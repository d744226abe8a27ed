/*
 * Download layout, grid or page, with localized labels from resource classes.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Support.Enums;

using Resources = TelriRo.Core.Resources.Localization;

public enum DownloadMode
{
    /// <summary>
    /// Set to -1 so Grid and Page keep the values 0 and 1; its label is the shared unset text.
    /// </summary>
    [Display(ResourceType = typeof(SharedLocalizer), Name = nameof(SharedLocalizer.Unset_Text))]
    Unset = -1,

    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DownloadMode_Grid))]
    Grid,

    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DownloadMode_Page))]
    Page
}
