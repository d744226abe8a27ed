using System.ComponentModel.DataAnnotations.Schema;
using TelriRo.Core.Models.Base;

namespace TelriRo.Core.Models;

/// <summary>
/// Cut-to-size line of a note. Enum-backed members (Concept, Status, PriceType, BevelEdgeType,
/// FrostedGlassSide, DrillingType, LinearMeasure and the like) are plain ints here, unlike on
/// SaleOrderCutToSize; callers convert them with To&lt;TEnum&gt;() and ToInt().
/// </summary>
public class OrderCutToSize : OrderModel
{
    public float? Width { get; set; }
    public float? Height { get; set; }
    /// <summary>
    /// The LinearMeasure unit that Width and Height are given in.
    /// </summary>
    public int LinearMeasure { get; set; }
    public bool SeamedEdge { get; set; }
    public int? FlatType { get; set; }
    public bool FlatEdge { get; set; }
    public int? BevelEdgeType { get; set; }
    public int? BevelEdgeProcess { get; set; }
    public float? BevelEdgePrice { get; set; }
    public int? FrostedGlassType { get; set; }
    public int? FrostedGlassSide { get; set; }
    public float? FrostedGlassPrice { get; set; }
    public float? MeterDesignPrice { get; set; }
    public float? TotalDesignPrice { get; set; }
    public int? DesignSide { get; set; }
    public int? RoundedCornerType { get; set; }
    public int? RoundedCornerTotal { get; set; }
    public int? DrillingType { get; set; }
    public int? DrillingNumber { get; set; }
    public float? DrillingPrice { get; set; }
    public string? PerforationType { get; set; }
    public int? PerforationNumber { get; set; }
    public float? PerforationPrice { get; set; }
    public float? ShapePrice { get; set; }
    public bool Processed { get; set; }
    public int? Pieces { get; set; }
    public int? PriceType { get; set; }
    public int? PriceTypeNoProcess { get; set; }
    public bool Laminate { get; set; }
    public float? DuoventPrice { get; set; }
    public bool Gas { get; set; }
    /// <summary>
    /// HasSeparation is not stored; only Separation persists, so the flag must be rederived from it
    /// after loading.
    /// </summary>
    [NotMapped]
    public bool HasSeparation { get; set; }
    public int? Separation { get; set; }
    public int Status { get; set; }
    public float? Subtotal { get; set; }
    public float? Adjustments { get; set; }
    public int Concept { get; set; }
    public int? GlassTypeId { get; set; }
    public int? GlassSpecsId { get; set; }
    /// <summary>
    /// Filled only when the note is loaded, and nulled again before it is sent; the ids above are
    /// what get saved.
    /// </summary>
    public GlassType? GlassType { get; set; }
    public GlassSpecs? GlassSpecs { get; set; }
    // Agregadas
    [NotMapped]
    public bool BevelEdge { get; set; }
    [NotMapped]
    public bool FrostedGlass { get; set; }
    /// <summary>
    /// Starts at -1 rather than null, so an untouched value is distinguishable from one set to
    /// null.
    /// </summary>
    [NotMapped]
    public int? Initial { get; set; } = -1;
}
