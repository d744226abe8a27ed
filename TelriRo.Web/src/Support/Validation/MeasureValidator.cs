/*
 * Validates an OrderMeasure with FluentValidation, building a different rule set for each
 * MeasureValidatorType it is given. The constructor picks which private rule-building methods to
 * call, and each of them registers RuleFor rules on the instance. The rule set is therefore fixed
 * once construction ends, and checking another step needs a new instance. Price also registers the
 * adjustment and quantity rules, which is how they become part of All. Every message is one of two
 * shared localized texts, a required-field text or a check-value text.
 */
using FluentValidation;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Models;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Web.Support.Validation;

public class MeasureValidator : AbstractValidator<OrderMeasure>
{
    /// <summary>
    /// Each case only adds rules and none removes any. The localized messages are fetched here,
    /// while the rules are built, not each time an order measure is validated.
    /// </summary>
    public MeasureValidator(ILocalizer localizer, MeasureValidatorType validationType)
    {
        switch (validationType)
        {
            // All has no direct Quantity call because Price adds Quantity and Adjustments itself.
            // DisaggregatedMeasures is reached only through this case.
            case MeasureValidatorType.All:
                GlassTypeThickness(localizer);
                GlassMeasures(localizer);
                DisaggregatedMeasures(localizer);
                FrostedGlass(localizer);
                GlassDesign(localizer);
                Drilling(localizer);
                Perforation(localizer);
                Price(localizer);
                break;
            case MeasureValidatorType.GlassTypeThickness:
                GlassTypeThickness(localizer);
                break;
            case MeasureValidatorType.GlassMeasures:
                GlassMeasures(localizer);
                break;
            case MeasureValidatorType.FrostedGlass:
                FrostedGlass(localizer);
                break;
            // The extras step holds design, drilling and perforation together.
            case MeasureValidatorType.Extras:
                GlassDesign(localizer);
                Drilling(localizer);
                Perforation(localizer);
                break;
            case MeasureValidatorType.GlassDesign:
                GlassDesign(localizer);
                break;
            case MeasureValidatorType.Drilling:
                Drilling(localizer);
                break;
            case MeasureValidatorType.Perforation:
                Perforation(localizer);
                break;
            case MeasureValidatorType.Quantity:
                Quantity(localizer);
                break;
            case MeasureValidatorType.Price:
                Price(localizer);
                break;
            case MeasureValidatorType.Adjustment:
                Adjustments(localizer);
                break;
            // Reached for a value outside the listed members, such as an integer cast to the enum,
            // so no validator is built with an empty rule set.
            default:
                throw new ArgumentOutOfRangeException(nameof(validationType), validationType, null);
        }
    }

    private void GlassTypeThickness(ILocalizer localizer)
    {
        // Neither id rule has a condition. NotEmpty rejects null and the type's default value, so
        // an id of 0 counts as missing.
        RuleFor(i => i.GlassTypeId)
            .NotEmpty()
            .WithMessage(localizer.Shared["Validation_Required"]);
        
        RuleFor(i => i.GlassSpecsId)
            .NotEmpty()
            .WithMessage(localizer.Shared["Validation_Required"]);
    }

    /// <summary>
    /// Fixed width and height are always checked. The door, plain and extra sizes are checked only
    /// when their matching Needed flag is true.
    /// </summary>
    private void GlassMeasures(ILocalizer localizer)
    {
        // A value of 0 fails both NotEmpty and GreaterThan(0), while -5 passes NotEmpty and fails
        // only GreaterThan with the check message.
        RuleFor(i => i.FixedWidth)
            .NotEmpty()
            .WithMessage(localizer.Shared["Validation_Required"])
            .GreaterThan(0)
            .WithMessage(localizer.Shared["Validation_Check"]);
        
        RuleFor(i => i.FixedHeight)
            .NotEmpty()
            .WithMessage(localizer.Shared["Validation_Required"])
            .GreaterThan(0)
            .WithMessage(localizer.Shared["Validation_Check"]);
        
        // Under FluentValidation's default, a trailing When covers every earlier validator in the
        // chain. So when DoorWidthNeeded is false, neither the NotEmpty nor the GreaterThan rule
        // runs and any value is accepted; the same holds for the rules below.
        RuleFor(i => i.DoorWidth)
            .NotEmpty()
            .WithMessage(localizer.Shared["Validation_Required"])
            .GreaterThan(0)
            .WithMessage(localizer.Shared["Validation_Check"])
            .When(i => i.DoorWidthNeeded);
        
        RuleFor(i => i.DoorHeight)
            .NotEmpty()
            .WithMessage(localizer.Shared["Validation_Required"])
            .GreaterThan(0)
            .WithMessage(localizer.Shared["Validation_Check"])
            .When(i => i.DoorHeightNeeded);
        
        RuleFor(i => i.Width)
            .NotEmpty()
            .WithMessage(localizer.Shared["Validation_Required"])
            .GreaterThan(0)
            .WithMessage(localizer.Shared["Validation_Check"])
            .When(i => i.WidthNeeded);
        
        RuleFor(i => i.Height)
            .NotEmpty()
            .WithMessage(localizer.Shared["Validation_Required"])
            .GreaterThan(0)
            .WithMessage(localizer.Shared["Validation_Check"])
            .When(i => i.HeightNeeded);
        
        RuleFor(i => i.ExtraHeight)
            .NotEmpty()
            .WithMessage(localizer.Shared["Validation_Required"])
            .GreaterThan(0)
            .WithMessage(localizer.Shared["Validation_Check"])
            .When(i => i.ExtraHeightNeeded);
        
        RuleFor(i => i.ExtraWidth)
            .NotEmpty()
            .WithMessage(localizer.Shared["Validation_Required"])
            .GreaterThan(0)
            .WithMessage(localizer.Shared["Validation_Check"])
            .When(i => i.ExtraWidthNeeded);
    }

