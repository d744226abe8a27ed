/*
 * Drives the sale pages end to end: bUnit renders the whole App, while an HTTP client from the
 * base context seeds the backend and reads back what the pages saved. Fixture helpers store the
 * customer, seller, fitting and a ready note. UI helpers get around the pages: SaleOption opens
 * the add-to-note panel, MeasureBacalarDoor reaches the measure tab, AddMeasuredDoor prices a door
 * there, and OpenInMeasureTable reopens that line in the table. The pages render asynchronously,
 * so steps wait with WaitForAssertion, and saves that finish after their dialogs close are polled
 * on the API. The extern alias lets the label test start a second copy of the backend as a
 * printer.
 */
extern alias backend;
using System.Net;
using System.Net.Http.Json;
using System.Net.Sockets;
using System.Text;
using Bunit;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using TelriRo.Core.Models;
using TelriRo.Core.Support.Enums;
using TelriRo.Web;

namespace TelriRo.Tests.Web;

/// <summary>
/// The sale note through /sale/control and /sale/viewer: a note is made, refused when incomplete,
/// saved with its documents, listed in the history, printed again and edited.
/// </summary>
public class SalesTests : AppContext
{
    [Fact]
    public async Task A_note_with_a_cut_to_size_line_and_a_glass_fitting_is_saved_with_its_total_and_documents()
    {
        // The download module runs loose, so its save and appendChunk calls succeed unconfigured
        // and are recorded; the test rebuilds each saved file from those records.
        var download = JSInterop.SetupModule("./_content/BlazorDownloadFile/download.js");
        download.Mode = JSRuntimeMode.Loose;
        // The fixtures must exist before the page opens so the customer and employee pickers can
        // list them.
        await AddCustomerSellerAndFitting();
        var app = await OpenSaleControl();
        Pick(app, "Seleccionar cliente", "Vidrios del Mar");
        Pick(app, "Seleccionar empleado", "Ana Ruiz");

        // A 120 × 80 cm Filtrasol 9 mm cut: 0.96 m² at 588 is 564.48, rounded up to 565.
        SaleOption(app, "Medida con corte");
        AddFiltrasolPiece(app, "Agregar el nuevo medida");
        // The heading of the active tab shows the running total formatted with the generic
        // currency sign.
        app.WaitForAssertion(() => Assert.Equal("Total: ¤565.00", app.Find(".tab-pane.active h4").TextContent));

        // Two hinges without glass at 180.
        Click(app, "button", "Nota");
        SaleOption(app, "Herrajes");
        // The fitting is picked from the modal's table by its name, as stored by
        // AddCustomerSellerAndFitting.
        app.WaitForAssertion(() => app.FindAll(".modal.show tbody tr").First(i => i.TextContent.Contains("Bisagra")).Click());
        app.WaitForAssertion(() => Fill(app, "Cantidad=2"));
        app.Find(".modal.show form").Submit();
        // 2 × 180 = 360, the fixture's price without glass.
        app.WaitForAssertion(() => Assert.Contains("¤360.00", Rows(app)));

        // A note with glass fittings needs a delivery type, which the validator otherwise refuses.
        app.WaitForAssertion(() => Fill(app, "Tipo de entrega=Inmediato"));
        Click(app, "button", "Continuar");
        app.WaitForAssertion(() => Fill(app, "Documento a guardar=Nota"));
        // Two confirmation dialogs follow each other, so Aceptar is clicked twice.
        Click(app, ".modal.show button", "Aceptar");
        Click(app, ".modal.show button", "Aceptar");

        // Two saved files are expected; the longer wait covers generating the documents.
        app.WaitForAssertion(() => Assert.Equal(2, download.Invocations["save"].Count), TimeSpan.FromSeconds(10));
        var note = (await (await Client()).GetFromJsonAsync<Note>("api/note/1"))!;
        // 565 for the cut plus 360 for the hinges gives 925.
        Assert.Equal(925, note.Total);
        Assert.False(note.Quotation);
        Assert.Single(note.CutToSizeOrders);
        Assert.Equal(2, note.GlassFittingOrders.Single().Quantity);
        foreach (var save in download.Invocations["save"])
        {
            // Chunks are matched to their save by the first argument, so each file's bytes are
            // joined separately, in call order.
            var bytes = download.Invocations["appendChunk"].Where(i => Equals(i.Arguments[0], save.Arguments[0])).SelectMany(i => (byte[])i.Arguments[1]!).ToArray();
            // Every saved file must begin with the PDF header.
            Assert.StartsWith("%PDF", Encoding.ASCII.GetString(bytes, 0, 4));
        }

        // Navigating through the NavigationManager makes the rendered app switch to the history
        // page, which should list the saved note.
        Services.GetRequiredService<Microsoft.AspNetCore.Components.NavigationManager>().NavigateTo("/sale/all");
        app.WaitForAssertion(() => Assert.Contains("Vidrios del Mar", Rows(app)), TimeSpan.FromSeconds(5));
        Assert.Contains("¤925.00", Rows(app));
    }

