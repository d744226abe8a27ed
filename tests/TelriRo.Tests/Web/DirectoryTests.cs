/*
 * Drives the directory screens through the full App with bUnit, signed in as the administrator,
 * and reaches each screen by its route. Items are added through the screen's form, or in bulk
 * through the HTTP API for the paging and filtering cases. The rendered table, toasts and
 * validation messages are then awaited for up to a few seconds each. AddCustomers and FirstCells
 * support the list cases; the other helpers come from AppContext.
 */
using System.Net.Http.Json;
using System.Text;
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using TelriRo.Web;

namespace TelriRo.Tests.Web;

/// <summary>
/// The directory screens through their routes: the form adds to the list, refuses bad input, a
/// deleted row comes back, a new user signs in with their role, and the list prints.
/// </summary>
public class DirectoryTests : AppContext
{
    /// <summary>
    /// Each fields string holds Label=value pairs, separated by semicolons and named by the form's
    /// labels.
    /// </summary>
    [Theory]
    [InlineData("/directory/customers", "Razón social=Vidrios del Puerto", "Vidrios del Puerto")]
    [InlineData("/directory/employees", "Nombre=Juan Pérez;Rol=Ventas", "Juan Pérez")]
    [InlineData("/directory/suppliers", "Razón social=Cristales del Pacífico", "Cristales del Pacífico")]
    [InlineData("/directory/users", "Usuario=vendedor;Rol=Ventas;Contraseña=Venta-2026;Confirmar contraseña=Venta-2026", "vendedor")]
    public async Task An_item_added_in_the_form_shows_in_the_list(string url, string fields, string shown)
    {
        var app = await OpenAsAdministrator(url);
        AddWith(app, fields);

        app.WaitForAssertion(() => Assert.Contains(shown, Rows(app)), TimeSpan.FromSeconds(5));
    }

    [Fact]
    public async Task The_form_refuses_a_bad_entry_and_says_why()
    {
        var app = await OpenAsAdministrator("/directory/customers");
        AddWith(app, "Razón social=;Correo electrónico=no-es-correo");
        // An empty required name and an invalid email give the two messages, in form order.
        app.WaitForAssertion(() => Assert.Equal(["Este campo es requerido", "Selecciona al menos uno"],
            app.FindAll(".modal .invalid-feedback").Select(i => i.TextContent)));

        // The rendered app is disposed before the next route is opened in a new render.
        await DisposeComponentsAsync();
        app = await OpenAsAdministrator("/directory/users");
        AddWith(app, "Usuario=vendedor;Rol=Ventas;Contraseña=Venta-2026;Confirmar contraseña=Otra-2026");
        app.WaitForAssertion(() => Assert.Equal("Selecciona al menos uno", app.Find(".modal .invalid-feedback").TextContent));
        // The pause gives a save that should not happen time to show up before its absence is
        // checked.
        await Task.Delay(500);
        Assert.DoesNotContain("vendedor", Rows(app));
    }

    [Fact]
    public async Task A_refused_save_shows_its_error_and_the_app_goes_on()
    {
        var app = await OpenAsAdministrator("/directory/users");
        // This save is refused; the error toast names the entity, and a later valid add must still
        // succeed.
        AddWith(app, "Usuario=administrator;Rol=Ventas;Contraseña=Venta-2026;Confirmar contraseña=Venta-2026");

        app.WaitForAssertion(() => Assert.Contains("Se produjo un error al guardar Usuario.", app.Find(".toast").TextContent), TimeSpan.FromSeconds(5));
        AddWith(app, "Usuario=vendedor;Rol=Ventas;Contraseña=Venta-2026;Confirmar contraseña=Venta-2026");
        app.WaitForAssertion(() => Assert.Contains("vendedor", Rows(app)), TimeSpan.FromSeconds(5));
    }

    [Fact]
    public async Task A_deleted_item_is_kept_inactive_and_can_be_restored()
    {
        var app = await OpenAsAdministrator("/directory/suppliers");
        AddWith(app, "Razón social=Cristales del Pacífico");
        app.WaitForAssertion(() => Assert.Contains("Activo", Rows(app)), TimeSpan.FromSeconds(5));

        // Deleting asks for confirmation and keeps the row, now marked Inactivo.
        Click(app, "tbody button", "Eliminar");
        Click(app, ".modal button", "Aceptar");
        app.WaitForAssertion(() => Assert.Contains("Inactivo", Rows(app)), TimeSpan.FromSeconds(5));

        // Restoring also asks for confirmation and returns the row to active.
        Click(app, "tbody button", "Restaurar");
        Click(app, ".modal button", "Aceptar");
        app.WaitForAssertion(() => Assert.DoesNotContain("Inactivo", Rows(app)), TimeSpan.FromSeconds(5));
    }

    [Fact]
    public async Task The_status_filter_keeps_the_inactive_rows_and_stays_when_applied_again()
    {
        // Twelve customers are created, then ids 3 and 7 are deleted through the API.
        await AddCustomers(12, deleted: [3, 7]);
        var app = await OpenAsAdministrator("/directory/customers");
        app.WaitForAssertion(() => Assert.Equal(10, FirstCells(app).Count), TimeSpan.FromSeconds(5));

        app.FindAll("label.form-check").First(i => i.TextContent == "Inactivo").QuerySelector("input")!.Change(true);
        app.Find(".offcanvas form").Submit();
        // With Inactivo ticked, only the two deleted customers remain, read by their first cell.
        app.WaitForAssertion(() => Assert.Equal(["3", "7"], FirstCells(app)), TimeSpan.FromSeconds(5));

        // Submitting the same filter again must keep the result rather than toggle or reset it.
        app.Find(".offcanvas form").Submit();
        await Task.Delay(500);
        app.WaitForAssertion(() => Assert.Equal(["3", "7"], FirstCells(app)), TimeSpan.FromSeconds(5));
    }

