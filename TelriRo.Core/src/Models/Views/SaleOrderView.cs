/*
 * Describes one sale order line as a table row: Display gives columns 0 to 6 their ModelLocalizer
 * keys, Format carries "c2" for Price and Subtotal, and every property is required.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Attributes;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Resources;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Models.Views
{
    public class SaleOrderView : ViewModel
    {
        [Display(Name = "Id_Label", ResourceType = typeof(ModelLocalizer), Order = 0)]
        public required string OrderId { get; set; }
        [Display(Name = "Specs_Label", ResourceType = typeof(ModelLocalizer), Order = 1)]
        public required string Specs { get; set; }
        [Display(Name = "Dimensions_Label", ResourceType = typeof(ModelLocalizer), Order = 2)]
        public required string Dimensions { get; set; }
        [Display(Name = "Concept_Label", ResourceType = typeof(ModelLocalizer), Order = 3)]
        public required string Concept { get; set; }
        [Display(Name = "Price_Label", ResourceType = typeof(ModelLocalizer), Order = 4)]
        [Format("c2")]
        public required float Price { get; set; }
        [Display(Name = "Quantity_Label", ResourceType = typeof(ModelLocalizer), Order = 5)]
        public required int Quantity { get; set; }
        /// <summary>
        /// Subtotal is set by the caller; the class does not compute it from Price and Quantity.
        /// </summary>
        [Display(Name = "Subtotal_Label", ResourceType = typeof(ModelLocalizer), Order = 6)]
        [Format("c2")]
        public required float Subtotal { get; set; }
        /// <summary>
        /// Model has no Display attribute, so it has no label or column order, unlike the six
        /// columns above it.
        /// </summary>
        public required ISaleOrderModel Model { get; set; }
    }
}