    [Fact]
    public async Task Equal_cut_pieces_join_in_one_line_and_an_empty_one_is_dropped_when_the_note_opens()
    {
        var app = await OpenSaleControl();
        SaleOption(app, "Medida con corte");
        // Each equal piece added raises the tab's total by 565: 565 after the first and 1,130
        // after the second.
        foreach (var total in new[] { "565.00", "1,130.00" })
        {
            AddFiltrasolPiece(app, "Agregar el nuevo medida");
            app.WaitForAssertion(() => Assert.Equal($"Total: ¤{total}", app.Find(".tab-pane.active h4").TextContent));
        }
        // A third click adds a row with no measure, so the table holds three rows before the note
        // opens.
        Click(app, ".tab-pane.active button", "Agregar el nuevo medida");
        app.WaitForAssertion(() => Assert.Equal(3, app.FindAll(".tab-pane.active tbody tr").Count));

        Click(app, "button", "Nota");
        // On the note tab the two equal pieces have become one line at 1,130, and the empty row is
        // gone.
        app.WaitForAssertion(() => Assert.Contains("¤1,130.00", Assert.Single(app.FindAll(".tab-pane.active tbody tr")).TextContent));
    }

    [Fact]
    public async Task A_measured_system_line_is_drawn_priced_and_saved_with_the_note()
    {
        JSInterop.SetupModule("./_content/BlazorDownloadFile/download.js").Mode = JSRuntimeMode.Loose;
        await AddCustomerSellerAndFitting();
        var app = await OpenSaleControl();
        Pick(app, "Seleccionar cliente", "Vidrios del Mar");
        Pick(app, "Seleccionar empleado", "Ana Ruiz");

        await AddMeasuredDoor(app);

        Click(app, "button", "Nota");
        app.WaitForAssertion(() => Assert.Contains("¤1,905.00", Rows(app)));
        Click(app, "button", "Continuar");
        app.WaitForAssertion(() => Fill(app, "Documento a guardar=Nota"));
        Click(app, ".modal.show button", "Aceptar");
        Click(app, ".modal.show button", "Aceptar");

        var client = await Client();
        // Polls up to 50 times, 100 ms apart, until the note list is no longer empty, because the
        // save completes after the dialogs close.
        for (var i = 0; i < 50 && (await client.GetFromJsonAsync<List<Note>>("api/note"))!.Count == 0; i++)
        {
            await Task.Delay(100);
        }
        var measure = Assert.Single((await client.GetFromJsonAsync<Note>("api/note/1"))!.MeasureOrders);
        // The saved measure line keeps its system model, its total of 1905 as a float, and the
        // finished-measure concept.
        Assert.Equal((1, 1905f, (int)SaleConcept.FinishedMeasure), (measure.SystemModelId, measure.Total, measure.Concept));
    }

