/*
 * One glass-fitting line of a sale. It links a GlassFitting by id and carries a price type and an
 * integer status.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Resources.Localization;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Models;

public class SaleOrderGlassFitting : SaleOrderModel
{
    public GlassFitting GlassFitting { get; set; } = null!;
    /// <summary>
    /// PriceType is a non-nullable enum, so Required always passes. Only EnumDataType rejects
    /// values that are not defined members of GlassFittingPriceType.
    /// </summary>
    [Display(Name = nameof(ModelLocalizer.PriceType_Label), ResourceType = typeof(ModelLocalizer))]
    [Required(ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required),
            ErrorMessageResourceType = typeof(SharedLocalizer))]
    [EnumDataType(typeof(GlassFittingPriceType), ErrorMessageResourceType = typeof(SharedLocalizer),
            ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Check))]
    public GlassFittingPriceType PriceType { get; set; }
    public int Status { get; set; }
    public int GlassFittingId { get; set; }
}
