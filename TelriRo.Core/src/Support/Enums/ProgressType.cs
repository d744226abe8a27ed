/*
 * Lists progress kinds, each with two localized texts. DisplayAttribute Name points at a _Title
 * key and Description at a _Content key, both read from EnumLocalizer through GetName and
 * GetDescription. Unknown is fixed at -1, so Generator takes 0 and default(ProgressType) is
 * Generator, not Unknown.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Support.Enums
{
    public enum ProgressType
    {
        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.ProgressType_Unknown_Title), Description = nameof(EnumLocalizer.ProgressType_Unknown_Content))]
        Unknown = -1,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.ProgressType_Generator_Title), Description = nameof(EnumLocalizer.ProgressType_Generator_Content))]
        Generator,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.ProgressType_Getter_Title), Description = nameof(EnumLocalizer.ProgressType_Getter_Content))]
        Getter,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.ProgressType_Setter_Title), Description = nameof(EnumLocalizer.ProgressType_Setter_Content))]
        Setter,

        /// <summary>
        /// SystemGenerator is 3, after Getter 1 and Setter 2.
        /// </summary>
        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.ProgressType_SystemGenerator_Title), Description = nameof(EnumLocalizer.ProgressType_SystemGenerator_Content))]
        SystemGenerator
    }
}
