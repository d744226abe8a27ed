/*
 * Tests the income statement page by posting records through the HTTP client, opening /statement
 * as a user and checking the ledger rows, totals and saved entries. Added entries go through the
 * page's modal, where fields are filled as label=value pairs. The tests also check that required
 * fields are enforced and that roles outside administration and accounting are refused.
 */
using System.Net.Http.Json;
using Bunit;
using Microsoft.Extensions.DependencyInjection;
using TelriRo.Core.Models;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Tests.Web;

/// <summary>
/// The income statement at /statement: the ledger of sales and added entries, and who may open it.
/// </summary>
public class StatementTests : AppContext
{
    [Fact]
    public async Task A_saved_sale_and_an_added_entry_are_in_the_ledger_with_their_totals()
    {
        // The customer, employee and note are created through the API, so each gets id 1 in a
        // fresh database; the note refers to both by that id.
        var client = await Client();
        var address = new { Street = "Av. Del Mar", Number = "10", Suburb = "Centro", PostalCode = new { Code = 82000, State = "Sinaloa", Municipality = "Mazatlán" } };
        (await client.PostAsJsonAsync("api/customer", new { Name = "Vidrios del Mar", Type = 0, IsActive = true, Address = address })).EnsureSuccessStatusCode();
        (await client.PostAsJsonAsync("api/employee", new { Name = "Ana Ruiz", Phone = "6690000000", Role = 1, IsActive = true, Address = address })).EnsureSuccessStatusCode();
        (await client.PostAsJsonAsync("api/note", new
        {
            Date = DateTime.Today.AddHours(10), CustomerId = 1, EmployeeId = 1, PaymentType = 2, Priority = 4, Subtotal = 500, Total = 500, Advance = 500,
            Quotation = false, Status = 0, IsActive = true,
            CutToSizeOrders = new[] { new { Width = 100, Height = 50, LinearMeasure = 1, Concept = 0, GlassTypeId = 1, GlassSpecsId = 2, Status = -1, Quantity = 1, Price = 250, Total = 250, IsActive = true } },
            GlassFittingOrders = new[] { new { GlassFittingId = 1, PriceType = 1, Price = 250, Quantity = 1, Total = 250, Status = 17, IsActive = true } }
        })).EnsureSuccessStatusCode();
        var app = await OpenAsAdministrator("/statement");
        app.WaitForAssertion(() => Assert.Contains("Vidrios del Mar", Rows(app)), TimeSpan.FromSeconds(5));

        // Fields are given as label=value pairs separated by semicolons; the second argument is
        // the text of the button that opens the modal.
        AddWith(app, "Fecha=" + $"{DateTime.Today:yyyy-MM-dd}" + ";Bisel=120;Esmerilado=80;Forma=5;Proceso=20;Concepto de venta=Corte a medida;Empleado=Ana Ruiz;" +
                     "Cliente=Vidrios del Mar", "Agregar ingreso por nota");

        // The ledger must hold two rows: the added entry and the posted sale.
        await app.WaitForAssertionAsync(() => Assert.Equal(2, app.FindAll(".tab-pane.active table tbody tr").Count), TimeSpan.FromSeconds(5));
        // The entry (its id made negative) totals its amounts; the sale shows its fittings and its total.
        var (entry, sale) = (app.FindAll("table tbody tr")[0].Children, app.FindAll("table tbody tr")[1].Children);
        // The entry's total is the sum of its amounts: 120 + 80 + 5 + 20 = 225.
        Assert.Equal(("-1", "225"), (entry[0].TextContent.Trim(), entry[^1].TextContent.Trim()));
        // The sale shows 250 for its one fitting and a total of 500, the 250 cut order plus the
        // 250 fitting.
        Assert.Equal(("1", "Vidrios del Mar", "250", "500"), (sale[0].TextContent.Trim(), sale[2].TextContent.Trim(), sale[4].TextContent.Trim(), sale[^1].TextContent.Trim()));
        // Single requires exactly one saved entry, and its shape and process amounts must keep 5
        // and 20.
        var saved = (await client.GetFromJsonAsync<List<StatementGeneral>>("api/statementgeneral"))!.Single();
        Assert.Equal((5f, 20f), (saved.ShapePrice, saved.ProcessedPrice));
    }

