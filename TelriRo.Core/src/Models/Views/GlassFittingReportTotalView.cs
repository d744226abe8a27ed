/*
 * Holds one total; required forces initializers to set Sum, though null is allowed.
 */
using TelriRo.Core.Models.Views.Base;

namespace TelriRo.Core.Models.Views
{
    public class GlassFittingReportTotalView : ViewModel
    {
        public required int? Sum { get; set; }
    }
}
