using Bunit;

namespace TelriRo.Tests.Web;

/// <summary>
/// The legacy screens, each where it differs from its current twin.
/// </summary>
public class LegacyTests : AppContext
{
    [Fact]
    public async Task The_legacy_sales_history_narrows_to_the_period()
    {
        await AddSales(("Vidrios del Mar", "2026-11-04", 500), ("Cancelería Sol", "2026-12-01", 200));
        var app = await OpenAsAdministrator("/sale/all-legacy");
        app.WaitForAssertion(() => Assert.Contains("Cancelería Sol", Rows(app)), TimeSpan.FromSeconds(5));

        app.FindAll("button").Where(i => i.QuerySelector(".bi-gear") is not null).Last().Click();
        app.WaitForElements(".offcanvas input[type=date]")[0].Change("2026-11-02");
        app.FindAll(".offcanvas input[type=date]")[1].Change("2026-11-07");
        Click(app, ".offcanvas button", "Aplicar");

        app.WaitForAssertion(() => Assert.DoesNotContain("Cancelería Sol", Rows(app)), TimeSpan.FromSeconds(5));
        Assert.Contains("Vidrios del Mar", Rows(app));
    }

    [Fact]
    public async Task The_legacy_glass_fitting_orders_open_a_note_s_fittings()
    {
        await AddSales(("Vidrios del Mar", "2026-12-01", 360));
        var app = await OpenAsAdministrator("/order/glass-fittings-legacy");
        app.WaitForAssertion(() => app.Find(".tab-pane.active table tbody tr td").Click(), TimeSpan.FromSeconds(5));

        app.WaitForAssertion(() => Assert.Contains("BIS-01", app.Find(".tab-pane.active").TextContent), TimeSpan.FromSeconds(5));
        Assert.Contains("Detalles", app.Find(".nav-link.active").TextContent);
    }

    [Fact]
    public async Task The_legacy_glass_fitting_report_totals_the_fittings_sold()
    {
        await AddSales(("Vidrios del Mar", "2026-12-01", 360), ("Cancelería Sol", "2026-12-01", 140));
        var app = await OpenAsAdministrator("/report/glass-fittings-legacy");

        app.WaitForAssertion(() => Assert.Contains("Cancelería Sol", Rows(app)), TimeSpan.FromSeconds(5));
        app.WaitForAssertion(() => Assert.Contains("500.00", app.Find("h4").TextContent));
    }
}
