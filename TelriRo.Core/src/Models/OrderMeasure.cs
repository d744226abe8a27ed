using System.ComponentModel.DataAnnotations.Schema;
using TelriRo.Core.Models.Base;

namespace TelriRo.Core.Models;

/// <summary>
/// A measured-system line (door, shower, window) of a note. Members backed by an enum hold the
/// enum's int value: Concept is a SaleConcept, MeasureType a MeasureType, DrillingType a
/// DrillingType, PriceType a PriceTypeNoProcess, DesignSide a FrostedGlassSide and LinearMeasure
/// the unit of the measures.
/// </summary>
public class OrderMeasure : OrderModel
{
    public int? GlassTypeId { get; set; }

    public int? GlassSpecsId { get; set; }


    public int? SystemModelId { get; set; }

    public float? FixedWidth { get; set; }

    public float? FixedHeight { get; set; }

    public float? DoorWidth { get; set; }

    public float? DoorHeight { get; set; }

    public float? Width { get; set; }

    public float? Height { get; set; }

    public float? ExtraWidth { get; set; }

    public float? ExtraHeight { get; set; }

    public int? MeasureType { get; set; }

    public int LinearMeasure { get; set; }


    public int? FrostedGlassType { get; set; }

    public int? FrostedGlassSide { get; set; }


    public float? MeterDesignPrice { get; set; }

    public float? TotalDesignPrice { get; set; }

    public int? DesignSide { get; set; }


    public int? DrillingNumber { get; set; }

    public int? DrillingType { get; set; }

    public float? DrillingPrice { get; set; }


    public int? PerforationNumber { get; set; }

    public string? PerforationType { get; set; }

    public float? PerforationPrice { get; set; }


    public int? PriceType { get; set; }

    public float? Subtotal { get; set; }

    public float? Adjustments { get; set; }

    public int? OverlapType { get; set; }

    public int Concept { get; set; }

    public int Status { get; set; }


    public GlassType? GlassType { get; set; }

    public GlassSpecs? GlassSpecs { get; set; }

    [NotMapped]
    public SystemModel? SystemModel { get; set; }

    [NotMapped]
    public bool DoorWidthNeeded { get; set; }

    [NotMapped]
    public bool DoorHeightNeeded { get; set; }

    [NotMapped]
    public bool WidthNeeded { get; set; }

    [NotMapped]
    public bool HeightNeeded { get; set; }

    [NotMapped]
    public bool ExtraWidthNeeded { get; set; }

    [NotMapped]
    public bool ExtraHeightNeeded { get; set; }

    [NotMapped]
    public bool MeasureTypeNeeded { get; set; }

    [NotMapped]
    public int? Index { get; set; }

    /// <summary>
    /// Starts at -1 rather than null, so code comparing against -1 can tell an item that was
    /// never set apart from one set to 0.
    /// </summary>
    [NotMapped]
    public int? Initial { get; set; } = -1;

    [NotMapped]
    public GlassFitting? GlassFitting { get; set; }

    [NotMapped]
    public byte[]? SystemModelImage { get; set; }

    /// <summary>
    /// Two entries per row of the breakdown, width first and then height, both with the row's
    /// quantity.
    /// </summary>
    [NotMapped]
    public List<(int quantity, string description, string breakdown)>? Disaggregated { get; set; }

    [NotMapped]
    public string? SubtotalText { get; set; }

    [NotMapped]
    public string? TotalText { get; set; }

    [NotMapped]
    public string? FullSpecs { get; set; }

    [NotMapped]
    public bool FrostedGlass { get; set; }

    [NotMapped]
    public bool MeasureChanged { get; set; }

    [NotMapped]
    public bool GeneratingOrder { get; set; }

    /// <summary>
    /// These four flags switch the frosted glass, design, drilling and perforation rules of
    /// MeasureValidator on. No screen sets them yet, so those rules stay off; a null flag counts
    /// as off.
    /// </summary>
    [NotMapped]
    public bool FrostedCanBeApplied { get; set; }

    [NotMapped]
    public bool? DoesDesignApply { get; set; }

    [NotMapped]
    public bool? DoesDrillingApply { get; set; }

    [NotMapped]
    public bool? DoesPerforationApply { get; set; }
}
