/*
 * Two delivery levels with localized names and explicit values, Normal 0 and High 1, so
 * default(SaleDeliveryType) is Normal.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Support.Enums
{
    public enum SaleDeliveryType
    {
        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SaleDeliveryType_Normal_Text))]
        Normal = 0,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SaleDeliveryType_High_Text))]
        High = 1
    }
}
