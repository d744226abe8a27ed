using TelriRo.Core.Models.Base;

namespace TelriRo.Core.Models;

/// <summary>
/// A glass fitting (hinge, handle, clip, ...) kept in stock. It sells at PriceWithGlass when the
/// glass is sold with it, otherwise at PriceWithoutGlass. Picture is the address of its image.
/// </summary>
public class GlassFitting : DatabaseModel
{
    public string? Key { get; set; }
    public string? Name { get; set; }
    public float? PriceWithGlass { get; set; }
    public float? PriceWithoutGlass { get; set; }
    public int? Stock { get; set; }
    public int? Minimum { get; set; }
    public string? Picture { get; set; }
    public float? Cost { get; set; }
    public bool InCost { get; set; }
    public int? GlassFittingBrandId { get; set; }
    public GlassFittingBrand? GlassFittingBrand { get; set; }
    public int? GlassFittingColorId { get; set; }
    public GlassFittingColor? GlassFittingColor { get; set; }
}
