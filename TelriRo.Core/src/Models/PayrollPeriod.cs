/*
 * Describes a payroll period by optional start and end dates. It also carries two values that are
 * never stored: a date range checked by a custom validator, and a current date-time.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Havit;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Resources.Localization;
using TelriRo.Core.Support.Validation;

namespace TelriRo.Core.Models;

public class PayrollPeriod : DatabaseModel
{
    public DateTime? StartDate { get; set; }
    public DateTime? EndDate { get; set; }

    [NotMapped]
    [DateTimeRangeValidator(ErrorMessageResourceType = typeof(SharedLocalizer),
            ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required))]
    public DateTimeRange DateTimeRange { get; set; }

    [NotMapped]
    public DateTime CurrentDateTime { get; set; }
}
