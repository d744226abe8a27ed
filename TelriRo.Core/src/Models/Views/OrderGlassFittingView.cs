/*
 * Carries one fitting order with its note, customer and delivery data; DeliveryType is a
 * non-nullable GlassFittingDeliveryType, so an unset value is the enum's zero value, while
 * DeliveryStatus stays a nullable integer.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Resources.Localization;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Models.Views
{
    public class OrderGlassFittingView : ViewModel
    {
        public string? NoteNumber { get; set; }
        public DateTime? Date { get; set; }
        public string? Customer { get; set; }
        public GlassFittingDeliveryType DeliveryType { get; set; }
        public int? DeliveryStatus { get; set; }
        public int? Book { get; set; }
        public string? GlassFittingAnnotation { get; set; }
        public DateTime? DeliveryDateGlassFitting { get; set; }
    }
}
