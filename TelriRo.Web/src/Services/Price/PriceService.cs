/*
 * Prices glass orders step by step. Static getters turn order dimensions typed in millimetres,
 * centimetres or metres into metres. Private pricing steps multiply a catalogue or order unit
 * price by a perimeter, an area or a count. Cut-to-size steps read an OrderCutToSize, some
 * together with a catalogue list they search; each logs its base price, measure and result, and
 * the bevel and frosted glass steps also store their result on the order. GetTempered loads
 * tempered prices through the list service before searching them. The OrderMeasure getters size
 * fixed panels, doors and extra pieces, and fixed widths gain allowances for overlap and system
 * model.
 */
using System;
using Microsoft.Extensions.Logging;
using System.Threading.Tasks;
using TelriRo.Core.Models;
using System.Collections.Generic;
using System.Linq;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Services.List;
using TelriRo.Web.Services.Utility;

namespace TelriRo.Web.Services.Price
{
    public partial class PriceService : IPriceService
    {
        #region Fields

        /// <summary>
        /// Receives one information entry per pricing step, holding that step's base price, measure
        /// and result.
        /// </summary>
        private readonly ILogger<PriceService> _logger;
        /// <summary>
        /// Source of tempered prices; GetTempered refreshes its TemperedPrices collection and then
        /// reads that property.
        /// </summary>
        private readonly IListService _listService;
        private readonly IUtilityService _utilityService;
        
        // Pricing constants
        private readonly string[] _acuarioKits = {
            "150X200NM", "A150x200NEM", "A150x200NB", "A150xx200IS", 
            "A150x200CHI", "A150x200B", "A200X200NR", "A200x200NO",
            "A200x200NM", "A200x200NEM", "A200x200IS", "A200x200CH",
            "A200x200CHI", "A200x200BB", "A200x200BB"
        };
        
        private readonly string[] _libraKits = {
            "A200X200NR", "L200X200NO", "L200x200NB", "L200x200IS", 
            "L200x200H", "L200x200B", "L200x200N"
        };
        
        private readonly string[] _rioBravoKits = {
            "130200200SB", "130200200NE", "130200200CR", "130200200CH",
            "130200200BL", "130200150CR", "130185180SB", "130185180NE",
            "130185180CR", "130185180CH", "130185180BL", "130185150SB",
            "130185150NE", "130185150CR", "130185150CH", "130185150BL"
        };

        #endregion

        #region Constructor

        public PriceService(
            ILogger<PriceService> logger,
            IListService listService,
            IUtilityService utilityService)
        {
            _logger = logger;
            _listService = listService;
            _utilityService = utilityService;
        }

        #endregion

        #region Cut to Size

        #region Width

        /// <summary>
        /// Converts the cut width to metres by scaling the NewSize result by 0.001 for millimetres
        /// or 0.01 for centimetres. A metre value is used unscaled, unlike the OrderMeasure getters
        /// below, which pass metres through centimetres first. An unrecognised unit throws
        /// ArgumentOutOfRangeException. Example: a NewSize result of 1500 in MM becomes 1.5.
        /// </summary>
        private static decimal GetWidth(OrderCutToSize model)
        {
            decimal width = model.LinearMeasure.To<LinearMeasure>() switch
            {
                LinearMeasure.MM => model.Width.Decimal().NewSize() * 0.001m,
                LinearMeasure.CM => model.Width.Decimal().NewSize() * 0.01m,
                LinearMeasure.M => model.Width.Decimal().NewSize(),
                _ => throw new ArgumentOutOfRangeException(nameof(LinearMeasure), model.LinearMeasure, null)
            };

            // Truncate runs after conversion, so it acts on the metre value, not on the number as
            // typed.
            return width.Truncate();
        }

        #endregion

        #region Height

