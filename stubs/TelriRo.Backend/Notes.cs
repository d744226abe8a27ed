// Part of the backend stand-in (stubs/TelriRo.Backend): sales notes, kept with their order lines inside them.
using System.Collections;
using System.ComponentModel.DataAnnotations.Schema;
using System.Globalization;
using System.Reflection;
using System.Text.Json;
using ObjectsComparer;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Backend;

/// <summary>
/// A note is stored as one aggregate, its four lists of order lines inside it; lines are numbered per line
/// type across the tenant. POST note and PUT note/{id} store the lines sent: a line with Id 0, or with an id
/// that is not one of this note's lines, gets the next id of its type, any other replaces the stored line of
/// that id; lines not sent are kept, inactive ones are kept inactive, every line's NoteId is the note's, and
/// a sale's lines that are at no production stage start at Cut (Production).
/// Stored are the ids, not the objects they name, and none of the [NotMapped] edit state (the note's
/// Differences go to the change log). A note reads back as the generic GET gives it (Database attaches the
/// lines' objects and the names). A PUT that changes a field or a line writes a NoteChanged; DELETE of a line
/// (ordercuttosize, orderglassfitting, orderglasssheet, ordermeasure) removes it from its note for good.
/// </summary>
public static class Notes
{
    /// <summary>
    /// The note's line lists: CutToSizeOrders, GlassFittingOrders, GlassSheetOrders, MeasureOrders.
    /// </summary>
    private static readonly PropertyInfo[] Lists = typeof(Note).GetProperties()
        .Where(i => i.PropertyType.IsGenericType && i.PropertyType.GenericTypeArguments[0].IsSubclassOf(typeof(OrderModel)))
        .ToArray();

    public static void Map(RouteGroupBuilder data)
    {
        data.MapPost("/note", async (HttpContext http, Tenants tenants) =>
        {
            if (await Body(http) is not { } sent)
            {
                return Results.BadRequest();
            }
            var database = tenants.For(http);
            lock (database.Sync)
            {
                sent.Id = 0;
                var note = Stored(database, sent, null, null);
                note.Id = database.Add(note).Id;
                Store(database, note);
                return Results.Json(database.Find<Note>(note.Id), statusCode: StatusCodes.Status201Created);
            }
        });

        data.MapPut("/note/{id:int}", async (int id, HttpContext http, Tenants tenants) =>
        {
            if (await Body(http) is not { } sent)
            {
                return Results.BadRequest();
            }
            var database = tenants.For(http);
            lock (database.Sync)
            {
                if (database.Find<Note>(id) is not { } before)
                {
                    return Results.NotFound();
                }
                sent.Id = id;
                var lines = Lists.ToDictionary(i => i, _ => new List<KeyValuePair<int, List<Difference>>>());
                var note = Stored(database, sent, before, lines);
                var fields = Differences(before, note);
                Store(database, note);
                if (fields.Count > 0 || lines.Values.Any(i => i.Count > 0))
                {
                    database.Add(Changed(database, http, sent, fields, lines));
                }
                return Results.NoContent();
            }
        });

        // The glass-fitting screen's view of a note: the note with only its glass-fitting lines.
        data.MapGet("/note/glass-fitting-details/{id:int}", (int id, HttpContext http, Tenants tenants) =>
        {
            var database = tenants.For(http);
            lock (database.Sync)
            {
                if (database.Find<Note>(id) is not { } note)
                {
                    return Results.NotFound();
                }
                (note.CutToSizeOrders, note.GlassSheetOrders, note.MeasureOrders) = ([], [], []);
                return Results.Json(note);
            }
        });

        foreach (var list in Lists)
        {
            data.MapDelete($"/{list.PropertyType.GenericTypeArguments[0].Name.ToLowerInvariant()}/{{id:int}}", (int id, HttpContext http, Tenants tenants) =>
            {
                var database = tenants.For(http);
                lock (database.Sync)
                {
                    foreach (var note in database.All<Note>())
                    {
                        var lines = (IList)list.GetValue(note)!;
                        if (lines.Cast<OrderModel>().FirstOrDefault(i => i.Id == id) is { } line)
                        {
                            lines.Remove(line);
                            Store(database, note);
                            return Results.NoContent();
                        }
                    }
                    return Results.NotFound();
                }
            });
        }
    }

    /// <summary>
    /// The sales: the active notes that are not quotations (the board, the ledger and the reports count these).
    /// </summary>
    public static IEnumerable<Note> Sales(Database database) => database.All<Note>().Where(i => i.IsActive && !i.Quotation);

