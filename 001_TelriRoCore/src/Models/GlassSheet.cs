using System.ComponentModel.DataAnnotations.Schema;
using TelriRo.Core.Models.Base;

namespace TelriRo.Core.Models;

/// <summary>
/// A whole glass sheet kept in stock. GlassType and Thickness are filled only when loaded; the ids
/// are what get saved.
/// </summary>
public class GlassSheet : DatabaseModel
{
    public int? GlassTypeId { get; set; }
    public GlassType? GlassType { get; set; }
    public int? ThicknessId { get; set; }
    public Thickness? Thickness { get; set; }
    public float? Width { get; set; }
    public float? Height { get; set; }
    public int? Stock { get; set; }
    public float? Price { get; set; }

    /// <summary>
    /// Display text only; Selector builds Specs from the type and thickness and Dimensions from
    /// width and height.
    /// </summary>
    [NotMapped]
    public string? Specs { get; set; }

    [NotMapped]
    public string? Dimensions { get; set; }
}
