/*
 * Holds discount values next to four nullable string ids that point at glass type, thickness, kit
 * price and fitting colour records. The float fields come in Branch, Foreign and Public groups.
 * Each group has SeamedEdge, FlatEdge and Process values plus a Tempered twin. All of them are
 * nullable, so an unset value stays null rather than zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using TelriRo.Core.Models.Base;

namespace TelriRo.Core.Models;

public  class Discount : DatabaseModel
{
    public string? GlassTypeId { get; set; }

    public string? ThicknessId { get; set; }

    public string? PriceWithKitId { get; set; }

    public string? GlassFittingColorId { get; set; }

    public float? CutToSize { get; set; }

    public float? SeamedEdgeBranch { get; set; }

    public float? FlatEdgeBranch { get; set; }

    public float? ProcessBranch { get; set; }

    public float? SeamedEdgeBranchTempered { get; set; }

    public float? FlatEdgeBranchTempered { get; set; }

    public float? ProcessBranchTempered { get; set; }

    public float? SeamedEdgeForeign { get; set; }

    public float? FlatEdgeForeign { get; set; }

    public float? ProcessForeign { get; set; }

    public float? SeamedEdgeForeignTempered { get; set; }

    public float? FlatEdgeForeignTempered { get; set; }

    public float? ProcessForeignTempered { get; set; }

    public float? SeamedEdgePublic { get; set; }

    public float? FlatEdgePublic { get; set; }

    public float? ProcessPublic { get; set; }

    public float? SeamedEdgePublicTempered { get; set; }

    public float? FlatEdgePublicTempered { get; set; }

    public float? ProcessPublicTempered { get; set; }

    public float? PriceWithKit { get; set; }

    public string? Guid { get; set; }

    //Not mapped
    [NotMapped]
    public List<GlassType> GlassTypeList { get; set; } = new List<GlassType>();

    /// <summary>
    /// Like GlassTypeList, these lists are excluded from mapping and start empty, so items can be
    /// added without a null check, but nothing in them is saved.
    /// </summary>
    [NotMapped]
    public List<Thickness> Thicknesses { get; set; } = new List<Thickness>();

    [NotMapped]
    public List<PriceWithKit> PriceWithKits { get; set; } = new List<PriceWithKit>();

    [NotMapped]
    public List<GlassFittingColor> GlassFittingColors { get; set; } = new List<GlassFittingColor>();
}