    [Fact]
    public async Task The_measure_table_adds_another_measure_of_the_model_and_removes_one()
    {
        var app = await OpenSaleControl();
        await AddMeasuredDoor(app);

        // The unsaved line opens from its quick view in the measure table, where another one is added.
        OpenInMeasureTable(app);
        // The extras button of the reopened line shows the table's pages; page 2 holds a new,
        // empty measure of the same model.
        app.WaitForAssertion(() => app.Find(".tab-pane.active button[title='Ver extras']").Click(), TimeSpan.FromSeconds(5));
        app.WaitForAssertion(() => app.FindAll(".pagination .page-link").First(i => i.TextContent == "2").Click());

        // The table's lines are in metres, priced as the same line in centimetres: 0.8 × 1.9 m at 1055
        // is 1603.60, and 100 for the pane, rounded up to 1705.
        app.WaitForAssertion(() => Fill(app, "Tipo de vidrio=Claro"));
        app.WaitForAssertion(() => Fill(app, "Espesor=6mm"));
        Fill(app, "Ancho de puertas=0.8;Alto de puertas=1.9;Tipo de precio=Público");
        await app.WaitForAssertionAsync(() => Assert.Equal("1705", MeasureTotal(app)), TimeSpan.FromSeconds(5));

        // Page 1 still holds the first door at 1905. Deleting it leaves only the 0.8 × 1.9 line
        // for the note.
        app.FindAll(".pagination .page-link").First(i => i.TextContent == "1").Click();
        app.WaitForAssertion(() => Assert.Equal("1905", MeasureTotal(app)));
        Click(app, ".tab-pane.active button", "Eliminar pedido");
        Click(app, "button", "Nota");
        app.WaitForAssertion(() => Assert.Contains("¤1,705.00", Assert.Single(app.FindAll(".tab-pane.active tbody tr")).TextContent));
    }

    [Fact]
    public async Task Equal_lines_of_the_measure_table_join_in_one_line_when_the_note_opens()
    {
        var app = await OpenSaleControl();
        await AddMeasuredDoor(app);
        OpenInMeasureTable(app);

        // Two equal 0.8 × 1.9 m lines at 1705 are added in the table.
        foreach (var page in new[] { "2", "3" })
        {
            // Each pass opens a further page (2, then 3) and fills the same measure, so both lines
            // end up equal.
            app.WaitForAssertion(() => app.Find(".tab-pane.active button[title='Ver extras']").Click(), TimeSpan.FromSeconds(5));
            app.WaitForAssertion(() => app.FindAll(".pagination .page-link").First(i => i.TextContent == page).Click());
            app.WaitForAssertion(() => Fill(app, "Tipo de vidrio=Claro"));
            app.WaitForAssertion(() => Fill(app, "Espesor=6mm"));
            Fill(app, "Ancho de puertas=0.8;Alto de puertas=1.9;Tipo de precio=Público");
            await app.WaitForAssertionAsync(() => Assert.Equal("1705", MeasureTotal(app)), TimeSpan.FromSeconds(5));
        }

        // The note takes them as one line of two at 3410 (quantity and subtotal), beside the door of
        // the measure tab.
        Click(app, "button", "Nota");
        // Cells 5 and 6 of each row are read as quantity and subtotal: the tab's door stays a line
        // of one, and the two equal lines become a line of two, 2 × 1705 = 3410.
        app.WaitForAssertion(() => Assert.Equal([("1", "¤1,905.00"), ("2", "¤3,410.00")],
            app.FindAll(".tab-pane.active tbody tr").Select(i => (i.QuerySelectorAll("td")[5].TextContent, i.QuerySelectorAll("td")[6].TextContent))));
    }

    [Fact]
    public async Task A_finished_measure_switched_to_a_gap_in_the_measure_table_keeps_a_measure_concept()
    {
        var app = await OpenSaleControl();
        await AddMeasuredDoor(app);
        OpenInMeasureTable(app);
        // The select's marked option shows the line opened as a finished measure before it is
        // switched.
        app.WaitForAssertion(() => Assert.Equal("Tamaño final", Field(app, "Tipo de medición").QuerySelector("option[selected]")?.TextContent), TimeSpan.FromSeconds(5));

        // The gap measure's inputs, priced as the measure tab's "Medida de vano" line: Claro 6 mm at
        // 1055, 1.0 × 2.0 m is 2110, and 100 for the pane.
        Fill(app, "Tipo de medición=Holgura");
        app.WaitForAssertion(() => Fill(app, "Ancho total=100;Alto total=200"));
        // 1.0 × 2.0 m = 2.0 m² at 1055 is 2110, plus 100 for the pane, giving 2210.
        await app.WaitForAssertionAsync(() => Assert.Equal("2210", MeasureTotal(app)), TimeSpan.FromSeconds(5));
        Click(app, "button", "Nota");
        // After the switch the note labels the line as a gap measure, so it still carries a
        // measure concept.
        app.WaitForAssertion(() => Assert.Contains("Medida con holgura", Rows(app)));
    }

