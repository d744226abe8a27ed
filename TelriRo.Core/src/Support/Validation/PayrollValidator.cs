/*
 * Declares FluentValidation rules for a Payroll. Each numeric amount must be present and
 * non-negative, the two text fields are length-capped, and the card payment is checked against the
 * total. A null value reports the localized required message, while range, length and comparison
 * failures report the localized check message. All rules are registered in the constructor, so
 * calling Validate on an instance runs every one of them.
 */
using FluentValidation;

using TelriRo.Core.Models;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Support.Validation;

public class PayrollValidator : AbstractValidator<Payroll>
{
    public PayrollValidator()
    {
        // Because the upper bound is float.MaxValue, the range only enforces a floor of zero: a
        // salary of 0 passes, while -0.01 fails with the check message.
        RuleFor(i => i.Salary)
            .NotNull().WithMessage(_ => SharedLocalizer.Validation_Required)
            .InclusiveBetween(0, float.MaxValue).WithMessage(_ => SharedLocalizer.Validation_Check);

        RuleFor(i => i.PunctualityBonus)
            .NotNull().WithMessage(_ => SharedLocalizer.Validation_Required)
            .InclusiveBetween(0, float.MaxValue).WithMessage(_ => SharedLocalizer.Validation_Check);

        RuleFor(i => i.AssistanceBonus)
            .NotNull().WithMessage(_ => SharedLocalizer.Validation_Required)
            .InclusiveBetween(0, float.MaxValue).WithMessage(_ => SharedLocalizer.Validation_Check);

        RuleFor(i => i.AttitudeBonus)
            .NotNull().WithMessage(_ => SharedLocalizer.Validation_Required)
            .InclusiveBetween(0, float.MaxValue).WithMessage(_ => SharedLocalizer.Validation_Check);

        RuleFor(i => i.ExtraHours)
            .NotNull().WithMessage(_ => SharedLocalizer.Validation_Required)
            .InclusiveBetween(0, float.MaxValue).WithMessage(_ => SharedLocalizer.Validation_Check);

        RuleFor(i => i.ExtraHoursPayment)
            .NotNull().WithMessage(_ => SharedLocalizer.Validation_Required)
            .InclusiveBetween(0, float.MaxValue).WithMessage(_ => SharedLocalizer.Validation_Check);

        RuleFor(i => i.ExtraBonus)
            .NotNull().WithMessage(_ => SharedLocalizer.Validation_Required)
            .InclusiveBetween(0, float.MaxValue).WithMessage(_ => SharedLocalizer.Validation_Check);

        // Adjustments is the only amount allowed to be negative, because its range spans the whole
        // float domain from float.MinValue to float.MaxValue.
        RuleFor(i => i.Adjustments)
            .NotNull().WithMessage(_ => SharedLocalizer.Validation_Required)
            .InclusiveBetween(float.MinValue, float.MaxValue).WithMessage(_ => SharedLocalizer.Validation_Check);

        RuleFor(i => i.Debts)
            .NotNull().WithMessage(_ => SharedLocalizer.Validation_Required)
            .InclusiveBetween(0, float.MaxValue).WithMessage(_ => SharedLocalizer.Validation_Check);

        // Only the length is limited here, and there is no NotNull rule, so a missing concept is
        // accepted.
        RuleFor(i => i.DebtsConcept)
            .MaximumLength(80).WithMessage(_ => SharedLocalizer.Validation_Check);

        RuleFor(i => i.Saving)
            .NotNull().WithMessage(_ => SharedLocalizer.Validation_Required)
            .InclusiveBetween(0, float.MaxValue).WithMessage(_ => SharedLocalizer.Validation_Check);

        // The upper limit is read from the same Payroll through the lambda. For example, with a
        // Total of 1000, a CardPayment of 1000 passes and 1200 fails.
        RuleFor(i => i.CardPayment)
            .NotNull().WithMessage(_ => SharedLocalizer.Validation_Required)
            .InclusiveBetween(0, float.MaxValue).WithMessage(_ => SharedLocalizer.Validation_Check)
            .LessThanOrEqualTo(i => i.Total).WithMessage(_ => SharedLocalizer.Validation_Check);

        // Like DebtsConcept, this caps the length at 80 characters but does not require a value.
        RuleFor(i => i.Annotations)
            .MaximumLength(80).WithMessage(_ => SharedLocalizer.Validation_Check);

        RuleFor(i => i.Subtotal)
            .NotNull().WithMessage(_ => SharedLocalizer.Validation_Required)
            .InclusiveBetween(0, float.MaxValue).WithMessage(_ => SharedLocalizer.Validation_Check);

        // The lower bound is 0 rather than 1, so an id of zero passes validation.
        RuleFor(i => i.PayrollPeriodId)
            .NotNull().WithMessage(_ => SharedLocalizer.Validation_Required)
            .InclusiveBetween(0, int.MaxValue).WithMessage(_ => SharedLocalizer.Validation_Check);
            
        RuleFor(i => i.EmployeeId)
            .NotNull().WithMessage(_ => SharedLocalizer.Validation_Required)
            .InclusiveBetween(0, int.MaxValue).WithMessage(_ => SharedLocalizer.Validation_Check);
    }
}
