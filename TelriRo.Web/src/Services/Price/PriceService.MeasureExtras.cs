/*
 * Prices the optional extras of an order measure: frosted glass, design, drilling and perforation.
 * Each method turns an amount on the OrderMeasure, or a price found in a supplied list, into a
 * decimal, logs the base and final price through the shared _logger, and returns the final price.
 * FrostedGlass scales a unit price by areas chosen from the sale concept and the system model Uid.
 * Drilling also writes its result back into model.DrillingPrice, so the order is changed as well
 * as priced.
 */
using Microsoft.Extensions.Logging;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;

namespace TelriRo.Web.Services.Price
{
    public partial class PriceService : IPriceService
    {
        #region Glass

        /// <summary>
        /// Finds the glass unit price by FrostedGlassType, then picks which areas to multiply from
        /// Concept and SystemModel.Uid. In the first Uid group of each concept, the nested
        /// conditions take the larger width and the larger height when both pairs differ. For
        /// example, FixedWidth 100, DoorWidth 80, FixedHeight 190 and DoorHeight 200 take the
        /// second branch, GetFixedWidth times GetDoorHeight times the unit price. A tie, or a null
        /// size that makes every comparison false, falls to fixed width times fixed height. For gap
        /// Uids 20, 41, 43, 46 and 49, a null DoorHeight doubles the fixed area.
        /// </summary>
        private decimal FrostedGlass(OrderMeasure model, IEnumerable<FrostedGlass> list)
        {
            // When no list entry's Id matches FrostedGlassType, the unit price falls back to 0, so
            // every formula below yields 0. The concept and Uid checks still throw for unmatched
            // values.
            var frostedGlassPrice = list.FirstOrDefault(i => i.Id == model.FrostedGlassType)?.Price.Decimal() ?? 0;
            // A missing Concept or SystemModel Uid, including a null SystemModel, throws
            // ArgumentOutOfRangeException, so a new system model must be added to both the
            // gap-measure and finished-measure switches before it can be priced.
            var finalPrice = model.Concept.To<SaleConcept>() switch
            {
                SaleConcept.GapMeasure => model.SystemModel?.Uid switch
                {
                    6 or 7 or 8 or 21 or 22 or 23 or 32 or 38 or 39 or 54 or 57 or 59 or 60 or 61 or 65 or
                        66 or 69 => model.FixedWidth > model.DoorWidth && model.FixedHeight > model.DoorHeight
                        ? GetFixedWidth(model) * GetFixedHeight(model) * frostedGlassPrice
                        : model.FixedWidth > model.DoorWidth && model.DoorHeight > model.FixedHeight
                            ? GetFixedWidth(model) * GetDoorHeight(model) * frostedGlassPrice
                            : model.DoorWidth > model.FixedWidth && model.FixedHeight > model.DoorHeight
                                ? GetDoorWidth(model) * GetFixedHeight(model) * frostedGlassPrice
                                : model.DoorWidth > model.FixedWidth && model.DoorHeight > model.FixedHeight
                                    ? GetDoorWidth(model) * GetDoorHeight(model) * frostedGlassPrice
                                    : GetFixedWidth(model) * GetFixedHeight(model) * frostedGlassPrice,

                    9 or 10 or 11 or 12 or 13 or 14 or 24 or 25 or 26 or 27 or 28 or 29 or 30 or 31 or 33 or
                        34 or 35 or 36 or 37 or 40 or 42 or 44 or 45 or 47 or 48 or 51 or 52 or 53 or 55 or
                        58 or 62 or 63 or 64 or 70 => GetFixedWidth(model) * GetFixedHeight(model) *
                                                      frostedGlassPrice,

                    18 or 19 or 50 or 56 => (GetFixedWidth(model) + GetDoorWidth(model)) * GetFixedHeight(model) *
                                            frostedGlassPrice,

                    15 or 16 or 17 =>
                        (GetFixedWidth(model) + GetFixedHeight(model) + GetDoorWidth(model)) *
                        GetDoorHeight(model) * frostedGlassPrice,

                    20 or 41 or 43 or 46 or 49 =>
                        model.DoorHeight is not null
                            ? GetFixedWidth(model) * GetFixedHeight(model) * frostedGlassPrice +
                              GetWidth(model) * GetHeight(model) * frostedGlassPrice
                            : GetFixedWidth(model) * GetFixedHeight(model) * frostedGlassPrice *
                              2,
                    _ => throw new ArgumentOutOfRangeException(nameof(model.SystemModel.Uid), model.SystemModel?.Uid,
                        null)
                }, // Gap Measure
                SaleConcept.FinishedMeasure => model.SystemModel?.Uid switch
                {
                    6 or 7 or 8 or 21 or 22 or 23 or 32 or 38 or 39 or 54 or 57 or 59 or 60 or 61 or 65 or
                        67 or 69 => model.FixedWidth > model.DoorWidth && model.FixedHeight > model.DoorHeight
                        ? GetFixedWidth(model) * GetFixedHeight(model) * frostedGlassPrice
                        : model.FixedWidth > model.DoorWidth && model.DoorHeight > model.FixedHeight
                            ? GetFixedWidth(model) * GetDoorHeight(model) * frostedGlassPrice
                            : model.DoorWidth > model.FixedWidth && model.FixedHeight > model.DoorHeight
                                ? GetDoorWidth(model) * GetFixedHeight(model) * frostedGlassPrice
                                : model.DoorWidth > model.FixedWidth && model.DoorHeight > model.FixedHeight
                                    ? GetDoorWidth(model) * GetDoorHeight(model) * frostedGlassPrice
                                    : GetFixedWidth(model) * GetFixedHeight(model) * frostedGlassPrice,
                    9 or 10 or 11 or 24 or 25 or 28 or 29 or 30 or 31 or 34 or 36 or 37 or 40 or 42 or 44 or
                        45 or 47 or 48 or 51 or 52 or 53 or 55 or 58 or 63 or 70 =>
                        GetFixedWidth(model) * GetFixedHeight(model) * frostedGlassPrice +
                        GetDoorWidth(model) * GetDoorHeight(model) * frostedGlassPrice,

                    12 or 13 or 14 or 15 or 16 or 17 or 18 or 19 or 26 or 27 or 33 or 35 or 50 or 56 or 62 or
                        64 => GetFixedWidth(model) * GetFixedHeight(model) * frostedGlassPrice +
                              GetDoorWidth(model) * GetDoorHeight(model) * frostedGlassPrice +
                              GetWidth(model) * GetHeight(model) * frostedGlassPrice,

                    20 or 41 or 43 or 46 or 49 => GetFixedWidth(model) * GetFixedHeight(model) * frostedGlassPrice +
                                                  GetDoorWidth(model) * GetDoorHeight(model) * frostedGlassPrice +
                                                  GetWidth(model) * GetHeight(model) * frostedGlassPrice +
                                                  GetExtraWidth(model) * GetExtraHeight(model) * frostedGlassPrice,

                    _ => throw new ArgumentOutOfRangeException(nameof(model.SystemModel.Uid), model.SystemModel?.Uid,
                        null)
                }, // Finished Measure
                _ => throw new ArgumentOutOfRangeException(nameof(model.Concept), model.Concept, null)
            };
            // The log records both the looked-up unit price and the area-scaled result, so a zero
            // result can be traced to a missing glass type.
            _logger.Log(LogLevel.Information, "FrostedGlass|Base price: {frostedGlassPrice}, Price: {finalPrice}",
                frostedGlassPrice, finalPrice);
            // The result is not stored on the model, unlike in Drilling.
            return finalPrice;
        }