    [Fact]
    public async Task A_second_line_of_a_model_opens_empty_and_joins_the_note_beside_the_first()
    {
        var app = await OpenSaleControl();
        await AddMeasuredDoor(app);
        Click(app, "button", "Nota");
        // The first door must already be on the note before the second line is started.
        app.WaitForAssertion(() => Assert.Contains("Medida final", Rows(app)));

        MeasureBacalarDoor(app, "Medida de vano");
        // The second line starts without the first one's width.
        Assert.Equal("", Field(app, "Ancho total").GetAttribute("value"));
        Fill(app, "Ancho total=100;Alto total=200;Tipo de precio=Público");
        // Only a priced, non-zero total is awaited here; its exact amount isn't checked.
        await app.WaitForAssertionAsync(() => Assert.NotEqual("0", MeasureTotal(app)), TimeSpan.FromSeconds(5));

        Click(app, "button", "Nota");
        // Each row maps to one of two labels, so both the order and the count of lines are
        // checked: the first door, then the gap measure.
        app.WaitForAssertion(() => Assert.Equal(["Medida final", "Medida con holgura"],
            app.FindAll(".tab-pane.active tbody tr").Select(i => i.TextContent.Contains("Medida final") ? "Medida final" : "Medida con holgura")));
    }

    [Fact]
    public async Task Plantillas_shows_every_model_after_a_system_card()
    {
        var app = await OpenSaleControl();
        SaleOption(app, "Templado");
        // The last card naming the Bacalar system is used, and its button opens that system's
        // models.
        app.WaitForAssertion(() => app.FindAll(".card-body").Last(i => i.TextContent.Contains("Bacalar templado")).QuerySelector("button")!.Click());
        // Opening through the system card shows two model cards.
        app.WaitForAssertion(() => Assert.Equal(2, app.FindAll(".tab-pane.active .card .card-header").Count), TimeSpan.FromSeconds(10));

        Click(app, "button", "Nota");
        SaleOption(app, "Plantillas");

        // Opening Plantillas afterwards shows six model cards on the Sistemas tab, so the earlier
        // filter to one system doesn't carry over.
        app.WaitForAssertion(() => Assert.Equal(6, app.FindAll(".tab-pane.active .card .card-header").Count), TimeSpan.FromSeconds(10));
        Assert.Equal("Sistemas", app.Find(".nav-link.active").TextContent.Trim());
    }

    [Fact]
    public async Task A_one_door_and_fixed_finished_measure_labels_its_panes_and_prices_both()
    {
        var app = await OpenSaleControl();
        SaleOption(app, "Plantillas");
        // MeasureButton finds the 1D+F model's finished-measure button; the long wait covers the
        // models loading.
        app.WaitForAssertion(() => MeasureButton(app, "1D+F", "Medida terminada").Click(), TimeSpan.FromSeconds(10));
        app.WaitForAssertion(() => Fill(app, "Tipo de vidrio=Claro"));
        app.WaitForAssertion(() => Fill(app, "Espesor=6mm"));

        Fill(app, "Ancho de puerta=90;Alto de puerta=190;Ancho del fijo=50;Alto del fijo=190;Tipo de precio=Público");

        // Claro 6 mm at 1055: the door (its width 10 cm wider for the system) and the fixed pane,
        // (1.0 + 0.5) × 1.9 = 2.85 m², are 3006.75; 100 more for each of the two panes over 0.45 m²,
        // rounded up to 3210.
        await app.WaitForAssertionAsync(() => Assert.Equal("3210", MeasureTotal(app)), TimeSpan.FromSeconds(5));

        // The line opened in the measure table keeps the fixed pane's height.
        OpenInMeasureTable(app);
        // The fixed pane's height of 190 filled in the measure tab must come back in the table's
        // field.
        app.WaitForAssertion(() => Assert.Equal("190", Field(app, "Alto del fijo").GetAttribute("value")), TimeSpan.FromSeconds(5));
    }

    [Fact]
    public async Task A_measure_without_its_heights_is_refused_and_stays_out_of_the_note()
    {
        var app = await OpenSaleControl();
        MeasureBacalarDoor(app, "Medida de vano");
        Fill(app, "Ancho total=90;Tipo de precio=Público");

        // Without the total height the validator refuses the line: it isn't priced and the note
        // doesn't take it.
        await Task.Delay(1000);
        Assert.Equal("0", MeasureTotal(app));
        Click(app, "button", "Nota");
        // The unpriced line must not appear on the note.
        app.WaitForAssertion(() => Assert.DoesNotContain("Medida de vano", Rows(app)));
    }

