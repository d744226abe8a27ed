using TelriRo.Core.Models.Base;

namespace TelriRo.Core.Models;

/// <summary>
/// What a supplier charges for a glass fitting.
/// </summary>
public class GlassFittingPrice : DatabaseModel
{
    public int? GlassFittingId { get; set; }
    public GlassFitting? GlassFitting { get; set; }
    public float? Price { get; set; }
    public int? SupplierId { get; set; }
    public Supplier? Supplier { get; set; }
}
