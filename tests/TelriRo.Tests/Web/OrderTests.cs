/*
 * Drives the rendered app through the glass-fitting order list and the production board. Each test
 * first seeds data over the app's own HTTP API, then checks results both in the markup and by
 * reading records back through the API. AddNotes posts one customer, one employee and one glass
 * fitting, then one note per argument, merging each argument's properties over a common note body;
 * the notes point at those records by Id 1. OpenBoard and OpenScanner bring the page to a known
 * state before a test acts. WaitFor polls the API for a record that the UI writes in the
 * background.
 */
using System.Net.Http.Json;
using Bunit;
using TelriRo.Core.Models;
using TelriRo.Core.Support.Enums;
using TelriRo.Web.Shared.DialogTemplates;

namespace TelriRo.Tests.Web;

/// <summary>
/// The glass-fitting orders at /order/glass-fittings (the notes with glass-fitting lines, and a note's fittings) and the
/// production board at /order/process.
/// </summary>
public class OrderTests : AppContext
{
    [Fact]
    public async Task A_note_with_glass_fittings_is_listed_and_opens_its_fittings()
    {
        // The second, empty argument posts a note with no lines at all, and that note must be left
        // out of the list.
        await AddNotes(new { GlassFittingOrders = new[] { new { GlassFittingId = 1, PriceType = 1, Price = 180, Quantity = 2, Total = 360, Status = 17, IsActive = true } } }, new { });

        // Only the note with a glass-fitting line is listed.
        var app = await OpenAsAdministrator("/order/glass-fittings");
        // Assert.Single inside the wait keeps retrying until exactly one row is shown, so the
        // check fails if the lineless note is listed as well.
        app.WaitForAssertion(() => Assert.Contains("Vidrios del Mar", Assert.Single(app.FindAll("table tbody tr")).TextContent), TimeSpan.FromSeconds(5));

        // Clicking the note's row opens its fittings, whose key and name come from the fitting
        // seeded by AddNotes.
        app.Find("table tbody tr").Click();
        app.WaitForAssertion(() => Assert.Contains("BIS-01", Rows(app)), TimeSpan.FromSeconds(5));
        Assert.Contains("Bisagra", Rows(app));
    }

    [Fact]
    public async Task A_glass_fitting_order_gets_its_delivery_status_saved_to_its_note()
    {
        await AddNotes(new { GlassFittingOrders = new[] { new { GlassFittingId = 1, PriceType = 1, Price = 180, Quantity = 2, Total = 360, Status = 17, IsActive = true } } });
        var app = await OpenAsAdministrator("/order/glass-fittings");
        // The note is saved with DeliveryStatus 0, which the list shows as not delivered.
        app.WaitForAssertion(() => Assert.Contains("Sin entregar", Rows(app)), TimeSpan.FromSeconds(5));

        Click(app, "table tbody button", "Editar registro");
        app.WaitForElement(".modal.show form");
        // Choosing Entregado is expected to store DeliveryStatus 1 on the note, which the API read
        // at the end checks.
        Fill(app, "Estado de entrega=Entregado");
        app.Find(".modal.show form").Submit();

        app.WaitForAssertion(() => Assert.Contains("Entregado", Rows(app)), TimeSpan.FromSeconds(5));
        Assert.Equal(1, (await (await Client()).GetFromJsonAsync<Note>("api/note/1"))!.DeliveryStatus);
    }

    [Fact]
    public async Task A_sale_line_is_on_the_board_at_its_first_stage_and_leaves_it_when_moved_by_hand()
    {
        // CutToSize has Status -1, which the board shows at its first stage.
        await AddNotes(new { CutToSizeOrders = new[] { CutToSize } });
        var app = await OpenBoard();

        // Opens the manual control of the only card shown.
        Click(app, ".card .dropdown-item", "Control manual");
        app.WaitForElement(".modal.show select");
        Fill(app, "Proceso=Por entregar");
        Click(app, ".modal.show button", "Aceptar");

        // Once moved to the delivery stage the card leaves the Cut board, which then holds no
        // cards; the status read back is 10.
        app.WaitForAssertion(() => Assert.Empty(app.FindAll(".row-cols-1 .card")), TimeSpan.FromSeconds(5));
        var line = (await (await Client()).GetFromJsonAsync<Note>("api/note/1"))!.CutToSizeOrders.Single();
        Assert.Equal(10, line.Status);
    }

