/*
 * Pairs a previous order text with its changed text, both nullable.
 */
using TelriRo.Core.Models.Views.Base;

namespace TelriRo.Core.Models.Views
{
    public class OrdersChangedView : ViewModel
    {
        public string? PreviousOrder { get; set; }
        public string? OrderChanged { get; set; }
    }
}
