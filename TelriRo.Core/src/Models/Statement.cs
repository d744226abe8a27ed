/*
 * Describes a dated money entry with a concept, a payment type, a total, optional annotations and
 * the cashier employee, with localized labels for forms and tables. EmployeeName is unmapped and
 * filled for display.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using TelriRo.Core.Attributes;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Resources.Localization;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Models
{
    public class Statement : DatabaseModel
    {
        [Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.Date_Label))]
        [Format("g")]
        public DateTime? Date { get; set; }

        /// <summary>
        /// Stored as an int, yet EnumDataType checks it against StatementConcept: an integer that
        /// is not defined in that enum fails validation, while null passes.
        /// </summary>
        [Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.Concept_Label))]
        [EnumDataType(typeof(StatementConcept))]
        public int? Concept { get; set; }

        [Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.PaymentType_Label))]
        [EnumDataType(typeof(PaymentType))]
        public PaymentType PaymentType { get; set; }

        [Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.Total_Label))]
        public float? Total { get; set; }

        [Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.AnnotationsOptional_Text))]
        public string? Annotations { get; set; }

        [Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.Cashier_Text))]
        public int? EmployeeId { get; set; }

        public Employee? Employee { get; set; }

        [NotMapped]
        public string? EmployeeName { get; set; }
    }
}
