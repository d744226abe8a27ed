/*
 * Drives the legacy sales, order, report and viewer screens through their routes in the rendered
 * app, seeding customers, sales and notes over the API first and then checking both the markup and
 * what the API returns afterwards. Each test clicks nav links, offcanvas and modal buttons and
 * wraps its checks in WaitForAssertion, since rendering and saving finish asynchronously. The
 * viewer tests post a note holding a single flat-edge tempered cut line of 120 × 80 cm, open it at
 * id 2, and pass through its "Canto pulido" tab before deleting, editing or restoring the line.
 * The private helpers at the end bundle those repeated tab and menu moves.
 */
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
        // Only the first sale falls inside the 2026-11-02 to 2026-11-07 window set below; the
        // December one is the sale that must drop out.
        await AddSales(("Vidrios del Mar", "2026-11-04", 500), ("Cancelería Sol", "2026-12-01", 200));
        var app = await OpenAsAdministrator("/sale/all-legacy");
        // Waiting for the later sale confirms the list has loaded unfiltered before the filter is
        // applied.
        app.WaitForAssertion(() => Assert.Contains("Cancelería Sol", Rows(app)), TimeSpan.FromSeconds(5));

        // The filter panel opens from the last button carrying a gear icon.
        app.FindAll("button").Where(i => i.QuerySelector(".bi-gear") is not null).Last().Click();
        // WaitForElements holds until the offcanvas has rendered its date inputs; index 0 is the
        // start of the period and index 1 its end.
        app.WaitForElements(".offcanvas input[type=date]")[0].Change("2026-11-02");
        app.FindAll(".offcanvas input[type=date]")[1].Change("2026-11-07");
        Click(app, ".offcanvas button", "Aplicar");

        // Absence cannot be waited for directly, so the assertion is retried until the December
        // row disappears, and only then is the kept row checked.
        app.WaitForAssertion(() => Assert.DoesNotContain("Cancelería Sol", Rows(app)), TimeSpan.FromSeconds(5));
        Assert.Contains("Vidrios del Mar", Rows(app));
    }

    [Fact]
    public async Task The_legacy_glass_fitting_orders_open_each_note_s_own_fittings()
    {
        await AddSales(("Vidrios del Mar", "2026-12-01", 360), ("Cancelería Sol", "2026-12-01", 140));
        var app = await OpenAsAdministrator("/order/glass-fittings-legacy");
        // Clicking the first cell of the first row in the active pane opens that note's fittings.
        app.WaitForAssertion(() => app.Find(".tab-pane.active table tbody tr td").Click(), TimeSpan.FromSeconds(5));

        app.WaitForAssertion(() => Assert.Contains("D-1", app.Find(".tab-pane.active").TextContent), TimeSpan.FromSeconds(5));
        // Opening a note also switches the active nav link to its details tab.
        Assert.Contains("Detalles", app.Find(".nav-link.active").TextContent);

        Click(app, ".nav-link", "Resumen");
        // The second row of the summary belongs to the second sale, so its details must show D-2
        // instead of D-1.
        app.WaitForAssertion(() => app.FindAll(".tab-pane.active table tbody tr")[1].QuerySelector("td")!.Click());
        app.WaitForAssertion(() => Assert.Contains("D-2", app.Find(".tab-pane.active").TextContent), TimeSpan.FromSeconds(5));
    }

    [Fact]
    public async Task The_legacy_glass_fitting_report_totals_the_fittings_sold()
    {
        await AddSales(("Vidrios del Mar", "2026-12-01", 360), ("Cancelería Sol", "2026-12-01", 140));
        var app = await OpenAsAdministrator("/report/glass-fittings-legacy");

        app.WaitForAssertion(() => Assert.Contains("Cancelería Sol", Rows(app)), TimeSpan.FromSeconds(5));
        // The header total is the sum of both seeded sales, 360 + 140 = 500.00.
        app.WaitForAssertion(() => Assert.Contains("500.00", app.Find("h4").TextContent));
    }

    [Fact]
    public async Task The_legacy_note_is_saved_with_its_tempered_and_measured_lines_and_prints_both()
    {
        // Loose mode lets the download module's calls succeed without set-up results, while every
        // call is still recorded for the checks below.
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
        // The measure card can take longer to render than the default wait, so up to ten seconds
        // are allowed.
        app.WaitForAssertion(() => MeasureButton(app, "1D", "Medida terminada").Click(), TimeSpan.FromSeconds(10));
        app.WaitForAssertion(() => Fill(app, "Tipo de vidrio=Claro"));
        app.WaitForAssertion(() => Fill(app, "Espesor=6mm"));
        Fill(app, "Ancho de puertas=90;Alto de puertas=190;Tipo de precio=Público");
        app.WaitForAssertion(() => app.FindAll(".nav-link").First(i => i.TextContent.Contains("Información de nota")).Click());
        // The ¤ sign is the currency symbol of the invariant culture the test renders under;
        // 1,905.00 is the measured line alone.
        app.WaitForAssertion(() => Assert.Contains("¤1,905.00", Rows(app)), TimeSpan.FromSeconds(5));

        Click(app, "button", "Continuar");
        // Choosing "Nota" as the document to save leads to two confirmation modals, accepted one
        // after the other.
        app.WaitForAssertion(() => Fill(app, "Documento a guardar=Nota"));
        Click(app, ".modal.show button", "Aceptar");
        Click(app, ".modal.show button", "Aceptar");

        // The note and its work orders, the measured line drawn on them.
        app.WaitForAssertion(() => Assert.Equal(2, download.Invocations["save"].Count), TimeSpan.FromSeconds(15));
        // For each file saved, the appendChunk calls sharing its first argument are joined in
        // order and their first four bytes must spell the PDF header.
        Assert.All(download.Invocations["save"], save => Assert.StartsWith("%PDF", Encoding.ASCII.GetString(download.Invocations["appendChunk"]
            .Where(i => Equals(i.Arguments[0], save.Arguments[0])).SelectMany(i => (byte[])i.Arguments[1]!).Take(4).ToArray())));
        Assert.Contains(app.FindAll(".toast"), i => i.TextContent.Contains("Nota guardada"));
        // The note saved here is read back at id 2.
        var note = (await (await Client()).GetFromJsonAsync<Note>("api/note/2"))!;
        // 1330 for the tempered piece plus 1905 for the measured line gives 3235.
        Assert.Equal(3235, note.Total);
        Assert.Equal(((int)SaleConcept.FlatEdgeTempered, 1330f), (note.CutToSizeOrders.Single().Concept, note.CutToSizeOrders.Single().Total));
        Assert.Equal((1, (int)SaleConcept.FinishedMeasure), (note.MeasureOrders.Single().SystemModelId, note.MeasureOrders.Single().Concept));
    }

    [Fact]
    public async Task The_legacy_sale_options_open_their_tabs_and_a_picked_fitting_joins_the_note()
    {
        await AddSales(("Vidrios del Mar", "2026-12-01", 360));
        var app = await OpenSaleControl("/sale/control-legacy");
        // Each sale option is paired with text expected in the active nav link or the active pane,
        // and the two are concatenated because the name can land in either.
        foreach (var (option, tab) in new[] { ("Medida con corte", "Otros"), ("Templado", "Bacalar templado"), ("Plantillas", "Sistemas") })
        {
            SaleOption(app, option);
            app.WaitForAssertion(() => Assert.Contains(tab, app.Find(".nav-link.active").TextContent + app.Find(".tab-pane.active").TextContent));
            // Returning to the note tab makes every option start from the same screen.
            Click(app, ".nav-link", "Información de nota");
        }

        SaleOption(app, "Herrajes");
        // Picking the Bisagra row and submitting the modal adds the fitting, which the note lists
        // under its key BIS-01.
        app.WaitForAssertion(() => app.FindAll(".modal.show tbody tr").First(i => i.TextContent.Contains("Bisagra")).Click());
        app.WaitForAssertion(() => app.Find(".modal.show form").Submit());
        app.WaitForAssertion(() => Assert.Contains("Herrajes (BIS-01)", Rows(app)));
    }

    [Fact]
    public async Task The_legacy_note_opens_its_extras_and_starts_at_the_signed_in_office()
    {
        var app = await OpenSaleControl("/sale/control-legacy");
        // The branch list must open with the signed-in user's office already selected.
        Assert.Equal("Mazatlán", Field(app, "Sucursal").QuerySelector("option[selected]")?.TextContent);

        app.Find("button[title='Ver extras']").Click();
        app.WaitForAssertion(() => Assert.Contains("Extras", app.Find(".modal.show .modal-title").TextContent));
    }

    [Fact]
    public async Task The_legacy_viewer_shows_a_saved_line_in_its_tab()
    {
        await AddSales(("Vidrios del Mar", "2026-12-01", 360));
        (await (await Client()).PostAsJsonAsync("api/note", new
        {
            Date = DateTime.Today, CustomerId = 1, EmployeeId = 1, PaymentType = 2, Priority = 4, Subtotal = 565, Total = 565, Status = 0, IsActive = true,
            CutToSizeOrders = new[] { new { Concept = (int)SaleConcept.FlatEdgeTempered, GlassTypeId = 3, GlassSpecsId = 10, Width = 120, Height = 80, LinearMeasure = 1, PriceType = 0, PriceTypeNoProcess = 0, Quantity = 1, Total = 565, Status = -1, IsActive = true } }
        })).EnsureSuccessStatusCode();
        // The extra selector names the update button, present only in the viewer.
        var app = await OpenAsAdministrator("/sale/viewer-legacy?id=2", "button[title='Actualizar']");

        Click(app, ".nav-link", "Canto pulido");
        app.WaitForAssertion(() => Assert.Contains("120cm × 80cm", app.Find(".tab-pane.active tbody").TextContent), TimeSpan.FromSeconds(5));
        Click(app, ".nav-link", "Otros");
        app.WaitForAssertion(() => Assert.Contains("No se encontraron otros.", app.Find(".tab-pane.active tbody").TextContent));
    }

    [Fact]
    public async Task A_line_deleted_in_the_legacy_viewer_stays_deleted_after_its_cut_tab_is_left()
    {
        await AddSales(("Vidrios del Mar", "2026-12-01", 360));
        (await (await Client()).PostAsJsonAsync("api/note", new
        {
            Date = DateTime.Today, CustomerId = 1, EmployeeId = 1, PaymentType = 2, Priority = 4, Subtotal = 1330, Total = 1330, Status = 0, IsActive = true,
            CutToSizeOrders = new[] { new { Concept = (int)SaleConcept.FlatEdgeTempered, GlassTypeId = 3, GlassSpecsId = 10, Width = 120, Height = 80, LinearMeasure = 1, PriceType = 0, PriceTypeNoProcess = 0, Quantity = 1, Price = 1330, Subtotal = 1330, Total = 1330, Status = -1, IsActive = true } }
        })).EnsureSuccessStatusCode();
        var app = await OpenAsAdministrator("/sale/viewer-legacy?id=2", "button[title='Actualizar']");

        // The line, saved at the price its tab gives it (1330), stays unchanged there and shows its
        // delete button once that tab has been left.
        LeaveFlatEdgeTab(app);
        app.WaitForAssertion(() => app.Find(".tab-pane.active tbody tr button[title='Eliminar pedido']").Click(), TimeSpan.FromSeconds(5));
        Click(app, ".modal.show button", "Aceptar");
        // A restore button in place of the delete button shows the line is kept in the table,
        // marked as deleted rather than dropped.
        app.WaitForAssertion(() => Assert.NotNull(app.Find(".tab-pane.active tbody tr button[title='Restaurar pedido']")));

        // Leaving the cut tab again checks its lines; the deleted one is passed over, not compared.
        LeaveFlatEdgeTab(app);
        // Had the deleted line been compared and reset on leaving, its restore button would be
        // gone.
        app.WaitForAssertion(() => Assert.NotNull(app.Find(".tab-pane.active tbody tr button[title='Restaurar pedido']")));
    }

    [Fact]
    public async Task A_line_saved_in_the_legacy_viewer_is_compared_with_and_restored_to_what_was_saved()
    {
        await AddSales(("Vidrios del Mar", "2026-12-01", 360));
        (await (await Client()).PostAsJsonAsync("api/note", new
        {
            Date = DateTime.Today.AddHours(10), PriorityDate = DateTime.Today.AddHours(10), CustomerId = 1, EmployeeId = 1, PaymentType = 2, BranchOffice = 2, Priority = 4,
            Subtotal = 1330, Total = 1330, Balance = 1330, Advance = 0, Adjustments = 0, Quotation = false, DeliveryType = 0, DeliveryStatus = 0, Status = 0, Book = 1, IsActive = true,
            CutToSizeOrders = new[] { new { Concept = (int)SaleConcept.FlatEdgeTempered, GlassTypeId = 3, GlassSpecsId = 10, Width = 120, Height = 80, LinearMeasure = 1, PriceType = 0, PriceTypeNoProcess = 0, Quantity = 1, Price = 1330, Subtotal = 1330, Total = 1330, Adjustments = 0, Status = -1, IsActive = true } }
        })).EnsureSuccessStatusCode();
        var app = await OpenAsAdministrator("/sale/viewer-legacy?id=2", "button[title='Actualizar']");
        // The tab is visited once before the edit so its line is loaded and checked before the
        // quantity changes.
        LeaveFlatEdgeTab(app);
        Quantity(app, "3");
        Click(app, ".nav-link", "Información de nota");
        // Updating goes through two confirmation modals before the note is sent.
        Click(app, ".tab-pane.active button", "Actualizar");
        Click(app, ".modal.show button", "Aceptar");
        Click(app, ".modal.show button", "Aceptar");
        var client = await Client();
        // Polls up to 50 times at 100 ms, about five seconds, until the stored line shows quantity
        // 3.
        for (var i = 0; i < 50 && (await client.GetFromJsonAsync<Note>("api/note/2"))!.CutToSizeOrders.Single().Quantity != 3; i++)
        {
            await Task.Delay(100);
        }
        // Asserting again after the loop reports the stored quantity if polling ran out.
        Assert.Equal(3, (await client.GetFromJsonAsync<Note>("api/note/2"))!.CutToSizeOrders.Single().Quantity);

        // The reloaded line is unchanged against the saved copy, and an edit made after the save
        // is undone back to it.
        LeaveFlatEdgeTab(app);
        Click(app, ".nav-link", "Canto pulido");
        app.WaitForAssertion(() => Assert.NotNull(app.Find(".tab-pane.active tbody tr button[title='Eliminar pedido']")), TimeSpan.FromSeconds(5));
        // The quantity 5 edit is made after the save, so restoring must bring back quantity 3.
        Quantity(app, "5");
        LeaveFlatEdgeTab(app);
        Click(app, ".nav-link", "Canto pulido");
        app.WaitForAssertion(() => app.Find(".tab-pane.active tbody tr button[title='Restaurar pedido']").Click());
        Click(app, ".modal.show button", "Aceptar");
        // The restored line totals 3 × 1330 = 3990.
        app.WaitForAssertion(() => Assert.Contains("¤3,990.00", app.Find(".tab-pane.active tbody tr").TextContent), TimeSpan.FromSeconds(5));
    }

    /// <summary>
    /// Types a quantity into the selected line of the open cut tab.
    /// </summary>
    private static void Quantity(IRenderedComponent<App> app, string value)
    {
        // Clicking the third cell selects the line and exposes its number input.
        Click(app, ".nav-link", "Canto pulido");
        app.WaitForAssertion(() => app.FindAll(".tab-pane.active tbody tr td")[2].Click());
        app.WaitForAssertion(() => app.Find(".tab-pane.active tbody tr input[type=number]").Change(value));
    }

    [Fact]
    public async Task An_incomplete_legacy_line_stays_out_of_the_note()
    {
        var app = await OpenSaleControl("/sale/control-legacy");
        Click(app, ".nav-link", "Kit Reposición");
        // The new row in the "Kit Reposición" tab is left without any glass or size.
        Click(app, ".tab-pane.active button", "Agregar corte a medida");
        app.WaitForAssertion(() => Assert.Single(app.FindAll(".tab-pane.active tbody tr")));

        Click(app, ".nav-link", "Información de nota");
        // Absence cannot be waited for, so the delay gives the note time to take the row in before
        // the check.
        await Task.Delay(500);
        Assert.DoesNotContain("Kit Reposición", Rows(app));
    }

    /// <summary>
    /// Opens the cut tab of the note's line and goes back to the note, which checks that tab's lines.
    /// </summary>
    private static void LeaveFlatEdgeTab(IRenderedComponent<App> app)
    {
        // Waiting for the 120 × 80 cm line proves the tab has loaded its lines before it is left.
        Click(app, ".nav-link", "Canto pulido");
        app.WaitForAssertion(() => Assert.Contains("120cm × 80cm", app.Find(".tab-pane.active tbody").TextContent), TimeSpan.FromSeconds(5));
        // Going back to the note tab is what makes the cut tab's lines get checked.
        Click(app, ".nav-link", "Información de nota");
    }

    private static void SaleOption(IRenderedComponent<App> app, string option)
    {
        // The sale options panel lists the options as buttons inside the shown offcanvas.
        Click(app, "button", "Opciones de venta");
        Click(app, ".offcanvas.show button", option);
    }

    /// <summary>
    /// A card of the legacy control's tempered tab (the second "Información de nota").
    /// </summary>
    private static void TemperedCard(IRenderedComponent<App> app, string card)
    {
        // ElementAt(1) takes the second nav link whose text contains "Información de nota", which
        // fails until at least two such links have rendered.
        app.WaitForAssertion(() => app.FindAll(".nav-link").Where(i => i.TextContent.Contains("Información de nota")).ElementAt(1).Click());
        // The last card whose text contains the name is used, and its first button is clicked.
        app.WaitForAssertion(() => app.FindAll(".card-body").Last(i => i.TextContent.Contains(card)).QuerySelector("button")!.Click());
    }
}
