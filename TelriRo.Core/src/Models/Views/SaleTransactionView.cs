/*
 * Describes one payment transaction as a table row: Display gives columns 1 to 8 their
 * ModelLocalizer keys, Format carries "g" for dates and "c2" for the amount, and EnumDataType lets
 * validation reject undefined TenantId, PaymentType or Status values.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Security.Cryptography;
using TelriRo.Core.Attributes;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Resources.Localization;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Models.Views
{
    public class SaleTransactionView : ViewModel
    {
        [Display(Name = "Date_Label", ResourceType = typeof(ModelLocalizer), Order = 1)]
        [Format("g")]
        public required DateTime Date { get; init; }
        [Display(Name = "TenantId_Label", ResourceType = typeof(ModelLocalizer), Order = 2)]
        [EnumDataType(typeof(TenantId))]
        public required TenantId TenantId { get; init; }
        [Display(Name = "TransactionCreatedBy_Text", ResourceType = typeof(ModelLocalizer), Order = 3)]
        public required string Employee { get; init; }
        [Display(Name = "PaymentType_Label", ResourceType = typeof(ModelLocalizer), Order = 4)]
        [EnumDataType(typeof(PaymentType))]
        public required PaymentType PaymentType { get; init; }
        [Display(Name = "Payment_Label", ResourceType = typeof(ModelLocalizer), Order = 5)]
        [Format("c2")]
        public required float Total { get; init; }
        [Display(Name = "Status_Text", ResourceType = typeof(ModelLocalizer), Order = 6)]
        [EnumDataType(typeof(SaleTransactionStatus))]
        public required SaleTransactionStatus Status { get; init; }
        /// <summary>
        /// ApplicationDate and ApplicationEmployee are optional, so a transaction can exist without
        /// them.
        /// </summary>
        [Display(Name = "ApplicationDate_Text", ResourceType = typeof(ModelLocalizer), Order = 7)]
        [Format("g")]
        public DateTime? ApplicationDate { get; init; }
        [Display(Name = "TransactionAppliedBy_Text", ResourceType = typeof(ModelLocalizer), Order = 8)]
        public string? ApplicationEmployee { get; init; }
        /// <summary>
        /// SaleId carries no Display attribute, so it has no label or column, and is init-only like
        /// the members above.
        /// </summary>
        public int SaleId { get; init; }

        /// <summary>
        /// SaleView is the one settable property and is NotMapped, so the entity mapping never
        /// fills it; it stays null until a caller assigns it.
        /// </summary>
        [NotMapped]
        public SaleView SaleView { get; set; }
    }
}
