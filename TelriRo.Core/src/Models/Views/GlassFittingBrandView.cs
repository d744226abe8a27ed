/*
 * Wraps a single nullable brand name as a view model.
 */
using TelriRo.Core.Models.Views.Base;

namespace TelriRo.Core.Models.Views
{
    public class GlassFittingBrandView : ViewModel
    {
        public string? Name { get; set; }
    }
}
