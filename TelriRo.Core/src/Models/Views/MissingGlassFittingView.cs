/*
 * Carries one missing-fitting entry with date, key, name, supplier and quantity, each nullable and
 * unvalidated.
 */
using System;
using TelriRo.Core.Models.Views.Base;

namespace TelriRo.Core.Models.Views
{
    public class MissingGlassFittingView : ViewModel
    {
        public DateTime? Date { get; set; }
        public string? Key { get; set; }
        public string? Name { get; set; }
        public string? Supplier { get; set; }
        public int? Quantity { get; set; }
    }
}
