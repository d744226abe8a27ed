/*
 * A read-only row for listing account transactions, whose required members must all be set at
 * creation and cannot change afterwards. Display Order fixes the column sequence regardless of
 * declaration order: Date 1, Customer 2, Employee 3, PaymentType 4, Total 5, Annotations 6. Total
 * is formatted as currency with two decimals.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Attributes;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Resources.Localization;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Models.Views
{
	public class AccountTransactionView : ViewModel
	{
        [Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.Date_Label), Order = 1)]
        [Format("g")]
        public required DateTime Date
        {
            get;
            init;
        }

        [Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.PaymentType_Label), Order = 4)]
        [EnumDataType(typeof(PaymentType))]
        public required PaymentType PaymentType
        {
            get;
            init;
        }

        [Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.Total_Label), Order = 5)]
        [Format("c2")]
        public required float Total
        {
            get;
            init;
        }

        [Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.Annotations_Label), Order = 6)]
        public string? Annotations
        {
            get;
            init;
        }

        /// <summary>
        /// Holds the customer as display text rather than an id, so the row needs no further
        /// lookups.
        /// </summary>
        [Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.Customer_Label), Order = 2)]
        public required string Customer { get; init; }

        [Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.Employee_Label), Order = 3)]
        public required string Employee { get; init; }
	}
}