    [Fact]
    public async Task Switching_the_stage_from_the_second_board_page_shows_the_first_page_of_the_new_stage()
    {
        // A JSON copy lets one property change without touching the shared CutToSize object, which
        // the other lines reuse unchanged.
        var delivery = System.Text.Json.JsonSerializer.SerializeToNode(CutToSize)!;
        delivery["Status"] = (int)OrderStatus.Delivery;
        // Eleven cut-stage lines plus one delivery line in a single note: the board pages the
        // eleven so that page 1 starts at A-11 and page 2 holds only A-1, while A-12 waits at the
        // delivery stage.
        await AddNotes(new { CutToSizeOrders = Enumerable.Repeat(CutToSize, 11).Append(delivery) });
        var app = await OpenBoard("A-11 | Corte");
        // Moves to page 2 so that the stage switch below starts away from page 1.
        Click(app, ".pagination .page-link", "2");
        app.WaitForAssertion(() => Assert.Contains("A-1 | Corte", Assert.Single(app.FindAll(".row-cols-1 .card")).TextContent), TimeSpan.FromSeconds(5));

        // The one line waiting for delivery shows, though its stage has a single page.
        Fill(app, "Process=Por entregar");
        // The single card shown must be A-12, so the page went back to 1 on the switch; staying on
        // page 2 would show an empty stage.
        app.WaitForAssertion(() => Assert.Contains("A-12", Assert.Single(app.FindAll(".row-cols-1 .card")).TextContent), TimeSpan.FromSeconds(5));
    }

    [Fact]
    public async Task A_special_priority_sale_leads_the_board_in_the_high_priority_style()
    {
        // The special-priority note is posted second, so its line is A-2; OpenBoard then requires
        // A-2 to be the first card, ahead of A-1.
        await AddNotes(new { CutToSizeOrders = new[] { CutToSize } }, new { Priority = (int)PriorityType.Special, CutToSizeOrders = new[] { CutToSize } });
        var app = await OpenBoard("A-2 | Corte");

        // The header of the first card carries the high-priority class.
        Assert.Contains("High-process", app.Find(".row-cols-1 .card .card-header").ClassName);
    }

    [Fact]
    public async Task A_scan_opens_the_order_it_names_and_a_double_scan_reports_a_process_error()
    {
        await AddNotes(new { CutToSizeOrders = new[] { CutToSize } });
        var app = await OpenBoard();

        // Codes are fed to the dialog's BarcodeScanned through InvokeAsync, so each call runs on
        // the renderer's dispatcher like a UI event.
        var dialog = OpenScanner(app);
        await dialog.InvokeAsync(() => dialog.Instance.BarcodeScanned("A'1Shift?"));
        app.WaitForAssertion(() => Assert.Contains("Detalles de Orden A-1", app.Find(".modal.show").TextContent), TimeSpan.FromSeconds(5));
        Assert.Contains("100cm × 50cm", app.Find(".modal.show").TextContent);
        // The details show the line's size and mark Corte as its current step.
        Assert.Contains("Corte", app.Find(".modal.show .progress-wrapper .step.current").TextContent);
        app.Find(".modal.show .btn-close").Click();

        dialog = OpenScanner(app);
        // The first call is started but not awaited, so a second scan of the same code arrives
        // while the first is still pending; this pair is what the board reports as a process
        // error.
        var first = dialog.InvokeAsync(() => dialog.Instance.BarcodeScanned("A'1Shift?"));
        await dialog.InvokeAsync(() => dialog.Instance.BarcodeScanned("A'1Shift?"));
        await first;
        app.WaitForAssertion(() => Assert.Contains("Agregar el nuevo error de proceso", app.Find(".modal.show").TextContent), TimeSpan.FromSeconds(5));

        // Refused without the employee; saved with the employee, the process and what went wrong.
        Fill(app, "Proceso=Por entregar;Anotaciones=Pieza rayada");
        // Submitting without an employee must store nothing; the API is read straight away, with
        // no wait.
        app.Find(".modal.show form").Submit();
        Assert.Empty((await (await Client()).GetFromJsonAsync<List<ProcessError>>("api/processerror"))!);
        Fill(app, "Empleado=Ana Ruiz");
        app.Find(".modal.show form").Submit();
        // The save happens through the UI, so WaitFor polls the API until the error is there.
        var error = await WaitFor(async () => (await (await Client()).GetFromJsonAsync<List<ProcessError>>("api/processerror"))!.SingleOrDefault());
        // Expected fields: order 1, concept 0 as in CutToSize, process 10 for Por entregar (the
        // same status the manual-move test reads back), employee 1 and the typed annotation.
        Assert.Equal((1, 0, 10, 1, "Pieza rayada"), (error!.OrderId, error.Concept, error.Process, error.EmployeeId, error.Annotations));
    }

