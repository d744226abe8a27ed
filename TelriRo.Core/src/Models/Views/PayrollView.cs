/*
 * Holds one employee's payroll row: salary, the period's start and end, and a total.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Resources;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Models.Views
{
    public class PayrollView : ViewModel
    {
        public string Employee { get; set; }
        public float Salary { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        /// <summary>
        /// Total is a plain settable value; this class does not compute it from Salary or the
        /// dates.
        /// </summary>
        public float Total { get; set; }

        /// <summary>
        /// Display text only; Selector shows the start and end dates.
        /// </summary>
        [NotMapped]
        public string? Period { get; set; }
    }
}
