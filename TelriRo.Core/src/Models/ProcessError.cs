/*
 * Records an entry that ties an employee and an order to a date, an annotation text, and numeric
 * process and concept codes. Every scalar field is required when the model is validated.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Models;

public class ProcessError : DatabaseModel
{
    /// <summary>
    /// This navigation has no validation attributes; EmployeeId is the field that is checked.
    /// </summary>
    public Employee? Employee { get; set; }

    /// <summary>
    /// The date is nullable so that Required can detect a missing value, since a plain DateTime
    /// always holds a value.
    /// </summary>
    [Required(ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required),
            ErrorMessageResourceType = typeof(SharedLocalizer))]
    public DateTime? Date { get; set; }

    [Required(ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required),
            ErrorMessageResourceType = typeof(SharedLocalizer))]
    [MaxLength(500)]
    public string? Annotations { get; set; }

    /// <summary>
    /// The range starts at 1, so a process of 0 or a negative value fails with Validation_Check.
    /// </summary>
    [Required(ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required),
            ErrorMessageResourceType = typeof(SharedLocalizer))]
    [Range(1, int.MaxValue, ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Check),
            ErrorMessageResourceType = typeof(SharedLocalizer))]
    public int? Process { get; set; }

    /// <summary>
    /// Unlike the other codes, the concept range starts at 0, so 0 is an accepted value.
    /// </summary>
    [Required(ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required),
            ErrorMessageResourceType = typeof(SharedLocalizer))]
    [Range(0, int.MaxValue, ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Check),
            ErrorMessageResourceType = typeof(SharedLocalizer))]
    public int? Concept { get; set; }

    /// <summary>
    /// A range starting at 1 means an unselected id left at 0 fails validation even though it is
    /// not null.
    /// </summary>
    [Required(ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required),
            ErrorMessageResourceType = typeof(SharedLocalizer))]
    [Range(1, int.MaxValue, ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Check),
            ErrorMessageResourceType = typeof(SharedLocalizer))]
    public int? OrderId { get; set; }

    /// <summary>
    /// The same rule as OrderId applies: 0 or a negative id is rejected.
    /// </summary>
    [Required(ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required),
            ErrorMessageResourceType = typeof(SharedLocalizer))]
    [Range(1, int.MaxValue, ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Check),
            ErrorMessageResourceType = typeof(SharedLocalizer))]
    public int? EmployeeId { get; set; }
}
