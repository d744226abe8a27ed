/*
 * Carries one fitting's key, name, brand, supplier and price, all nullable, so a row may lack any
 * of them.
 */
using TelriRo.Core.Models.Views.Base;

namespace TelriRo.Core.Models.Views
{
    public class GlassFittingPriceView : ViewModel
    {
        public string? Key { get; set; }
        public string? Name { get; set; }
        public string? Brand { get; set; }
        public float? Price { get; set; }
        public string? Supplier { get; set; }
    }
}