    /// <summary>
    /// What a read note gets besides its attached objects: the customer's and seller's names (a stored name
    /// when there is no such row) and empty line lists instead of none.
    /// </summary>
    public static void Complete(Note note)
    {
        note.CustomerName = note.Customer?.Name ?? note.CustomerName;
        note.EmployeeName = note.Employee?.Name ?? note.EmployeeName;
        note.CutToSizeOrders ??= [];
        note.GlassFittingOrders ??= [];
        note.GlassSheetOrders ??= [];
        note.MeasureOrders ??= [];
        // A stored line reads back unchanged, or deleted once a save has made it inactive, so the editor
        // removes it for good on its next delete.
        foreach (OrderModel line in Lists.SelectMany(i => ((IList)i.GetValue(note)!).Cast<OrderModel>()))
        {
            line.ItemStatus = (int)(line.IsActive ? ItemStatus.Unchanged : ItemStatus.Deleted);
        }
    }

    /// <summary>
    /// The note's production stage (NoteView.Process): the earliest stage (Cut 0 … Delivered 11) of its
    /// active cut-to-size, measure and glass-sheet lines, so Delivered once all of them are; NotApplicable
    /// when none of them is at a stage (no such lines, or only states as Pending, Added or Supplied).
    /// </summary>
    public static OrderStatus Process(Note note)
    {
        var stages = note.CutToSizeOrders.Where(i => i.IsActive).Select(i => i.Status)
            .Concat(note.MeasureOrders.Where(i => i.IsActive).Select(i => i.Status))
            .Concat(note.GlassSheetOrders.Where(i => i.IsActive).Select(i => i.Status))
            .Where(i => i is >= (int)OrderStatus.Cut and <= (int)OrderStatus.Delivered)
            .ToList();
        return stages.Count == 0 ? OrderStatus.NotApplicable : (OrderStatus)stages.Min();
    }

    /// <summary>
    /// The note to store for the one sent: its fields as sent, its lines the stored ones (none for a new
    /// note) with the sent ones put in by id. Each line's differences to its stored version (a new line's to
    /// an empty line) are added to changes, under the line's id, when asked for.
    /// </summary>
    private static Note Stored(Database database, Note sent, Note? stored, Dictionary<PropertyInfo, List<KeyValuePair<int, List<Difference>>>>? changes)
    {
        var note = Clone(sent);
        var all = database.All<Note>().ToList();
        foreach (var list in Lists)
        {
            var lines = stored is null ? (IList)Activator.CreateInstance(list.PropertyType)! : (IList)list.GetValue(stored)!;
            var highest = all.SelectMany(i => ((IList)list.GetValue(i)!).Cast<OrderModel>()).Select(i => i.Id).DefaultIfEmpty().Max();
            foreach (OrderModel line in (IList?)list.GetValue(note) ?? Array.Empty<OrderModel>())
            {
                var index = line.Id == 0 ? -1 : lines.Cast<OrderModel>().ToList().FindIndex(i => i.Id == line.Id);
                if (index < 0)
                {
                    line.Id = database.NextId(line.GetType(), highest);
                }
                Unmapped(line);
                line.NoteId = note.Id;
                Production.Start(note, line);
                if (changes is not null && Differences(index < 0 ? null : lines[index]!, line) is { Count: > 0 } differences)
                {
                    changes[list].Add(new KeyValuePair<int, List<Difference>>(line.Id, differences));
                }
                if (index < 0)
                {
                    lines.Add(line);
                }
                else
                {
                    lines[index] = line;
                }
            }
            list.SetValue(note, lines);
        }
        return note;
    }

    /// <summary>
    /// Stores the note, and its lines as its own, without the objects their ids name and without edit state.
    /// </summary>
    public static void Store(Database database, Note note)
    {
        Unmapped(note, nameof(Note.CustomerName), nameof(Note.EmployeeName));
        Unattached(note);
        foreach (OrderModel line in Lists.SelectMany(i => ((IList)i.GetValue(note)!).Cast<OrderModel>()))
        {
            line.NoteId = note.Id;
            Unmapped(line);
            Unattached(line);
        }
        database.Update(note);
    }

