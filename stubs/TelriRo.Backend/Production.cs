// Part of the backend stand-in (stubs/TelriRo.Backend): the production board, the order details per stage and
// the stage changes.
using System.Text.Json;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Backend;

/// <summary>
/// The board holds the cut-to-size, glass-sheet and measure lines of the active sales (not quotations) that are
/// at a stage short of Delivered: a sale's lines start at Cut when it is saved (Notes) and move as PUT
/// orderprocess/status sets them. A line is named as its barcode names it, by its letter and its id: A cut to
/// size, B glass sheet, C measure (the client sends the letter's code, 65 to 67, as OrderConcept). Its priority
/// is the note's as the board reads it (SaleDeliveryType): 1 for a high, special or urgent note, else 0.
/// </summary>
public static class Production
{
    private static readonly (char Letter, string Path, Type Details)[] Kinds =
    [
        ('A', "ordercuttosize", typeof(OrderCutToSizeDetailsView)),
        ('B', "orderglasssheet", typeof(OrderGlassSheetDetailsView)),
        ('C', "ordermeasure", typeof(OrderMeasureDetailsView)),
    ];

    private record Order(char Letter, OrderModel Line, int Concept, int Status, Note Note);

    public static void Map(RouteGroupBuilder data)
    {
        // The board at one stage (-1, or none given: every stage), paged as the other views are; filterBy also
        // takes Process (stages) and OrderConcept (a barcode letter's code).
        data.MapGet("/orderprocess/view/{process:int}", (int process, HttpContext http, Tenants tenants) => Board(process, http, tenants));
        data.MapGet("/orderprocess/view", (HttpContext http, Tenants tenants) => Board(-1, http, tenants));

        data.MapPut("/orderprocess/status/{id:int}", async (int id, HttpContext http, Tenants tenants) =>
        {
            var sent = await JsonSerializer.DeserializeAsync<OrderProcessView>(http.Request.Body, Database.Json);
            var database = tenants.For(http);
            lock (database.Sync)
            {
                if (sent?.Status is not int status || Orders(database).FirstOrDefault(i => i.Letter == Letter(sent.Concept) && i.Line.Id == id) is not { } order)
                {
                    return Results.NotFound();
                }
                order.Line.GetType().GetProperty(nameof(OrderCutToSize.Status))!.SetValue(order.Line, status);
                Notes.Store(database, order.Note);
                return Results.NoContent();
            }
        });

        // A line's details, only while it is at the stage asked for (-1: at any stage).
        foreach (var (letter, path, details) in Kinds)
        {
            data.MapGet($"/{path}/{{id:int}}/{{process:int}}", (int id, int process, HttpContext http, Tenants tenants) =>
            {
                var database = tenants.For(http);
                lock (database.Sync)
                {
                    return Orders(database).FirstOrDefault(i => i.Letter == letter && i.Line.Id == id && (process == -1 || i.Status == process)) is { } order
                        ? Results.Json(Details(order, details))
                        : Results.NotFound();
                }
            });
        }
    }

    /// <summary>
    /// What a sale's line is when the note is saved: a cut-to-size, glass-sheet or measure line of a sale (not a
    /// quotation) that is at no stage yet (NotApplicable, Pending, …) enters production at Cut.
    /// </summary>
    public static void Start(Note note, OrderModel line)
    {
        if (!note.Quotation && line is OrderCutToSize or OrderGlassSheet or OrderMeasure &&
            line.GetType().GetProperty(nameof(OrderCutToSize.Status))! is var status && (int)status.GetValue(line)! is < 0 or > (int)OrderStatus.Delivered)
        {
            status.SetValue(line, (int)OrderStatus.Cut);
        }
    }

    private static char Letter(int? concept) => concept switch
    {
        (int)SaleConcept.GlassSheet => 'B',
        (int)SaleConcept.FinishedMeasure or (int)SaleConcept.GapMeasure => 'C',
        _ => 'A'
    };

