using FluentValidation;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Models;

namespace TelriRo.Web.Support.Validation
{
    /// <summary>
    /// Validates a GlassFitting for the component it is edited under; the component is fixed per
    /// validator instance, so a new one is needed to validate under another component.
    /// </summary>
    public class GlassFittingValidator : AbstractValidator<GlassFitting>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GlassFittingValidator"/> class.
        /// </summary>
        public GlassFittingValidator(ILocalizer localizer, Core.Support.Enums.Component component)
        {
            // Rules are registered for the glass-fitting prices (cost) and the glass fittings
            // (prices, stock and minimum); for any other component the validator has no rules and
            // accepts every record.
            if (component is Core.Support.Enums.Component.GlassFittingPrices or Core.Support.Enums.Component.GlassFittings)
            {
                GlassFittingPrices(localizer, component);
            }
        }

        private void GlassFittingPrices(ILocalizer localizer, Core.Support.Enums.Component component)
        {
            // NotEmpty fails on null and on the type's default, so a cost of zero is rejected as
            // missing.
            RuleFor(i => i.Cost)
                .NotEmpty()
                    .WithMessage(localizer.Shared["Validation_Required"])
                    .When(i => component == Core.Support.Enums.Component.GlassFittingPrices);

            RuleFor(i => i.PriceWithGlass)
                .NotEmpty()
                    .WithMessage(localizer.Shared["Validation_Required"])
                    .When(i => component == Core.Support.Enums.Component.GlassFittings);

            RuleFor(i => i.PriceWithoutGlass)
                .NotEmpty()
                    .WithMessage(localizer.Shared["Validation_Required"])
                    .When(i => component == Core.Support.Enums.Component.GlassFittings);

            RuleFor(i => i.Stock)
                .NotEmpty()
                    .WithMessage(localizer.Shared["Validation_Required"])
                    .When(i => component == Core.Support.Enums.Component.GlassFittings);

            RuleFor(i => i.Minimum)
                .NotEmpty()
                    .WithMessage(localizer.Shared["Validation_Required"])
                    .When(i => component == Core.Support.Enums.Component.GlassFittings);
        }
    }
}