    [Fact]
    public async Task A_double_scan_on_the_second_board_page_reports_the_error_against_its_order()
    {
        // Eleven lines in one note leave A-1 alone on page 2, as in the paging test.
        await AddNotes(new { CutToSizeOrders = Enumerable.Repeat(CutToSize, 11).ToArray() });
        var app = await OpenBoard("A-11 | Corte");
        Click(app, ".pagination .page-link", "2");
        app.WaitForAssertion(() => Assert.Contains("A-1 | Corte", Assert.Single(app.FindAll(".row-cols-1 .card")).TextContent), TimeSpan.FromSeconds(5));

        // A double scan from page 2 files the error against the order it names.
        var dialog = OpenScanner(app);
        var first = dialog.InvokeAsync(() => dialog.Instance.BarcodeScanned("A'1Shift?"));
        await dialog.InvokeAsync(() => dialog.Instance.BarcodeScanned("A'1Shift?"));
        await first;
        // The error form must name A-1, the order on page 2, rather than a card from page 1.
        app.WaitForAssertion(() => Assert.Contains("A-1", app.Find(".modal.show form").TextContent), TimeSpan.FromSeconds(5));
        Fill(app, "Proceso=Por entregar;Anotaciones=Pieza rayada;Empleado=Ana Ruiz");
        app.Find(".modal.show form").Submit();
        var error = await WaitFor(async () => (await (await Client()).GetFromJsonAsync<List<ProcessError>>("api/processerror"))!.SingleOrDefault());
        // The null-conditional read makes a missing record fail the equality check instead of
        // throwing.
        Assert.Equal(1, error?.OrderId);
    }

    [Fact]
    public async Task A_malformed_code_is_ignored_and_one_for_another_stage_is_not_recognized()
    {
        await AddNotes(new { CutToSizeOrders = new[] { CutToSize } });
        var app = await OpenBoard();

        var dialog = OpenScanner(app);
        // A code in an unrecognized form and one typed as plain text are both ignored; the scanner
        // dialog stays open with no message.
        await dialog.InvokeAsync(() => dialog.Instance.BarcodeScanned("Z'1Shift?"));
        await dialog.InvokeAsync(() => dialog.Instance.BarcodeScanned("A-1"));
        Assert.Contains("Códigos de Barras", app.Find(".modal.show").TextContent);

        // A well-formed code for another stage is reported as not found and opens no details.
        await dialog.InvokeAsync(() => dialog.Instance.BarcodeScanned("B'1Shift?"));
        app.WaitForAssertion(() => Assert.Contains("No se encontró ningún pedido con el código 66-1", app.Markup), TimeSpan.FromSeconds(5));
        Assert.DoesNotContain("Detalles de Orden", app.Markup);
    }

    [Fact]
    public async Task A_measured_line_on_the_board_opens_its_measure_details_with_the_drawing()
    {
        // A measured line in MeasureOrders replaces a cut line, so its card is C-1.
        await AddNotes(new
        {
            MeasureOrders = new[]
            {
                new { SystemModelId = 1, Concept = 13, DoorWidth = 90, DoorHeight = 200, LinearMeasure = 1, MeasureType = 0, Index = 1, GlassTypeId = 1, GlassSpecsId = 2, Status = 19, Quantity = 1, Price = 1905, Total = 1905, IsActive = true }
            }
        });
        var app = await OpenBoard("C-1 | Corte");

        Click(app, ".card .dropdown-item", "Detalles");
        app.WaitForAssertion(() => Assert.Contains("Detalles de Orden C-1", app.Find(".modal.show").TextContent), TimeSpan.FromSeconds(5));
        Assert.Contains("Medida con holgura", app.Find(".modal.show").TextContent);
        // The drawing component's SystemModel is filled after the dialog opens, so the check waits
        // for it.
        app.WaitForAssertion(() => Assert.NotNull(app.FindComponent<TelriRo.Web.Shared.Systems.SystemGenerator>().Instance.SystemModel), TimeSpan.FromSeconds(5));
    }

