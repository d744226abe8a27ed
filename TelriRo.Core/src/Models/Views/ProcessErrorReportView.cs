/*
 * Records one process error with date, order id, employee, process, annotations and concept, all
 * nullable, so any field can be missing from a row.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Attributes;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Resources.Localization;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Models.Views
{
    public class ProcessErrorReportView : ViewModel
    {
        public DateTime? Date { get; set; }
        public int? OrderId { get; set; }
        public string? Employee { get; set; }
        public int? Process { get; set; }
        public string? Annotations { get; set; }
        public int? Concept { get; set; }
    }
}