    private void DisaggregatedMeasures(ILocalizer localizer)
    {
        // MeasureType is required only when MeasureTypeNeeded is true.
        RuleFor(i => i.MeasureType)
            .NotEmpty()
            .WithMessage(localizer.Shared["Validation_Required"])
            .When(i => i.MeasureTypeNeeded);
    }

    private void FrostedGlass(ILocalizer localizer)
    {
        // The type and the side of frosted glass share the FrostedCanBeApplied condition, so they
        // are either both required or both skipped.
        RuleFor(i => i.FrostedGlassType)
            .NotEmpty()
            .WithMessage(localizer.Shared["Validation_Required"])
            .When(i => i.FrostedCanBeApplied);
        
        RuleFor(i => i.FrostedGlassSide)
            .NotEmpty()
            .WithMessage(localizer.Shared["Validation_Required"])
            .When(i => i.FrostedCanBeApplied);
    }

    private void GlassDesign(ILocalizer localizer)
    {
        RuleFor(i => i.MeterDesignPrice)
            .Empty()
            .WithMessage(localizer.Shared["Validation_Required"])
            .When(i => i.DoesDesignApply != null && (bool)i.DoesDesignApply)
            .GreaterThan(0)
            .WithMessage(localizer.Shared["Validation_Check"])
            .When(i => !i.DoesDesignApply??false);
        
        RuleFor(i => i.TotalDesignPrice)
            .Empty()
            .WithMessage(localizer.Shared["Validation_Check"])
            .When(i => i.DoesDesignApply != null && (bool) i.DoesDesignApply)
            .GreaterThan(0)
            .WithMessage(localizer.Shared["Validation_Check"])
            .When(i => !i.DoesDesignApply ?? false);
    }

    private void Drilling(ILocalizer localizer)
    {
        // The `?? false` treats a null DoesDrillingApply as not applying, so with no answer
        // neither the count rule nor the type rule runs.
        RuleFor(i => i.DrillingNumber)
            .NotEmpty()
            .WithMessage(localizer.Shared["Validation_Required"])
            .GreaterThan(0)
            .WithMessage(localizer.Shared["Validation_Check"])
            .When(i => i.DoesDrillingApply ?? false);
        
        RuleFor(i => i.DrillingType)
            .NotEmpty()
            .WithMessage(localizer.Shared["Validation_Required"])
            .When(i => i.DoesDrillingApply ?? false);
        
        // This rule is gated by DrillingType alone, not by DoesDrillingApply. It runs whenever
        // DrillingType equals 2, whatever the drilling flag holds.
        RuleFor(i => i.DrillingPrice)
            .NotEmpty()
            .WithMessage(localizer.Shared["Validation_Required"])
            .GreaterThan(0)
            .WithMessage(localizer.Shared["Validation_Check"])
            .When(i => i.DrillingType == 2);
    }

    private void Perforation(ILocalizer localizer)
    {
        // As with drilling, a null DoesPerforationApply skips both the count rule and the price
        // rule; when it is true, each must be present and above zero.
        RuleFor(i => i.PerforationNumber)
            .NotEmpty()
            .WithMessage(localizer.Shared["Validation_Required"])
            .GreaterThan(0)
            .WithMessage(localizer.Shared["Validation_Check"])
            .When(i => i.DoesPerforationApply ?? false);
        
        RuleFor(i => i.PerforationPrice)
            .NotEmpty()
            .WithMessage(localizer.Shared["Validation_Required"])
            .GreaterThan(0)
            .WithMessage(localizer.Shared["Validation_Check"])
            .When(i => i.DoesPerforationApply ?? false);
    }

    private void Price(ILocalizer localizer)
    {
        // PriceType is required with no condition.
        RuleFor(i => i.PriceType)
            .NotEmpty()
            .WithMessage(localizer.Shared["Validation_Required"]);

        // The Adjustment and Quantity steps register these rules on their own, and here they join
        // the Price step and All.
        Adjustments(localizer);
        Quantity(localizer);
    }

    private void Adjustments(ILocalizer localizer)
    {
        // Adjustments may be negative but not below the negated Subtotal. With Subtotal 100, -100
        // passes and -101 fails, so Subtotal plus Adjustments never ends below zero. The rule has
        // no condition and runs whenever this method is called.
        RuleFor(i => i.Adjustments)
            .GreaterThanOrEqualTo(i => -i.Subtotal)
            .WithMessage(localizer.Shared["Validation_Check"]);
    }

    private void Quantity(ILocalizer localizer)
    {
        // A quantity of 0 fails both NotEmpty and GreaterThan(0), while a negative quantity fails
        // only GreaterThan with the check message.
        RuleFor(i => i.Quantity)
            .NotEmpty()
            .WithMessage(localizer.Shared["Validation_Required"])
            .GreaterThan(0)
            .WithMessage(localizer.Shared["Validation_Check"]);
    }
}
