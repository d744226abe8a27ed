/*
 * Describes a general statement record. It holds the customer and employee it belongs to, a set of
 * optional per-service prices, a sale concept code, a date, and navigation references to the
 * related Customer and Employee. Four fields carry Required attributes whose error messages come
 * from SharedLocalizer.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Models
{
    public class StatementGeneral : DatabaseModel
    {
        /// <summary>
        /// The type is nullable so that a missing value reaches validation as null and fails
        /// Required with the localized message, rather than silently defaulting to 0.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required))]
        public int? CustomerId { get; set; }
        [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required))]
        public int? EmployeeId { get; set; }
        /// <summary>
        /// Each price is optional and has no validation, so null (no price given) stays distinct
        /// from 0.
        /// </summary>
        public float? SeamedEdgePrice { get; set; }
        public float? FlatEdgePrice { get; set; }
        public float? BevelEdgePrice { get; set; }
        public float? FrostedGlassPrice { get; set; }
        public float? DesignPrice { get; set; }
        public float? RoundedCornerPrice { get; set; }
        public float? DrillingPrice { get; set; }
        public float? PerforationPrice { get; set; }
        public float? ShapePrice { get; set; }
        public float? ProcessedPrice { get; set; }
        public float? LaminatePrice { get; set; }
        public float? DuoventPrice { get; set; }
        public float? GasPrice { get; set; }
        public float? SeparationPrice { get; set; }
        /// <summary>
        /// The sale concept is stored as an integer code, and this class does not define what the
        /// values mean.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required))]
        public int? SaleConcept { get; set; }
        [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required))]
        public DateTime? Date { get; set; }
        /* Navigation properties */
        public Customer? Customer { get; set; }
        public Employee? GEmployee { get; set; }
    }
}
