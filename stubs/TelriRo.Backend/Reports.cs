// Part of the backend stand-in (stubs/TelriRo.Backend): the customer and glass-fitting reports and their totals,
// computed from the stored notes.
using Microsoft.Extensions.Primitives;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Support;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Backend;

/// <summary>
/// Both reports count the sales (active notes that are not quotations). The customer report gives each customer
/// the sum of the totals of their sales in the period asked for (filterBy Period, on the note's date); the
/// glass-fitting report a row per active glass-fitting line of a sale, with the note's date, customer and seller
/// and the fitting's key and name. Each /total answers one row whose Total sums every row the same query keeps.
/// </summary>
public static class Reports
{
    public static void Map(RouteGroupBuilder data)
    {
        foreach (var (path, view, rows) in new (string, Type, Func<Database, IQueryCollection, IEnumerable<object>>)[]
                 {
                     ("report/customer", typeof(CustomerReportView), Customers),
                     ("report/glass-fitting", typeof(GlassFittingReportView), GlassFittings)
                 })
        {
            data.MapGet($"/{path}", (HttpContext http, Tenants tenants) => Views.Answer(http, tenants, database =>
                Views.Query(rows(database, http.Request.Query).ToList(), view, http.Request.Query)));
            MapTotal(data, path, view, rows);
        }
    }

    /// <summary>
    /// {path}/total: one row whose Total sums every row of the view that the same search and filters keep.
    /// </summary>
    public static void MapTotal(RouteGroupBuilder data, string path, Type view, Func<Database, IQueryCollection, IEnumerable<object>> rows) =>
        data.MapGet($"/{path}/total", (HttpContext http, Tenants tenants) => Views.Answer(http, tenants, database =>
        {
            var all = new Dictionary<string, StringValues>(http.Request.Query) { ["page"] = "1", ["pageSize"] = "0" };
            var total = Views.Query(rows(database, http.Request.Query).ToList(), view, new QueryCollection(all)).Items!
                .Sum(i => (float?)view.GetProperty(nameof(TotalView.Total))!.GetValue(i) ?? 0);
            return new PagedResult<object> { Items = [new TotalView { Id = 0, IsActive = true, Total = total }], Page = 1, TotalItems = 1, TotalPages = 1 };
        }));

    private static IEnumerable<object> Customers(Database database, IQueryCollection query) =>
        Views.Filtered(Notes.Sales(database), typeof(Note), query).Cast<Note>()
            .GroupBy(i => i.CustomerId ?? 0)
            .Select(i => new CustomerReportView
            {
                Id = i.Key, Name = i.First().CustomerName, Total = i.Sum(note => note.Total ?? 0), IsActive = true
            });

    private static IEnumerable<object> GlassFittings(Database database, IQueryCollection query) =>
        from note in Notes.Sales(database)
        from line in note.GlassFittingOrders.Where(i => i.IsActive)
        select new GlassFittingReportView
        {
            Id = line.Id, NoteNumber = note.Id, Date = note.Date ?? default, Customer = note.CustomerName,
            Employee = note.EmployeeName, Quantity = line.Quantity, Key = line.GlassFitting?.Key, Name = line.GlassFitting?.Name,
            PriceType = (GlassFittingPriceType)line.PriceType, Price = line.Price, Total = line.Total, IsActive = true
        };
}