    [Fact]
    public async Task A_priced_measure_left_without_its_height_shows_a_zero_total()
    {
        var app = await OpenSaleControl();
        await AddMeasuredDoor(app);
        app.WaitForAssertion(() => Assert.Equal("¤1,905.00", MeasureTotalText(app)));

        // Without the door's height the line is no longer priced: the total shown over the number
        // is zeroed with it.
        Fill(app, "Alto de puertas=");
        // Both the raw number and the formatted text over it must drop to zero together.
        await app.WaitForAssertionAsync(() => Assert.Equal(("0", "¤0.00"), (MeasureTotal(app), MeasureTotalText(app))), TimeSpan.FromSeconds(5));
    }

    [Fact]
    public async Task An_incomplete_note_is_refused_and_says_why()
    {
        var app = await OpenSaleControl();
        // Continuing on an empty note runs validation without any data filled in.
        Click(app, "button", "Continuar");

        await app.WaitForAssertionAsync(() => Assert.Contains("Este campo es requerido", app.FindAll(".invalid-feedback").Select(i => i.TextContent)), TimeSpan.FromSeconds(5));
        // No save dialog opens, and the API shows no stored note.
        Assert.Empty(app.FindAll(".modal.show"));
        Assert.Empty((await (await Client()).GetFromJsonAsync<List<Note>>("api/note"))!);
    }

    [Fact]
    public async Task A_special_priority_enables_its_charge_requires_it_and_adds_it_to_the_total()
    {
        var app = await OpenSaleControl();
        // The extras dialog holds the priority fields of the note.
        app.WaitForAssertion(() => app.Find("button[title='Ver extras']").Click());
        app.WaitForAssertion(() => Fill(app, "Prioridad=Prioridad especial"));
        // Choosing the special priority enables its charge field.
        Assert.False(Field(app, "Cargo por prioridad").HasAttribute("disabled"));

        // Submitting without a charge is refused inside the dialog.
        app.Find(".modal.show form").Submit();
        app.WaitForAssertion(() => Assert.NotEmpty(app.FindAll(".modal.show .invalid-feedback")));
        Fill(app, "Cargo por prioridad=150");
        app.Find(".modal.show form").Submit();
        // The note has no lines, so its total is the charge of 150 alone.
        app.WaitForAssertion(() => Assert.Equal("150", Field(app, "Total").GetAttribute("value")));
    }

    [Fact]
    public async Task A_sales_user_picks_the_seller_of_a_note()
    {
        await AddCustomerSellerAndFitting();
        // A user with the Sales role is created and then used to sign in, instead of the
        // administrator.
        await AddUser("ventas", "Ventas-2026", UserRole.Sales);
        await SignedInAs("ventas", "Ventas-2026");
        Services.GetRequiredService<Microsoft.AspNetCore.Components.NavigationManager>().NavigateTo("/sale/control");
        var app = Render<App>();
        // Waits until the control page has rendered its inputs for this user before picking.
        app.WaitForAssertion(() => Assert.Contains("NA", app.FindAll("input").Select(i => i.GetAttribute("value"))), TimeSpan.FromSeconds(5));

        // The pick succeeds only if the employee picker is usable under the Sales role.
        Pick(app, "Seleccionar empleado", "Ana Ruiz");
    }

    [Fact]
    public async Task The_edit_button_of_the_history_opens_the_note_in_the_viewer()
    {
        await AddCustomerSellerAndFitting();
        await AddNote();
        var app = await OpenAsAdministrator("/sale/all");

        // The row's edit button must open the stored note with its fitting line listed.
        Click(app, "table tbody button", "Editar registro");
        app.WaitForAssertion(() => Assert.Contains("Herrajes (BIS-01)", Rows(app)), TimeSpan.FromSeconds(5));
        // The edit lands on the viewer with the note's id in the query.
        Assert.EndsWith("/sale/viewer?id=1", Services.GetRequiredService<Microsoft.AspNetCore.Components.NavigationManager>().Uri);
    }

