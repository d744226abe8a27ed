/*
 * Checks a Discount with FluentValidation: the constructor registers two required-field rules and
 * one non-negative rule per rate, each with a localized message read once at construction.
 */
using System.Linq.Expressions;
using FluentValidation;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Models;

namespace TelriRo.Web.Support.Validation
{
    /// <summary>
    /// Validates a Discount of the Discounts form: it names the glass types and thicknesses it applies to,
    /// and none of its rates is negative; a rate left empty is no rate.
    /// </summary>
    public class DiscountValidator : AbstractValidator<Discount>
    {
        public DiscountValidator(ILocalizer localizer)
        {
            // NotEmpty fails on null as well as on an empty value, so both show the required
            // message.
            RuleFor(i => i.GlassTypeList)
                .NotEmpty()
                    .WithMessage(localizer.Shared["Validation_Required"]);

            RuleFor(i => i.Thicknesses)
                .NotEmpty()
                    .WithMessage(localizer.Shared["Validation_Required"]);

            // Looping over selector expressions registers the same check for all twenty rates; a
            // rate not listed here is never checked.
            foreach (var rate in new Expression<Func<Discount, float?>>[]
                     {
                         i => i.CutToSize, i => i.PriceWithKit,
                         i => i.SeamedEdgeBranch, i => i.FlatEdgeBranch, i => i.ProcessBranch,
                         i => i.SeamedEdgeBranchTempered, i => i.FlatEdgeBranchTempered, i => i.ProcessBranchTempered,
                         i => i.SeamedEdgeForeign, i => i.FlatEdgeForeign, i => i.ProcessForeign,
                         i => i.SeamedEdgeForeignTempered, i => i.FlatEdgeForeignTempered, i => i.ProcessForeignTempered,
                         i => i.SeamedEdgePublic, i => i.FlatEdgePublic, i => i.ProcessPublic,
                         i => i.SeamedEdgePublicTempered, i => i.FlatEdgePublicTempered, i => i.ProcessPublicTempered
                     })
            {
                // Each rule takes its property name from its expression, so a failure lands on
                // that rate's own field; for example -0.5 fails and 0 passes.
                RuleFor(rate)
                    .GreaterThanOrEqualTo(0)
                        .WithMessage(localizer.Shared["Validation_Check"]);
            }
        }
    }
}