    [Fact]
    public async Task The_ledger_total_is_the_total_of_the_rows_its_search_keeps()
    {
        await AddSales(("Vidrios del Mar", "2026-12-01", 500), ("Cancelería Sol", "2026-12-01", 200), ("Cancelería Sol", "2026-12-02", 140));
        var app = await OpenAsAdministrator("/statement");
        // The heading totals all three sales: 500 + 200 + 140 = 840.00.
        app.WaitForAssertion(() => Assert.Contains("840.00", app.Find("h4").TextContent), TimeSpan.FromSeconds(5));

        app.Find("input[placeholder^='Buscar']").Change("Sol");
        // The search is applied when the form holding the search input is submitted, not on every
        // change.
        app.Find("form:has(input[placeholder^='Buscar'])").Submit();

        app.WaitForAssertion(() => Assert.Equal(2, app.FindAll("table tbody tr").Count), TimeSpan.FromSeconds(5));
        // Only the two rows of the matched customer remain, so the total becomes 200 + 140 =
        // 340.00.
        app.WaitForAssertion(() => Assert.Contains("340.00", app.Find("h4").TextContent), TimeSpan.FromSeconds(5));
    }

    [Fact]
    public async Task An_entry_s_second_duovent_amount_is_its_duovent_amount()
    {
        var app = await OpenAsAdministrator("/statement");
        Click(app, "button", "Agregar ingreso por nota");
        // The label text occurs more than once, so the last one is taken and its for attribute
        // locates the input to change.
        app.WaitForAssertion(() => app.Find($"#{app.FindAll(".modal.show label").Last(i => i.TextContent == "Duovent Media Luna").GetAttribute("for")}").Change("30"));

        // The typed value must show in the field found by that label, while the neighbouring
        // corners field stays empty.
        app.WaitForAssertion(() => Assert.Equal(("30", ""), (Field(app, "Duovent Media Luna").GetAttribute("value"), Field(app, "Esquinas Redondeadas/Cuadradas").GetAttribute("value"))));
    }

    [Fact]
    public async Task An_entry_without_its_seller_and_customer_is_refused()
    {
        var app = await OpenAsAdministrator("/statement");

        AddWith(app, "Fecha=" + $"{DateTime.Today:yyyy-MM-dd}" + ";Bisel=120;Concepto de venta=Corte a medida", "Agregar ingreso por nota");

        // Counting the required-field messages through Split gives one message each for the
        // missing seller and customer.
        app.WaitForAssertion(() => Assert.Equal(2, app.Find(".modal.show").TextContent.Split("Este campo es requerido").Length - 1));
        // No entry may be saved once the form is refused.
        Assert.Empty((await (await Client()).GetFromJsonAsync<List<StatementGeneral>>("api/statementgeneral"))!);
    }

    [Fact]
    public async Task A_role_outside_administration_and_accounting_is_refused_the_page()
    {
        await AddUser("ventas", "Ventas-2026", UserRole.Sales);
        await SignedInAs("ventas", "Ventas-2026");
        // As in the shell tests, the address is set before the first render so the router opens
        // /statement.
        Services.GetRequiredService<Microsoft.AspNetCore.Components.NavigationManager>().NavigateTo("/statement");
        var app = Render<TelriRo.Web.App>();

        // A sales user gets the not-authorized message and no ledger table.
        app.WaitForAssertion(() => Assert.Contains("No autorizado", app.Markup), TimeSpan.FromSeconds(5));
        Assert.Empty(app.FindAll("table"));
    }
}