        #endregion Glass

        #region Design

        /// <summary>
        /// Returns the design amount already entered on the order, converted to decimal. No list
        /// lookup or area scaling is applied.
        /// </summary>
        private decimal MeterDesign(OrderMeasure model)
        {
            var designPrice = model.MeterDesignPrice.Decimal();
            // Both placeholders receive the same value because the amount passes through
            // unchanged.
            _logger.Log(LogLevel.Information, "MeterDesign|Base price: {designPrice}, Price: {finalPrice}", designPrice,
                designPrice);
            return designPrice;
        }

        /// <summary>
        /// Works like MeterDesign but reads TotalDesignPrice, so the two design amounts come from
        /// separate fields.
        /// </summary>
        private decimal TotalDesign(OrderMeasure model)
        {
            var designPrice = model.TotalDesignPrice.Decimal();
            // Base and final are logged as the same value, since nothing is added or scaled.
            _logger.Log(LogLevel.Information, "TotalDesign|Base price: {designPrice}, Price: {finalPrice}", designPrice,
                designPrice);
            return designPrice;
        }

        #endregion Design

        #region Drilling

        /// <summary>
        /// Clip and Hinge price as the list's unit price for this drilling type times
        /// DrillingNumber. For example, 5 x 4 holes gives 20. Every other type keeps the amount
        /// already entered on the order.
        /// </summary>
        private decimal Drilling(OrderMeasure model, IEnumerable<ExtraPrice> list)
        {
            // If no list entry matches the drilling type, the ?. makes the product null, and that
            // null goes on to Decimal() as it is. A null DrillingNumber also yields null.
            var drilling = model.DrillingType.To<DrillingType>() switch
            {
                DrillingType.Clip or DrillingType.Hinge =>
                    list.FirstOrDefault(i => i.DrillingType == model.DrillingType)?.DrillingPrice *
                    model.DrillingNumber,
                _ => model.DrillingPrice
            };
            // Decimal() converts either branch to the decimal that is both returned and stored.
            var finalPrice = drilling.Decimal();
            // Writing the result back means a Clip or Hinge total replaces the entered amount on
            // the order. For other types, the stored amount is read and then written back again.
            model.DrillingPrice = finalPrice.Float();
            // The same value fills both placeholders, so the log does not show the list unit price
            // or the hole count.
            _logger.Log(LogLevel.Information, "Drilling|Base price: {drillingPrice}, Price: {finalPrice}", finalPrice,
                finalPrice);
            // The caller receives the same amount that was just stored on the model.
            return finalPrice;
        }

        #endregion Drilling

        #region Perforation

        /// <summary>
        /// Returns the perforation amount entered on the order as a decimal, with no list lookup
        /// and no change to the model.
        /// </summary>
        private decimal Perforation(OrderMeasure model)
        {
            var perforationPrice = model.PerforationPrice.Decimal();
            // Base and final prices are logged as the same value because no adjustment is made.
            _logger.Log(LogLevel.Information, "Perforation|Base price: {perforationPrice}, Price: {finalPrice}",
                perforationPrice, perforationPrice);
            // The converted amount is returned as is.
            return perforationPrice;
        }

        #endregion Perforation
    }
}
