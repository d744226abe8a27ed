/*
 * Works out the selling price of one glass measure and writes Price, Subtotal and Total back onto
 * the OrderMeasure it is given. GetPrice builds a unit price from the tempered price table plus a
 * thickness surcharge, multiplies it by the pane areas that the layout Index selects, and adds a
 * flat charge for each large pane. For some fitting, glass, thickness and system combinations, a
 * kit table price then replaces that amount. The extras computed in the other half of this partial
 * class are added next, and the sum is rounded up to the next multiple of 5.
 */
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using GlassSystem = TelriRo.Core.Support.Enums.GlassSystem;

namespace TelriRo.Web.Services.Price;

public partial class PriceService : IPriceService
{
    /// <summary>
    /// Prices the measure in place and returns no value, so callers read model.Price, Subtotal and
    /// Total after awaiting it. Those three fields are written only at the very end, so an
    /// exception from the base price lookup, an unknown PriceType or the frosting step leaves them
    /// as they were. The list service is asked to load each list just before that list is read, and
    /// the loads are awaited one after another.
    /// </summary>
    public async Task GetPrice(OrderMeasure model)
    {
        // Every later step logs the running amount under a GetPrice| prefix, so this banner marks
        // where one pricing run starts when several runs share a log.
        _logger.LogInformation("==================== Measure Price ====================");
        // The tempered prices are requested on every call before they are read, so the lookup uses
        // the list service's current data.
        await _listService.GetTemperedPrices();

        // A null list is replaced with an empty array, so the lookup below throws a clear
        // exception instead of a null reference.
        var temperedPrices = _listService.TemperedPrices ?? Array.Empty<TemperedPrice>();

        // The base price always comes from the Restricted tempered row for the measure's glass
        // spec. The price type only picks the column: NormalPrice1, NormalPrice3 or NormalPrice2.
        // If there is no matching row, or the chosen column is null, InvalidOperationException is
        // thrown. That means an empty or unloaded tempered list always fails here rather than
        // pricing at zero.
        var basePrice = (model.PriceType.To<PriceTypeNoProcess>() switch
        {
            PriceTypeNoProcess.Factory => temperedPrices
                .FirstOrDefault(i => i.GlassSpecsId == model.GlassSpecsId && i.Type == (int)TemperedPriceType.Restricted)
                ?.NormalPrice1 ?? throw new InvalidOperationException(),
            PriceTypeNoProcess.Public => temperedPrices
                    .FirstOrDefault(i => i.GlassSpecsId == model.GlassSpecsId && i.Type == (int)TemperedPriceType.Restricted)
                    ?.NormalPrice3 ?? throw new InvalidOperationException(),
            PriceTypeNoProcess.Foreign => temperedPrices
                    .FirstOrDefault(i => i.GlassSpecsId == model.GlassSpecsId && i.Type == (int)TemperedPriceType.Restricted)
                    ?.NormalPrice2 ?? throw new InvalidOperationException(),
            _ => throw new ArgumentOutOfRangeException(nameof(model.PriceType), model.PriceType, null)
        }).Decimal();
        // The logged value is the raw table column after Decimal(), before any surcharge, so
        // comparing it with the adjustment entry below shows exactly what thickness added.
        _logger.LogInformation("GetPrice|Base price: {basePrice}", basePrice);

        // The Acuario branch gets a larger thickness surcharge than every other branch.
        var isAcuario = _utilityService.GetBranchOffice(true) == TenantId.Acuario;
        // The surcharge is a fraction of the base price that depends on the price type and the
        // thickness value. For example, with a Factory base of 500 and thickness 10, Acuario
        // adds 0.2 × 500 = 100 and other branches add 75. Thicknesses not listed, or a missing
        // thickness, add nothing.
        var priceAdjustment = model.PriceType.To<PriceTypeNoProcess>() switch
        {
            PriceTypeNoProcess.Factory => model.GlassSpecs?.Thickness?.Value switch
            {
                6 or 12 => basePrice * (isAcuario ? 0.15m : 0.1m),
                10 => basePrice * (isAcuario ? 0.2m : 0.15m),
                _ => decimal.Zero
            },
            PriceTypeNoProcess.Public => model.GlassSpecs?.Thickness?.Value switch
            {
                10 => basePrice * (isAcuario ? 0.1m : 0.05m),
                _ => decimal.Zero
            },
            PriceTypeNoProcess.Foreign => model.GlassSpecs?.Thickness?.Value switch
            {
                6 or 10 or 12 => basePrice * (isAcuario ? 0.15m : 0.1m),
                _ => decimal.Zero
            },
            _ => throw new ArgumentOutOfRangeException(nameof(model.PriceType), model.PriceType, null)
        };
        // Public prices get a surcharge only at thickness 10, so a Public measure at thickness 6
        // or 12 logs 0 here. For example, a Public base of 400 at thickness 10 adds 40 for Acuario
        // and 20 elsewhere.
        _logger.LogInformation("GetPrice|Price Adjustment: {adjustedPrice}", priceAdjustment);
        // Every area below is multiplied by this adjusted unit price, so the surcharge scales with
        // the glass area.
        basePrice += priceAdjustment;

        // The initial price is area times unit price, summed over the panes of the layout. Index
        // values not listed give 0.
        var initialPrice = model.Index switch
        {
            (int)IndexType.Puerta =>
                model.DoorWidth is null && model.DoorHeight is null ? GetFixedWidth(model) * GetFixedHeight(model) * basePrice :
                model.DoorWidth is not null && model.DoorHeight is null ? (model.DoorWidth > model.FixedWidth ? GetDoorWidth(model) * GetFixedHeight(model) * basePrice :
                                                                                                                 GetFixedWidth(model) * GetFixedHeight(model) * basePrice) :
                model.DoorWidth is null ? (model.DoorHeight > model.FixedHeight ? GetFixedWidth(model) * GetDoorHeight(model) * basePrice :
                                                                                 GetFixedWidth(model) * GetFixedHeight(model) * basePrice) :
                model.DoorWidth > model.FixedWidth && model.DoorHeight > model.FixedHeight ? GetDoorWidth(model) * GetDoorHeight(model) * basePrice :
                model.DoorWidth > model.FixedWidth && model.FixedHeight > model.DoorHeight ? GetDoorWidth(model) * GetFixedHeight(model) * basePrice :
                model.FixedWidth > model.DoorWidth && model.DoorHeight > model.FixedHeight ? GetFixedWidth(model) * GetDoorHeight(model) * basePrice :
                                                                                            GetFixedWidth(model) * GetFixedHeight(model) * basePrice,
            (int)IndexType.Fija => GetFixedWidth(model) * GetFixedHeight(model) * basePrice,
            (int)IndexType.Lateral => GetFixedWidth(model) * GetFixedHeight(model) * basePrice + GetDoorHeight(model) * GetFixedHeight(model) * basePrice,
            (int)IndexType.CuadroSencillo => GetFixedWidth(model) * GetFixedHeight(model) * basePrice + GetWidth(model) * GetHeight(model) * basePrice,
            (int)IndexType.Corrediza => GetFixedWidth(model) * GetFixedHeight(model) * basePrice + GetDoorWidth(model) * GetDoorHeight(model) * basePrice,
            (int)IndexType.CuadroDoble => GetFixedWidth(model) * GetFixedHeight(model) * basePrice + GetDoorWidth(model) * GetDoorHeight(model) * basePrice + GetWidth(model) * GetHeight(model) * basePrice,
            (int)IndexType.CuadroDobleExtra => GetFixedWidth(model) * GetFixedHeight(model) * basePrice + GetDoorWidth(model) * GetDoorHeight(model) * basePrice + GetExtraWidth(model) * GetExtraHeight(model) * basePrice + GetWidth(model) * GetHeight(model) * basePrice,
            (int)IndexType.CanceloLateral => GetDoorWidth(model) == decimal.Zero && GetDoorHeight(model) == decimal.Zero ? GetFixedWidth(model) * GetFixedHeight(model) * basePrice * 2 :
                                        GetDoorWidth(model) != decimal.Zero && GetDoorHeight(model) != decimal.Zero ? GetFixedWidth(model) * GetFixedHeight(model) * basePrice + GetDoorWidth(model) * GetDoorHeight(model) * basePrice :
                                        GetDoorWidth(model) == decimal.Zero && GetDoorHeight(model) != decimal.Zero ? GetFixedWidth(model) * GetFixedHeight(model) * basePrice + (GetFixedWidth(model) - 0.1m) * GetDoorHeight(model) * basePrice :
                                        GetDoorWidth(model) != decimal.Zero && GetDoorHeight(model) == decimal.Zero ? GetFixedWidth(model) * GetFixedHeight(model) * basePrice + GetDoorWidth(model) * GetFixedHeight(model) * basePrice :
                                                                         decimal.Zero,
            (int)IndexType.CanceloCorredizo => GetFixedWidth(model) * GetFixedHeight(model) * basePrice + GetDoorWidth(model) * GetFixedHeight(model) * basePrice,
            (int)IndexType.CanceloLateralCorredizo => GetFixedWidth(model) * GetDoorHeight(model) * basePrice + GetFixedHeight(model) * GetDoorHeight(model) * basePrice + GetDoorWidth(model) * GetDoorHeight(model) * basePrice,
            _ => decimal.Zero
        };
        // The Puerta branch takes the larger value of each width pair and each height pair. For
        // example, with a fixed pane 0.8 wide and a door 0.9 wide but no door height, it uses
        // GetDoorWidth times GetFixedHeight. When both door values are set and either pair is
        // equal, none of the strict comparisons holds, so the fixed pair is used. The risk charge
        // is not included yet, so this entry and the next differ by exactly that charge.
        _logger.LogInformation("GetPrice|Initial Price: {price}", initialPrice);

        // This is a fixed charge of 100 for each pane whose area exceeds 0.45, which the log calls
        // the risk step. For example, 0.8 × 0.6 = 0.48 triggers it, while 0.6 × 0.7 = 0.42 does
        // not. Layouts that are not listed add nothing.
        var areaMargin = model.Index switch
        {
            (int)IndexType.Puerta =>
                model.DoorWidth is null && model.DoorHeight is null ? (GetFixedWidth(model) * GetFixedHeight(model) > 0.45m ? 100 : decimal.Zero) :
                model.FixedWidth > model.DoorWidth
                    ? model.FixedHeight > model.DoorHeight
                        ? (GetFixedWidth(model) * GetFixedHeight(model) > 0.45m ? 100 : decimal.Zero)
                        : (GetFixedWidth(model) * GetDoorHeight(model) > 0.45m ? 100 : decimal.Zero)
                    : model.FixedHeight > model.DoorHeight
                        ? (GetDoorWidth(model) * GetFixedHeight(model) > 0.45m ? 100 : decimal.Zero)
                        : (GetDoorWidth(model) * GetDoorHeight(model) > 0.45m ? 100 : decimal.Zero),
            (int)IndexType.Fija => (GetFixedWidth(model) * GetFixedHeight(model) > 0.45m ? 100 : decimal.Zero) + (GetDoorWidth(model) * GetDoorHeight(model) > 0.45m ? 100 : decimal.Zero),
            (int)IndexType.Lateral => (GetDoorWidth(model) * GetFixedHeight(model) > 0.45m ? 100 : decimal.Zero) + ((GetFixedWidth(model) - GetDoorWidth(model)) * GetFixedHeight(model) > 0.45m ? 100 : decimal.Zero),
            (int)IndexType.CuadroSencillo => (GetFixedWidth(model) * GetFixedHeight(model) > 0.45m ? 100 : decimal.Zero) + (GetDoorWidth(model) * GetDoorHeight(model) > 0.45m ? 100 : decimal.Zero) +
                                             (GetWidth(model) * GetHeight(model) > 0.45m ? 100 : decimal.Zero),
            (int)IndexType.Corrediza => model.DoorHeight is null
                                         ? ((GetFixedWidth(model) - GetDoorWidth(model)) / 2 * GetFixedHeight(model) > 0.45m
                                            ? 100
                                            : decimal.Zero) * 2 + (GetDoorWidth(model) * GetFixedHeight(model) > 0.45m ? 100 : decimal.Zero)
                                         : ((GetFixedWidth(model) - GetDoorWidth(model) - GetDoorHeight(model)) * GetFixedHeight(model) > 0.45m ? 100 : decimal.Zero) +
                                             (GetDoorWidth(model) * GetFixedHeight(model) > 0.45m ? 100 : decimal.Zero) +
                                             (GetDoorHeight(model) * GetFixedHeight(model) > 0.45m ? 100 : decimal.Zero),
            (int)IndexType.CuadroDoble => (GetFixedWidth(model) * GetFixedHeight(model) > 0.45m ? 100 : decimal.Zero) + (GetDoorWidth(model) * GetDoorHeight(model) > 0.45m ? 100 : decimal.Zero) +
                                          (GetWidth(model) * GetHeight(model) > 0.45m ? 100 : decimal.Zero) + (GetExtraWidth(model) * GetExtraHeight(model) > 0.45m ? 100 : decimal.Zero),
            (int)IndexType.CuadroDobleExtra => ((GetFixedWidth(model) - GetDoorWidth(model)) * GetFixedHeight(model) > 0.45m ? 100 : decimal.Zero) +
                                               (GetDoorWidth(model) * GetFixedHeight(model) > 0.45m ? 100 : decimal.Zero) +
                                               ((GetWidth(model) - GetHeight(model) * GetDoorHeight(model)) > 0.45m ? 100 : decimal.Zero) +
                                               (GetHeight(model) * GetDoorHeight(model) > 0.45m ? 100 : decimal.Zero),
            (int)IndexType.CanceloLateral => ((GetFixedWidth(model) - GetDoorWidth(model)) / 2 * GetFixedHeight(model) > 0.45m
                                                ? 100
                                                : decimal.Zero) * 2 + (GetDoorWidth(model) * GetFixedHeight(model) > 0.45m ? 100 : decimal.Zero),
            (int)IndexType.CanceloCorredizo => (GetFixedWidth(model) * (GetFixedHeight(model) - GetDoorWidth(model)) > 0.45m ? 100 : decimal.Zero) +
                                               (GetFixedWidth(model) / 2 * GetDoorWidth(model) > 0.45m ? 100 : decimal.Zero),
            (int)IndexType.CanceloLateralCorredizo => ((GetFixedWidth(model) - GetDoorWidth(model)) / 2 * GetFixedHeight(model) > 0.45m
                                                         ? 100
                                                         : decimal.Zero) * 2 +
                                                      (GetDoorWidth(model) / 2 * GetFixedHeight(model) > 0.45m ? 100 : decimal.Zero),
            (int)IndexType.DobleHoja => ((GetFixedWidth(model) - GetDoorWidth(model)) / 2 * GetFixedHeight(model) > 0.45m
                                            ? 100
                                            : decimal.Zero) * 2 + (GetDoorWidth(model) * (GetFixedHeight(model) - GetDoorHeight(model)) > 0.45m ? 100 : decimal.Zero) +
                                        (GetDoorWidth(model) * GetDoorHeight(model) > 0.45m ? 100 : decimal.Zero),
            (int)IndexType.CuadroDobleVuelta => ((GetFixedWidth(model) - GetDoorWidth(model)) / 2 * GetFixedHeight(model) > 0.45m
                                                    ? 100
                                                    : decimal.Zero) * 2 + (GetDoorWidth(model) * (GetFixedHeight(model) - GetDoorHeight(model)) > 0.45m ? 100 : decimal.Zero) +
                                                (GetDoorWidth(model) / 2 * GetDoorHeight(model) > 0.45m ? 100 : decimal.Zero),
            (int)IndexType.CanceloCorredizoVuelta => (GetFixedWidth(model) * (GetFixedHeight(model) - GetDoorWidth(model)) > 0.45m ? 100 : decimal.Zero) +
                                                        (GetFixedWidth(model) * GetDoorWidth(model) > 0.45m ? 100 : decimal.Zero),
            (int)IndexType.CanceloLateralVuelta => ((GetFixedWidth(model) - GetDoorWidth(model)) / 2 * GetFixedHeight(model) > 0.45m ? 100 : decimal.Zero) *
                                                   2 +
                                                   (GetDoorWidth(model) * GetFixedHeight(model) > 0.45m ? 100 : decimal.Zero),
            (int)IndexType.CanceloPuertaDoble => (GetFixedWidth(model) / 2 * GetFixedHeight(model) > 0.45m ? 100 : decimal.Zero) * 2,
            (int)IndexType.CanceloCuadroPuertaDoble => ((GetFixedWidth(model) - GetDoorWidth(model)) * GetFixedHeight(model) > 0.45m ? 100 : decimal.Zero) * 2 + (GetDoorWidth(model) * GetFixedHeight(model) > 0.45m ? 100 : decimal.Zero) * 2,
            (int)IndexType.CanceloCentral => (GetFixedWidth(model) / 2 * GetFixedHeight(model) > 0.45m ? 100 : decimal.Zero) * 2,
            (int)IndexType.DoseHojasCentroCorrediza => (GetFixedWidth(model) / 2 * (GetFixedHeight(model) - GetDoorWidth(model)) > 0.45m ? 100 : decimal.Zero) +
                                                       (GetFixedWidth(model) / 2 * GetDoorWidth(model) > 0.45m ? 100 : decimal.Zero) + (GetFixedWidth(model) / 2 * GetFixedHeight(model) > 0.45m ? 100 : decimal.Zero),
            (int)IndexType.DoseHojasCentroCorredizaDoble => (GetFixedWidth(model) / 2 * (GetFixedHeight(model) - GetDoorWidth(model)) > 0.45m ? 100 : decimal.Zero) +
                                                            (GetFixedWidth(model) / 4 * GetFixedHeight(model) > 0.45m ? 100 : decimal.Zero) * 2 +
                                                            (GetFixedWidth(model) / 4 * GetDoorWidth(model) > 0.45m ? 100 : decimal.Zero) * 2,
            _ => decimal.Zero
        };

        // From here on, price holds the running amount that the extras are added to.
        var price = initialPrice + areaMargin;
        // For example, in the CanceloLateral layout, if GetFixedWidth, GetDoorWidth and
        // GetFixedHeight give 1.6, 0.6 and 2.0, each side pane is (1.6 − 0.6) / 2 × 2.0 = 1.0 and
        // the middle pane is 0.6 × 2.0 = 1.2, so the charge is 100 × 2 + 100 = 300. The logged
        // amount is what a kit table below may replace outright.
        _logger.LogInformation("GetPrice|Price (after applying Risk): {price}", price);
        // Kit tables only apply to incoloro or transparent glass that has a fitting. Every other
        // measure keeps the area price.
        if (model.GlassFitting != null && model.GlassType?.Id is (int)GlassTypeId.Incoloro or (int)GlassTypeId.Transparente)
        {
            // Kits are only used for thickness Id 2. Thickness Id 4 uses the Libra tables further
            // down.
            if (model.GlassSpecs?.Thickness?.Id == 2)
            {
                // Kit prices are loaded on every call that reaches here. A null list becomes
                // empty, so no row matches.
                await _listService.GetPriceWithKit();
                // ToList takes one snapshot of the kit rows, and every lookup below scans it. Null
                // rows are skipped because i?.SystemType compares false for null. Each lookup is
                // FirstOrDefault, so when rows overlap, the one listed first wins.
                var kits = _listService.PriceWithKits?.ToList() ?? new List<PriceWithKit>();
                // A null SystemModel matches no case, so the price stays at the area amount. Any
                // system type other than RioBravo or Acuario does the same.
                switch (model.SystemModel?.Type)
                {
                    // The RioBravo kits only apply when the fitting key is in the RioBravo kit
                    // set. Otherwise this switch changes nothing and the area price stands.
                    case SystemType.RioBravo when _rioBravoKits.Any(i => i == model.GlassFitting.Key):
                        // The second-pane values start as null and are filled only for the Ventana
                        // system, so every other RioBravo system is priced from the first pane
                        // alone. The first-pane values are assigned on both branches below, which
                        // is why they need no initial value.
                        float? secondPaneGlass1 = null, secondPaneGlass2 = null, firstPaneGlass1, firstPaneGlass2;
                        // Concept is compared as an int, so any value other than GapMeasure, not
                        // only FinishedMeasure, takes the combined-width branch.
                        if (model.Concept == (int)SaleConcept.GapMeasure)
                        {
                            // A kit row covers widths from Width1 to Width2. Glass1 is the price
                            // up to Height1. Glass2 covers heights above Height1 up to Height2. So
                            // at most one of the two lookups is meant to match a given height.
                            firstPaneGlass1 = kits.FirstOrDefault(i => i?.SystemType == 0 && i.Width1 is { } x && x <= model.FixedWidth && i.Width2 is { } y && y >= model.FixedWidth &&
                                                                       i.Height1 is { } z && z >= model.FixedHeight)?.Glass1;
                            // Glass2 only matches a row whose Height1 is below the fixed height
                            // and whose Height2 reaches it. For example, a row with Height1 1.5
                            // and Height2 2.0 gives its Glass2 for a fixed height of 1.8, while a
                            // fixed height of 1.4 would take Glass1 from that row instead.
                            firstPaneGlass2 = kits.FirstOrDefault(i => i?.SystemType == 0 && i.Width1 is { } x && x <= model.FixedWidth && i.Width2 is { } y && y >= model.FixedWidth &&
                                                                       i.Height2 is { } z && z >= model.FixedHeight && i.Height1 is { } w && w < model.FixedHeight)?.Glass2;
                            // Only the Ventana system adds a second pane priced from the door
                            // dimensions.
                            if (model.SystemModel.Uid == (int)GlassSystem.Ventana)
                            {
                                // A null DoorWidth or DoorHeight makes these nullable comparisons
                                // false, so no row matches and this pane stays null.
                                secondPaneGlass1 = kits.FirstOrDefault(i => i?.SystemType == 0 && i.Width1 is { } x && x <= model.DoorWidth && i.Width2 is { } y && y >= model.DoorWidth &&
                                                                            i.Height1 is { } z && z >= model.DoorHeight)?.Glass1;
                                secondPaneGlass2 = kits.FirstOrDefault(i => i?.SystemType == 0 && i.Width1 is { } x && x <= model.DoorWidth && i.Width2 is { } y && y >= model.DoorWidth
                                                                            && i.Height2 is { } z && z >= model.DoorHeight && i.Height1 is { } w && w < model.DoorHeight)?.Glass2;
                            }
                        }
                        else
                        {
                            // For finished measures, the two widths are added together and
                            // matched against the taller of the two heights.
                            var maxHeightFixed = model.FixedHeight > model.DoorHeight ? model.FixedHeight : model.DoorHeight;
                            // The second pane likewise uses the taller of Height and ExtraHeight.
                            var maxHeightDoor = model.Height > model.ExtraHeight ? model.Height : model.ExtraHeight;
                            // For example, a fixed width of 1.0 and a door width of 0.6 are
                            // matched as 1.6 against Width1 and Width2. If DoorWidth is null, the
                            // sum is null and no row matches.
                            firstPaneGlass1 = kits.FirstOrDefault(i => i?.SystemType == 0 && i.Width1 is { } x && x <= (model.FixedWidth + model.DoorWidth) && i.Width2 is { } y &&
                                                                       y >= (model.FixedWidth + model.DoorWidth) &&
                                                                       i.Height1 is { } z && z >= maxHeightFixed)?.Glass1;
                            firstPaneGlass2 = kits.FirstOrDefault(i => i?.SystemType == 0 && i.Width1 is { } x && x <= (model.FixedWidth + model.DoorWidth) && i.Width2 is { } y &&
                                                                       y >= (model.FixedWidth + model.DoorWidth) && i.Height2 is { } z && z >= maxHeightFixed &&
                                                                       i.Height1 is { } w && w < maxHeightFixed)?.Glass2;
                            // SystemModel needs no null check here, because the RioBravo case can
                            // only match when SystemModel?.Type was RioBravo.
                            if (model.SystemModel.Uid == (int)GlassSystem.Ventana)
                            {
                                // The second Ventana pane spans Width plus ExtraWidth and is
                                // matched against the taller of Height and ExtraHeight computed
                                // above.
                                secondPaneGlass1 = kits.FirstOrDefault(i => i?.SystemType == 0 && i.Width1 is { } x && x <= (model.Width + model.ExtraWidth) && i.Width2 is { } y && y >= (model.Width + model.ExtraWidth) &&
                                                                            i.Height1 is { } z && z >= maxHeightDoor)?.Glass1;
                                secondPaneGlass2 = kits.FirstOrDefault(i => i?.SystemType == 0 && i.Width1 is { } x && x <= (model.Width + model.ExtraWidth) && i.Width2 is { } y && y >= (model.Width + model.ExtraWidth)
                                                                            && i.Height2 is { } z && z >= maxHeightDoor && i.Height1 is { } w && w < maxHeightDoor)?.Glass2;
                            }
                        }

                        // The kit result replaces the area, risk and surcharge price entirely
                        // instead of adding to it. A missing kit value becomes 0 through
                        // Decimal().
                        price = (firstPaneGlass1 is not null && firstPaneGlass2 is not null ? 0 : secondPaneGlass1 is not null && secondPaneGlass2 is not null
                                                                                                ? 0 : secondPaneGlass1 is not null
                                                                                                    ? (firstPaneGlass1 ?? firstPaneGlass2) + secondPaneGlass1 : secondPaneGlass2 is not null
                                                                                                        ? (firstPaneGlass1 ?? firstPaneGlass2) + secondPaneGlass2 : firstPaneGlass1 ?? firstPaneGlass2).Decimal();
                        // The combination above gives 0 when both Glass1 and Glass2 matched for
                        // the same pane. Otherwise, the first pane's match is added to the second
                        // pane's match, if there is one. For example, a first-pane Glass1 of 800
                        // and a second-pane Glass2 of 300 give 1100. With no second-pane match,
                        // the first pane's value stands alone.
                        _logger.LogInformation("GetPrice|Price (after applying RioBravo): {price}", price);
                        // Breaking here keeps the kit price as the running amount. The frosting,
                        // design, drilling and perforation extras below are still added to it.
                        break;
                    // The Acuario kits also require incoloro glass, not just the glass types
                    // allowed above.
                    case SystemType.Acuario when _acuarioKits.Any(i => i == model.GlassFitting.Key) && model.GlassType?.Id == (int)GlassTypeId.Incoloro:
                        // If the system matches no case here, the area price stands.
                        switch (model.SystemModel.Uid)
                        {
                            // This gap-measure case has to stay above the unguarded Escuadra case.
                            // Otherwise every Escuadra measure would use the finished-measure
                            // tables. The same rule applies to the Torino and Diamante pair and to
                            // Abatible.
                            case (int)GlassSystem.Escuadra when model.Concept == (int)SaleConcept.GapMeasure:
                                // In C#, all the cases of a switch share one declaration space, so
                                // the later Escuadra and Torino finished-measure cases assign to
                                // this variable instead of declaring their own. Moving or removing
                                // this case means moving the declaration too.
                                var maxHeightFixed = model.FixedHeight > model.DoorHeight ? model.FixedHeight : model.DoorHeight;
                                // TorinoType 5 selects the Escuadra rows within SystemType 2.
                                var escuadraGlass1 = kits.FirstOrDefault(i => i?.SystemType == 2 && i.TorinoType == 5 && i.Width1 is { } x && x <= (model.FixedWidth + model.DoorWidth) &&
                                                             i.Width2 is { } y && y >= (model.FixedWidth + model.DoorWidth) &&
                                                             i.Height1 is { } z && z >= maxHeightFixed)?.Glass1;
                                var escuadraGlass2 = kits.FirstOrDefault(i => i?.SystemType == 2 && i.TorinoType == 5 && i.Width1 is { } x && x <= (model.FixedWidth + model.DoorWidth) &&
                                                             i.Width2 is { } y && y >= (model.FixedWidth + model.DoorWidth) &&
                                                             i.Height2 is { } z && z >= maxHeightFixed && i.Height1 is { } w && w < maxHeightFixed)?.Glass2;
                                // Unlike the RioBravo and finished Escuadra prices, a match in
                                // both lookups is not zeroed here. The ?? operator prefers Glass1
                                // over Glass2, and no match gives 0.
                                price = (escuadraGlass1 ?? escuadraGlass2).Decimal();
                                _logger.LogInformation("GetPrice|Price (after applying Acuario|Escuadra-GapMeasure): {price}", price);
                                break;
                            // Without a when clause, this case takes every Escuadra measure whose
                            // Concept is not GapMeasure.
                            case (int)GlassSystem.Escuadra:
                                maxHeightFixed = model.FixedHeight > model.DoorHeight ? model.FixedHeight : model.DoorHeight;
                                // For finished Escuadra measures, all four widths are added and
                                // matched as one span.
                                var maxValue = model.FixedWidth + model.DoorWidth + model.Width + model.ExtraWidth;
                                // For example, widths of 0.5, 0.6, 0.7 and 0.4 make maxValue 2.2,
                                // so only rows with Width1 ≤ 2.2 ≤ Width2 can match. A null in any
                                // of the four widths makes maxValue null, and no row matches.
                                var horizontalHeight1 = kits.FirstOrDefault(i => i?.SystemType == 2 && i.TorinoType == 5 && i.Width1 is { } x && x <= maxValue &&
                                                                                i.Width2 is { } y && y >= maxValue && i.Height1 is { } z && z >= maxHeightFixed)?.Glass1;
                                var horizontalHeightUpTo2 = kits.FirstOrDefault(i => i?.SystemType == 2 && i.TorinoType == 5 && i.Width1 is { } x && x <= maxValue &&
                                                                i.Width2 is { } y && y >= maxValue && i.Height2 is { } z && z >= maxHeightFixed &&
                                                                i.Height1 is { } w && w < maxHeightFixed)?.Glass2;

                                // If both height bands matched, the finished Escuadra price
                                // becomes 0. Otherwise, whichever band matched is used, and no
                                // match gives 0.
                                price = (horizontalHeight1 is not null && horizontalHeightUpTo2 is not null ? 0 : horizontalHeight1 ?? horizontalHeightUpTo2).Decimal();
                                _logger.LogInformation("GetPrice|Price (after applying Acuario|Escuadra-FinishedMeasure): {price}", price);
                                break;
                            // Gap measures of these two systems are matched on the fixed pane
                            // alone, without the door width.
                            case (int)GlassSystem.Torino or (int)GlassSystem.Diamante when model.Concept == (int)SaleConcept.GapMeasure:
                                // Torino and Diamante match any TorinoType from AcuarioTorino
                                // through AcuarioDiamante.
                                var torinoDiamanteGlass1 = kits.FirstOrDefault(i => i?.SystemType == 2 && i.TorinoType is >= (int)TorinoType.AcuarioTorino and <= (int)TorinoType.AcuarioDiamante &&
                                                                                    i.Width1 is { } x && x <= model.FixedWidth && i.Width2 is { } y && y >= model.FixedWidth &&
                                                                                    i.Height1 is { } z && z >= model.FixedHeight)?.Glass1;
                                var torinoDiamanteGlass2 = kits.FirstOrDefault(i => i?.SystemType == 2 && i.TorinoType is >= (int)TorinoType.AcuarioTorino and <= (int)TorinoType.AcuarioDiamante &&
                                                                                    i.Width1 is { } x && x <= model.FixedWidth && i.Width2 is { } y && y >= model.FixedWidth &&
                                                                                    i.Height2 is { } z && z >= model.FixedHeight && i.Height1 is { } w && w < model.FixedHeight)?.Glass2;
                                // Glass1 wins if both bands matched. With no match, the price
                                // becomes 0.
                                price = (torinoDiamanteGlass1 ?? torinoDiamanteGlass2).Decimal();
                                _logger.LogInformation("GetPrice|Price (after applying Acuario|Torino~Diamante-GapMeasure): {price}", price);
                                break;
                            // Every other Concept for Torino and Diamante matches FixedWidth plus
                            // DoorWidth against the taller of FixedHeight and DoorHeight.
                            case (int)GlassSystem.Torino or (int)GlassSystem.Diamante:
                                maxHeightFixed = model.FixedHeight > model.DoorHeight ? model.FixedHeight : model.DoorHeight;
                                var horizontal1 = kits.FirstOrDefault(i => i?.SystemType == 2 && i.TorinoType is >= (int)TorinoType.AcuarioTorino and <= (int)TorinoType.AcuarioDiamante &&
                                                                            i.Width1 is { } x && x <= (model.FixedWidth + model.DoorWidth) &&
                                                                            i.Width2 is { } y && y >= (model.FixedWidth + model.DoorWidth)
                                                                            && i.Height1 is { } z && z >= maxHeightFixed)?.Glass1;
                                var horUpTo2 = kits.FirstOrDefault(i => i?.SystemType == 2 && i.TorinoType is >= (int)TorinoType.AcuarioTorino and <= (int)TorinoType.AcuarioDiamante &&
                                                                        i.Width1 is { } x && x <= (model.FixedWidth + model.DoorWidth) &&
                                                                        i.Width2 is { } y && y >= (model.FixedWidth + model.DoorWidth) && i.Height2 is { } z && z >= maxHeightFixed &&
                                                                        i.Height1 is { } w && w < maxHeightFixed)?.Glass2;
                                // As in the gap case, Glass1 takes precedence, and an unmatched
                                // measure is priced at 0.
                                price = (horizontal1 ?? horUpTo2).Decimal();
                                _logger.LogInformation("GetPrice|Price (after applying Acuario|Torino~Diamante-FinishedMeasure): {price}", price);
                                break;
                        }

                        // Reached after the inner switch whether or not a system matched. An
                        // Acuario system other than Escuadra, Torino or Diamante keeps the area
                        // price.
                        break;
                }
            }
            else if (model.GlassSpecs?.Thickness?.Id == 4 && model.SystemModel?.Type == SystemType.Libra && model.GlassType?.Id == (int)GlassTypeId.Incoloro)
            {
                // The kit list is loaded on this branch too, because the load above only runs on
                // the thickness Id 2 branch. The two branches exclude each other, so a call loads
                // the kits at most once.
                await _listService.GetPriceWithKit();
                // As above, null rows are skipped and the first matching row wins.
                var kits = _listService.PriceWithKits?.ToList() ?? new List<PriceWithKit>();
                // The Libra tables only apply when the fitting key is in the Libra kit set. Their
                // rows are SystemType 1 with TorinoType 2.
                if (_libraKits.Any(i => i == model.GlassFitting.Key))
                    switch (model.SystemModel?.Uid)
                    {
                        // Gap measures match the fixed pane alone. Other measures match the
                        // combined width against the taller height.
                        case (int)GlassSystem.VentanaVertical or (int)GlassSystem.VentanaDinamica:
                            // Any Concept other than GapMeasure uses the combined-width lookup in
                            // the else branch.
                            if (model.Concept == (int)SaleConcept.GapMeasure)
                            {
                                // For gap measures, the fixed width and fixed height alone select
                                // the Libra row.
                                var libraGlass1 = kits.FirstOrDefault(i => i?.SystemType == 1 && i.TorinoType == 2 &&
                                                                           i.Width1 is { } x && x <= model.FixedWidth && i.Width2 is { } y && y >= model.FixedWidth &&
                                                                           i.Height1 is { } z && z >= model.FixedHeight)
                                    ?.Glass1;
                                var libraGlass2 = kits.FirstOrDefault(i => i?.SystemType == 1 && i.TorinoType == 2 &&
                                                                           i.Width1 is { } x && x <= model.FixedWidth && i.Width2 is { } y && y >= model.FixedWidth &&
                                                                           i.Height2 is { } z && z >= model.FixedHeight && i.Height1 is { } w && w < model.FixedHeight)
                                    ?.Glass2;
                                // Glass1 is preferred when both bands match. With no match, the
                                // price becomes 0.
                                price = (libraGlass1 ?? libraGlass2).Decimal();
                                _logger.LogInformation("GetPrice|Price (after applying Libra-GapMeasure): {price}", price);
                            }
                            else
                            {
                                // Declared inside the else block, so it does not clash with the
                                // names used by the Abatible cases below.
                                var maxHeightFixed = model.FixedHeight > model.DoorHeight ? model.FixedHeight : model.DoorHeight;
                                var horizontal1 = kits
                                    .FirstOrDefault(i => i?.SystemType == 1 && i.TorinoType == 2 &&
                                                         i.Width1 is { } x && x <= (model.FixedWidth + model.DoorWidth) &&
                                                         i.Width2 is { } y && y >= (model.FixedWidth + model.DoorWidth) && i.Height1 is { } z &&
                                                         z >= maxHeightFixed)?.Glass1;
                                var horKUpTo2 = kits.FirstOrDefault(i => i?.SystemType == 1 && i.TorinoType == 2 &&
                                                                         i.Width1 is { } x && x <= (model.FixedWidth + model.DoorWidth) &&
                                                                         i.Width2 is { } y && y >= (model.FixedWidth + model.DoorWidth) &&
                                                                         i.Height2 is { } z && z >= maxHeightFixed && i.Height1 is { } w && w < maxHeightFixed)?.Glass2;
                                // Same precedence as the gap case: Glass1 first, then Glass2,
                                // otherwise 0.
                                price = (horizontal1 ?? horKUpTo2).Decimal();
                                _logger.LogInformation("GetPrice|Price (after applying Libra-FinishedMeasure): {price}", price);
                            }

                            break;
                        // Unlike the Ventana gap case, Abatible gap measures match the combined
                        // FixedWidth plus DoorWidth. The braces give this case its own scope, so
                        // its locals can reuse names in the next case.
                        case (int)GlassSystem.Abatible when model.Concept == (int)SaleConcept.GapMeasure:
                        {
                            var maxHeightFixed1 = model.FixedHeight > model.DoorHeight ? model.FixedHeight : model.DoorHeight;
                            var firstPaneGlass1 = kits.FirstOrDefault(i => i?.SystemType == 1 && i.TorinoType == 2 &&
                                                                           i.Width1 is { } x && x <= (model.FixedWidth + model.DoorWidth) &&
                                                                           i.Width2 is { } y && y >= (model.FixedWidth + model.DoorWidth) && i.Height1 is { } z && z >= maxHeightFixed1)
                                ?.Glass1;
                            var firstPaneGlass2 = kits.FirstOrDefault(i => i?.SystemType == 1 && i.TorinoType == 2 &&
                                                                           i.Width1 is { } x && x <= (model.FixedWidth + model.DoorWidth) &&
                                                                           i.Width2 is { } y && y >= (model.FixedWidth + model.DoorWidth) && i.Height2 is { } z && z >= maxHeightFixed1 &&
                                                                           i.Height1 is { } w && w < maxHeightFixed1)
                                ?.Glass2;
                            price = (firstPaneGlass1 ?? firstPaneGlass2).Decimal();
                            _logger.LogInformation("GetPrice|Price (after applying Libra-GapMeasure): {price}", price);
                            break;
                        }
                        // Without a when clause, this case handles every Abatible Concept other
                        // than GapMeasure and prices two panes.
                        case (int)GlassSystem.Abatible:
                        {
                            var maxHeightFixed = model.FixedHeight > model.DoorHeight ? model.FixedHeight : model.DoorHeight;
                            // For example, a fixed width of 0.9 and a door width of 0.7 give a
                            // maxValue of 1.6 for the first pane's row.
                            var maxValue = model.FixedWidth + model.DoorWidth;
                            var firstPaneGlass1 = kits.FirstOrDefault(i => i?.SystemType == 1 &&
                                                                            i.TorinoType == 2 && i.Width1 is { } x && x <= maxValue && i.Width2 is { } y && y >= maxValue &&
                                                                            i.Height1 is { } z && z >= maxHeightFixed)?.Glass1;
                            // As in the other kit lookups, Glass2 needs Height1 below the taller
                            // height and Height2 at or above it.
                            var firstPaneGlass2 = kits.FirstOrDefault(i => i?.SystemType == 1 && i.TorinoType == 2 &&
                                                                           i.Width1 is { } x && x <= maxValue && i.Width2 is { } y && y >= maxValue && i.Height2 is { } z && z >= maxHeightFixed &&
                                                                           i.Height1 is { } w && w < maxHeightFixed)?.Glass2;
                            // The second Abatible pane uses Width plus ExtraWidth and the taller
                            // of Height and ExtraHeight. Its kit price is added to the first
                            // pane's price.
                            var maxHeightDoor = model.Height > model.ExtraHeight ? model.Height : model.ExtraHeight;
                            // If Width plus ExtraWidth is null, neither second-pane lookup can
                            // match. The expression below then falls through to the first pane's
                            // value alone.
                            var secondPaneGlass1 = kits.FirstOrDefault(i => i?.SystemType == 1 && i.TorinoType == 2 &&
                                                                            i.Width1 is { } x && x <= model.Width + model.ExtraWidth && i.Width2 is { } y && y >= model.Width + model.ExtraWidth &&
                                                                            i.Height1 is { } z && z >= maxHeightDoor)?.Glass1;
                            var secondPaneGlass2 = kits.FirstOrDefault(i => i?.SystemType == 1 && i.TorinoType == 2 &&
                                                                            i.Width1 is { } x && x <= model.Width + model.ExtraWidth && i.Width2 is { } y && y >= model.Width + model.ExtraWidth &&
                                                                            i.Height2 is { } z && z >= maxHeightDoor && i.Height1 is { } w && w < maxHeightDoor)?.Glass2;
                            // Same combination as the RioBravo kit price: 0 when both bands
                            // matched for one pane, otherwise the first pane's match plus the
                            // second's. For example, a first-pane Glass2 of 650 and a second-pane
                            // Glass1 of 400 give 1050.
                            price = (firstPaneGlass1 is not null && firstPaneGlass2 is not null ? 0 : secondPaneGlass1 is not null && secondPaneGlass2 is not null
                                                                                                      ? 0 : secondPaneGlass1 is not null
                                                                                                          ? (firstPaneGlass1 ?? firstPaneGlass2) + secondPaneGlass1 : secondPaneGlass2 is not null
                                                                                                              ? (firstPaneGlass1 ?? firstPaneGlass2) + secondPaneGlass2 : firstPaneGlass1 ?? firstPaneGlass2).Decimal();
                            _logger.LogInformation("GetPrice|Price (after applying Libra-FinishedMeasure): {price}", price);
                            break;
                        }
                    }
            }
        }

        // Frosting is added only when both a frosting type and a side are set.
        if (model.FrostedGlassType != null && model.FrostedGlassSide != null)
        {
            // The frosting list is loaded only when frosting applies, so measures without frosting
            // make no request for it.
            await _listService.GetFrostedGlasses();
            // The frosting amount is added on top of whichever amount stands, the area price or a
            // kit price. A null list is passed as an empty array.
            price += FrostedGlass(model, _listService.FrostedGlasses ?? Array.Empty<FrostedGlass>());
            _logger.LogInformation("GetPrice|Price (after applying FrostedGlass): {price}", price);
        }

        // Design by meter and design in total are mutually exclusive. Each is applied only when
        // the other is null, so setting both adds neither.
        if (model.MeterDesignPrice is not null && model.TotalDesignPrice is null)
        {
            price += MeterDesign(model);
            _logger.LogInformation("GetPrice|Price (after applying MeterDesign): {price}", price);
        }

        if (model.TotalDesignPrice is not null && model.MeterDesignPrice is null)
        {
            price += TotalDesign(model);
            _logger.LogInformation("GetPrice|Price (after applying TotalDesign): {price}", price);
        }

        // Drilling needs both a type and a count. Its prices come from the extra price list, which
        // becomes empty if it is null.
        if (model.DrillingType is not null && model.DrillingNumber is not null)
        {
            // Extra prices are loaded only when drilling applies.
            await _listService.GetExtraPrices();
            // Drilling also writes its result into model.DrillingPrice, so the order keeps the
            // amount that is added here.
            price += Drilling(model, _listService.ExtraPrices ?? Array.Empty<ExtraPrice>());
            _logger.LogInformation("GetPrice|Price (after applying Drilling): {price}", price);
        }

        // Perforation needs both a count and a price.
        if (model.PerforationNumber is not null && model.PerforationPrice is not null)
        {
            // PerforationNumber only gates this step. The amount added is PerforationPrice alone,
            // not multiplied by the count.
            price += Perforation(model);
            _logger.LogInformation("GetPrice|Price (after applying Perforation): {price}", price);
        }

        // Rounding up to a whole unit first makes the remainder below an integer. For example,
        // 122.3 becomes 123.
        price = Math.Ceiling(price);
        // Ceiling runs after every extra, so fractions from areas and surcharges are rounded once,
        // on the total.
        _logger.LogInformation("GetPrice|Price (after Ceiling): {price}", price);

        // The remainder after dividing by 10 decides how far to round up.
        var remainder = price % 10;
        // For example, 127 gives a remainder of 7 and 125 gives 5.
        _logger.LogInformation("GetPrice|Price module: {module}", remainder);
        // The price is raised to the next multiple of 5 or 10. A remainder of 1 to 5 goes up to
        // the next 5, and 6 to 9 goes up to the next 10. For example, 123 becomes 125, 127 becomes
        // 130, and 120 stays 120.
        model.Price = (float)(price + (remainder == 0 ? 0 : remainder <= 5 ? 5 : 10) - remainder);

        // The subtotal is the rounded unit price times the quantity. It is null when the quantity
        // is null.
        model.Subtotal = model.Price * model.Quantity;
        // Null adjustments count as 0, and a null subtotal makes the total 0.
        model.Total = (model.Subtotal + (model.Adjustments ?? 0)) ?? 0;
        // For example, a Price of 125, a Quantity of 3 and Adjustments of 20 give a Subtotal of
        // 375 and a Total of 395.
        _logger.LogInformation("GetPrice|Price: {finalPrice}, Quantity: {quantity}, Subtotal: {subtotal}, Adjustments: {adjustments}, Total: {total}", model.Price, model.Quantity,
            model.Subtotal, model.Adjustments, model.Total);
    }
}