        /// <summary>
        /// Same unit factors and the same exception as GetWidth, applied to the height.
        /// </summary>
        private static decimal GetHeight(OrderCutToSize model)
        {
            decimal height = model.LinearMeasure.To<LinearMeasure>() switch
            {
                LinearMeasure.MM => model.Height.Decimal().NewSize() * 0.001m,
                LinearMeasure.CM => model.Height.Decimal().NewSize() * 0.01m,
                LinearMeasure.M => model.Height.Decimal().NewSize(),
                _ => throw new ArgumentOutOfRangeException(nameof(LinearMeasure), model.LinearMeasure, null)
            };

            return height.Truncate();
        }

        #endregion

        #region Linear Measure

        /// <summary>
        /// Perimeter in metres, two widths plus two heights; 1.5 by 0.8 gives 4.6. The seamed, flat
        /// and bevel steps price per metre of this value.
        /// </summary>
        private static decimal GetLinearMeasure(OrderCutToSize model)
            => GetWidth(model) * 2 + GetHeight(model) * 2;

        #endregion

        #region Square Measure

        /// <summary>
        /// Area in square metres, used by the frosted glass and meter design steps; 1.5 by 0.8
        /// gives 1.2.
        /// </summary>
        private static decimal GetSquareMeasure(OrderCutToSize model)
            => GetWidth(model) * GetHeight(model);

        #endregion

        #region Seamed Edge

        /// <summary>
        /// Takes the first row with thickness 0 and process 0 and ignores the order's glass
        /// thickness, so one per-metre rate covers every glass. If no such row exists it throws
        /// InvalidOperationException instead of pricing at zero. Example: a rate of 50 over a 4.6 m
        /// perimeter gives 230.
        /// </summary>
        private decimal SeamedEdge(OrderCutToSize model, IEnumerable<MaquilaProcess> list)
        {
            // Seamed edge process
            var seamedEdge = list
                .FirstOrDefault(i => i is { Thickness: 0, Process: 0 })
                ?? throw new InvalidOperationException();

            // Subtotal one - seamed edge
            decimal basePrice = seamedEdge.PriceOne.Decimal();

            // Seamed edge measure
            decimal measure = GetLinearMeasure(model);
            
            // Total
            decimal finalPrice = basePrice * measure;
            
            // Log calculation steps
            _logger.LogInformation("SeamedEdge|Base price: {seamedEdgePrice}, Measure: {linearMeasure}m, Price: {finalPrice}", 
                basePrice, measure, finalPrice);

            return finalPrice;
        }

        #endregion

        #region Flat Edge

        /// <summary>
        /// Matches the row whose thickness equals the order's glass thickness and whose process
        /// equals the order's flat type, among rows with no second price. Unlike SeamedEdge, a
        /// missing row does not throw here.
        /// </summary>
        private decimal FlatEdge(OrderCutToSize model, IEnumerable<MaquilaProcess> list)
        {
            // Flat edge process
            var flatEdge = list.FirstOrDefault(i => i.Thickness == model.GlassSpecs?.Thickness?.Value && 
                                                   i.Process == model.FlatType && 
                                                   i.PriceTwo == null);
            // The null-conditional keeps a missing row from throwing; the resulting null price is
            // handed to Decimal().
            var basePrice = (flatEdge?.PriceOne).Decimal();

            // Flat edge measure
            decimal measure = GetLinearMeasure(model);
            
            // Total
            decimal finalPrice = basePrice * measure;
            
            // Log calculation steps
            _logger.LogInformation("FlatEdge|Base price: {flatEdgePrice}, Measure: {linearMeasure}m, Price: {finalPrice}", 
                basePrice, measure, finalPrice);

            // Returns the same product that was logged as finalPrice.
            return measure * basePrice;
        }

        #endregion

        #region Bevel Edge

