using FluentValidation;

using TelriRo.Core.Models;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Support.Validation;

/// <summary>
/// The period is edited as one date range, so both rules report on DateTimeRange: a range needs both
/// dates, and its start may not fall after its end (only the date part counts).
/// </summary>
public class PayrollPeriodValidator : AbstractValidator<PayrollPeriod>
{
    public PayrollPeriodValidator()
    {
        RuleFor(i => i.DateTimeRange)
            .Cascade(CascadeMode.Stop)
            .Must(i => i.StartDate is not null && i.EndDate is not null).WithMessage(_ => SharedLocalizer.Validation_Required)
            .Must(i => i.StartDate!.Value.Date <= i.EndDate!.Value.Date).WithMessage(_ => SharedLocalizer.Validation_Check);
    }
}
