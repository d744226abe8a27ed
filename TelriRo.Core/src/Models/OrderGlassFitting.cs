using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Resources.Localization;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Models;

/// <summary>
/// Glass-fitting line of a note. PriceType and Status are plain ints here, not enums as on
/// SaleOrderGlassFitting.
/// </summary>
public class OrderGlassFitting : OrderModel
{
    /// <summary>
    /// Filled only when loaded, and nulled again before the note is sent; GlassFittingId is the
    /// stored link.
    /// </summary>
    public GlassFitting? GlassFitting { get; set; }
    /// <summary>
    /// Holds a GlassFittingPriceType value. Required never fails on an int, so only EnumDataType
    /// catches values outside that enum.
    /// </summary>
    [Display(Name = nameof(ModelLocalizer.PriceType_Label), ResourceType = typeof(ModelLocalizer))]
    [Required(ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required),
            ErrorMessageResourceType = typeof(SharedLocalizer))]
    [EnumDataType(typeof(GlassFittingPriceType), ErrorMessageResourceType = typeof(SharedLocalizer),
            ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Check))]
    public int PriceType { get; set; }
    public int Status { get; set; }
    public int GlassFittingId { get; set; }
    // Agregadas
    [NotMapped]
    public string? Specs { get; set; }
    [NotMapped]
    public string? FullSpecs { get; set; }
    [NotMapped]
    public GlassFittingBrand? GlassFittingBrand { get; set; }
    /// <summary>
    /// A fitting line's SaleConcept is always GlassFitting.
    /// </summary>
    [NotMapped]
    public int Concept => (int)SaleConcept.GlassFitting;
    /// <summary>
    /// Nothing sets this yet, so it stays false unless a caller sets it.
    /// </summary>
    [NotMapped]
    public bool CanBeChanged { get; set; }

    /// <summary>
    /// Same fitting and same price type, the key under which SalesControl merges fitting lines.
    /// </summary>
    public bool IsIdentical(OrderGlassFitting other) =>
        GlassFittingId == other.GlassFittingId && PriceType == other.PriceType;
}