    [Fact]
    public async Task A_printed_note_shows_its_specifications_without_markup_under_a_measures_header_without_a_unit()
    {
        var download = JSInterop.SetupModule("./_content/BlazorDownloadFile/download.js");
        download.Mode = JSRuntimeMode.Loose;
        var app = await PrintSavedNote("Nota");

        app.WaitForAssertion(() => Assert.Single(download.Invocations["save"]), TimeSpan.FromSeconds(10));
        // A single file is saved, so all recorded chunks belong to it.
        var pdf = download.Invocations["appendChunk"].SelectMany(i => (byte[])i.Arguments[1]!).ToArray();
        // The first page's content stream is read through iTextSharp and decoded as Latin1, which
        // maps each byte to one character.
        var page = Encoding.Latin1.GetString(new iTextSharp.text.pdf.PdfReader(pdf).GetPageContent(1));
        // Text in a PDF content stream appears as literal strings in parentheses, so the checks
        // look for the bracketed words.
        Assert.Contains("(No aplica)", page);
        // No HTML class name may leak into the printed page.
        Assert.DoesNotContain("list-group", page);
        Assert.Contains("(Medidas)", page);
    }

    [Fact]
    public async Task A_line_deleted_in_the_viewer_is_the_one_its_restore_brings_back()
    {
        await AddCustomerSellerAndFitting();
        await AddNote();
        var app = await OpenAsAdministrator("/sale/viewer?id=1", "button[title='Actualizar']");
        // After the deletion, the same row offers a restore button instead of being removed.
        DeleteLine(app, "Herrajes (BIS-01)");
        app.WaitForAssertion(() => Line(app, "Herrajes (BIS-01)").QuerySelector("button[title='Restaurar pedido']")!.Click());
        Click(app, ".modal.show button", "Aceptar");

        // After restoring, the row offers its delete button again.
        app.WaitForAssertion(() => Assert.NotNull(Line(app, "Herrajes (BIS-01)").QuerySelector("button[title='Eliminar pedido']")));
    }

    [Fact]
    public async Task Editing_a_saved_note_saves_it_without_a_deleted_line_and_removes_that_line()
    {
        await AddCustomerSellerAndFitting();
        await AddNote();
        var app = await OpenAsAdministrator("/sale/viewer?id=1", "button[title='Actualizar']");
        app.WaitForAssertion(() => Assert.Contains("Herrajes (BIS-01)", Rows(app)), TimeSpan.FromSeconds(5));

        DeleteLine(app, "Herrajes (BIS-01)");
        Click(app, "button", "Actualizar");
        app.WaitForAssertion(() => Fill(app, "Documento a guardar=Nota"));
        Click(app, ".modal.show button", "Aceptar");
        Click(app, ".modal.show button", "Aceptar");
        var client = await Client();
        // Polls until the fitting line is stored as inactive, since the update completes after its
        // dialogs close.
        for (var i = 0; i < 50 && (await client.GetFromJsonAsync<Note>("api/note/1"))!.GlassFittingOrders.Single().IsActive; i++)
        {
            await Task.Delay(100);
        }
        var saved = (await client.GetFromJsonAsync<Note>("api/note/1"))!;
        Assert.False(saved.GlassFittingOrders.Single().IsActive);
        // With the hinges inactive, the total drops from 925 by 360 to 565.
        Assert.Equal(565, saved.Total);

        // Opened again, the saved note shows the line as deleted: deleting it again removes it.
        app = await OpenAsAdministrator("/sale/viewer?id=1", "button[title='Actualizar']");
        // Deleting a line that is already stored as inactive removes it from the note's fitting
        // orders entirely.
        DeleteLine(app, "Herrajes (BIS-01)");
        app.WaitForAssertion(() => Assert.DoesNotContain("Herrajes (BIS-01)", Rows(app)), TimeSpan.FromSeconds(5));
        Assert.Empty((await client.GetFromJsonAsync<Note>("api/note/1"))!.GlassFittingOrders);
    }