    /// <summary>
    /// Shared body of one cut-to-size line: 100 by 50 with LinearMeasure 1, price and total 250, at
    /// Status -1. Tests copy it into notes, and the board shows it at Corte as "100cm × 50cm".
    /// </summary>
    private static readonly object CutToSize = new
    {
        Width = 100, Height = 50, LinearMeasure = 1, Concept = 0, GlassTypeId = 1, GlassSpecsId = 2, Status = -1, Quantity = 1, Price = 250,
        Total = 250, PriceType = 0, IsActive = true
    };

    /// <summary>
    /// A customer, a seller and a glass fitting, and a saved sale of theirs per set of lines given.
    /// </summary>
    private async Task AddNotes(params object[] lines)
    {
        var client = await Client();
        // One address serves both the customer and the employee.
        var address = new { Street = "Av. Del Mar", Number = "10", Suburb = "Centro", PostalCode = new { Code = 82000, State = "Sinaloa", Municipality = "Mazatlán" } };
        (await client.PostAsJsonAsync("api/customer", new { Name = "Vidrios del Mar", Type = 0, IsActive = true, Address = address })).EnsureSuccessStatusCode();
        (await client.PostAsJsonAsync("api/employee", new { Name = "Ana Ruiz", Phone = "6690000000", Role = 1, IsActive = true, Address = address })).EnsureSuccessStatusCode();
        (await client.PostAsJsonAsync("api/glassfitting", new { Key = "BIS-01", Name = "Bisagra", PriceWithGlass = 250, PriceWithoutGlass = 180, Stock = 10, Minimum = 2, Cost = 100, GlassFittingColorId = 1, IsActive = true })).EnsureSuccessStatusCode();
        // Every note gets today at 10:00 as both its date and its priority date.
        var date = DateTime.Today.AddHours(10);
        foreach (var line in lines)
        {
            // Base note body with fixed totals and priority 4, serialized to a JsonObject so that
            // each argument can override or add properties by name.
            var note = System.Text.Json.JsonSerializer.SerializeToNode(new
            {
                Date = date, PriorityDate = date, CustomerId = 1, EmployeeId = 1, PaymentType = 2, BranchOffice = 2, Priority = 4, Subtotal = 360, Total = 360,
                Balance = 360, Advance = 0, Adjustments = 0, Quotation = false, DeliveryType = 0, DeliveryStatus = 0, Status = 0, Book = 1, IsActive = true
            })!.AsObject();
            // Each top-level property of the argument replaces the one of the same name, so
            // passing Priority overrides the default 4 and passing an order list adds that list.
            foreach (var (name, value) in System.Text.Json.JsonSerializer.SerializeToNode(line)!.AsObject().ToList())
            {
                // DeepClone is needed because a JsonNode can belong to only one parent, and the
                // value still belongs to the argument's object.
                note[name] = value?.DeepClone();
            }
            (await client.PostAsJsonAsync("api/note", note)).EnsureSuccessStatusCode();
        }
    }

    /// <summary>
    /// The board at Cut, signed in as the administrator, once it shows its first card, the one named.
    /// </summary>
    private async Task<IRenderedComponent<TelriRo.Web.App>> OpenBoard(string card = "A-1 | Corte")
    {
        // Stores 0 under "process" before the page loads; the summary says the board then opens at
        // Cut.
        Storage.Set("process", 0);
        // The second argument is the element the page must show before it is returned.
        var app = await OpenAsAdministrator("/order/process", ".row-cols-1 .card");
        // Fails at once if the first card is not the one the caller names, which is how the tests
        // check card order.
        Assert.Contains(card, app.Find(".row-cols-1 .card").TextContent);
        return app;
    }

    private static IRenderedComponent<BarcodeDialog> OpenScanner(IRenderedComponent<TelriRo.Web.App> app)
    {
        // Opens the dialog from the board's scan button and returns its component, so tests can
        // feed it codes directly.
        Click(app, "button", "Escanear código de barras");
        app.WaitForAssertion(() => Assert.Contains("Códigos de Barras", app.Find(".modal.show").TextContent));
        return app.FindComponent<BarcodeDialog>();
    }

    /// <summary>
    /// Reads once, then retries every 100 ms up to 50 more times (about five seconds) while the
    /// result is null. If the value never appears it returns null and leaves the caller's assert to
    /// fail.
    /// </summary>
    private static async Task<T?> WaitFor<T>(Func<Task<T?>> read)
    {
        var value = await read();
        for (var i = 0; value is null && i < 50; i++)
        {
            await Task.Delay(100);
            value = await read();
        }
        return value;
    }
}
