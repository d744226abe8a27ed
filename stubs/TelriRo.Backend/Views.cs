// Part of the backend stand-in (stubs/TelriRo.Backend): the paged views and their query protocol.
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Support;

namespace TelriRo.Backend;

/// <summary>
/// A view row is projected from its stored model (navigation objects attached): each view property takes
/// the model's property of the same name (a related object gives its Name, or else its Value), unless a
/// joined or computed value is written below. Rows are then searched, filtered, sorted and paged as the
/// client's query asks: page, pageSize (0 or less: all rows), orderBy=Field;ASC|DESC, search, filterBy=
/// Key:v1_v2 segments (ORed values, ANDed segments, glued segments allowed, unknown keys ignored) and
/// culture (for Period dates).
/// </summary>
public static partial class Views
{
    /// <summary>
    /// The paged view endpoints (under /api/) with the model they are projected from: {collection}/view
    /// for every model that has a view of its name, and the reports that are plain projections.
    /// </summary>
    public static IReadOnlyDictionary<string, (Type Model, Type View)> Paths { get; } = Database.Collections
        .Select(i => (Path: $"{i.Key}/view", Model: i.Value, View: typeof(ViewModel).Assembly.GetType($"TelriRo.Core.Models.Views.{i.Value.Name}View")))
        .Where(i => i.View is not null)
        .Select(i => (i.Path, i.Model, View: i.View!))
        .Append((Path: "report/process-error", Model: typeof(ProcessError), View: typeof(ProcessErrorReportView)))
        .Append((Path: "orderglassfitting/view", Model: typeof(Note), View: typeof(OrderGlassFittingView)))
        .ToDictionary(i => i.Path, i => (i.Model, i.View));

    private static readonly Dictionary<(Type View, string Property), Func<DatabaseModel, object?>> Joined = new()
    {
        [(typeof(GlassFittingView), nameof(GlassFittingView.Color))] = i => ((GlassFitting)i).GlassFittingColor?.Name,
        [(typeof(GlassFittingView), nameof(GlassFittingView.Brand))] = i => ((GlassFitting)i).GlassFittingBrand?.Name,
        [(typeof(GlassSheetView), nameof(GlassSheetView.Type))] = i => ((GlassSheet)i).GlassType?.Name,
        [(typeof(TemperedPriceView), nameof(TemperedPriceView.Type))] = i => ((TemperedPrice)i).GlassSpecs?.GlassType?.Name,
        [(typeof(TemperedPriceView), nameof(TemperedPriceView.Thickness))] = i => ((TemperedPrice)i).GlassSpecs?.Thickness?.Value,
        [(typeof(TemperedPriceView), nameof(TemperedPriceView.Process))] = i => ((TemperedPrice)i).Type,
        [(typeof(NoteView), nameof(NoteView.Customer))] = i => ((Note)i).Customer?.Name ?? ((Note)i).CustomerName,
        [(typeof(NoteView), nameof(NoteView.Process))] = i => Notes.Process((Note)i),
        [(typeof(OrderGlassFittingView), nameof(OrderGlassFittingView.Customer))] = i => ((Note)i).CustomerName,
        [(typeof(OrderGlassFittingView), nameof(OrderGlassFittingView.DeliveryType))] = i => ((Note)i).DeliveryType ?? 0,
        [(typeof(PayrollView), nameof(PayrollView.StartDate))] = i => ((Payroll)i).PayrollPeriod?.StartDate,
        [(typeof(PayrollView), nameof(PayrollView.EndDate))] = i => ((Payroll)i).PayrollPeriod?.EndDate,
        [(typeof(PayrollView), nameof(PayrollView.Total))] = i => (Payroll)i is var p
            ? (p.Salary ?? 0) + (p.AssistanceBonus ?? 0) + (p.PunctualityBonus ?? 0) + (p.AttitudeBonus ?? 0) + (p.ExtraHoursPayment ?? 0) +
              (p.ExtraBonus ?? 0) + (p.Adjustments ?? 0) - (p.Debts ?? 0) - (p.Saving ?? 0)
            : null,
    };

    /// <summary>
    /// The views that list only some of their model's items: the glass-fitting orders are the notes with
    /// an active glass-fitting line.
    /// </summary>
    public static readonly Dictionary<Type, Func<DatabaseModel, bool>> Rows = new()
    {
        [typeof(OrderGlassFittingView)] = i => ((Note)i).GlassFittingOrders?.Any(o => o.IsActive) == true,
    };

    /// <summary>
    /// Filter keys that name a view property under another name.
    /// </summary>
    private static readonly Dictionary<string, string> FilterProperties = new(StringComparer.OrdinalIgnoreCase)
    {
        ["Status"] = nameof(ViewModel.IsActive),
        ["Period"] = "Date",
        ["PriorityType"] = "Priority",
        ["SaleConcept"] = "Concept",
        ["GlassFittingPriceType"] = "PriceType",
    };

    public static object Project(object model, Type view)
    {
        var row = Activator.CreateInstance(view)!;
        foreach (var property in view.GetProperties().Where(i => i.CanWrite))
        {
            var value = Joined.TryGetValue((view, property.Name), out var join)
                ? join((DatabaseModel)model)
                : model.GetType().GetProperty(property.Name)?.GetValue(model) switch
                {
                    DatabaseModel related => related.GetType().GetProperty("Name")?.GetValue(related) ?? related.GetType().GetProperty("Value")?.GetValue(related),
                    var same => same
                };
            property.SetValue(row, Convert(value, property.PropertyType));
        }
        return row;
    }

