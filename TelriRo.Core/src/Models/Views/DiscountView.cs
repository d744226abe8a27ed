/*
 * Carries one discount row as loose, all-nullable columns, so any subset can be left unset; no
 * member here validates or computes anything.
 */
using TelriRo.Core.Models.Views.Base;

namespace TelriRo.Core.Models.Views
{
    public class DiscountView : ViewModel
    {
        public string? GlassType { get; set; }
        public string? Thickness { get; set; }
        public string? PriceWithKit { get; set; }
        public string? Color { get; set; }
        /// <summary>
        /// Width1/Width2 and Height1/Height2 are paired nullable integers; nothing here checks how
        /// the two values of a pair relate.
        /// </summary>
        public int? Width1 { get; set; }
        public int? Width2 { get; set; }
        public int? Height1 { get; set; }
        public int? Height2 { get; set; }
        public int? TorinoType { get; set; }
        public float? CutToSize { get; set; }
        /// <summary>
        /// The rates below repeat one pattern: SeamedEdge, FlatEdge and Process, each for Branch,
        /// Foreign and Public, plain and Tempered, eighteen floats in all.
        /// </summary>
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
        /// <summary>
        /// Guid is kept as a string, so no format check happens on assignment.
        /// </summary>
        public string? Guid { get; set; }
    }
}
