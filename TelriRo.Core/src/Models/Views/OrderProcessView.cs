/*
 * Carries one order's process row, with note, date, priority, status, customer, concept and report
 * id, as nullable values with no labels or validation attributes.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Attributes;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Resources.Localization;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Models.Views
{
    public class OrderProcessView : ViewModel
    {
        public int? NoteId { get; set; }
        public DateTime? Date { get; set; }
        public int? Priority { get; set; }
        public int? Status { get; set; }
        public string? Customer { get; set; }
        public int? Concept { get; set; }
        public int? ReportId { get; set; }
    }
}