        /// <summary>
        /// One catalogue row, with thickness 0 and process 0 (the first bevel type), holds all three
        /// bevel prices. The bevel type only picks which of its price columns applies.
        /// </summary>
        private decimal BevelEdge(OrderCutToSize model, IEnumerable<MaquilaProcess> list)
        {
            // Bevel edge process
            var bevelEdge = list.FirstOrDefault
            (i =>
                i is { Thickness: 0 }
                && i.Process == (int)BevelType.OneInch);

            // Subtotal one
            // Price base
            var basePrice = model.BevelEdgeType.To<BevelType>() switch
            {
                BevelType.OneInch => bevelEdge?.PriceOne,
                BevelType.OneInchOneQuarter => bevelEdge?.PriceTwo,
                BevelType.OneInchOneHalf => bevelEdge?.PriceThree,
                _ => 0.0f
            };

            // basePrice is null when no bevel row was found and 0 for a bevel type outside the
            // three handled ones; either value goes through Decimal().
            decimal basePriceDecimal = basePrice.Decimal();
            
            // Bevel measure
            decimal measure = GetLinearMeasure(model);
            
            // Total
            decimal finalPrice = basePriceDecimal * measure;
            // Stores the bevel total on the order, so it can be read from the model as well as
            // from the return value. A rate of 30 over 4.6 m stores 138.
            model.BevelEdgePrice = finalPrice.Float();
            
            // Log calculation steps
            _logger.LogInformation("BevelEdge|Base price: {bevelEdgePrice}, Measure: {linearMeasure}m, Price: {finalPrice}", 
                basePriceDecimal, measure, finalPrice);

            return finalPrice;
        }

        #endregion

        #region Frosted Glass

        /// <summary>
        /// Looks up the frosted type by id and prices it per square metre. A missing type yields a
        /// rate of 0 through GetValueOrDefault, so the step returns 0 rather than throwing.
        /// </summary>
        private decimal FrostedGlass(OrderCutToSize model, IEnumerable<FrostedGlass> list)
        {
            // Frosted glass process
            var frostedGlass = list.FirstOrDefault(i => i.Id == model.FrostedGlassType);
            
            // Subtotal one
            // Price base square meter
            var basePrice = frostedGlass?.Price;
            var basePriceDecimal = basePrice.GetValueOrDefault().Decimal();

            // Frosted glass measure
            decimal measure = GetSquareMeasure(model);
            
            // Subtotal one - total
            var finalPrice = basePriceDecimal * measure;

            // Extra for widths that are less than 0.5m
            decimal width = GetWidth(model);
            
            // Pieces narrower than 0.5 m after conversion cost half as much again. At a rate of
            // 100, a 0.4 by 1.0 piece gives 40, which is raised to 60. A width of exactly 0.5 gets
            // no surcharge.
            if (width < 0.5m)
            {
                // Subtotal two
                // 50% more price
                var extraPrice = finalPrice * 0.5m;
                finalPrice += extraPrice;
                
                _logger.LogInformation("FrostedGlass|Applying extra price: {extra}", extraPrice);
            }

            // Assign price
            model.FrostedGlassPrice = finalPrice.Float();
            
            // Log calculation steps
            _logger.LogInformation("FrostedGlass|Base price: {frostedGlassPrice}, Measure: {squareMeasure}m², Price: {finalPrice}", 
                basePriceDecimal, measure, finalPrice);

            // The returned value includes any narrow-width surcharge and equals the value stored
            // in FrostedGlassPrice.
            return finalPrice;
        }

        #endregion

        #region Design

        #region Meter

        /// <summary>
        /// Multiplies the order's own per-square-metre design price by the area. No catalogue
        /// lookup is made, so the rate must already be on the model. A price of 80 over 1.2 m²
        /// gives 96.
        /// </summary>
        private decimal MeterDesign(OrderCutToSize model)
        {
            // Price meter design
            decimal basePrice = model.MeterDesignPrice.Decimal();

            // Design measure
            decimal measure = GetSquareMeasure(model);
            
            // Total
            decimal finalPrice = basePrice * measure;
            
            // Log calculation steps
            _logger.LogInformation("MeterDesign|Base price: {designPrice}, Measure: {squareMeasure}m², Price: {finalPrice}", 
                basePrice, measure, finalPrice);

            return finalPrice;
        }

        #endregion

        #region Total

        /// <summary>
        /// Takes the order's design price as a flat amount that does not depend on size, and logs
        /// it as both the base and the final price.
        /// </summary>
        private decimal TotalDesign(OrderCutToSize model)
        {
            // Price total design
            decimal basePrice = model.TotalDesignPrice.Decimal();
            
            // Log calculation steps
            _logger.LogInformation("TotalDesign|Base price: {designPrice}, Price: {finalPrice}", 
                basePrice, basePrice);

            return basePrice;
        }