    [Fact]
    public async Task Printing_labels_sends_one_label_per_cut_line_to_the_label_printer()
    {
        // The label printer is reached by its address, as in the browser, so a second backend listens on a port.
        using var listener = new TcpListener(IPAddress.Loopback, 0);
        // Binding port 0 lets the system pick a free port. The listener is stopped straight away
        // so the second backend can bind that port.
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        // The aliased backend runs as its own server on the chosen port and stands in as the label
        // printer.
        await using var printer = new WebApplicationFactory<backend::Program>();
        printer.UseKestrel(port);
        printer.StartServer();
        // The app's configuration is replaced by the web settings file with the printer's base
        // address pointed at the second backend.
        Services.AddSingleton<IConfiguration>(new ConfigurationBuilder()
            .AddJsonFile(Path.Combine(System.AppContext.BaseDirectory, "web.appsettings.json"))
            .AddInMemoryCollection(new Dictionary<string, string?> { ["LabelPrinter:BaseAddress"] = $"http://127.0.0.1:{port}/zpl/" }).Build());
        await PrintSavedNote("Etiquetas");

        var printed = new HttpClient();
        // A fixed wait lets the labels reach the printer before they are read back.
        await Task.Delay(1000);
        // The print endpoint of the second backend returns the labels it received.
        var labels = (await printed.GetFromJsonAsync<List<string>>($"http://127.0.0.1:{port}/zpl/print"))!;
        var label = Assert.Single(labels);
        // Splitting on ^XA, which starts a ZPL label format, yields one more part than labels, so
        // exactly one label is required for the single cut line.
        Assert.Equal(1, label.Split("^XA").Length - 1);
        Assert.Contains("Tintex", label);
    }

    /// <summary>
    /// A saved note of a Tintex 9 mm cut at 565 and two hinges at 180.
    /// </summary>
    private async Task AddNote()
    {
        // The note is dated today at 10:00 with its priority date a week later. 565 for the cut
        // plus 2 × 180 for the hinges makes its 925 subtotal, total and balance, with no advance.
        var date = DateTime.Today.AddHours(10);
        (await (await Client()).PostAsJsonAsync("api/note", new
        {
            Date = date, PriorityDate = date.AddDays(7), CustomerId = 1, EmployeeId = 1, PaymentType = 2, BranchOffice = 2, Priority = 4,
            Subtotal = 925, Total = 925, Balance = 925, Advance = 0, Adjustments = 0, Quotation = false, DeliveryType = 0, DeliveryStatus = 0,
            Status = 0, Book = 1, IsActive = true,
            CutToSizeOrders = new[] { new { Concept = 0, GlassTypeId = 3, GlassSpecsId = 10, Width = 120, Height = 80, LinearMeasure = 1, PriceType = 0, Quantity = 1, Price = 565, Subtotal = 565, Total = 565, Adjustments = 0, Status = -1, IsActive = true } },
            GlassFittingOrders = new[] { new { GlassFittingId = 1, PriceType = 1, Price = 180, Quantity = 2, Total = 360, Status = 17, IsActive = true } }
        })).EnsureSuccessStatusCode();
    }

    /// <summary>
    /// The saved note opened in the viewer, and its <paramref name="document"/> printed from there.
    /// </summary>
    private async Task<IRenderedComponent<App>> PrintSavedNote(string document)
    {
        await AddCustomerSellerAndFitting();
        await AddNote();
        // The viewer is opened waiting for its print button, so the note has loaded before
        // printing.
        var app = await OpenAsAdministrator("/sale/viewer?id=1", "button[title='Imprimir']");
        app.WaitForAssertion(() => Assert.Contains("Herrajes (BIS-01)", Rows(app)), TimeSpan.FromSeconds(5));
        Click(app, "button", "Imprimir");
        app.WaitForAssertion(() => Fill(app, $"Documento a imprimir={document}"));
        Click(app, ".modal.show button", "Aceptar");
        return app;
    }

    private static void DeleteLine(IRenderedComponent<App> app, string line)
    {
        // The rows render again as the note reloads, so the click is made again until its dialog opens.
        app.WaitForAssertion(() =>
        {
            // The dialog check keeps a retry from clicking again once the confirmation is open.
            if (app.FindAll(".modal.show").Count == 0)
            {
                Line(app, line).QuerySelector("button[title='Eliminar pedido']")!.Click();
            }
            Assert.NotEmpty(app.FindAll(".modal.show button"));
        }, TimeSpan.FromSeconds(5));
        Click(app, ".modal.show button", "Aceptar");
    }

    /// <summary>
    /// First throws while no row contains the text, which makes callers inside WaitForAssertion
    /// retry until the row renders.
    /// </summary>
    private static AngleSharp.Dom.IElement Line(IRenderedComponent<App> app, string line) =>
        app.FindAll(".tab-pane.active tbody tr").First(i => i.TextContent.Contains(line));

