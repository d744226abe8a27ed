/*
 * Carries one cut-to-size order line with its glass, edge, drilling and status data, plus a string
 * indexer that reads any public property by name through reflection. OrderCutToSizeStatusView is a
 * slimmer pair of Id and Status that neither derives from ViewModel nor has the indexer.
 */
using System.Reflection;
using TelriRo.Core.Models.Views.Base;

namespace TelriRo.Core.Models.Views
{
    public class OrderCutToSizeDetailsView : IOrderDetailsView
    {
        /// <summary>
        /// GetProperty is case-sensitive and returns null for an unknown name, which ?. turns into
        /// a null result instead of an exception; value types come back boxed, so this["Width"]
        /// yields null while Width is unset and a boxed float once it holds 1.5f.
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
        public float? Width { get; set; }
        public float? Height { get; set; }
        public bool SeamedEdge { get; set; }
        public int? FlatType { get; set; }
        public bool FlatEdge { get; set; }
        public int? BevelEdgeType { get; set; }
        public int? BevelEdgeProcess { get; set; }
        public int? FrostedGlassType { get; set; }
        public int? FrostedGlassSide { get; set; }
        public bool Design { get; set; }
        public int? CornerType { get; set; }
        public int? CornerNumber { get; set; }
        public int? DrillingType { get; set; }
        public int? DrillingNumber { get; set; }
        public string? PerforationType { get; set; }
        public int? PerforationNumber { get; set; }
        public bool ShapePrice { get; set; }
        public bool Processed { get; set; }
        public bool Laminate { get; set; }
        public bool Duovent { get; set; }
        public bool Gas { get; set; }
        public int? Quantity { get; set; }
        public int? Concept { get; set; }
        public int? Status { get; set; }
        public bool IsActive { get; set; }
        public bool NoteActive { get; set; }
    }

    public class OrderCutToSizeStatusView
    {
        public int Id { get; set; }
        public int? Status { get; set; }
    }
}
