/*
 * Stores a brand's Name; null, empty or whitespace names fail validation with the shared localized
 * message.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Models;

public class GlassFittingBrand : DatabaseModel
{
    [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required))]
    public string? Name { get; set; }
}
