/*
 * How a glass fitting is delivered, immediately or set aside, with localized labels.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Support.Enums;

using Resources = TelriRo.Core.Resources.Localization;

public enum GlassFittingDeliveryType
{
    /// <summary>
    /// Unset is -1 and uses the shared unset text, while Immediate and SetAside are pinned at 0 and
    /// 1.
    /// </summary>
    [Display(ResourceType = typeof(SharedLocalizer), Name = nameof(SharedLocalizer.Unset_Text))]
    Unset = -1,

    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.GlassFittingDeliveryType_Immediate))]
    Immediate = 0, // Inmediato

    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.GlassFittingDeliveryType_SetAside))]
    SetAside = 1, // Apartado
};
