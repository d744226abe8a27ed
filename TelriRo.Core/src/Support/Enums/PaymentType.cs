/*
 * Lists payment methods, with localized captions for Unset through Account. Only Unset is numbered
 * explicitly, and the rest count on from it: Card is 0 (-1 plus 1) and Account is 7. Inserting a
 * member shifts every later value.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Support.Enums
{
    public enum PaymentType
    {
        [Display(ResourceType = typeof(SharedLocalizer), Name = nameof(SharedLocalizer.Unset_Text))]
        Unset = -1,

        /// <summary>
        /// Caption keys in this enum have no _Text suffix, unlike most other enums here.
        /// </summary>
        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.PaymentType_Card))]
        Card,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.PaymentType_Platform))]
        Platform,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.PaymentType_Cash))]
        Cash,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.PaymentType_WireTransfer))]
        WireTransfer,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.PaymentType_BankCheck))]
        BankCheck,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.PaymentType_Oxxo))]
        Oxxo,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.PaymentType_InFavor))]
        InFavor,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.PaymentType_Account))]
        Account,

        /// <summary>
        /// Left out of option lists (see ToEnumCollection).
        /// </summary>
        BankTransfer,
        /// <summary>
        /// Deposit follows BankTransfer (8) as 9 and, like it, has no DisplayAttribute.
        /// </summary>
        Deposit
    }
}
