/*
 * Checks that TemperedPrice.GetPrice reads the normal or template column matching each price type,
 * and throws on a missing price or an undefined type.
 */
using TelriRo.Core.Models;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;

namespace TelriRo.Tests.Core;

public class TemperedPriceTests
{
    /// <summary>
    /// Every column holds a different value, so a type that reads the wrong column fails: Factory
    /// reads column 1, Foreign 2 and Public 3.
    /// </summary>
    private static readonly TemperedPrice Price = new()
    {
        NormalPrice1 = 100, TemplatePrice1 = 110,
        NormalPrice2 = 200, TemplatePrice2 = 220,
        NormalPrice3 = 300, TemplatePrice3 = 330
    };

    [Theory]
    [InlineData(PriceTypeNoProcess.Factory, false, 100f)]
    [InlineData(PriceTypeNoProcess.Factory, true, 110f)]
    [InlineData(PriceTypeNoProcess.Public, false, 300f)]
    [InlineData(PriceTypeNoProcess.Public, true, 330f)]
    [InlineData(PriceTypeNoProcess.Foreign, false, 200f)]
    [InlineData(PriceTypeNoProcess.Foreign, true, 220f)]
    public void Each_price_type_reads_its_own_normal_or_template_column(PriceTypeNoProcess type, bool template, float expected)
        => Assert.Equal(expected, Price.GetPrice(type, template));

    [Fact]
    public void A_missing_price_or_an_unknown_price_type_throws()
    {
        // TemplatePrice1 is left unset, so asking for the Factory template price throws.
        Assert.Throws<InvalidOperationException>(() => new TemperedPrice { NormalPrice1 = 1 }.GetPrice(PriceTypeNoProcess.Factory, true));
        // 9 is outside PriceTypeNoProcess; this call uses the overload without the template flag.
        Assert.Throws<ArgumentOutOfRangeException>(() => Price.GetPrice((PriceTypeNoProcess)9));
    }
}
