/*
 * These tests drive the price and discount screens of the whole app through their routes, opened
 * as an administrator. They change prices in table rows or modal forms and check the listed rows.
 * One test then checks that a stored price is what the price service charges, and a theory checks
 * that a form refuses a bad value and leaves the listing untouched.
 */
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using TelriRo.Core.Models;
using TelriRo.Core.Support.Enums;
using TelriRo.Web;
using TelriRo.Web.Services.List;
using TelriRo.Web.Services.Price;

namespace TelriRo.Tests.Web;

/// <summary>
/// The price screens through their routes: a price changed in a row or a form is stored and listed, a
/// form refuses a bad value, and a cut-to-size line costs the stored price.
/// </summary>
public class PriceTests : AppContext
{
    [Fact]
    public async Task A_cut_to_size_price_changed_in_its_row_is_what_a_cut_to_size_line_then_costs()
    {
        var app = await OpenAsAdministrator("/price/cut-to-size");
        // The rows open sorted by their Id as a number: 2 follows 1, not 10.
        app.WaitForAssertion(() => Assert.Equal("2", app.FindAll("table tbody tr")[1].QuerySelector("td")!.TextContent.Trim()));
        ChangeInRow(app, "Filtrasol — 9mm", "600");
        // The change is saved asynchronously, so the check retries for up to five seconds until
        // the row shows the new price.
        app.WaitForAssertion(() => Assert.Contains("Filtrasol — 9mm¤600.00", Rows(app)), TimeSpan.FromSeconds(5));

        var listService = Services.GetRequiredService<IListService>();
        // This fills listService.GlassSpecs, which the line below reads; without it, Single would
        // have no list to search.
        await listService.GetGlassSpecs();
        var line = new OrderCutToSize
        {
            Concept = (int)SaleConcept.CutToSize, LinearMeasure = (int)LinearMeasure.CM, Width = 120, Height = 80,
            PriceType = (int)PriceType.Public, Quantity = 2, GlassSpecs = listService.GlassSpecs!.Single(i => i.Id == 10)
        };
        // GetPrice writes Price and Total onto the line itself, as the asserts that follow read
        // them there.
        await Services.GetRequiredService<IPriceService>().GetPrice(line);

        // 0.96 m² at 600 is 576, rounded up to the next 5 or 10: 580 a piece.
        Assert.Equal(580, line.Price);
        // Total is the piece price times Quantity: 580 × 2 = 1160.
        Assert.Equal(1160, line.Total);
    }

    [Theory]
    [InlineData("/price/frosted-glasses", -1, "Franjas", "470")]
    [InlineData("/price/finishes", 0, "6mmForma", "99")]
    [InlineData("/price/finishes", 5, "6mmClip", "52")]
    public async Task A_price_changed_in_its_row_is_stored_and_listed(string url, int card, string row, string price)
    {
        // A negative card means the route shows its table at once; otherwise the route shows
        // cards, and the table opens from a card's button.
        var app = await OpenAsAdministrator(url, card < 0 ? "table thead" : ".card");
        if (card >= 0)
        {
            // ElementAt(card) picks the card by its position among the matching buttons; the retry
            // lasts until that many buttons have rendered.
            app.WaitForAssertion(() => app.FindAll("button").Where(i => i.TextContent.Contains("Abrir Tabla De Precios")).ElementAt(card).Click());
        }
        ChangeInRow(app, row, price);

        // The expected text is the row label followed directly by the price.
        app.WaitForAssertion(() => Assert.Contains(row + price, Rows(app)), TimeSpan.FromSeconds(5));
    }

    [Fact]
    public async Task A_tempered_price_edited_in_its_form_is_stored_for_the_glass_chosen()
    {
        var app = await OpenAsAdministrator("/price/tempered");
        Click(app, "button", "Editar");
        app.WaitForElement(".modal form");
        Fill(app, "Специфікація=Filtrasol");
        // The thicknesses are those of the glass chosen.
        app.WaitForAssertion(() => Assert.DoesNotContain("12mm", Field(app, "Товщина").TextContent));
        Fill(app, "Товщина=9mm;Звичний Заводський=905");
        app.Find(".modal form").Submit();

        // StartsWith pins the edited price to the first listed row, with its glass, thickness and
        // finish.
        app.WaitForAssertion(() => Assert.StartsWith("1Filtrasol — 9mmCanto muerto y templado¤905.00", Rows(app)), TimeSpan.FromSeconds(5));
    }

