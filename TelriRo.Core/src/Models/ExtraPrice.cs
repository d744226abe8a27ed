/*
 * Holds optional pricing values for a Thickness number, such as minimum prices per edge finish and
 * drilling, separation and gas charges. Every field is nullable, and none carries validation or
 * display attributes.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Models.Base;

namespace TelriRo.Core.Models;

public class ExtraPrice : DatabaseModel
{
    public int? Thickness { get; set; }
    public float? MinimumTemperedPrice { get; set; }
    public float? MinimumFlatEdgePrice { get; set; }
    public float? MinimumSeamedEdgePrice { get; set; }
    public float? MinimumBasePrice { get; set; }
    public float? Laminate { get; set; }
    public float? Duovent { get; set; }
    public float? DrillingPrice { get; set; }
    public int? DrillingType { get; set; }
    public int? Separation { get; set; }
    public float? SeparationPrice { get; set; }
    public float? GasPrice { get; set; }

}
