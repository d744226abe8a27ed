/*
 * Describes one cut-to-size glass line of a sale. It holds dimensions and piece count; edge,
 * bevel, frosting, design, rounded-corner, drilling and perforation options with their prices;
 * laminate, Duovent and gas options; and status, subtotal and adjustments. It links to a glass
 * type and glass specs, and a few NotMapped flags plus an Initial marker exist only in memory.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Resources.Localization;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Models;

public class SaleOrderCutToSize : SaleOrderModel
{
    public float? Width { get; set; }
    public float? Height { get; set; }
    public bool SeamedEdge { get; set; }
    public int? FlatType { get; set; }
    public bool FlatEdge { get; set; }
    public BevelType? BevelEdgeType { get; set; }
    public MaquilaProcessType? BevelEdgeProcess { get; set; }
    public float? BevelEdgePrice { get; set; }
    public int? FrostedGlassType { get; set; }
    /// <summary>
    /// This is the only field here with a Display label, and it comes from FormLocalizer rather
    /// than ModelLocalizer.
    /// </summary>
    [Display(Name = nameof(FormLocalizer.Label_FrostedGlassSide), ResourceType = typeof(FormLocalizer))]
    public FrostedGlassSide? FrostedGlassSide { get; set; }
    public float? FrostedGlassPrice { get; set; }
    public float? MeterDesignPrice { get; set; }
    public float? TotalDesignPrice { get; set; }
    public int? DesignSide { get; set; }
    public int? RoundedCornerType { get; set; }
    public int? RoundedCornerTotal { get; set; }
    public DrillingType? DrillingType { get; set; }
    public int? DrillingNumber { get; set; }
    public float? DrillingPrice { get; set; }
    public string? PerforationType { get; set; }
    public int? PerforationNumber { get; set; }
    public float? PerforationPrice { get; set; }
    public float? ShapePrice { get; set; }
    public bool Processed { get; set; }
    public int? Pieces { get; set; }
    public PriceType? PriceType { get; set; }
    public PriceTypeNoProcess? PriceTypeNoProcess { get; set; }
    public bool Laminate { get; set; }
    public float? LaminatePrice { get; set; }
    public bool Duovent { get; set; }
    public float? DuoventPrice { get; set; }
    public bool Gas { get; set; }
    /// <summary>
    /// HasSeparation is not stored, while Separation is. Its value is lost on reload unless it is
    /// set again from Separation.
    /// </summary>
    [NotMapped]
    public bool HasSeparation { get; set; }
    public int? Separation { get; set; }
    public OrderStatus Status { get; set; }
    public float? Subtotal { get; set; }
    public float? Adjustments { get; set; }
    public SaleConcept Concept { get; set; }
    public int? GlassTypeId { get; set; }
    public int? GlassSpecsId { get; set; }
    /// <summary>
    /// The navigations are non-nullable with a null! initializer, while their foreign keys are
    /// int?. They stay null until loaded or assigned.
    /// </summary>
    public GlassType GlassType { get; set; } = null!;
    public GlassSpecs GlassSpecs { get; set; } = null!;
    // Agregadas
    [NotMapped]
    public bool BevelEdge { get; set; }
    [NotMapped]
    public bool FrostedGlass { get; set; }
    /// <summary>
    /// Initial starts at -1 rather than null, so a new instance can be told apart from one whose
    /// value was explicitly cleared. It is not stored.
    /// </summary>
    [NotMapped]
    public int? Initial { get; set; } = -1;
}