    private static IEnumerable<Order> Orders(Database database) =>
        from note in Notes.Sales(database)
        from order in note.CutToSizeOrders.Select(i => new Order('A', i, i.Concept, i.Status, note))
            .Concat(note.GlassSheetOrders.Select(i => new Order('B', i, (int)SaleConcept.GlassSheet, i.Status, note)))
            .Concat(note.MeasureOrders.Select(i => new Order('C', i, i.Concept, i.Status, note)))
        where order.Line.IsActive
        select order;

    private static IResult Board(int process, HttpContext http, Tenants tenants)
    {
        var filters = Views.FilterSegment().Matches(http.Request.Query["filterBy"].FirstOrDefault() ?? string.Empty)
            .ToDictionary(i => i.Groups[1].Value, i => i.Groups[2].Value.Split('_', StringSplitOptions.RemoveEmptyEntries), StringComparer.OrdinalIgnoreCase);
        bool Kept(string key, int value) => !filters.TryGetValue(key, out var values) || values.Any(i => int.TryParse(i, out var kept) && kept == value);
        return Views.Answer(http, tenants, database =>
        {
            var errors = database.All<ProcessError>().Where(i => i.IsActive).ToList();
            var rows = Orders(database)
                .Where(i => i.Status is >= (int)OrderStatus.Cut and < (int)OrderStatus.Delivered && (process == -1 || i.Status == process))
                .Where(i => Kept("Process", i.Status) && Kept("OrderConcept", i.Letter))
                .Select(i => (object)new OrderProcessView
                {
                    Id = i.Line.Id,
                    NoteId = i.Note.Id,
                    Date = i.Note.PriorityDate ?? i.Note.Date,
                    Priority = Priority(i.Note),
                    Status = i.Status,
                    Customer = i.Note.CustomerName,
                    Concept = i.Concept,
                    ReportId = errors.FirstOrDefault(e => e.OrderId == i.Line.Id && Letter(e.Concept) == i.Letter)?.Id,
                    IsActive = true
                })
                .ToList();
            return Views.Query(rows, typeof(OrderProcessView), http.Request.Query);
        });
    }

    private static int Priority(Note note) => note.Priority is (int)PriorityType.High or (int)PriorityType.Special or (int)PriorityType.Urgent ? 1 : 0;

    /// <summary>
    /// The line's details view: its own fields by name, the note's, and the glass as the client reads it
    /// ("name;glass type id", "millimetres;thickness id").
    /// </summary>
    private static object Details(Order order, Type view)
    {
        var details = (IOrderDetailsView)Views.Project(order.Line, view);
        var (glassType, thickness) = order.Line switch
        {
            OrderCutToSize i => (i.GlassType, i.GlassSpecs?.Thickness),
            OrderGlassSheet i => (i.GlassSheet?.GlassType, i.GlassSheet?.Thickness),
            OrderMeasure i => (i.GlassType, i.GlassSpecs?.Thickness),
            _ => (null, null)
        };
        (details.NoteId, details.Customer, details.Priority, details.PriorityDate) =
            (order.Note.Id, order.Note.CustomerName, Priority(order.Note), order.Note.PriorityDate);
        (details.GlassType, details.Thickness, details.Concept, details.Status) =
            ($"{glassType?.Name};{glassType?.Id}", $"{thickness?.Value};{thickness?.Id}", order.Concept, order.Status);
        view.GetProperty(nameof(OrderCutToSizeDetailsView.NoteActive))!.SetValue(details, order.Note.IsActive);
        switch ((details, order.Line))
        {
            case (OrderCutToSizeDetailsView cut, OrderCutToSize line):
                (cut.CornerType, cut.CornerNumber, cut.Design) = (line.RoundedCornerType, line.RoundedCornerTotal, line.DesignSide is not null);
                break;
            case (OrderGlassSheetDetailsView sheet, OrderGlassSheet line):
                (sheet.Width, sheet.Height) = (line.GlassSheet?.Width, line.GlassSheet?.Height);
                break;
            case (OrderMeasureDetailsView measure, OrderMeasure line):
                measure.Design = line.TotalDesignPrice is > 0;
                break;
        }
        return details;
    }
}
