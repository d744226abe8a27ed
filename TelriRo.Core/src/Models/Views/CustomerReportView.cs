/*
 * Mutable report row pairing a name with a nullable total.
 */
using TelriRo.Core.Models.Views.Base;

namespace TelriRo.Core.Models.Views
{
    public class CustomerReportView : ViewModel
    {
        public string? Name
        {
            get;
            set;
        }

        public float? Total
        {
            get;
            set;
        }
    }
}
