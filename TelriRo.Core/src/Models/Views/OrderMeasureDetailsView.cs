/*
 * Carries one measured order line: fixed, door, overall and extra widths and heights, finishing
 * options, a system model id and status, all readable by name through the reflection-based string
 * indexer.
 */
using System.Reflection;
using TelriRo.Core.Models.Views.Base;

namespace TelriRo.Core.Models.Views
{
    public class OrderMeasureDetailsView : IOrderDetailsView
    {
        /// <summary>
        /// The indexer resolves the name on each call with GetProperty, returning null for names
        /// that match no public property and boxing value-type results.
        /// </summary>
        public object this[string property] => GetType()
                   .GetProperty(property)
                   ?.GetValue(this, null);
        public int Id { get; set; }
        public int? NoteId { get; set; }
        public string? Customer { get; set; }
        public int? Priority { get; set; }
        public DateTime? PriorityDate { get; set; }
        public string? GlassType { get; set; }
        public string? Thickness { get; set; }
        /// <summary>
        /// All eight size fields are nullable floats; nothing here derives Width or Height from the
        /// fixed, door or extra values.
        /// </summary>
        public float? FixedWidth { get; set; }
        public float? FixedHeight { get; set; }
        public float? DoorWidth { get; set; }
        public float? DoorHeight { get; set; }
        public float? Width { get; set; }
        public float? Height { get; set; }
        public float? ExtraWidth { get; set; }
        public float? ExtraHeight { get; set; }
        public int? MeasureType { get; set; }
        public int? FrostedGlassType { get; set; }
        public int? FrostedGlassSide { get; set; }
        public bool Design { get; set; }
        public int? DrillingNumber { get; set; }
        public int? DrillingType { get; set; }
        public int? PerforationNumber { get; set; }
        public string? PerforationType { get; set; }
        public int? OverlapType { get; set; }
        public int? SystemModelId { get; set; }
        public int? Quantity { get; set; }
        public int? Concept { get; set; }
        public int? Status { get; set; }
        public bool IsActive { get; set; }
        public bool NoteActive { get; set; }
    }
}
