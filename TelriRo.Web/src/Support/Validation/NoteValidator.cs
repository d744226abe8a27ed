using FluentValidation;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Models;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Web.Support.Validation
{
    /// <summary>
    /// Rules depend on the chosen NoteValidatorType: All adds the form rules and the delivery
    /// rules, Priority adds only the delivery rules.
    /// </summary>
    public class NoteValidator : AbstractValidator<Note>
    {
        public NoteValidator(ILocalizer localizer, NoteValidatorType validatorType)
        {
            // dependiendo del tipo se validan las propiedades
            switch (validatorType)
            {
                case NoteValidatorType.All:
                    // propiedades de la nota
                    FormValidator(localizer);
                    // se agrega las propiedades del modo de entrega
                    PriorityValidator(localizer);
                    break;
                case NoteValidatorType.Priority:
                    // se agrega las propiedades del modo de entrega
                    PriorityValidator(localizer);
                    break;
                // Any other enum value is rejected at construction, so a validator never runs with
                // no rules.
                default:
                    // si no se encuentra la opcion se arroja la exception
                    throw new ArgumentOutOfRangeException(nameof(validatorType), validatorType, null);
            }
        }

        /// <summary>
        /// Realiza la validacion de los campos del form de nota
        /// </summary>
        /// <param name="localizer"></param>
        private void FormValidator(ILocalizer localizer)
        {
            RuleFor(i => i.Date)
                .NotEmpty().WithMessage(localizer.Shared["Validation_Required"]);
            
            RuleFor(i => i.PaymentType)
                .NotEmpty().WithMessage(localizer.Shared["Validation_Required"]);
            
            // Delivery type, delivery status and book are required only when HasGlassFittings is
            // true; null or false skips these rules.
            RuleFor(i => i.DeliveryType)
                .NotEmpty().WithMessage(localizer.Shared["Validation_Required"])
                .When(i => i.HasGlassFittings == true);
            
            RuleFor(i => i.DeliveryStatus)
                .NotEmpty().WithMessage(localizer.Shared["Validation_Required"])
                .When(i => i.HasGlassFittings == true);
            
            RuleFor(i => i.Book)
                .NotEmpty().WithMessage(localizer.Shared["Validation_Required"])
                .When(i => i.HasGlassFittings == true);
            
            RuleFor(i => i.BranchOffice)
                .NotEmpty().WithMessage(localizer.Shared["Validation_Required"]);
            
            // NotEmpty already rejects 0, so a zero subtotal gets the Required message, not the
            // Check message.
            RuleFor(i => i.Subtotal)
                .NotEmpty()
                .WithMessage(localizer.Shared["Validation_Required"])
                .GreaterThan(0f).WithMessage(localizer.Shared["Validation_Check"]);
            
            // NotEmpty treats 0 as empty, so a note with zero adjustments fails this rule.
            RuleFor(i => i.Adjustments)
                .NotEmpty().WithMessage(localizer.Shared["Validation_Required"]);
            
            RuleFor(i => i.Total)
                .NotEmpty()
                .WithMessage(localizer.Shared["Validation_Required"])
                .GreaterThan(0f).WithMessage(localizer.Shared["Validation_Check"]);
            
            // Advance must lie between 0 and Total inclusive, but NotEmpty fails a zero advance
            // first, so the usable range is above 0 up to Total. With Total 1500, an advance of
            // 1500 passes and 1600 fails.
            RuleFor(i => i.Advance)
                .NotEmpty()
                .WithMessage(localizer.Shared["Validation_Required"])
                .GreaterThanOrEqualTo(0f).WithMessage(localizer.Shared["Validation_Check"])
                .LessThanOrEqualTo(i => i.Total).WithMessage(localizer.Shared["Validation_Check"]);
            
            // NotEmpty makes a zero balance fail even though the next check allows 0.
            RuleFor(i => i.Balance)
                .NotEmpty()
                .WithMessage(localizer.Shared["Validation_Required"])
                .GreaterThanOrEqualTo(0f).WithMessage(localizer.Shared["Validation_Check"]);
            
            RuleFor(i => i.Status)
                .NotEmpty().WithMessage(localizer.Shared["Validation_Required"]);
            
            RuleFor(i => i.CustomerId)
                .NotEmpty().WithMessage(localizer.Shared["Validation_Required"]);
            
            // A note with no seller holds EmployeeId 0, which NotEmpty lets through on an int?.
            RuleFor(i => i.EmployeeId)
                .NotEmpty().WithMessage(localizer.Shared["Validation_Required"])
                .GreaterThan(0).WithMessage(localizer.Shared["Validation_Required"]);
        }
        
        /// <summary>
        /// Realiza la validacion de los campos de entrega
        /// </summary>
        /// <param name="localizer"></param>
        private void PriorityValidator(ILocalizer localizer)
        {
            // Priority is compared as an int against PriorityType.Special, the 1 whose fields the
            // note's extras enable. The When clause applies to the whole chain, so other
            // priorities skip both checks.
            RuleFor(i => i.PriorityPayment)
                .NotEmpty()
                .WithMessage(localizer.Shared["Validation_Required"])
                .GreaterThan(0f).WithMessage(localizer.Shared["Validation_Check"])
                .When(i => i.Priority == (int)PriorityType.Special);

            RuleFor(i => i.PriorityDate)
                .NotEmpty().WithMessage(localizer.Shared["Validation_Required"])
                .When(i => i.Priority == (int)PriorityType.Special);
            
            // Accepts 24-hour times with an optional leading zero on the hour: "9:05", "09:05" and
            // "23:59" pass, "24:00" and "9:5" fail. A bad format shows the Required message, not
            // Check.
            RuleFor(i => i.PriorityHour)
                .NotEmpty().WithMessage(localizer.Shared["Validation_Required"])
                .Matches(@"^([01]?[0-9]|2[0-3]):[0-5][0-9]$").WithMessage(localizer.Shared["Validation_Required"])
                .When(i => i.Priority == (int)PriorityType.Special);
            
            // These two rules run for every priority, express or not; a null Freight or annotation
            // is not checked.
            RuleFor(i => i.PriorityAnnotations)
                .MaximumLength(320).WithMessage(localizer.Shared["Validation_Check"]);
            
            RuleFor(i => i.Freight)
                .GreaterThanOrEqualTo(0f).WithMessage(localizer.Shared["Validation_Check"]);
        }
    }
}