        #endregion

        #endregion

        #region Rounded Corner
        /// <summary>
        /// Multiplies the per-corner price from the catalogue row matching the corner type by the
        /// number of corners on the order. A missing row gives a rate of 0. A null corner count
        /// makes the product null, which GetValueOrDefault turns into 0. Example: 15 per corner
        /// over 4 corners gives 60.
        /// </summary>
        private decimal RoundedCorner(OrderCutToSize model, IEnumerable<RoundedCorner> list)
        {
            // Rounded corner process
            var roundedCorner = list.FirstOrDefault(i => i.Id == model.RoundedCornerType);
            
            // Subtotal one
            // Price base unity
            var basePrice = roundedCorner?.Price;
            var basePriceDecimal = basePrice.GetValueOrDefault().Decimal();
            
            // Rounded corner total
            // Subtotal one - total
            decimal basePriceCorner = (basePriceDecimal * model.RoundedCornerTotal).GetValueOrDefault();
            
            // Log calculation steps
            _logger.LogInformation("RoundedCorner|Base price: {roundedCornerPrice}, Price: {finalPrice}", 
                basePriceDecimal, basePriceCorner);

            return basePriceCorner;
        }

        #endregion
        
        #region Drilling
        
        /// <summary>
        /// Drilling, perforation and shape are flat charges already on the order. Each converts the
        /// model's price to decimal, returns it unchanged and logs it as both the base and the
        /// final price.
        /// </summary>
        private decimal Drilling(OrderCutToSize model)
        {
            // Assign price
            decimal finalPrice = model.DrillingPrice.Decimal();
            
            // Log calculation steps
            _logger.LogInformation("Drilling|Base price: {drillingPrice}, Price: {finalPrice}", 
                finalPrice, finalPrice);

            return finalPrice;
        }

        #endregion

        #region Perforation

        private decimal Perforation(OrderCutToSize model)
        {
            // Assign price
            decimal finalPrice = model.PerforationPrice.Decimal();
            
            // Log calculation steps
            _logger.LogInformation("Perforation|Base price: {perforationPrice}, Price: {finalPrice}", 
                finalPrice, finalPrice);

            return finalPrice;
        }

        #endregion

        #region Shape

        private decimal Shape(OrderCutToSize model)
        {
            // Assign price
            decimal finalPrice = model.ShapePrice.Decimal();
            
            // Log calculation steps
            _logger.LogInformation("Shape|Base price: {shapePrice}, Price: {finalPrice}", 
                finalPrice, finalPrice);

            return finalPrice;
        }

        #endregion
        
        #region Tempered

        /// <summary>
        /// Finds the tempered price row for the order's glass specs and edge process. The edge type
        /// comes from the sale concept when the concept names a tempered edge. Otherwise it comes
        /// from the order flags, checked in the order seamed, flat, processed, and is -1 when none
        /// is set. Callers get either a row or an exception, never null.
        /// </summary>
        private async Task<TemperedPrice> GetTempered(OrderCutToSize model)
        {
            // Edge process
            SaleConcept convert = model.Concept.To<SaleConcept>();
            
            // Determine type based on concept
            int type = convert switch
            {
                SaleConcept.SeamedEdgeTempered => 0,
                SaleConcept.FlatEdgeTempered => 1,
                SaleConcept.ProcessTempered => 2,
                _ => model.SeamedEdge ? 0 : model.FlatEdge ? 1 : model.Processed ? 2 : -1
            };

            // Loads the tempered price list into the list service. The lookup below reads the
            // service's TemperedPrices property, so this await must finish first.
            await _listService.GetTemperedPrices(false, false);
            
            // Get tempered price
            var tempered = _listService.TemperedPrices
                ?.FirstOrDefault(i =>
                    i.GlassSpecs?.Id == model.GlassSpecs?.Id && // Glass specs thickness
                    i.Type == type); // Edge process

            // A null TemperedPrices collection, or no row matching both the specs id and the edge
            // type, ends here with InvalidOperationException.
            if (tempered is null)
            {
                throw new InvalidOperationException();
            }

            return tempered;
        }
        #endregion

