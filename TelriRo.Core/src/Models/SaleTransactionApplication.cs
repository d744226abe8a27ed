/*
 * Records that an employee applied a sale transaction on a date. Date, EmployeeId and
 * SaleTransactionId carry Required with the shared localized message. Because the two ids are
 * nullable ints, Required is what rejects an unset id. The unmapped view and name carry display
 * data only.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using TelriRo.Core.Attributes;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Models
{
    public class SaleTransactionApplication : DatabaseModel
    {
        [Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.Date_Label))]
        [Format("g"), Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required))]
        public DateTime Date { get; set; }

        [Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.Employee_Label))]
        [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required))]
        public int? EmployeeId { get; set; }

        [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required))]
        public int? SaleTransactionId { get; set; }

        public Employee? Employee { get; set; }

        /// <summary>
        /// Loaded separately for display, because EF does not map this property.
        /// </summary>
        [NotMapped]
        public SaleTransactionView? SaleTransactionView { get; set; }

        [NotMapped]
        public string? EmployeeName { get; set; }
    }
}
