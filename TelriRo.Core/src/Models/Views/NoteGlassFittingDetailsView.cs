/*
 * Carries a note's header values with its fitting orders; DeliveryType and DeliveryStatus are
 * plain nullable integers here rather than enums.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Attributes;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Resources.Localization;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Models.Views
{
    public class NoteGlassFittingDetailsView : ViewModel
    {
        public string? NoteNumber { get; set; }
        public DateTime? Date { get; set; }
        public string? Customer { get; set; }
        public string? Employee { get; set; }
        public int? DeliveryType { get; set; }
        public int? DeliveryStatus { get; set; }
        public int? Book { get; set; }
        /// <summary>
        /// GlassFittingOrders has no initializer, so it stays null until a caller assigns a list.
        /// </summary>
        public List<OrderGlassFitting> GlassFittingOrders { get; set; }
    }
}
