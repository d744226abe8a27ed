/*
 * Delivery state of a glass fitting, undelivered or delivered, with localized labels.
 */
using System.ComponentModel.DataAnnotations;

namespace TelriRo.Core.Support.Enums;

using Resources = TelriRo.Core.Resources.Localization;

public enum GlassFittingDeliveryStatus
{
    /// <summary>
    /// Unset is -1 and carries no Display attribute, so it has no localized label.
    /// </summary>
    Unset = -1,

    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.GlassFittingDeliveryStatus_Undelivered_Text))]
    Undelivered = 0, // Sin Entregar

    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.GlassFittingDeliveryStatus_Delivered_Text))]
    Delivered = 1 // Entregado
}
