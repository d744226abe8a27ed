using System.ComponentModel.DataAnnotations.Schema;
using TelriRo.Core.Models.Base;

namespace TelriRo.Core.Models;

/// <summary>
/// Specs, Dimensions and FullSpecs are display text filled per view and never stored.
/// </summary>
public class OrderGlassSheet : OrderModel
{
    public int Status { get; set; }
    public int GlassSheetId { get; set; }
    /// <summary>
    /// Filled only when loaded, and nulled again before the note is sent; GlassSheetId is the
    /// stored reference.
    /// </summary>
    public GlassSheet? GlassSheet { get; set; }
    // Agregadas
    [NotMapped]
    public string? Specs { get; set; }
    [NotMapped]
    public string? Dimensions { get; set; }
    [NotMapped]
    public string? FullSpecs { get; set; }
    /// <summary>
    /// Nothing sets this yet, so it stays false unless a caller sets it.
    /// </summary>
    [NotMapped]
    public bool CanBeChanged { get; set; }

    /// <summary>
    /// Same sheet, the key under which SalesControl merges sheet lines.
    /// </summary>
    public bool IsIdentical(OrderGlassSheet other) => GlassSheetId == other.GlassSheetId;
}
