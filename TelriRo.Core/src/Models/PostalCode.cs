/*
 * Stores a postal code with its state, municipality and country. Data-annotation rules and
 * localized labels and messages drive form validation.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Models;

public class PostalCode : DatabaseModel
{
    /// <summary>
    /// Code is int?, so Required rejects a null value. Range then accepts only 20000 through 99999:
    /// 20000 passes, while 1234 and 100000 fail with the Validation_Check message.
    /// </summary>
    [Display(Name = nameof(ModelLocalizer.Code_Label), ResourceType = typeof(ModelLocalizer))]
    [Required(ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required),
            ErrorMessageResourceType = typeof(SharedLocalizer))]
    [Range(20000, 99999, ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Check),
            ErrorMessageResourceType = typeof(SharedLocalizer))]
    public int? Code { get; set; }

    /// <summary>
    /// The State length limit of 80 has no resource message, unlike the limits on Municipality and
    /// Country, so the default MaxLength message is shown. The null! initializer only quiets the
    /// nullable warning, and Required still catches a value that was never bound.
    /// </summary>
    [Display(Name = nameof(ModelLocalizer.State_Label), ResourceType = typeof(ModelLocalizer))]
    [Required(ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required),
            ErrorMessageResourceType = typeof(SharedLocalizer))]
    [MaxLength(80)]
    public string State { get; set; } = null!;

    /// <summary>
    /// The length limit here uses the Validation_Required text. The same text is shown whether the
    /// value is missing or longer than 80 characters.
    /// </summary>
    [Display(Name = nameof(ModelLocalizer.Municipality_Label), ResourceType = typeof(ModelLocalizer))]
    [Required(ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required),
            ErrorMessageResourceType = typeof(SharedLocalizer))]
    [MaxLength(80, ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required),
            ErrorMessageResourceType = typeof(SharedLocalizer))]
    public string Municipality { get; set; } = null!;

    /// <summary>
    /// The limit here is 50 characters rather than 80, and an overlong value shows the same message
    /// as a missing one.
    /// </summary>
    [Display(Name = nameof(ModelLocalizer.Country_Label), ResourceType = typeof(ModelLocalizer))]
    [Required(ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required),
            ErrorMessageResourceType = typeof(SharedLocalizer))]
    [MaxLength(50, ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required),
            ErrorMessageResourceType = typeof(SharedLocalizer))]
    public string Country { get; set; } = null!;
}
