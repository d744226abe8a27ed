using System.Net.Http.Json;
using System.Text;
using Bunit;
using TelriRo.Core.Models;
using TelriRo.Core.Support.Enums;
using TelriRo.Web;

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

    [Fact]
    public async Task The_legacy_note_is_saved_with_its_tempered_and_measured_lines_and_prints_both()
    {
        var download = JSInterop.SetupModule("./_content/BlazorDownloadFile/download.js");
        download.Mode = JSRuntimeMode.Loose;
        await AddSales(("Vidrios del Mar", "2026-12-01", 360));
        var app = await OpenSaleControl("/sale/control-legacy");
        Pick(app, "Seleccionar cliente", "Vidrios del Mar");
        Pick(app, "Seleccionar empleado", "Ana Ruiz");

        // A 120 × 80 cm Filtrasol 9 mm piece, flat-edged and tempered: 1330.
        TemperedCard(app, "Canto pulido y templado");
        AddFiltrasolPiece(app, "Agregar corte a medida");

        // Bacalar's one-door model, 90 × 190 in Claro 6 mm at the public price: 1905. The note tab
        // takes the measured line in when it opens.
        TemperedCard(app, "Bacalar templado");
        app.WaitForAssertion(() => MeasureButton(app, "1D", "Medida terminada").Click(), TimeSpan.FromSeconds(10));
        app.WaitForAssertion(() => Fill(app, "Tipo de vidrio=Claro"));
        app.WaitForAssertion(() => Fill(app, "Espesor=6mm"));
        Fill(app, "Ancho de puertas=90;Alto de puertas=190;Tipo de precio=Público");
        app.WaitForAssertion(() => app.FindAll(".nav-link").First(i => i.TextContent.Contains("Información de nota")).Click());
        app.WaitForAssertion(() => Assert.Contains("¤1,905.00", Rows(app)), TimeSpan.FromSeconds(5));

        Click(app, "button", "Continuar");
        app.WaitForAssertion(() => Fill(app, "Documento a guardar=Nota"));
        Click(app, ".modal.show button", "Aceptar");
        Click(app, ".modal.show button", "Aceptar");

        // The note and its work orders, the measured line drawn on them.
        app.WaitForAssertion(() => Assert.Equal(2, download.Invocations["save"].Count), TimeSpan.FromSeconds(15));
        Assert.All(download.Invocations["save"], save => Assert.StartsWith("%PDF", Encoding.ASCII.GetString(download.Invocations["appendChunk"]
            .Where(i => Equals(i.Arguments[0], save.Arguments[0])).SelectMany(i => (byte[])i.Arguments[1]!).Take(4).ToArray())));
        var note = (await (await Client()).GetFromJsonAsync<Note>("api/note/2"))!;
        Assert.Equal(3235, note.Total);
        Assert.Equal(((int)SaleConcept.FlatEdgeTempered, 1330f), (note.CutToSizeOrders.Single().Concept, note.CutToSizeOrders.Single().Total));
        Assert.Equal((1, (int)SaleConcept.FinishedMeasure), (note.MeasureOrders.Single().SystemModelId, note.MeasureOrders.Single().Concept));
    }

    /// <summary>
    /// A card of the legacy control's tempered tab (the second "Información de nota").
    /// </summary>
    private static void TemperedCard(IRenderedComponent<App> app, string card)
    {
        app.WaitForAssertion(() => app.FindAll(".nav-link").Where(i => i.TextContent.Contains("Información de nota")).ElementAt(1).Click());
        app.WaitForAssertion(() => app.FindAll(".card-body").Last(i => i.TextContent.Contains(card)).QuerySelector("button")!.Click());
    }
}
