/*
 * Checks the rules behind a sale note's totals without going through the note pages. The validator
 * theory starts from a note that passes, breaks one field per case, and expects exactly that
 * property among the errors. The pricing tests first open a price page as administrator. They then
 * load the glass specs through the list service, so each line can carry a spec taken from that
 * list. Finally the price service writes Price and Total into the line it is given.
 */
using Microsoft.Extensions.DependencyInjection;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Models;
using TelriRo.Core.Support.Enums;
using TelriRo.Web.Services.List;
using TelriRo.Web.Services.Price;
using TelriRo.Web.Support.Validation;

namespace TelriRo.Tests.Web;

/// <summary>
/// The rules a sale note's totals rest on: what the note validator refuses, and how a cut-to-size line
/// is priced with its extras.
/// </summary>
public class SaleRulesTests : AppContext
{
    /// <summary>
    /// Each row pairs one fault with the single property expected to be refused. The null row
    /// checks that the base note passes with no errors at all.
    /// </summary>
    [Theory]
    [InlineData(null, null)]
    [InlineData("no customer", nameof(Note.CustomerId))]
    [InlineData("no seller", nameof(Note.EmployeeId))]
    [InlineData("no lines", nameof(Note.Subtotal))]
    [InlineData("advance above the total", nameof(Note.Advance))]
    [InlineData("special priority without its payment", nameof(Note.PriorityPayment))]
    [InlineData("glass fittings without a delivery type", nameof(Note.DeliveryType))]
    public void The_note_validator_refuses_an_incomplete_note(string? fault, string? refused)
    {
        // The base note is complete and consistent: subtotal 500 equals total, advance 100 stays
        // within it, and balance 400 is total minus advance. Each case therefore changes only what
        // its fault names.
        var note = new Note
        {
            Date = DateTime.Today, PaymentType = 2, BranchOffice = 2, Subtotal = 500, Adjustments = 0, Total = 500, Advance = 100,
            Balance = 400, Status = 0, CustomerId = 1, EmployeeId = 1, Priority = (int)PriorityType.Normal, PriorityHour = "10:00"
        };
        switch (fault)
        {
            case "no customer": note.CustomerId = null; break;
            // The seller is emptied with 0 while the customer is emptied with null, so both an
            // unset nullable and a zero id are covered.
            case "no seller": note.EmployeeId = 0; break;
            case "no lines": note.Subtotal = 0; break;
            // 600 is above the base total of 500.
            case "advance above the total": note.Advance = 600; break;
            // Only the priority and its date are set; PriorityPayment stays unset, and that is the
            // property the case expects refused.
            case "special priority without its payment": note.Priority = (int)PriorityType.Special; note.PriorityDate = DateTime.Today; break;
            // DeliveryType is never set here, so the fittings flag alone makes it required.
            case "glass fittings without a delivery type": note.HasGlassFittings = true; note.Book = 1; note.DeliveryStatus = 0; break;
        }

        var result = new NoteValidator(Services.GetRequiredService<ILocalizer>(), NoteValidatorType.All).Validate(note);

        // Distinct collapses several errors on one property into one name. Any extra refused
        // property, or any error on the null row, makes the sequences differ.
        Assert.Equal(refused is null ? [] : [refused], result.Errors.Select(i => i.PropertyName).Distinct());
    }

    [Fact]
    public async Task A_cut_to_size_line_at_double_price_with_a_seamed_edge_adds_the_stored_factor_and_edge_price()
    {
        await OpenAsAdministrator("/price/cut-to-size");
        var listService = Services.GetRequiredService<IListService>();
        // GetGlassSpecs fills listService.GlassSpecs, which the Single below reads; without it the
        // null-forgiving access would fail.
        await listService.GetGlassSpecs();
        var line = new OrderCutToSize
        {
            Concept = (int)SaleConcept.CutToSize, LinearMeasure = (int)LinearMeasure.CM, Width = 120, Height = 80, SeamedEdge = true,
            PriceType = (int)PriceType.PriceDouble, Quantity = 1, Adjustments = -25, GlassSpecs = listService.GlassSpecs!.Single(i => i.Id == 10)
        };

        // GetPrice works on the line in place, so Price and Total are read back from the same
        // object.
        await Services.GetRequiredService<IPriceService>().GetPrice(line);

        // 0.96 m² at 588 is 564.48; double price adds its factor 0.3 (733.82); the seamed edge adds
        // 4 m of edge at 35 (873.82), rounded up to 875; the adjustment takes 25 off the total.
        Assert.Equal(875, line.Price);
        // With quantity 1, the total is the price 875 plus the adjustment of -25, giving 850.
        Assert.Equal(850, line.Total);
    }

    /// <summary>
    /// Each row gives a price type, the Uid of the system model and the expected total for the same
    /// 90 × 190 door.
    /// </summary>
    [Theory]
    [InlineData(PriceTypeNoProcess.Factory, 30, 1570)]
    [InlineData(PriceTypeNoProcess.Public, 41, 2105)]
    public async Task A_measured_door_adds_the_thickness_surcharge_and_the_system_allowance(PriceTypeNoProcess priceType, int uid, float total)
    {
        await OpenAsAdministrator("/price/tempered");
        var listService = Services.GetRequiredService<IListService>();
        await listService.GetGlassSpecs();
        var line = new OrderMeasure
        {
            Concept = (int)SaleConcept.FinishedMeasure, LinearMeasure = (int)LinearMeasure.CM, FixedWidth = 90, FixedHeight = 190, Index = (int)IndexType.Puerta,
            PriceType = (int)priceType, Quantity = 1, Adjustments = 0, GlassSpecsId = 3, GlassSpecs = listService.GlassSpecs!.Single(i => i.Id == 3),
            SystemModel = new SystemModel { Type = SystemType.Bacalar, SubType = SystemSubType.OneDoor, Remark = SystemRemark.None, Uid = uid }
        };

        // Both the thickness surcharge and the system's width allowance are found from the line's
        // GlassSpecs and SystemModel during this call.
        await Services.GetRequiredService<IPriceService>().GetPrice(line);

        // Claro 6 mm, 90 × 190: at the factory price 781 gains 10% at 6 mm (859.1 × 1.71 m² = 1469.06);
        // system 41 widens the pane by 10 cm (1055 × 1.9 m² = 2004.5); a pane over 0.45 m² adds 100;
        // both round up to the next 5.
        Assert.Equal(total, line.Total);
    }
}
