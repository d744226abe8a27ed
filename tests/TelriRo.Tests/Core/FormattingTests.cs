/*
 * Checks the money and number helpers from TelriRo.Core.Support.Extensions under es-MX: currency
 * text, bare or two-decimal numbers, truncation to cents, half-up rounding of sizes, and the
 * Selector text of order lines. The constructor switches CurrentCulture, and xUnit builds a fresh
 * instance for each test, so every test runs under es-MX whatever the machine's culture. The field
 * initialiser runs before the constructor body, so _culture holds the original culture, which
 * Dispose puts back afterwards.
 */
using System.Globalization;
using TelriRo.Core.Support.Extensions;

namespace TelriRo.Tests.Core;

/// <summary>
/// Money and number text as the grids, notes and PDFs show it, under the app's default culture.
/// </summary>
public class FormattingTests : IDisposable
{
    private readonly CultureInfo _culture = CultureInfo.CurrentCulture;
    private readonly TelriRo.Core.Localization.DependencyInjection.ILocalizer _localizer = TestLocalizer.Create();

    public FormattingTests() => CultureInfo.CurrentCulture = new CultureInfo("es-MX");

    public void Dispose() => CultureInfo.CurrentCulture = _culture;

    [Fact]
    public void Currency_follows_the_culture_and_hides_negative_or_missing_amounts_behind_not_applicable()
    {
        var notApplicable = _localizer.Shared["Not_Applicable"].Value;

        // es-MX writes money with a $ sign, comma groups and a decimal point, hence 1234.5 becomes
        // $1,234.50.
        Assert.Equal("$1,234.50", 1234.5f.ToCurrency());
        Assert.Equal("$1,234.50", ((decimal?)1234.5m).ToCurrency(_localizer));
        // With a localizer, a negative float shows Not_Applicable unless the extra true asks for
        // the sign; the decimal overload without a localizer always prints the sign.
        Assert.Equal(notApplicable, (-5f).ToCurrency(_localizer));
        Assert.Equal("-$5.00", (-5f).ToCurrency(_localizer, true));
        Assert.Equal("-$5.00", (-5m).ToCurrency());
        // A missing float with a localizer shows Not_Applicable, while a missing decimal without
        // one prints as zero money.
        Assert.Equal(notApplicable, ((float?)null).ToCurrency(_localizer));
        Assert.Equal("$0.00", ((decimal?)null).ToCurrency());
    }

    [Fact]
    public void Whole_numbers_print_bare_and_others_with_two_decimals()
    {
        Assert.Equal("12", 12f.Formatted());
        Assert.Equal("12.50", 12.5f.Formatted());
        Assert.Equal("", ((float?)null).Formatted());
    }

    [Fact]
    public void Money_is_truncated_to_cents_and_sizes_round_half_up()
    {
        // Float truncates rather than rounds, so 12.349 gives 12.34, not 12.35; Truncate cuts
        // toward zero, turning -7.899 into -7.89.
        Assert.Equal(12.34f, 12.349m.Float());
        Assert.Equal(-7.89m, (-7.899m).Truncate());
        // 2.5 goes up to 3, where banker's rounding would give 2, while 2.4 is left unchanged.
        Assert.Equal(3m, 2.5m.NewSize());
        Assert.Equal(2.4m, 2.4m.NewSize());
        Assert.Equal(0m, ((float?)null).Decimal());
    }

    [Fact]
    public void A_glass_sheet_line_shows_the_sheet_in_metres()
    {
        var line = new TelriRo.Core.Models.OrderGlassSheet { GlassSheet = new TelriRo.Core.Models.GlassSheet { Width = 3.6f, Height = 2.6f } };

        // Both sheet sides are printed with an m suffix, joined by ×.
        Assert.Equal("3.6m × 2.6m", line.Selector(nameof(line.Dimensions), _localizer));
    }

    [Fact]
    public void A_measured_line_shows_its_measure_type_or_not_applicable_without_one()
    {
        var notApplicable = _localizer.Shared["Not_Applicable"].Value;

        // The work orders read the line, the board's details its view.
        Assert.Equal(notApplicable, new TelriRo.Core.Models.OrderMeasure().Selector("MeasureType", _localizer));
        Assert.Equal(notApplicable, new TelriRo.Core.Models.Views.OrderMeasureDetailsView().Selector("MeasureType", _localizer));
        Assert.Equal(_localizer.Enum["MeasureType_Unit"].Value,
            new TelriRo.Core.Models.Views.OrderMeasureDetailsView { MeasureType = 2 }.Selector("MeasureType", _localizer));
    }
}