        #endregion

        #region Fixed

        #region Width

        /// <summary>
        /// Fixed panel width in metres. Allowances are added after the unit conversion, so they are
        /// always in metres regardless of the input unit. A measure in metres is rounded on its
        /// centimetres, as the same measure typed in centimetres is (here and in the getters below).
        /// </summary>
        private static decimal GetFixedWidth(OrderMeasure model)
        {
            // Millimeter = 0.001m
            // Centimeter = 0.01m
            // Meter = 1m
            
            decimal width = model.LinearMeasure.To<LinearMeasure>() switch
            {
                LinearMeasure.MM => model.FixedWidth.Decimal().NewSize() * 0.001m,
                LinearMeasure.CM => model.FixedWidth.Decimal().NewSize() * 0.01m,
                LinearMeasure.M => (model.FixedWidth.Decimal() * 100m).NewSize() * 0.01m,
                _ => throw new ArgumentOutOfRangeException(nameof(LinearMeasure), model.LinearMeasure, null)
            };

            // Overlap allowance: nothing when OverlapType is null, 0.05 m for type 1, and 0.1 m
            // for any other value.
            width = model.OverlapType switch
            {
                null => width,
                _ when model.OverlapType is 1 => width + 0.05m,
                _ => width + 0.1m
            };

            // Models in this group add 0.1 m. The two Uid switches are separate steps, so their
            // additions stack; no Uid appears in both lists here.
            width = model.SystemModel.Uid switch
            {
                41 or 43 or 46 or 49 or 56 or 63 => width + 0.1m,
                _ => width
            };

            // This group adds 0.05 m. Example: if NewSize returns 120 for a CM entry, OverlapType
            // 1 and Uid 41 give 1.2 + 0.05 + 0.1 = 1.35 before Truncate.
            width = model.SystemModel.Uid switch
            {
                40 or 42 or 44 or 45 or 47 or 48 or 50 or 51 or 52 or 53 or 55 or 58 or 62 => width + 0.05m,
                _ => width
            };

            // Truncate runs last, so it applies to the converted size plus every allowance.
            return width.Truncate();
        }

        #endregion

        #region Height

        /// <summary>
        /// Converts the fixed panel height like GetFixedWidth but adds no overlap or model
        /// allowance.
        /// </summary>
        private static decimal GetFixedHeight(OrderMeasure model)
        {
            decimal height = model.LinearMeasure.To<LinearMeasure>() switch
            {
                LinearMeasure.MM => model.FixedHeight.Decimal().NewSize() * 0.001m,
                LinearMeasure.CM => model.FixedHeight.Decimal().NewSize() * 0.01m,
                LinearMeasure.M => (model.FixedHeight.Decimal() * 100m).NewSize() * 0.01m,
                _ => throw new ArgumentOutOfRangeException(nameof(LinearMeasure), model.LinearMeasure, null)
            };

            return height.Truncate();
        }

        #endregion

        #endregion

        #region Doors

        #region Width

        /// <summary>
        /// Door width in metres, using the same three unit branches as the fixed getters and no
        /// allowances. A metre value is multiplied by 100 before NewSize and scaled back by 0.01,
        /// so 1.2 m goes through NewSize as 120.
        /// </summary>
        private static decimal GetDoorWidth(OrderMeasure model)
        {
            decimal width = model.LinearMeasure.To<LinearMeasure>() switch
            {
                LinearMeasure.MM => model.DoorWidth.Decimal().NewSize() * 0.001m,
                LinearMeasure.CM => model.DoorWidth.Decimal().NewSize() * 0.01m,
                LinearMeasure.M => (model.DoorWidth.Decimal() * 100m).NewSize() * 0.01m,
                _ => throw new ArgumentOutOfRangeException(nameof(LinearMeasure), model.LinearMeasure, null)
            };

            return width.Truncate();
        }

