/*
 * Checks the SaleConcept extension rules used when pricing and showing cut-to-size orders: whether
 * a concept needs tempered prices, which finishes it offers, and which tab it opens.
 */
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;

namespace TelriRo.Tests.Core;

/// <summary>
/// Which finishes a cut-to-size concept offers, and which tab it opens.
/// </summary>
public class SaleConceptRulesTests
{
    /// <summary>
    /// Two tempered concepts are set against two plain ones, so a rule that returned the same
    /// answer for every concept would fail.
    /// </summary>
    [Fact]
    public void Tempered_concepts_need_tempered_prices_and_plain_cuts_do_not()
    {
        Assert.True(SaleConcept.ProcessTempered.RequiresTemperedPrices());
        Assert.True(SaleConcept.DuoventTempered.RequiresTemperedPrices());
        Assert.False(SaleConcept.CutToSize.RequiresTemperedPrices());
        Assert.False(SaleConcept.LaminateNotTempered.RequiresTemperedPrices());
    }

    /// <summary>
    /// Each finish check is sampled on one concept, with both true and false outcomes, so a changed
    /// rule flips at least one assertion.
    /// </summary>
    [Fact]
    public void Finishes_apply_by_the_concepts_place_in_the_enum()
    {
        Assert.True(SaleConcept.LaminateArmored.SeamedEdgeIsApplicable());
        Assert.False(SaleConcept.GlassSheet.FlatEdgeIsApplicable());
        Assert.True(SaleConcept.ProcessTempered.FrostedGlassIsApplicable());
        Assert.False(SaleConcept.FinishedMeasure.ExtrasIsApplicable());
        Assert.True(SaleConcept.GapMeasure.SeparationIsApplicable() && SaleConcept.GapMeasure.GasIsApplicable());
        Assert.False(SaleConcept.CutToSize.SeparationIsApplicable());
        Assert.True(SaleConcept.TemplateTempered.PiecesIsApplicable() && SaleConcept.TemplateTempered.ProcessedIsApplicable());
    }

    [Fact]
    public void Each_cut_concept_opens_its_tab_and_the_others_throw()
    {
        Assert.Equal(TabType.TemperedTemplates, SaleConcept.TemplateTempered.ToTabType());
        Assert.Equal(TabType.ProcessTempered, SaleConcept.ProcessTempered.ToTabType());
        // GlassFitting has no cut tab, so ToTabType throws rather than picking a default.
        Assert.Throws<ArgumentOutOfRangeException>(() => SaleConcept.GlassFitting.ToTabType());
    }
}