    [Fact]
    public async Task A_glass_fitting_cost_added_in_its_form_is_listed()
    {
        var app = await OpenAsAdministrator("/price/glass-fittings");
        AddWith(app, "Clave=BIS-01;Nombre=Bisagra;Costo=123.5");

        app.WaitForAssertion(() => Assert.Contains("BIS-01Bisagra", Rows(app)), TimeSpan.FromSeconds(5));
        // The cost is checked only after the row is found, so the listing has already refreshed.
        Assert.Contains("123.5", Rows(app));
    }

    [Fact]
    public async Task A_discount_added_for_glass_types_and_thicknesses_is_listed_and_searched()
    {
        var app = await OpenAsAdministrator("/discount");
        Click(app, "button", "Agregar");
        app.WaitForElement(".modal form");
        foreach (var (list, choice) in new[] { (0, "Claro"), (0, "Filtrasol"), (1, "6mm") })
        {
            // The form renders again as its lists arrive, so a box is ticked once it stays.
            app.WaitForAssertion(() =>
            {
                var box = app.FindAll(".modal .hx-multi-select")[list].QuerySelectorAll("label").First(i => i.TextContent == choice).QuerySelector("input")!;
                // The box is ticked only while it is unticked, so a retry after a re-render never
                // unticks it.
                if (!box.HasAttribute("checked")) box.Change(new ChangeEventArgs { Value = true });
                // The box is looked up again because a re-render may have replaced the element
                // found above.
                Assert.True(app.FindAll(".modal .hx-multi-select")[list].QuerySelectorAll("label").First(i => i.TextContent == choice).QuerySelector("input")!.HasAttribute("checked"));
            });
        }
        Fill(app, "¿Desea medida con corte?=12");
        app.Find(".modal form").Submit();
        app.WaitForAssertion(() => Assert.Contains("11,22Activo", Rows(app)), TimeSpan.FromSeconds(5));

        // The search runs only when its form is submitted, so changing the input alone filters
        // nothing.
        app.Find("input[placeholder^='Buscar']").Change("9,9");
        app.Find("form:has(input[placeholder^='Buscar'])").Submit();
        app.WaitForAssertion(() => Assert.DoesNotContain("1,2", Rows(app)), TimeSpan.FromSeconds(5));
    }

    [Theory]
    [InlineData("/price/tempered", "Editar", "Звичний Заводський=-5", "¤781.00")]
    [InlineData("/discount", "Agregar", "¿Desea medida con corte?=-5", "No se encontraron descuentos.")]
    public async Task A_form_refuses_a_bad_price(string url, string opener, string field, string listed)
    {
        var app = await OpenAsAdministrator(url);
        // The rows are captured only once the known entry is listed, so the comparison below is
        // not made against a table that is still loading.
        app.WaitForAssertion(() => Assert.Contains(listed, Rows(app)));
        var rows = Rows(app);
        // The opener names the button that opens the form on this route.
        AddWith(app, field, opener);

        app.WaitForAssertion(() => Assert.NotEmpty(app.FindAll(".modal .invalid-feedback")));
        // The pause gives a wrongly accepted save time to reach the listing before the rows are
        // compared.
        await Task.Delay(500);
        Assert.Equal(rows, Rows(app));
    }

    /// <summary>
    /// Selects the row holding <paramref name="row"/>, types the price into the input it then shows and
    /// clicks its save button.
    /// </summary>
    private static void ChangeInRow(IRenderedComponent<App> app, string row, string price)
    {
        app.WaitForAssertion(() => app.FindAll("tbody tr").First(i => i.TextContent.Contains(row)).Click());
        // The input appears only once the selected row re-renders, hence the retry.
        app.WaitForAssertion(() => app.Find("tbody tr input").Change(price));
        // The only row holding an input is the one being edited, and its first button saves it.
        app.FindAll("tbody tr").First(i => i.QuerySelector("input") != null).QuerySelector("button")!.Click();
    }
}