        #endregion

        #region Height

        /// <summary>
        /// Door height, converted the same way as GetDoorWidth.
        /// </summary>
        private static decimal GetDoorHeight(OrderMeasure model)
        {
            decimal height = model.LinearMeasure.To<LinearMeasure>() switch
            {
                LinearMeasure.MM => model.DoorHeight.Decimal().NewSize() * 0.001m,
                LinearMeasure.CM => model.DoorHeight.Decimal().NewSize() * 0.01m,
                LinearMeasure.M => (model.DoorHeight.Decimal() * 100m).NewSize() * 0.01m,
                _ => throw new ArgumentOutOfRangeException(nameof(LinearMeasure), model.LinearMeasure, null)
            };

            return height.Truncate();
        }

        #endregion

        #endregion

        #region Others

        #region Width

        /// <summary>
        /// Overload of the cut-to-size GetWidth, chosen by the argument type. It differs in the
        /// metre branch, which passes through centimetres before NewSize, as the fixed and door
        /// getters do.
        /// </summary>
        private static decimal GetWidth(OrderMeasure model)
        {
            decimal width = model.LinearMeasure.To<LinearMeasure>() switch
            {
                LinearMeasure.MM => model.Width.Decimal().NewSize() * 0.001m,
                LinearMeasure.CM => model.Width.Decimal().NewSize() * 0.01m,
                LinearMeasure.M => (model.Width.Decimal() * 100m).NewSize() * 0.01m,
                _ => throw new ArgumentOutOfRangeException(nameof(LinearMeasure), model.LinearMeasure, null)
            };

            return width.Truncate();
        }

        #endregion

        #region Height

        /// <summary>
        /// Height counterpart for OrderMeasure, with the same centimetre round trip for metre
        /// input.
        /// </summary>
        private static decimal GetHeight(OrderMeasure model)
        {
            decimal height = model.LinearMeasure.To<LinearMeasure>() switch
            {
                LinearMeasure.MM => model.Height.Decimal().NewSize() * 0.001m,
                LinearMeasure.CM => model.Height.Decimal().NewSize() * 0.01m,
                LinearMeasure.M => (model.Height.Decimal() * 100m).NewSize() * 0.01m,
                _ => throw new ArgumentOutOfRangeException(nameof(LinearMeasure), model.LinearMeasure, null)
            };

            return height.Truncate();
        }

        #endregion

        #region Extra Width

        /// <summary>
        /// Extra width uses the same conversion. An unknown unit throws
        /// ArgumentOutOfRangeException, as it does in every getter in this class.
        /// </summary>
        private static decimal GetExtraWidth(OrderMeasure model)
        {
            decimal width = model.LinearMeasure.To<LinearMeasure>() switch
            {
                LinearMeasure.MM => model.ExtraWidth.Decimal().NewSize() * 0.001m,
                LinearMeasure.CM => model.ExtraWidth.Decimal().NewSize() * 0.01m,
                LinearMeasure.M => (model.ExtraWidth.Decimal() * 100m).NewSize() * 0.01m,
                _ => throw new ArgumentOutOfRangeException(nameof(LinearMeasure), model.LinearMeasure, null)
            };

            return width.Truncate();
        }

        #endregion

        #region Extra Height

        /// <summary>
        /// Extra height, converted the same way as GetExtraWidth.
        /// </summary>
        private static decimal GetExtraHeight(OrderMeasure model)
        {
            decimal height = model.LinearMeasure.To<LinearMeasure>() switch
            {
                LinearMeasure.MM => model.ExtraHeight.Decimal().NewSize() * 0.001m,
                LinearMeasure.CM => model.ExtraHeight.Decimal().NewSize() * 0.01m,
                LinearMeasure.M => (model.ExtraHeight.Decimal() * 100m).NewSize() * 0.01m,
                _ => throw new ArgumentOutOfRangeException(nameof(LinearMeasure), model.LinearMeasure, null)
            };

            return height.Truncate();
        }

        #endregion

        #endregion
    }
}
