/*
 * Download file format, document or spreadsheet, with localized display labels.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Support.Enums;

using Resources = TelriRo.Core.Resources.Localization;

public enum DownloadType
{
    /// <summary>
    /// At -1, outside the real choices, so Document is 0 and Spreadsheet is 1; it is labelled with
    /// the shared unset text.
    /// </summary>
    [Display(ResourceType = typeof(SharedLocalizer), Name = nameof(SharedLocalizer.Unset_Text))]
    Unset = -1,

    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DownloadType_Document))]
    Document,

    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DownloadType_Spreadsheet))]
    Spreadsheet
}
