using System.ComponentModel.DataAnnotations.Schema;
using TelriRo.Core.Models.Base;

namespace TelriRo.Core.Models;

/// <summary>
/// A glass type in one thickness, with its cut-to-size price. GlassType and Thickness are filled
/// only when loaded; the ids are what get saved.
/// </summary>
public class GlassSpecs : DatabaseModel
{
    public float? Price { get; set; }
    public int? GlassTypeId { get; set; }
    public GlassType? GlassType { get; set; }
    public int? ThicknessId { get; set; }
    public Thickness? Thickness { get; set; }

    /// <summary>
    /// Display text only; Selector builds it from the type name and thickness.
    /// </summary>
    [NotMapped]
    public string? Specs { get; set; }
}