    /// <summary>
    /// The customer, seller and glass fitting a note is made of, stored as the administrator.
    /// </summary>
    private async Task AddCustomerSellerAndFitting()
    {
        // The fitting's price without glass, 180, is the one the hinge lines use.
        var client = await Client();
        var address = new { Street = "Av. Del Mar", Number = "10", Suburb = "Centro", PostalCode = new { Code = 82000, State = "Sinaloa", Municipality = "Mazatlán" } };
        (await client.PostAsJsonAsync("api/customer", new { Name = "Vidrios del Mar", Type = 0, IsActive = true, Address = address })).EnsureSuccessStatusCode();
        (await client.PostAsJsonAsync("api/employee", new { Name = "Ana Ruiz", Phone = "6690000000", Role = 1, IsActive = true, Address = address })).EnsureSuccessStatusCode();
        (await client.PostAsJsonAsync("api/glassfitting", new { Key = "BIS-01", Name = "Bisagra", PriceWithGlass = 250, PriceWithoutGlass = 180, Stock = 10, Minimum = 2, Cost = 100, GlassFittingColorId = 1, IsActive = true })).EnsureSuccessStatusCode();
    }

    /// <summary>
    /// A 90 × 190 Claro 6 mm door of Bacalar's one-door model at the public price, in the measure tab:
    /// 1.71 m² at 1055 is 1804.05, and 100 more for a pane over 0.45 m², rounded up to 1905.
    /// </summary>
    private async Task AddMeasuredDoor(IRenderedComponent<App> app)
    {
        MeasureBacalarDoor(app, "Medida terminada");
        Fill(app, "Ancho de puertas=90;Alto de puertas=190;Tipo de precio=Público");
        // Waits for the door's total of 1905 before a caller continues with the line.
        await app.WaitForAssertionAsync(() => Assert.Equal("1905", MeasureTotal(app)), TimeSpan.FromSeconds(5));
    }

    /// <summary>
    /// Opens the note's unsaved finished-measure line from its quick view ("Actualizar") in the
    /// measure table, from the note tab.
    /// </summary>
    private static void OpenInMeasureTable(IRenderedComponent<App> app)
    {
        Click(app, "button", "Nota");
        // Clicking the finished-measure row opens its quick view, and submitting that form takes
        // the line into the measure table.
        app.WaitForAssertion(() => app.FindAll(".tab-pane.active tbody tr").First(i => i.TextContent.Contains("Medida final")).Click());
        app.WaitForAssertion(() => app.Find(".modal.show form").Submit());
    }

    /// <summary>
    /// The Bacalar card of the tempered tab opens the Systems tab on the Bacalar models; the one-door
    /// model's button opens the measure tab, where Claro 6 mm is chosen.
    /// </summary>
    private static void MeasureBacalarDoor(IRenderedComponent<App> app, string button)
    {
        SaleOption(app, "Templado");
        // The last card naming the Bacalar system opens the Systems tab on its models.
        app.WaitForAssertion(() => app.FindAll(".card-body").Last(i => i.TextContent.Contains("Bacalar templado")).QuerySelector("button")!.Click());
        // The one-door model's button named by the caller opens the measure tab of the chosen
        // kind.
        app.WaitForAssertion(() => MeasureButton(app, "1D", button).Click(), TimeSpan.FromSeconds(10));
        // The glass type must be filled before the thickness, so each is awaited in turn.
        app.WaitForAssertion(() => Fill(app, "Tipo de vidrio=Claro"));
        app.WaitForAssertion(() => Fill(app, "Espesor=6mm"));
    }

    /// <summary>
    /// The total of the measured line (the note's own total field comes first on the page).
    /// </summary>
    private static string? MeasureTotal(IRenderedComponent<App> app) =>
        app.Find($"#{app.FindAll("label").Last(i => i.TextContent == "Total").GetAttribute("for")}").GetAttribute("value");

    /// <summary>
    /// The total of the measured line as shown, the formatted text laid over its number.
    /// </summary>
    private static string? MeasureTotalText(IRenderedComponent<App> app) =>
        app.FindAll("label").Last(i => i.TextContent == "Total").Closest(".position-relative")!.QuerySelector("input[type=text]")!.GetAttribute("value");

    private static void SaleOption(IRenderedComponent<App> app, string option)
    {
        // The add-to-note button opens the offcanvas panel, where the named option is then
        // clicked.
        Click(app, "button", "Agregar a la nota");
        Click(app, ".offcanvas.show button", option);
    }
}
