/*
 * Verification state with localized names. Explicit values make Unverified 0, so a field left at
 * its default reads Unverified.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Support.Enums
{
    public enum SaleTransactionStatus
    {
        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SaleTransactionStatus_Unverified_Text))]
        Unverified = 0,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SaleTransactionStatus_Verified_Text))]
        Verified = 1
    }
}
