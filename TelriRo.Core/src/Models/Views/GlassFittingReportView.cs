/*
 * Describes one line of a fitting sales report; Display supplies each column's localizer key,
 * Order sorts the columns, and Format attributes carry .NET format strings for the date and money
 * columns.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Attributes;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Resources;
using TelriRo.Core.Resources.Localization;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Models.Views
{
    public class GlassFittingReportView : ViewModel
    {
        [Display(Name = "NoteNumber", ResourceType = typeof(ModelLocalizer), Order = 1)]
        public int? NoteNumber { get; set; }
        /// <summary>
        /// "d" is the standard short-date format string; Date is non-nullable, so an unset value
        /// stays DateTime.MinValue.
        /// </summary>
        [Display(Name = "Date_Label", ResourceType = typeof(ModelLocalizer), Order = 2)]
        [Format("d")]
        public DateTime Date { get; set; }
        [Display(Name = "Customer_Label", ResourceType = typeof(ModelLocalizer), Order = 3)]
        public string? Customer { get; set; }
        /// <summary>
        /// Quantity, Name, PriceType and Price all share the SharedLocalizer key Unset_Text rather
        /// than a ModelLocalizer label.
        /// </summary>
        [Display(Name = "Unset_Text", ResourceType = typeof(SharedLocalizer), Order = 4)]
        public int? Quantity { get; set; }
        [Display(Name = "Key_Label", ResourceType = typeof(ModelLocalizer), Order = 5)]
        public string? Key { get; set; }
        [Display(Name = "Unset_Text", ResourceType = typeof(SharedLocalizer), Order = 6)]
        public string? Name { get; set; }
        [Display(Name = "Unset_Text", ResourceType = typeof(SharedLocalizer), Order = 7)]
        public GlassFittingPriceType PriceType { get; set; }
        /// <summary>
        /// "c2" is the standard currency format with two decimals; Order jumps from 7 to 10 here,
        /// which only affects sorting.
        /// </summary>
        [Display(Name = "Unset_Text", ResourceType = typeof(SharedLocalizer), Order = 10)]
        [Format("c2")]
        public float? Price { get; set; }
        [Display(Name = "Total_Label", ResourceType = typeof(ModelLocalizer), Order = 11)]
        [Format("c2")]
        public float? Total { get; set; }
        [Display(Name = "Seller_Label", ResourceType = typeof(ModelLocalizer), Order = 12)]
        public string? Employee { get; set; }
    }
}