    /// <summary>
    /// The change log's record of a PUT (§4.7): the note as it now reads, its customer, who changed it (the
    /// employee the legacy screen names in EmployeeWhoChanges, else the employee named as the signed-in
    /// user, else the note's seller, else the user's name), the tenant's local time, the note as sent with
    /// the differences the client found (else those of its fields found here) and each line type's
    /// (line id, differences) list, as JSON for the client's Newtonsoft.Json.
    /// </summary>
    private static NoteChanged Changed(Database database, HttpContext http, Note sent, List<Difference> fields,
        Dictionary<PropertyInfo, List<KeyValuePair<int, List<Difference>>>> lines)
    {
        var note = database.Find<Note>(sent.Id)!;
        var user = Tokens.Read(http.Request.Headers.Authorization, http.Request.Headers["tenantId"].FirstOrDefault()) is { } token &&
                   int.TryParse(token.GetProperty("sub").GetString(), out var userId)
            ? database.Find<User>(userId)
            : null;
        var changed = new NoteChanged
        {
            IsActive = true,
            NoteId = note.Id,
            Note = note,
            Customer = note.Customer,
            DateOfChange = Tenants.LocalNow(Tenants.Of(http)),
            Employee = (sent.EmployeeWhoChanges is int who ? database.Find<Employee>(who) : null)
                       ?? database.All<Employee>().FirstOrDefault(i => string.Equals(i.Name, user?.Username, StringComparison.OrdinalIgnoreCase))
                       ?? (note.EmployeeId is int seller ? database.Find<Employee>(seller) : null)
                       ?? new Employee { Name = user?.Username ?? string.Empty, Phone = string.Empty }
        };
        var asSent = Clone(sent);
        asSent.Differences = sent.Differences is { Count: > 0 } found ? found : fields;
        (asSent.Customer, asSent.Employee) = (null, null);
        foreach (OrderModel line in Lists.SelectMany(i => ((IList?)i.GetValue(asSent) ?? Array.Empty<OrderModel>()).Cast<OrderModel>()))
        {
            Unmapped(line);
            Unattached(line);
        }
        changed.SerializationNote = Newtonsoft.Json.JsonConvert.SerializeObject(asSent);
        foreach (var (list, differences) in lines)
        {
            typeof(NoteChanged).GetProperty($"Serialization{list.PropertyType.GenericTypeArguments[0].Name}")!
                .SetValue(changed, Newtonsoft.Json.JsonConvert.SerializeObject(differences));
        }
        return changed;
    }

    /// <summary>
    /// The stored fields (strings, numbers, flags, enums, dates; not the id, the owner's id, who changed it,
    /// navigation objects, lists or [NotMapped] members) in which after differs from before, or from an
    /// empty item of its type when there is no before; values as invariant text, dates as "s", null as "".
    /// </summary>
    private static List<Difference> Differences(object? before, object after)
    {
        before ??= Activator.CreateInstance(after.GetType())!;
        return after.GetType().GetProperties()
            .Where(i => i.CanWrite && i.GetIndexParameters().Length == 0 && !i.IsDefined(typeof(NotMappedAttribute)) &&
                        i.Name is not (nameof(DatabaseModel.Id) or nameof(OrderModel.NoteId) or nameof(Note.EmployeeWhoChanges)) &&
                        (Nullable.GetUnderlyingType(i.PropertyType) ?? i.PropertyType) is var type &&
                        (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)))
            .Where(i => !Equals(i.GetValue(before), i.GetValue(after)))
            .Select(i => new Difference(i.Name, Text(i.GetValue(before)), Text(i.GetValue(after))))
            .ToList();
    }

    private static string Text(object? value) => value switch
    {
        null => string.Empty,
        DateTime date => date.ToString("s", CultureInfo.InvariantCulture),
        IFormattable formattable => formattable.ToString(null, CultureInfo.InvariantCulture),
        _ => value.ToString() ?? string.Empty
    };

    /// <summary>
    /// Sets the [NotMapped] members (edit state the client keeps, as ItemStatus or Differences) back to those
    /// of a new item, but the ones named.
    /// </summary>
    private static void Unmapped(object item, params string[] kept)
    {
        var blank = Activator.CreateInstance(item.GetType());
        foreach (var property in item.GetType().GetProperties().Where(i => i.CanWrite && i.GetIndexParameters().Length == 0 &&
                                                                           i.IsDefined(typeof(NotMappedAttribute)) && !kept.Contains(i.Name)))
        {
            property.SetValue(item, property.GetValue(blank));
        }
    }

    /// <summary>
    /// Drops the navigation objects that a read attaches again by their XId.
    /// </summary>
    private static void Unattached(object item)
    {
        foreach (var property in item.GetType().GetProperties().Where(i => i.CanWrite && i.PropertyType.IsSubclassOf(typeof(DatabaseModel)) &&
                                                                           item.GetType().GetProperty(i.Name + "Id") is not null))
        {
            property.SetValue(item, null);
        }
    }

    private static Note Clone(Note note) => (Note)Database.Copy(note);

    private static async Task<Note?> Body(HttpContext http)
    {
        try
        {
            return await JsonSerializer.DeserializeAsync<Note>(http.Request.Body, Database.Json);
        }
        catch (JsonException)
        {
            return null;
        }
    }
}
