/*
 * Holds a price row with two width and height pairs and paired glass, kit and price amounts. The
 * row is keyed by system type, colors and a Torino type, and every field is optional.
 */
using TelriRo.Core.Models.Base;

namespace TelriRo.Core.Models;

public class PriceWithKit : DatabaseModel
{
    public int? Width1 { get; set; }
    public int? Width2 { get; set; }
    public int? Height1 { get; set; }
    public int? Height2 { get; set; }
    public float? Glass1 { get; set; }
    public float? Glass2 { get; set; }
    public float? Kit1 { get; set; }
    public float? Kit2 { get; set; }
    public float? Price1 { get; set; }
    public float? Price2 { get; set; }
    public int? SystemType { get; set; }
    public string? Colors { get; set; }
    public int? TorinoType { get; set; }
}
