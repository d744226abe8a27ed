/*
 * Describes one note as a table row: Display gives each column its ModelLocalizer key and order,
 * and Format carries "d" for the date and "c2" for money.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Attributes;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Resources.Localization;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Models.Views
{
    public class NoteView : ViewModel
    {
        [Display(Name = "NoteNumber", ResourceType = typeof(ModelLocalizer), Order = 1)]
        public string? NoteNumber { get; set; }
        [Display(Name = "Date_Label", ResourceType = typeof(ModelLocalizer), Order = 2)]
        [Format("d")]
        public DateTime? Date { get; set; }
        [Display(Name = "CustomerSearch_Label", ResourceType = typeof(ModelLocalizer), Order = 3)]
        public string? Customer { get; set; }
        /// <summary>
        /// Process is required, so every initializer must set it, while every other property may be
        /// left unset.
        /// </summary>
        [Display(Name = "ProcessOrder", ResourceType = typeof(ModelLocalizer), Order = 4)]
        [EnumDataType(typeof(StatementConcept))]
        public required OrderStatus Process { get; set; }
        [Display(Name = "Total_Label", ResourceType = typeof(ModelLocalizer), Order = 5)]
        [Format("c2")]
        public float? Total { get; set; }
        [Display(Name = "Balance_Text", ResourceType = typeof(ModelLocalizer), Order = 6)]
        [Format("c2")]
        public float? Balance { get; set; }
        /// <summary>
        /// Order 98 puts the Quotation flag after the numbered columns 1 to 6 when columns are
        /// sorted by Order.
        /// </summary>
        [Display(Name = "Quotation", ResourceType = typeof(ModelLocalizer), Order = 98)]
        public bool Quotation { get; set; }
    }
}
