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
        await AddSales(("Vidrios del Mar", "2026-11-04", 500), ("Vidrios del Mar", "2026-12-01", 300), ("Cancelería Sol", "2026-12-01", 200));
        var app = await OpenAsAdministrator("/report/customers");
        app.WaitForAssertion(() => Assert.Contains("Cancelería Sol", Rows(app)), TimeSpan.FromSeconds(5));
        Assert.Contains("800.00", app.FindAll("table tbody tr").Single(i => i.TextContent.Contains("Vidrios del Mar")).TextContent);
        app.WaitForAssertion(() => Assert.Contains("1,000.00", app.Find("h4").TextContent));

        // Only the sales of the first week of November.
        app.FindAll("button").Where(i => i.QuerySelector(".bi-gear") is not null).Last().Click();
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
        Assert.Contains("360.00", Rows(app));
        app.WaitForAssertion(() => Assert.Contains("360.00", app.Find("h4").TextContent));
    }

    [Fact]
    public async Task A_process_error_filed_on_the_board_is_reported_and_edited_there()
    {
        await AddSales(("Vidrios del Mar", "2026-12-01", 360));
        var client = await Client();
        (await client.PostAsJsonAsync("api/processerror", new { Date = DateTime.Today, Annotations = "Pieza rayada", Process = 4, Concept = 0, OrderId = 1, EmployeeId = 1, IsActive = true })).EnsureSuccessStatusCode();
        var app = await OpenAsAdministrator("/report/process-errors");
        app.WaitForAssertion(() => Assert.Contains("A-1", Rows(app)), TimeSpan.FromSeconds(5));
        Assert.Contains("Ana Ruiz", Rows(app));

        Click(app, "table tbody button", "Editar registro");
        app.WaitForElement(".modal.show form");
        Fill(app, "Anotaciones=Pieza rayada en el canto");
        app.Find(".modal.show form").Submit();

        app.WaitForAssertion(() => Assert.Contains("Pieza rayada en el canto", Rows(app)), TimeSpan.FromSeconds(5));
        Assert.Equal("Pieza rayada en el canto", (await client.GetFromJsonAsync<ProcessError>("api/processerror/1"))!.Annotations);
    }

    [Fact]
    public async Task An_edited_note_shows_its_changed_fields_in_the_change_log()
    {
        await AddSales(("Vidrios del Mar", "2026-12-01", 360));
        var client = await Client();
        var note = (await client.GetFromJsonAsync<JsonObject>("api/note/1"))!;
        note["freight"] = 150;
        note["glassFittingOrders"]![0]!["quantity"] = 3;
        (await client.PutAsJsonAsync("api/note/1", note)).EnsureSuccessStatusCode();
        var app = await OpenAsAdministrator("/report/sale-changes");

        app.WaitForAssertion(() => app.Find("table tbody tr td").Click(), TimeSpan.FromSeconds(5));

        app.WaitForAssertion(() => Assert.Contains("Quantity: 3", app.Find(".tab-pane.active .tab-pane.active").TextContent), TimeSpan.FromSeconds(5));
        Click(app, ".nav-link", "Cambios de nota");
        app.WaitForAssertion(() => Assert.Contains("Freight: 150", app.Find(".tab-pane.active .tab-pane.active").TextContent));
    }

    /// <summary>
    /// A seller, a glass fitting and, per (customer, day, total), a saved sale of a fitting line of that total.
    /// </summary>
    private async Task AddSales(params (string Customer, string Day, float Total)[] sales)
    {
        var client = await Client();
        var address = new { Street = "Av. Del Mar", Number = "10", Suburb = "Centro", PostalCode = new { Code = 82000, State = "Sinaloa", Municipality = "Mazatlán" } };
        (await client.PostAsJsonAsync("api/employee", new { Name = "Ana Ruiz", Phone = "6690000000", Role = 1, IsActive = true, Address = address })).EnsureSuccessStatusCode();
        (await client.PostAsJsonAsync("api/glassfitting", new { Key = "BIS-01", Name = "Bisagra", PriceWithGlass = 250, PriceWithoutGlass = 180, Stock = 10, Minimum = 2, Cost = 100, GlassFittingColorId = 1, IsActive = true })).EnsureSuccessStatusCode();
        var customers = sales.Select(i => i.Customer).Distinct().ToList();
        foreach (var name in customers)
        {
            (await client.PostAsJsonAsync("api/customer", new { Name = name, Type = 0, IsActive = true, Address = address })).EnsureSuccessStatusCode();
        }
        foreach (var (name, day, total) in sales)
        {
            (await client.PostAsJsonAsync("api/note", new
            {
                Date = DateTime.Parse(day).AddHours(10), CustomerId = customers.IndexOf(name) + 1, EmployeeId = 1, PaymentType = 2, Priority = 4,
                Subtotal = total, Total = total, Quotation = false, Status = 0, IsActive = true,
                GlassFittingOrders = new[] { new { GlassFittingId = 1, PriceType = 1, Price = total, Quantity = 1, Total = total, Status = 17, IsActive = true } }
            })).EnsureSuccessStatusCode();
        }
    }
}
