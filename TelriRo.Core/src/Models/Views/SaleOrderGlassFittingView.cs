/*
 * Carries one fitting sale: Date, Customer, DeliveryType and DeliveryStatus are required, so
 * initializers must set them, while the sale number, book, annotation and delivery date may stay
 * null.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Attributes;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Resources.Localization;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Models.Views
{
    public class SaleOrderGlassFittingView : ViewModel
    {
        public string? SaleNumber { get; set; }
        public required DateTime Date { get; set; }
        public required string Customer { get; set; }
        public required GlassFittingDeliveryType DeliveryType { get; set; }
        public required GlassFittingDeliveryStatus DeliveryStatus { get; set; }
        public int? Book { get; set; }
        public string? GlassFittingAnnotation { get; set; }
        public DateTime? DeliveryDateGlassFitting { get; set; }
    }
}
