// Part of the backend stand-in (stubs/TelriRo.Backend): the income statement's ledger (statement/all) and its
// income per day (statement/date), computed from the stored notes and entries.
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Backend;

/// <summary>
/// The ledger holds a row per sale (active notes that are not quotations: its lines' items and totals by kind,
/// its surcharges and its total) and a row per entry added on the screen (StatementGeneral, under its id made
/// negative so that it never reads as a note: its concept, and its amounts as the total). The income per day
/// adds, per payment type, the advance of each sale of that day and each income Statement of that day.
/// Both are searched, filtered, sorted and paged as the other views are; statement/all/total sums the ledger's Total
/// over the rows its search and filters keep.
/// </summary>
public static class Ledger
{
    public static void Map(RouteGroupBuilder data)
    {
        data.MapGet("/statement/all", (HttpContext http, Tenants tenants) =>
            Views.Answer(http, tenants, database => Views.Query(All(database).ToList(), typeof(StatementAllView), http.Request.Query)));
        Reports.MapTotal(data, "statement/all", typeof(StatementAllView), (database, _) => All(database));
        data.MapGet("/statement/date", (HttpContext http, Tenants tenants) =>
            Views.Answer(http, tenants, database => Views.Query(Days(database).ToList(), typeof(StatementDateView), http.Request.Query)));
    }

    private static IEnumerable<object> All(Database database)
    {
        foreach (var note in Notes.Sales(database))
        {
            var (cut, fittings, sheets, measures) = (Active(note.CutToSizeOrders), Active(note.GlassFittingOrders), Active(note.GlassSheetOrders), Active(note.MeasureOrders));
            yield return new StatementAllView
            {
                Id = note.Id, Date = note.Date, Customer = note.CustomerName, BranchOffice = note.BranchOffice, IsActive = true,
                CutToSizeItems = cut.Sum(i => i.Quantity ?? 0), CutToSizeTotal = cut.Sum(i => i.Total),
                GlassFittingItems = fittings.Sum(i => i.Quantity ?? 0), GlassFittingTotal = fittings.Sum(i => i.Total),
                GlassSheetItems = sheets.Sum(i => i.Quantity ?? 0), GlassSheetTotal = sheets.Sum(i => i.Total),
                MeasureItems = measures.Sum(i => i.Quantity ?? 0), MeasureTotal = measures.Sum(i => i.Total),
                CutToSizeConcepts = string.Join(", ", cut.Select(i => (SaleConcept)i.Concept).Distinct()),
                MeasureConcepts = string.Join(", ", measures.Select(i => (SaleConcept)i.Concept).Distinct()),
                BevelEdgeTotal = cut.Sum(i => i.BevelEdgePrice ?? 0),
                FrostedGlassTotal = cut.Sum(i => i.FrostedGlassPrice ?? 0),
                DesignTotal = cut.Sum(i => i.TotalDesignPrice ?? 0) + measures.Sum(i => i.TotalDesignPrice ?? 0),
                DrillingTotal = cut.Sum(i => i.DrillingPrice ?? 0) + measures.Sum(i => i.DrillingPrice ?? 0),
                DuoventTotal = cut.Sum(i => i.DuoventPrice ?? 0),
                PriorityTotal = note.PriorityPayment, FreightTotal = note.Freight, Total = note.Total
            };
        }
        foreach (var entry in database.All<StatementGeneral>().Where(i => i.IsActive))
        {
            yield return new StatementAllView
            {
                Id = -entry.Id, Date = entry.Date, Customer = entry.Customer?.Name, IsActive = true,
                CutToSizeConcepts = entry.SaleConcept is int concept ? ((SaleConcept)concept).ToString() : null,
                BevelEdgeTotal = entry.BevelEdgePrice, FrostedGlassTotal = entry.FrostedGlassPrice, DesignTotal = entry.DesignPrice,
                DrillingTotal = entry.DrillingPrice, LaminateTotal = entry.LaminatePrice, DuoventTotal = entry.DuoventPrice,
                Total = new[]
                {
                    entry.SeamedEdgePrice, entry.FlatEdgePrice, entry.BevelEdgePrice, entry.FrostedGlassPrice, entry.DesignPrice, entry.RoundedCornerPrice,
                    entry.DrillingPrice, entry.PerforationPrice, entry.ShapePrice, entry.ProcessedPrice, entry.LaminatePrice, entry.DuoventPrice,
                    entry.GasPrice, entry.SeparationPrice
                }.Sum(i => i ?? 0)
            };
        }
    }

    private static List<T> Active<T>(List<T>? lines) where T : OrderModel => (lines ?? []).Where(i => i.IsActive).ToList();

    private static IEnumerable<object> Days(Database database) =>
        Notes.Sales(database).Select(i => (i.Date, Type: i.PaymentType ?? (int)PaymentType.Unset, Amount: i.Advance ?? 0))
            .Concat(database.All<Statement>().Where(i => i.IsActive && i.Concept == (int)StatementConcept.Income)
                .Select(i => (i.Date, Type: (int)i.PaymentType, Amount: i.Total ?? 0)))
            .Where(i => i.Date is not null)
            .GroupBy(i => i.Date!.Value.Date)
            .Select(day =>
            {
                float? Paid(PaymentType type) => day.Where(i => i.Type == (int)type).Select(i => (float?)i.Amount).Sum();
                return new StatementDateView
                {
                    Id = int.Parse($"{day.Key:yyyyMMdd}"), Date = day.Key, IsActive = true,
                    Card = Paid(PaymentType.Card), Platform = Paid(PaymentType.Platform), Cash = Paid(PaymentType.Cash),
                    WireTransfer = Paid(PaymentType.WireTransfer), BankCheck = Paid(PaymentType.BankCheck), Oxxo = Paid(PaymentType.Oxxo),
                    PositiveBalance = Paid(PaymentType.InFavor), Total = day.Sum(i => i.Amount)
                };
            });
}
