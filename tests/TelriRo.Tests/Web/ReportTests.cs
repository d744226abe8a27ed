/*
 * Seeds sales through AddSales and the API, opens each report as administrator, and checks its
 * rows and the total in its h4 heading. Two tests also edit records, one through a report form and
 * one by a PUT of the note. They check the change both in the report and through the API.
 */
using System.Net.Http.Json;
using System.Text.Json.Nodes;
using Bunit;
using TelriRo.Core.Models;

namespace TelriRo.Tests.Web;

/// <summary>
/// The reports: customers, glass fittings sold, process errors and the sales' change log.
/// </summary>
public class ReportTests : AppContext
{
    [Fact]
    public async Task The_customer_report_totals_each_customer_and_narrows_to_the_period()
    {
        // One customer has 500 and 300, so 800; adding the other customer's 200 gives the report
        // total of 1000. The filter below keeps only the 500 sale.
        await AddSales(("Vidrios del Mar", "2026-11-04", 500), ("Vidrios del Mar", "2026-12-01", 300), ("Cancelería Sol", "2026-12-01", 200));
        var app = await OpenAsAdministrator("/report/customers");
        app.WaitForAssertion(() => Assert.Contains("Cancelería Sol", Rows(app)), TimeSpan.FromSeconds(5));
        Assert.Contains("800.00", app.FindAll("table tbody tr").Single(i => i.TextContent.Contains("Vidrios del Mar")).TextContent);
        app.WaitForAssertion(() => Assert.Contains("1,000.00", app.Find("h4").TextContent));

        // Only the sales of the first week of November.
        app.FindAll("button").Where(i => i.QuerySelector(".bi-gear") is not null).Last().Click();
        // The last gear button opens the filter panel; its two date inputs are the start and end
        // of the range.
        var dates = app.WaitForElements(".offcanvas input[type=date]");
        dates[0].Change("2026-11-02");
        app.FindAll(".offcanvas input[type=date]")[1].Change("2026-11-07");
        Click(app, ".offcanvas button", "Aplicar");

        app.WaitForAssertion(() => Assert.DoesNotContain("Cancelería Sol", Rows(app)), TimeSpan.FromSeconds(5));
        Assert.Contains("500.00", Rows(app));
        app.WaitForAssertion(() => Assert.Contains("500.00", app.Find("h4").TextContent));
    }

    [Fact]
    public async Task The_glass_fitting_report_lists_the_fittings_sold_with_their_total()
    {
        await AddSales(("Vidrios del Mar", "2026-12-01", 360));
        var app = await OpenAsAdministrator("/report/glass-fittings");

        app.WaitForAssertion(() => Assert.Contains("BIS-01", Rows(app)), TimeSpan.FromSeconds(5));
        Assert.Contains("Bisagra", Rows(app));
        // The single seeded sale's fitting total also becomes the report total in the heading.
        Assert.Contains("360.00", Rows(app));
        app.WaitForAssertion(() => Assert.Contains("360.00", app.Find("h4").TextContent));
    }

    [Fact]
    public async Task A_process_error_filed_on_the_board_is_reported_and_edited_there()
    {
        await AddSales(("Vidrios del Mar", "2026-12-01", 360));
        // The error is posted directly against order 1 and employee 1, as if filed on the board.
        var client = await Client();
        (await client.PostAsJsonAsync("api/processerror", new { Date = DateTime.Today, Annotations = "Pieza rayada", Process = 4, Concept = 0, OrderId = 1, EmployeeId = 1, IsActive = true })).EnsureSuccessStatusCode();
        var app = await OpenAsAdministrator("/report/process-errors");
        // Order 1 is listed as A-1, together with the seeded employee's name.
        app.WaitForAssertion(() => Assert.Contains("A-1", Rows(app)), TimeSpan.FromSeconds(5));
        Assert.Contains("Ana Ruiz", Rows(app));

        Click(app, "table tbody button", "Editar registro");
        app.WaitForElement(".modal.show form");
        Fill(app, "Anotaciones=Pieza rayada en el canto");
        app.Find(".modal.show form").Submit();

        app.WaitForAssertion(() => Assert.Contains("Pieza rayada en el canto", Rows(app)), TimeSpan.FromSeconds(5));
        // The edit is stored, as the API read-back shows.
        Assert.Equal("Pieza rayada en el canto", (await client.GetFromJsonAsync<ProcessError>("api/processerror/1"))!.Annotations);
    }

    [Fact]
    public async Task An_edited_note_shows_its_changed_fields_in_the_change_log()
    {
        await AddSales(("Vidrios del Mar", "2026-12-01", 360));
        var client = await Client();
        // The note is read as raw JSON so that fields can be changed by name; the keys are
        // camelCase, as the API writes them.
        var note = (await client.GetFromJsonAsync<JsonObject>("api/note/1"))!;
        note["freight"] = 150;
        note["glassFittingOrders"]![0]!["quantity"] = 3;
        (await client.PutAsJsonAsync("api/note/1", note)).EnsureSuccessStatusCode();
        var app = await OpenAsAdministrator("/report/sale-changes");

        // Opens the first logged sale, retrying until its row is rendered.
        app.WaitForAssertion(() => app.Find("table tbody tr td").Click(), TimeSpan.FromSeconds(5));

        // The line's quantity change shows in the inner active tab; the freight change shows in
        // the note's own tab.
        app.WaitForAssertion(() => Assert.Contains("Quantity: 3", app.Find(".tab-pane.active .tab-pane.active").TextContent), TimeSpan.FromSeconds(5));
        Click(app, ".nav-link", "Cambios de nota");
        app.WaitForAssertion(() => Assert.Contains("Freight: 150", app.Find(".tab-pane.active .tab-pane.active").TextContent));
    }
}
