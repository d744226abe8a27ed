/*
 * Validates a cut-to-size glass order line with FluentValidation rules, taking every error message
 * from the shared localizer. The constructor registers either every rule group or a single group,
 * chosen by the validator type, so one instance only checks the fields of that group. Fields that
 * belong together are checked in pairs: once one is given, the other becomes required. Price and
 * count fields, when present, must be positive. The Adjustments rule compares the adjustment with
 * the subtotal.
 */
using System;
using FluentValidation;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Models;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Web.Support.Validation
{
    public class CutToSizeValidator : AbstractValidator<OrderCutToSize>
    {
        /// <summary>
        /// Rules are registered here, at construction time, so the set of checks is fixed for the
        /// life of the instance. All runs every group in the order listed.
        /// </summary>
        public CutToSizeValidator(ILocalizer localizer, CutToSizeValidatorType validatorType)
        {
            switch (validatorType)
            {
                case CutToSizeValidatorType.All:
                    GlassTypeThickness(localizer);
                    GlassMeasures(localizer);
                    Quantity(localizer);
                    Adjustments(localizer);
                    BevelEdge(localizer);
                    FrostedGlass(localizer);
                    Extras(localizer);
                    break;
                case CutToSizeValidatorType.GlassTypeThickness:
                    GlassTypeThickness(localizer);
                    break;
                case CutToSizeValidatorType.GlassMeasures:
                    GlassMeasures(localizer);
                    break;
                case CutToSizeValidatorType.Quantity:
                    Quantity(localizer);
                    break;
                case CutToSizeValidatorType.Adjustments:
                    Adjustments(localizer);
                    break;
                case CutToSizeValidatorType.BevelEdge:
                    BevelEdge(localizer);
                    break;
                case CutToSizeValidatorType.FrostedGlass:
                    FrostedGlass(localizer);
                    break;
                case CutToSizeValidatorType.Extras:
                    Extras(localizer);
                    break;
                default:
                    // An enum value outside the listed cases registers no rules and fails
                    // construction instead.
                    throw new ArgumentOutOfRangeException(nameof(validatorType), validatorType, null);
            }
        }

        private void GlassTypeThickness(ILocalizer localizer)
        {
            RuleFor(i => i.GlassTypeId).NotEmpty().WithMessage(localizer.Shared["Validation_Required"]);
            RuleFor(i => i.GlassSpecsId).NotEmpty().WithMessage(localizer.Shared["Validation_Required"]);
        }

        private void GlassMeasures(ILocalizer localizer)
        {
            // NotEmpty rejects null or zero with the Required message, and GreaterThan rejects
            // values not above zero with the Check message. For example, a width of -5 yields only
            // Check, while 0 fails both checks and yields both messages.
            RuleFor(i => i.Width)
                .NotEmpty().WithMessage(localizer.Shared["Validation_Required"])
                .GreaterThan(0).WithMessage(localizer.Shared["Validation_Check"]);
            RuleFor(i => i.Height)
                .NotEmpty().WithMessage(localizer.Shared["Validation_Required"])
                .GreaterThan(0).WithMessage(localizer.Shared["Validation_Check"]);
        }

        private void Quantity(ILocalizer localizer)
        {
            RuleFor(i => i.Quantity)
                .NotEmpty().WithMessage(localizer.Shared["Validation_Required"])
                .GreaterThan(0).WithMessage(localizer.Shared["Validation_Check"]);
        }

        private void Adjustments(ILocalizer localizer)
        {
            // A negative adjustment acts as a reduction that may not exceed the subtotal. With a
            // subtotal of 100, an adjustment of -100 passes and -101 fails.
            RuleFor(i => i.Adjustments)
                .GreaterThanOrEqualTo(i => -i.Subtotal)
                .WithMessage(localizer.Shared["Validation_Check"]);
        }

        private void BevelEdge(ILocalizer localizer)
        {
            // The two bevel fields are mutually required: if either one is non-null, the other
            // must not be empty. If both are null, no error is raised.
            RuleFor(i => i.BevelEdgeType)
                .NotEmpty().WithMessage(localizer.Shared["Validation_Required"])
                .When(i => i.BevelEdgeProcess != null);
            RuleFor(i => i.BevelEdgeProcess)
                .NotEmpty().WithMessage(localizer.Shared["Validation_Required"])
                .When(i => i.BevelEdgeType != null);
        }

        private void FrostedGlass(ILocalizer localizer)
        {
            // This works the same way as the bevel pair: type and side are each required only once
            // the other is given.
            RuleFor(i => i.FrostedGlassType)
                .NotEmpty().WithMessage(localizer.Shared["Validation_Required"])
                .When(i => i.FrostedGlassSide != null);
            RuleFor(i => i.FrostedGlassSide)
                .NotEmpty().WithMessage(localizer.Shared["Validation_Required"])
                .When(i => i.FrostedGlassType != null);
        }

        private void Extras(ILocalizer localizer)
        {
            // Each When applies to all the validators before it and combines with any earlier
            // condition. So Empty runs only when both design prices are non-null, which means the
            // two prices cannot both be supplied. A price that is given must be above zero.
            RuleFor(i => i.MeterDesignPrice)
                .Empty().WithMessage(localizer.Shared["Validation_Required"])
                .When(i => i.TotalDesignPrice != null)
                .GreaterThan(0).WithMessage(localizer.Shared["Validation_Check"])
                .When(i => i.MeterDesignPrice != null);

            RuleFor(i => i.TotalDesignPrice)
                .Empty().WithMessage(localizer.Shared["Validation_Check"])
                .When(i => i.MeterDesignPrice != null)
                .GreaterThan(0).WithMessage(localizer.Shared["Validation_Check"])
                .When(i => i.TotalDesignPrice != null);

            RuleFor(i => i.RoundedCornerType)
                .NotEmpty().WithMessage(localizer.Shared["Validation_Required"])
                .When(i => i.RoundedCornerTotal != null);

            RuleFor(i => i.RoundedCornerTotal)
                .NotEmpty().WithMessage(localizer.Shared["Validation_Required"])
                .When(i => i.RoundedCornerType != null);

            // The drilling type is required as soon as a number or a price is given. In turn, both
            // number and price must be non-empty and positive once the type is set.
            RuleFor(i => i.DrillingType)
                .NotEmpty().WithMessage(localizer.Shared["Validation_Required"])
                .When(i => i.DrillingNumber != null || i.DrillingPrice != null);

            RuleFor(i => i.DrillingNumber)
                .NotEmpty().WithMessage(localizer.Shared["Validation_Required"])
                .GreaterThan(0).WithMessage(localizer.Shared["Validation_Check"])
                .When(i => i.DrillingType != null);

            RuleFor(i => i.DrillingPrice)
                .NotEmpty().WithMessage(localizer.Shared["Validation_Required"])
                .GreaterThan(0).WithMessage(localizer.Shared["Validation_Check"])
                .When(i => i.DrillingType != null);

            // The perforation number and price require each other, and each must be above zero
            // once its partner is present.
            RuleFor(i => i.PerforationNumber)
                .NotEmpty().WithMessage(localizer.Shared["Validation_Required"])
                .GreaterThan(0).WithMessage(localizer.Shared["Validation_Check"])
                .When(i => i.PerforationPrice != null);

            RuleFor(i => i.PerforationPrice)
                .NotEmpty().WithMessage(localizer.Shared["Validation_Required"])
                .GreaterThan(0).WithMessage(localizer.Shared["Validation_Check"])
                .When(i => i.PerforationNumber != null);

            // The shape price is optional, but if it is given it must be above zero.
            RuleFor(i => i.ShapePrice)
                .GreaterThan(0).WithMessage(localizer.Shared["Validation_Check"])
                .When(i => i.ShapePrice != null);
        }
    }
}