    /// <summary>
    /// Answers what is computed from the request's tenant database, which is held for the whole work.
    /// </summary>
    public static IResult Answer(HttpContext http, Tenants tenants, Func<Database, PagedResult<object>> answer)
    {
        var database = tenants.For(http);
        lock (database.Sync)
        {
            return Results.Json(answer(database));
        }
    }

    public static PagedResult<object> Query(IEnumerable<object> rows, Type view, IQueryCollection query)
    {
        if (query["search"].FirstOrDefault()?.Trim() is { Length: > 0 } search)
        {
            var text = view.GetProperties().Where(i => i.PropertyType == typeof(string) || IsNumber(i.PropertyType)).ToList();
            rows = rows.Where(row => text.Any(i => i.GetValue(row) is { } value && CultureInfo.InvariantCulture.CompareInfo.IndexOf(
                System.Convert.ToString(value, CultureInfo.InvariantCulture)!, search, CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace) >= 0));
        }
        rows = Filtered(rows, view, query);

        var orderBy = (query["orderBy"].FirstOrDefault() ?? string.Empty).Split(';');
        var sortBy = view.GetProperty(orderBy[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase) ?? view.GetProperty(nameof(ViewModel.Id))!;
        var byId = view.GetProperty(nameof(ViewModel.Id))!;
        var comparer = Comparer<object?>.Create(CompareValues);
        var sorted = orderBy.ElementAtOrDefault(1)?.Equals("DESC", StringComparison.OrdinalIgnoreCase) == true
            ? rows.OrderByDescending(sortBy.GetValue, comparer).ThenByDescending(byId.GetValue, comparer)
            : rows.OrderBy(sortBy.GetValue, comparer).ThenBy(byId.GetValue, comparer);
        var all = sorted.ToList();

        var pageSize = int.TryParse(query["pageSize"], out var size) && size > 0 ? size : Math.Max(all.Count, 1);
        var page = int.TryParse(query["page"], out var number) && number > 0 ? number : 1;
        return new PagedResult<object>
        {
            Items = all.Skip((page - 1) * pageSize).Take(pageSize).ToList(),
            Page = page,
            TotalItems = all.Count,
            TotalPages = (all.Count + pageSize - 1) / pageSize
        };
    }

    /// <summary>
    /// The rows that the query's filterBy keeps.
    /// </summary>
    public static IEnumerable<object> Filtered(IEnumerable<object> rows, Type view, IQueryCollection query)
    {
        foreach (Match segment in FilterSegment().Matches(query["filterBy"].FirstOrDefault() ?? string.Empty))
        {
            rows = Filter(rows, view, segment.Groups[1].Value, segment.Groups[2].Value, CultureOf(query["culture"]));
        }
        return rows;
    }

    private static IEnumerable<object> Filter(IEnumerable<object> rows, Type view, string key, string values, CultureInfo culture)
    {
        var property = view.GetProperty(FilterProperties.GetValueOrDefault(key, key), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
        if (property is null)
        {
            return rows;
        }
        var parts = values.Split('_', StringSplitOptions.RemoveEmptyEntries);
        if (key.Equals("Period", StringComparison.OrdinalIgnoreCase))
        {
            if (parts.Length != 2 || !DateTime.TryParse(parts[0], culture, out var start) || !DateTime.TryParse(parts[1], culture, out var end))
            {
                return rows;
            }
            return rows.Where(i => property.GetValue(i) is DateTime date && date >= start.Date && date < end.Date.AddDays(1));
        }
        var keys = parts.Select(i => int.TryParse(i, out var value) ? value : (int?)null).OfType<int>().ToHashSet();
        if (key.Equals("Status", StringComparison.OrdinalIgnoreCase))
        {
            // Status 0 is Active and 1 Inactive.
            return rows.Where(i => keys.Contains(property.GetValue(i) is true ? 0 : 1));
        }
        return rows.Where(i => property.GetValue(i) switch
        {
            null => false,
            bool flag => keys.Contains(flag ? 1 : 0),
            var value => keys.Contains(System.Convert.ToInt32(value, CultureInfo.InvariantCulture))
        });
    }

    private static object? Convert(object? value, Type type)
    {
        var target = Nullable.GetUnderlyingType(type) ?? type;
        return value switch
        {
            null => type.IsValueType && Nullable.GetUnderlyingType(type) is null ? Activator.CreateInstance(type) : null,
            _ when target.IsInstanceOfType(value) => value,
            _ when target.IsEnum => Enum.ToObject(target, System.Convert.ToInt64(value, CultureInfo.InvariantCulture)),
            _ when target == typeof(string) => System.Convert.ToString(value, CultureInfo.InvariantCulture),
            _ => System.Convert.ChangeType(value, target, CultureInfo.InvariantCulture)
        };
    }

    private static int CompareValues(object? x, object? y) => (x, y) switch
    {
        (null, null) => 0,
        (null, _) => -1,
        (_, null) => 1,
        (string a, string b) => string.Compare(a, b, CultureInfo.InvariantCulture, CompareOptions.IgnoreCase),
        _ => Comparer<object>.Default.Compare(x, y)
    };

    private static bool IsNumber(Type type) =>
        Type.GetTypeCode(Nullable.GetUnderlyingType(type) ?? type) is TypeCode.Int32 or TypeCode.Int64 or TypeCode.Single or TypeCode.Double or TypeCode.Decimal
        && !(Nullable.GetUnderlyingType(type) ?? type).IsEnum;

    private static CultureInfo CultureOf(string? name)
    {
        try
        {
            return CultureInfo.GetCultureInfo(name ?? "en-US");
        }
        catch (CultureNotFoundException)
        {
            return CultureInfo.InvariantCulture;
        }
    }

    [GeneratedRegex("([A-Za-z]+):([-0-9_/.]*)")]
    internal static partial Regex FilterSegment();
}
