using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Models;

/// <summary>
/// A whole glass sheet kept in stock. GlassType and Thickness are filled only when loaded; the ids
/// are what get saved. The form asks for both ids, a positive size and price and a stock of zero
/// or more.
/// </summary>
public class GlassSheet : DatabaseModel
{
    [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required))]
    public int? GlassTypeId { get; set; }
    public GlassType? GlassType { get; set; }
    [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required))]
    public int? ThicknessId { get; set; }
    public Thickness? Thickness { get; set; }
    [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required))]
    [Range(0.01f, float.MaxValue, ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Check))]
    public float? Width { get; set; }
    [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required))]
    [Range(0.01f, float.MaxValue, ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Check))]
    public float? Height { get; set; }
    [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required))]
    [Range(0, int.MaxValue, ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Check))]
    public int? Stock { get; set; }
    [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required))]
    [Range(0.01f, float.MaxValue, ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Check))]
    public float? Price { get; set; }

    /// <summary>
    /// Display text only; Selector builds Specs from the type and thickness and Dimensions from
    /// width and height.
    /// </summary>
    [NotMapped]
    public string? Specs { get; set; }

    [NotMapped]
    public string? Dimensions { get; set; }
}
