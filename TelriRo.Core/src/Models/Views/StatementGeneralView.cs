/*
 * Mirrors the StatementGeneral fields for display, without navigation properties or validation
 * attributes.
 */
using System;
using TelriRo.Core.Models.Views.Base;

namespace TelriRo.Core.Models.Views
{
    public class StatementGeneralView : ViewModel
    {
        /// <summary>
        /// Unlike the entity, customer and employee are text here rather than int keys, so values
        /// must be converted when mapping between the two types.
        /// </summary>
        public string? CustomerId { get; set; }
        public string? EmployeeId { get; set; }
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
        /// The sale concept stays an integer code, matching the entity.
        /// </summary>
        public int? SaleConcept { get; set; }
        public DateTime? Date { get; set; }
    }
}
