/*
 * Records one money movement: when it happened, how it was paid, the amount and free-text notes,
 * optionally linked to a customer and an employee. Because both ids are nullable, a transaction
 * can be saved without either party. The two name properties exist only in memory.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Attributes;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Resources.Localization;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Models
{
    public class AccountTransaction : DatabaseModel
    {
        #region Attributes
        [Display(ResourceType = typeof(ModelLocalizer), Name = "Date_Label")]
        [Format("g")]
        public DateTime Date { get; set; }

        [Display(ResourceType = typeof(ModelLocalizer), Name = "PaymentType_Label")]
        [EnumDataType(typeof(PaymentType))]
        public PaymentType PaymentType { get; set; }

        /// <summary>
        /// Format "c2" is the .NET currency pattern with two decimals, so the symbol and separators
        /// shown follow the current culture.
        /// </summary>
        [Display(ResourceType = typeof(ModelLocalizer), Name = "Total_Label")]
        [Format("c2")]
        public float Total { get; set; }

        [Display(ResourceType = typeof(ModelLocalizer), Name = "AnnotationsOptional_Text")]
        public string Annotations { get; set; }

        #endregion
        #region Navigation Properties
        [Display(ResourceType = typeof(ModelLocalizer), Name = "Customer_Label")]
        public int? CustomerId { get; set; }

        [Display(ResourceType = typeof(ModelLocalizer), Name = "Employee_Label")]
        public int? EmployeeId { get; set; }

        public Customer Customer { get; set; }
        public Employee Employee { get; set; }
        #endregion
        #region Not Mapped
        /// <summary>
        /// NotMapped keeps both names out of the table, so anything assigned here is not saved and
        /// is null after a plain load.
        /// </summary>
        [NotMapped]
        public string CustomerName { get; set; }
        [NotMapped]
        public string EmployeeName { get; set; }
        #endregion
    }
}
