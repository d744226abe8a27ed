/*
 * Validates a DateTimeRange property: an empty range passes, a half-filled range fails, and a full
 * range fails only when it starts on a later day than it ends.
 */
using Havit;
using System.ComponentModel.DataAnnotations;

namespace TelriRo.Core.Support.Validation
{
    public class DateTimeRangeValidator : ValidationAttribute
    {
        protected override ValidationResult? IsValid(
            object? value, ValidationContext validationContext)
        {
            // Values that don't convert to a DateTimeRange become an empty range, which then
            // passes.
            DateTimeRange dateRange = Convert.ChangeType(value, typeof(DateTimeRange)) as DateTimeRange? ?? new DateTimeRange();

            if (dateRange.StartDate == null && dateRange.EndDate == null)
            {
                return ValidationResult.Success;
            }
            else if (dateRange.StartDate == null || dateRange.EndDate == null)
            {
                return new ValidationResult(FormatErrorMessage(validationContext.DisplayName), new[] { validationContext.MemberName });
            }
            else if (dateRange.StartDate.Value.Date>dateRange.EndDate.Value.Date)
            {
                return new ValidationResult(FormatErrorMessage(validationContext.DisplayName), new[] { validationContext.MemberName });
            }
            return ValidationResult.Success;
        }
    }
}
