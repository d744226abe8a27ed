using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Resources;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Models.Views
{
    public class PayrollPeriodView : ViewModel
    {
        /// <summary>
        /// Non-nullable, so an unset date reads as DateTime.MinValue, not null.
        /// </summary>
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Display text only; Selector shows the start and end dates.
        /// </summary>
        [NotMapped]
        public string? Period { get; set; }
    }
}
