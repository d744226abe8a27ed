/*
 * Records a payment made on a sale, linked by SaleId and to the selling employee. The Display and
 * Format attributes supply localized labels and formats: general date-time for Date and
 * two-decimal currency for amounts. MaxPaymentAllowed and EmployeeName are unmapped and filled in
 * memory for display.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using TelriRo.Core.Attributes;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Resources.Localization;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Models
{
    public class SaleTransaction : DatabaseModel
    {
        [Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.Date_Label))]
        [Format("g")]
        public DateTime Date { get; set; }

        [Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.PaymentType_Label))]
        [EnumDataType(typeof(PaymentType))]
        public PaymentType PaymentType { get; set; }

        /// <summary>
        /// Labelled with the advance-payment text; GroupName refers to a second localized resource.
        /// </summary>
        [Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.AdvancePayment_Text), GroupName = nameof(ModelLocalizer.AdvancePayment_Unavailable))]
        [Format("c2")]
        public float Total { get; set; }

        [Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.Seller_Label))]
        public int? EmployeeId { get; set; }

        public int? SaleId { get; set; }

        public Employee? Employee { get; set; }

        /// <summary>
        /// Not stored; shown under the balance label as the upper limit for a payment.
        /// </summary>
        [Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.Balance_Text))]
        [Format("c2")]
        [NotMapped]
        public float MaxPaymentAllowed { get; set; }

        [NotMapped]
        public string? EmployeeName { get; set; }
    }
}