    [Fact]
    public async Task A_new_page_size_shows_that_many_rows_and_a_search_on_a_later_page_finds_its_rows()
    {
        await AddCustomers(25);
        var app = await OpenAsAdministrator("/directory/customers");
        app.WaitForAssertion(() => Assert.Equal(10, FirstCells(app).Count), TimeSpan.FromSeconds(5));

        // Option 1 of the last page-size select gives 20 rows, customers 1 to 20.
        app.FindAll(".offcanvas select").Last().Change("1");
        app.WaitForAssertion(() => Assert.Equal(Enumerable.Range(1, 20).Select(i => i.ToString()), FirstCells(app)), TimeSpan.FromSeconds(5));

        Click(app, ".pagination button", "2");
        app.WaitForAssertion(() => Assert.Equal("21", FirstCells(app)[0]), TimeSpan.FromSeconds(5));
        // Cliente 05 is on page 1, yet a search from page 2 still finds it, as the only match.
        app.Find("input[placeholder^='Buscar']").Change("Cliente 05");
        app.Find("form:has(input[placeholder^='Buscar'])").Submit();
        app.WaitForAssertion(() => Assert.Equal(["5"], FirstCells(app)), TimeSpan.FromSeconds(5));
    }

    [Fact]
    public async Task A_user_added_here_signs_in_with_the_role_given_and_sees_what_it_may()
    {
        var app = await OpenAsAdministrator("/directory/users");
        AddWith(app, "Usuario=vendedor;Rol=Ventas;Contraseña=Venta-2026;Confirmar contraseña=Venta-2026");
        app.WaitForAssertion(() => Assert.Contains("vendedor", Rows(app)), TimeSpan.FromSeconds(5));
        await DisposeComponentsAsync();

        // Signs in again as the created user, whose Ventas role shows as Sales in the layout.
        await SignedInAs("vendedor", "Venta-2026");
        Services.GetRequiredService<NavigationManager>().NavigateTo("/directory/users");
        app = Render<App>();
        // The users screen answers 401 for this role, while the customers screen renders its
        // table.
        app.WaitForAssertion(() => Assert.Contains("401", app.Markup), TimeSpan.FromSeconds(5));

        Services.GetRequiredService<NavigationManager>().NavigateTo("/directory/customers");
        app.WaitForAssertion(() => Assert.Contains("vendedor (Sales)", app.Markup), TimeSpan.FromSeconds(5));
        app.WaitForElement("table thead");
    }

    [Fact]
    public async Task Printing_the_list_hands_a_pdf_to_the_download()
    {
        var download = JSInterop.SetupModule("./_content/BlazorDownloadFile/download.js");
        // Loose mode lets the download module's calls succeed without a set-up result for each.
        download.Mode = JSRuntimeMode.Loose;
        var app = await OpenAsAdministrator("/directory/customers");
        AddWith(app, "Razón social=Vidrios del Puerto");
        app.WaitForAssertion(() => Assert.Contains("Vidrios del Puerto", Rows(app)), TimeSpan.FromSeconds(5));

        Click(app, "button", "Imprimir");
        Click(app, ".modal button", "Aceptar");

        app.WaitForAssertion(() => Assert.Contains(download.Invocations, i => i.Identifier == "save"), TimeSpan.FromSeconds(10));
        // The file arrives in chunks; joined in call order, their first four bytes must be the PDF
        // signature.
        var bytes = download.Invocations["appendChunk"].SelectMany(i => (byte[])i.Arguments[1]!).ToArray();
        Assert.StartsWith("%PDF", Encoding.ASCII.GetString(bytes, 0, 4));
        // The file name is the second argument to save.
        Assert.EndsWith(".pdf", (string)download.Invocations["save"].Single().Arguments[1]!);
    }

    /// <summary>
    /// Posts count customers named Cliente 01, Cliente 02 and so on, then deletes the given
    /// customer ids. Zero-padding the names keeps a search for Cliente 05 to one match. Any failing
    /// response throws.
    /// </summary>
    private async Task AddCustomers(int count, params int[] deleted)
    {
        var client = await Client();
        for (var i = 1; i <= count; i++)
        {
            (await client.PostAsJsonAsync("api/customer", new { Name = $"Cliente {i:00}", Type = 0, IsActive = true, Address = new { Street = "Av. Del Mar", PostalCode = new { Code = 82000 } } })).EnsureSuccessStatusCode();
        }
        foreach (var id in deleted)
        {
            (await client.DeleteAsync($"api/customer/{id}")).EnsureSuccessStatusCode();
        }
    }

    /// <summary>
    /// Returns the trimmed text of each body row's first cell, which these tests compare with
    /// customer ids.
    /// </summary>
    private static List<string> FirstCells(IRenderedComponent<App> app) =>
        app.FindAll("table tbody tr").Select(i => i.Children[0].TextContent.Trim()).ToList();
}
