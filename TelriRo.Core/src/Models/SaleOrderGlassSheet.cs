/*
 * One glass-sheet line of a sale, linked to a GlassSheet by id with an integer status. Specs and
 * Dimensions are display strings that are never stored.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Models;

public class SaleOrderGlassSheet : SaleOrderModel
{
    public int Status { get; set; }
    public int GlassSheetId { get; set; }
    public GlassSheet GlassSheet { get; set; } = null!;
    // Agregadas
    [NotMapped]
    public string? Specs { get; set; }
    [NotMapped]
    public string? Dimensions { get; set; }
}
