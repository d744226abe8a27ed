/*
 * Computes the unit price, subtotal and total of a cut-to-size order line and writes them back
 * onto the model. GetPrice picks a per-square-metre base price by sale concept, either from the
 * glass specs or from GetTempered, adds a surcharge by thickness and price type, and multiplies by
 * the area. Tempered concepts may then get a flat risk charge, and other concepts may get a
 * lamination factor. Optional extras are added through the partial class's helper methods, some
 * after loading their lists from the list service. The sum is rounded up to a whole number, then
 * to a multiple of five, before quantity and adjustments are applied.
 */
using Microsoft.Extensions.Logging;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Models;
using TelriRo.Core.Support.Extensions;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Web.Services.Price;

public partial class PriceService : IPriceService
{
    /// <summary>
    /// Area threshold in square metres for tempered concepts; the comparison is strict, so an area
    /// of exactly 4.5 adds nothing.
    /// </summary>
    private static readonly decimal RiskMeasure = 4.5M;

    /// <summary>
    /// Flat amount added once, not per square metre, before the extras and before rounding.
    /// </summary>
    private static readonly decimal RiskPrice = 100M;
    
    /// <summary>
    /// Works in place on the model and returns nothing. Concept must be set, and tempered concepts
    /// also need PriceTypeNoProcess. A concept outside the listed ones throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public async Task GetPrice(OrderCutToSize model)
    {
        // Reset before any extra is priced, so these values never carry over from an earlier call
        // on the same model.
        model.FrostedGlassPrice = null;
        model.DuoventPrice = null;
        model.BevelEdgePrice = null;
        
        _logger.LogInformation("==================== Cut-to-size Price [{concept}] ====================", model.Concept!.To<SaleConcept>());

        // Must be awaited before MaquilaProcesses is read on the next line, because the list is
        // filled by this call.
        await _listService.GetMaquilaProcess();

        // Falls back to an empty list. For non-tempered concepts that makes the lamination lookup
        // below throw InvalidOperationException.
        var materialProcesses = _listService.MaquilaProcesses?.ToList() ?? Array.Empty<MaquilaProcess>().ToList();
        // Every per-square-metre amount below is multiplied by this area.
        var area = GetSquareMeasure(model);
        
        _logger.LogInformation("GetPrice|Width: {width}m, Height: {height}m, Dimensions: {dimensions}m²", GetWidth(model), GetHeight(model), area);

        // The float result is converted to decimal with Decimal(). Glass concepts throw if
        // GlassSpecs is null, and templates pass true to GetPrice. Aluminium and no-services start
        // at zero, so only the extras contribute to their price.
        var basePrice = (model.Concept!.To<SaleConcept>() switch
        {
            //Glass, and the legacy control's cut pieces
            SaleConcept.CutToSize or SaleConcept.Mirror or SaleConcept.OnlyEdges or SaleConcept.OnlyDrilling or SaleConcept.OnlyPerforation or SaleConcept.LowEReplacement or SaleConcept.KitReplacement or SaleConcept.FiberPolicarbonate or SaleConcept.Others => model.GlassSpecs?.Price ?? throw new InvalidOperationException(),
            //Tempered 2mm carro by tinting or no tinting
            SaleConcept.FlatEdgeTempered or SaleConcept.SeamedEdgeTempered or SaleConcept.ProcessTempered or SaleConcept.LaminateTempered or SaleConcept.GlassLamination => (await GetTempered(model)).GetPrice(model.PriceTypeNoProcess!.To<PriceTypeNoProcess>()),
            //Tempered templates
            SaleConcept.TemplateTempered => (await GetTempered(model)).GetPrice(model.PriceTypeNoProcess!.To<PriceTypeNoProcess>(), true),
            //Aluminium service and No services
            SaleConcept.AluminumService or SaleConcept.NoServices => 0F,
            _ => throw new ArgumentOutOfRangeException(nameof(SaleConcept), model.Concept!.To<SaleConcept>(), null)
        }).Decimal();

        _logger.LogInformation("GetPrice|Base price: {basePrice}", basePrice);
        
        // A TallUnit branch gets higher surcharge rates; for example, factory 10mm is 20% there
        // instead of 15%.
        var isTallUnit = _utilityService.GetBranchOffice(true) == TenantId.TallUnit;
        // Percentage surcharge on the base price by thickness and price type. Thicknesses other
        // than 6, 10 and 12 get nothing, and Public only applies to 10.
        var priceAdjustmentValue = model.Concept!.To<SaleConcept>() switch
        {
            //Glass
            SaleConcept.CutToSize or SaleConcept.Mirror or SaleConcept.OnlyEdges or SaleConcept.OnlyDrilling or SaleConcept.OnlyPerforation or SaleConcept.LowEReplacement or SaleConcept.KitReplacement or SaleConcept.FiberPolicarbonate or SaleConcept.Others => 0M,
            //Tempered 2mm carro by tinting or no tinting
            SaleConcept.FlatEdgeTempered or SaleConcept.SeamedEdgeTempered or SaleConcept.ProcessTempered or SaleConcept.LaminateTempered or SaleConcept.GlassLamination => model.PriceTypeNoProcess!.To<PriceTypeNoProcess>() switch
            {
                PriceTypeNoProcess.Factory => model.GlassSpecs?.Thickness?.Value switch
                {
                    6 => basePrice * (isTallUnit ? 0.15M : 0.1M),
                    10 => basePrice * (isTallUnit ? 0.2M : 0.15M),
                    12 => basePrice * (isTallUnit ? 0.15M : 0.1M),
                    _ => 0M
                },
                PriceTypeNoProcess.Foreign => model.GlassSpecs?.Thickness?.Value switch
                {
                    6 => basePrice * (isTallUnit ? 0.15M : 0.1M),
                    10 => basePrice * (isTallUnit ? 0.15M : 0.1M),
                    12 => basePrice * (isTallUnit ? 0.15M : 0.1M),
                    _ => 0M
                },
                PriceTypeNoProcess.Public => model.GlassSpecs?.Thickness?.Value == 10 ? basePrice * (isTallUnit ? 0.1M : 0.05M) : 0M,
                _ => throw new ArgumentOutOfRangeException(nameof(PriceTypeNoProcess), model.PriceTypeNoProcess, null)
            },
            //Tempered templates
            SaleConcept.TemplateTempered => model.PriceTypeNoProcess!.To<PriceTypeNoProcess>() switch
            {
                PriceTypeNoProcess.Factory => model.GlassSpecs?.Thickness?.Value switch
                {
                    6 => basePrice * (isTallUnit ? 0.15M : 0.1M),
                    10 => basePrice * (isTallUnit ? 0.2M : 0.15M),
                    12 => basePrice * (isTallUnit ? 0.15M : 0.1M),
                    _ => 0M
                },
                PriceTypeNoProcess.Foreign => model.GlassSpecs?.Thickness?.Value switch
                {
                    6 => basePrice * (isTallUnit ? 0.15M : 0.1M),
                    10 => basePrice * (isTallUnit ? 0.15M : 0.1M),
                    12 => basePrice * (isTallUnit ? 0.15M : 0.1M),
                    _ => 0M
                },
                PriceTypeNoProcess.Public => model.GlassSpecs?.Thickness?.Value == 10 ? basePrice * (isTallUnit ? 0.1M : 0.05M) : 0M,
                _ => throw new ArgumentOutOfRangeException(nameof(PriceTypeNoProcess), model.PriceTypeNoProcess, null)
            },
            //Aluminium service and No services
            SaleConcept.AluminumService or SaleConcept.NoServices => 0M,
            _ => throw new ArgumentOutOfRangeException(nameof(SaleConcept), model.Concept!.To<SaleConcept>(), null)
        };

        // The surcharge is an amount per square metre, not a rate: a base of 1000 with factory
        // 10mm at a non-TallUnit branch gives 1000 × 0.15 = 150.
        _logger.LogInformation("GetPrice|Price Adjustment: {adjustedPrice}", priceAdjustmentValue);
        _logger.LogInformation("GetPrice|Initial Price: {price}", area * basePrice);

        // With base 1000, surcharge 150 and area 2, this gives 2 × 1150 = 2300. The log line above
        // it shows the price without the surcharge.
        var price = area * (basePrice + priceAdjustmentValue);

        _logger.LogInformation("GetPrice|Initial Price: {price}", price);

        // The two branches exclude each other: tempered concepts can only get the risk charge, and
        // all others only the lamination factor.
        if (model.Concept!.To<SaleConcept>().RequiresTemperedPrices())
        {
            // For example, an area of 5 adds 100 to the running price, while an area of 4.5 adds
            // nothing.
            if (area > RiskMeasure)
            {
                price += RiskPrice;

                _logger.LogInformation("GetPrice|Price (after applying Risk): {price}", price);    
            }
        }
        else
        {
            // The lookup runs even when the price type is not double, so a missing entry with
            // Thickness 1 and Process 1 throws for every non-tempered concept.
            var lamination = (materialProcesses.FirstOrDefault(i => i is { Thickness: 1, Process: 1 }) ?? throw new InvalidOperationException()).PriceTwo.Decimal();
                
            _logger.LogInformation("GetPrice|Price type: {priceType}, Value: {value}", model.PriceType!.To<PriceType>(), lamination);
            
            // PriceTwo acts as a fraction of the running price: a price of 2000 with a value of
            // 0.3 adds 600. Other price types add nothing.
            price += price * (model.PriceType == PriceType.PriceDouble.ToInt() ? lamination : 0);

            _logger.LogInformation("GetPrice|Price (after applying PriceType): {price}", price);
        }

        // The template concept is kept out of the seamed-edge charge even where the concept would
        // otherwise allow it; the same holds for the flat edge below.
        if (model.SeamedEdge && model.Concept!.To<SaleConcept>().SeamedEdgeIsApplicable() && model.Concept!.To<SaleConcept>() != SaleConcept.TemplateTempered)
        {
            // The helper receives the process list loaded above instead of fetching its own.
            price += SeamedEdge(model, materialProcesses);
            
            _logger.LogInformation("GetPrice|Price (after applying SeamedEdge): {price}", price);
        }

        if (model.FlatEdge && model.Concept!.To<SaleConcept>().FlatEdgeIsApplicable() && model.Concept!.To<SaleConcept>() != SaleConcept.TemplateTempered)
        {
            price += FlatEdge(model, materialProcesses);
            
            _logger.LogInformation("GetPrice|Price (after applying FlatEdge): {price}", price);
        }

        // Unlike the seamed and flat edges there is no concept check here, so templates and
        // non-glass concepts are also charged.
        if (model.BevelEdge)
        {
            price += BevelEdge(model, materialProcesses);
            
            _logger.LogInformation("GetPrice|Price (after applying BevelEdge): {price}", price);
        }

        if (model.FrostedGlass)
        {
            // The frosted glass list is loaded only when needed; an empty array is passed if the
            // service holds none.
            await _listService.GetFrostedGlasses();
        
            price += FrostedGlass(model, _listService.FrostedGlasses ?? Array.Empty<FrostedGlass>());
            
            _logger.LogInformation("GetPrice|Price (after applying FrostedGlass): {price}", price);
        }

        // The two design charges exclude each other: if both MeterDesignPrice and TotalDesignPrice
        // are set, neither is charged.
        if (model.MeterDesignPrice != null && model.TotalDesignPrice == null)
        {
            price += MeterDesign(model);
            
            _logger.LogInformation("GetPrice|Price (after applying MeterDesign): {price}", price);
        }

        if (model.TotalDesignPrice != null && model.MeterDesignPrice == null)
        {
            price += TotalDesign(model);
            
            _logger.LogInformation("GetPrice|Price (after applying TotalDesign): {price}", price);
        }

        // Both the corner type and the total are required. The corner list is loaded only when
        // both are present.
        if (model.RoundedCornerType != null && model.RoundedCornerTotal != null)
        {
            await _listService.GetRoundedCorners();

            price += RoundedCorner(model, _listService.RoundedCorners ?? Array.Empty<RoundedCorner>());
            
            _logger.LogInformation("GetPrice|Price (after applying RoundedCorner): {price}", price);
        }

        // If any one of the three values is null, the drilling charge is skipped without error.
        if (model.DrillingType != null && model.DrillingNumber != null && model.DrillingPrice != null)
        {
            price += Drilling(model);
            
            _logger.LogInformation("GetPrice|Price (after applying Drilling): {price}", price);
        }

        // Both the count and the price are needed; if either is null, the charge is skipped.
        if (model.PerforationNumber != null && model.PerforationPrice != null)
        {
            price += Perforation(model);
            
            _logger.LogInformation("GetPrice|Price (after applying Perforation): {price}", price);
        }

        // The shape charge depends only on ShapePrice being set.
        if (model.ShapePrice != null)
        {
            price += Shape(model);
            
            _logger.LogInformation("GetPrice|Price (after applying Shape): {price}", price);
        }

        // Ceiling comes first so the modulo below works on a whole number; without it a fraction
        // such as 122.4 would leave a non-integer remainder.
        price = Math.Ceiling(price);
        
        _logger.LogInformation("GetPrice|Price (after Ceiling): {price}", price);

        // After Ceiling, a non-negative price leaves a whole remainder from 0 to 9.
        var remainder = price % 10;
        
        _logger.LogInformation("GetPrice|Price module: {module}", remainder);
        
        // Rounds up to the next multiple of five: a remainder of 1 to 5 goes to 5, 6 to 9 goes to
        // 10, 0 stays. Example: 123 has remainder 3, so 123 + 5 - 3 = 125; 127 has remainder 7, so
        // 127 + 10 - 7 = 130.
        model.Price = (float)(price + (remainder == 0 ? 0 : remainder <= 5 ? 5 : 10) - remainder);
        // Price is a float, so the subtotal and total are computed in float after the decimal
        // rounding.
        model.Subtotal = model.Price * model.Quantity;
        // Null adjustments count as zero, and a null subtotal gives a total of 0. Example: price
        // 125, quantity 3 and adjustments −15 give 375 − 15 = 360.
        model.Total = (model.Subtotal + (model.Adjustments ?? 0)) ?? 0;
        
        _logger.LogInformation("GetPrice|Price: {finalPrice}, Quantity: {quantity}, Subtotal: {subtotal}, Adjustments: {adjustments}, Total: {total}", model.Price, model.Quantity, model.Subtotal, model.Adjustments, model.Total);
    }
}
