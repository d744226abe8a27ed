/*
 * Carries one glass sheet order line and exposes a string indexer that reads any public property
 * by name through reflection.
 */
using System.Reflection;
using TelriRo.Core.Models.Views.Base;

namespace TelriRo.Core.Models.Views
{
    public class OrderGlassSheetDetailsView : IOrderDetailsView
    {
        /// <summary>
        /// An unknown or differently cased property name yields null rather than throwing.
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
        public int? Quantity { get; set; }
        public int? Concept { get; set; }
        public int? Status { get; set; }
        public bool IsActive { get; set; }
        public bool NoteActive { get; set; }
    }
}
