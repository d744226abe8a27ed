/*
 * Separates quotations from sales with localized names. Unset is -1 with its caption from
 * SharedLocalizer, so Quotation is 0 and is the default.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Support.Enums

{
    public enum SaleType
    {
        [Display(ResourceType = typeof(SharedLocalizer), Name = nameof(SharedLocalizer.Unset_Text))]
        Unset = -1,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SaleType_Quotation))]
        Quotation,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SaleType_Sale))]
        Sale
    }
}
