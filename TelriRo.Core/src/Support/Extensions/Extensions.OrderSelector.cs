/*
 * Turns an order line into display text, one named property at a time, and builds the spec lines
 * shown for cut-to-size and measured sale-order items. The spec helpers write either HTML list
 * entries or ZPL label fields, based on the LineBreak argument and the onHtml flag. In ZPL mode
 * each helper that emits a line also increments the model's Initial counter, which sets the label
 * row. The order in which callers invoke these helpers therefore sets the order of rows on the
 * printed label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Support.Extensions {
    public static partial class Extensions {
        /// <summary>
        /// Shortcut for the common case: the value is neither struck through nor formatted for a
        /// PDF.
        /// </summary>
        public static string Selector(this IOrderModel value, string propertyName, ILocalizer localizer) => Selector(value, propertyName, localizer, false, false);

        /// <summary>
        /// Selects the text for one grid or report column. An unknown propertyName throws
        /// ArgumentOutOfRangeException, so every column a caller asks for must have a case here. A
        /// null or empty result becomes the shared localized "Not_Applicable" text.
        /// </summary>
        public static string Selector(this IOrderModel value, string propertyName, ILocalizer localizer, bool lineThrough, bool isPdf) {
            // The indexer cases read untyped values. A "Subtotal" that isn't a boxed float reaches
            // ToCurrency as null, and a "MeasureType" that isn't an int gives null. The
            // glass-fitting cases give null for any line that isn't an OrderGlassFitting.
            // "ItemStatus" is always empty, so it always shows as not applicable.
            var result = propertyName switch {
                             "Id"           => OrderId(value),
                             "NoteId"       => value.NoteId.ToString(),
                             "Quantity"     => value.Quantity.ToString(),
                             "ItemStatus"   => string.Empty,
                             "DimensionsExtra" => Dimensions(value, localizer, true),
                             "Dimensions"   => Dimensions(value, localizer, false),
                             "Concept"      => Concept(value, localizer, isPdf),
                             "Price"        => ToCurrency(value.Price, localizer),
                             "Total"        => ToCurrency(value.Total, localizer),
                             "Subtotal"     => ToCurrency(value["Subtotal"] as float?, localizer),
                             "Adjustments"  => ToCurrency(value["Adjustments"] as float?, localizer),
                             "Specs"        => Specs(value, localizer, isPdf),
                             "MeasureType"  => (value["MeasureType"] as int?)?.To<MeasureType>().ToString(localizer),
                             "Pieces"       => value["Pieces"]?.ToString(),
                             // A glass-fitting line's fitting and its brand, as its details grid shows them.
                             "GlassFitting.Key"       => (value as OrderGlassFitting)?.GlassFitting?.Key,
                             "GlassFitting.Name"      => (value as OrderGlassFitting)?.GlassFitting?.Name,
                             "GlassFitting.Picture"   => (value as OrderGlassFitting)?.GlassFitting?.Picture,
                             "GlassFittingBrand.Name" => (value as OrderGlassFitting)?.GlassFitting?.GlassFittingBrand?.Name,
                             _              => throw new ArgumentOutOfRangeException(nameof(propertyName), propertyName, null)
                         };

            // This returns before the strike-through wrap, so the not-applicable text is never
            // struck through.
            if (string.IsNullOrEmpty(result))
                return localizer.Shared["Not_Applicable"];
            // The text is placed inside the span as it is, without HTML encoding.
            return lineThrough ? $"<span class=\"text-decoration-line-through\">{result}</span>" : result;
        }

        // ReSharper disable once FlagArgument
        private static string SeamedEdge(this ISaleOrderModel value, LineBreak lineBreak, bool onHtml = true) {
            // Gives an empty string when the edge isn't seamed and for any SaleOrderMeasure, and
            // throws for other model types. In ZPL mode the field origin is x 30, y
            // Initial*30+440. For example, with Initial 0 the line is placed at y 440 and Initial
            // becomes 1, so the next spec line lands at 470.
            return (value switch {
                       SaleOrderCutToSize cutToSize =>
                           cutToSize.SeamedEdge
                               ? $"{(onHtml ? "<div class=\"list-group-item\">" : string.Empty)}{(lineBreak == LineBreak.Zpl ? "" : BoldMarkerStart)}{(lineBreak == LineBreak.Zpl ? $"^FO30,{cutToSize.Initial++ * 30 + 400 + 40}^FD" : string.Empty)}{SpecType.SeamedEdge.GetDisplayValue()}: {(lineBreak == LineBreak.Zpl ? string.Empty : BoldMarkerEnd)}{Shared.Applicable.GetDisplayValue()}{Value(lineBreak)}{(lineBreak == LineBreak.Zpl ? "^FS" : string.Empty)}{(onHtml ? "</div>" : string.Empty)}"
                               : default,
                       SaleOrderMeasure => default,
                       _                => throw new ArgumentOutOfRangeException(nameof(value), value, null),
                   }) ?? string.Empty;
        }

        // ReSharper disable once FlagArgument
        private static string Process(this ISaleOrderModel value, LineBreak lineBreak, bool onHtml = true) {
            // Follows the same layout as SeamedEdge but checks the Processed flag, and it also
            // advances Initial when it writes a line. A SaleOrderMeasure gives an empty string.
            return (value switch {
                       SaleOrderCutToSize cutToSize =>
                           cutToSize.Processed
                               ? $"{(onHtml ? "<div class=\"list-group-item\">" : string.Empty)}{(lineBreak == LineBreak.Zpl ? "" : BoldMarkerStart)}{(lineBreak == LineBreak.Zpl ? $"^FO30,{cutToSize.Initial++ * 30 + 400 + 40}^FD" : string.Empty)}{SpecType.Process.GetDisplayValue()}: {(lineBreak == LineBreak.Zpl ? string.Empty : BoldMarkerEnd)}{Shared.Applicable.GetDisplayValue()}{Value(lineBreak)}{(lineBreak == LineBreak.Zpl ? "^FS" : string.Empty)}{(onHtml ? "</div>" : string.Empty)}"
                               : default,
                       SaleOrderMeasure => default,
                       _                => throw new ArgumentOutOfRangeException(nameof(value), value, null),
                   }) ?? string.Empty;
        }

        // ReSharper disable once FlagArgument
        private static string FlatEdge(this ISaleOrderModel value, LineBreak lineBreak, bool onHtml = true) {
            // Accepts only SaleOrderCutToSize; a SaleOrderMeasure throws here, unlike in
            // SeamedEdge and Process. A false FlatEdge gives an empty string, and Initial is not
            // advanced.
            return value switch {
                       SaleOrderCutToSize cutToSize =>
                           cutToSize.FlatEdge
                               ? $"{(onHtml ? "<div class=\"list-group-item\">" : string.Empty)}{(lineBreak == LineBreak.Zpl ? "" : BoldMarkerStart)}{(lineBreak == LineBreak.Zpl ? $"^FO30,{cutToSize.Initial++ * 30 + 400 + 40}^FD" : string.Empty)}{SpecType.FlatEdge.GetDisplayValue()}: {(lineBreak == LineBreak.Zpl ? string.Empty : BoldMarkerEnd)}{Shared.Applicable.GetDisplayValue()}{Value(lineBreak)}{(lineBreak == LineBreak.Zpl ? "^FS" : string.Empty)}{(onHtml ? "</div>" : string.Empty)}"
                               : default,
                       _ => throw new ArgumentOutOfRangeException(nameof(value), value, null),
                   } ?? string.Empty;
        }

        // ReSharper disable once FlagArgument
        private static string BevelEdge(this ISaleOrderModel value, LineBreak lineBreak, bool onHtml = true) {
            // Writes a line only when BevelEdgeType is set. The line shows the display values of
            // the bevel process and the bevel type, separated by Separator. Any type other than
            // SaleOrderCutToSize throws.
            return value switch {
                       SaleOrderCutToSize cutToSize =>
                           cutToSize.BevelEdgeType != null
                               ? $"{(onHtml ? "<div class=\"list-group-item\">" : string.Empty)}{(lineBreak == LineBreak.Zpl ? "" : BoldMarkerStart)}{(lineBreak == LineBreak.Zpl ? $"^FO30,{cutToSize.Initial++ * 30 + 400 + 40}^FD" : string.Empty)}{SpecType.Bevel.GetDisplayValue()}: {(lineBreak == LineBreak.Zpl ? string.Empty : BoldMarkerEnd)}{cutToSize.BevelEdgeProcess.GetDisplayValue()}{Separator}{cutToSize.BevelEdgeType.GetDisplayValue()}{Value(lineBreak)}{(lineBreak == LineBreak.Zpl ? "^FS" : string.Empty)}{(onHtml ? "</div>" : string.Empty)}"
                               : default,
                       _ => throw new ArgumentOutOfRangeException(nameof(value), value, null),
                   } ?? string.Empty;
        }

        // ReSharper disable once FlagArgument
        private static string FrostedGlass(this ISaleOrderModel value, IEnumerable<FrostedGlass> list, LineBreak lineBreak, bool onHtml = true) {
            // Looks up the frosted-glass name in list by the item's FrostedGlassType id. A
            // measured item stores its side as a value that To<FrostedGlassSide> converts before
            // display. Measured items start their ZPL rows at y Initial*30+400, which is 40 higher
            // than cut-to-size items; for example, Initial 2 gives y 460.
            return (value switch {
                       SaleOrderCutToSize cutToSize =>
                           cutToSize.FrostedGlassType != null
                               ? $"{(onHtml ? "<div class=\"list-group-item\">" : string.Empty)}{(lineBreak == LineBreak.Zpl ? "" : BoldMarkerStart)}{(lineBreak == LineBreak.Zpl ? $"^FO30,{cutToSize.Initial++ * 30 + 400 + 40}^FD" : string.Empty)}{SpecType.FrostedGlass.GetDisplayValue()}: {(lineBreak == LineBreak.Zpl ? string.Empty : BoldMarkerEnd)}{list.FirstOrDefault(p => p.Id == cutToSize.FrostedGlassType!.Value).Name}{Separator}{cutToSize.FrostedGlassSide.GetDisplayValue()}{Value(lineBreak)}{(lineBreak == LineBreak.Zpl ? "^FS" : string.Empty)}{(onHtml ? "</div>" : string.Empty)}"
                               : default,
                       SaleOrderMeasure measure =>
                           measure.FrostedGlassType != null
                               ? $"{(onHtml ? "<div class=\"list-group-item\">" : string.Empty)}{(lineBreak == LineBreak.Zpl ? "" : BoldMarkerStart)}{(lineBreak == LineBreak.Zpl ? $"^FO30,{measure.Initial++ * 30 + 400}^FD" : string.Empty)}{SpecType.FrostedGlass.GetDisplayValue()}: {(lineBreak == LineBreak.Zpl ? string.Empty : BoldMarkerEnd)}{list.FirstOrDefault(p => p.Id == measure.FrostedGlassType!.Value).Name}{Separator}{To<FrostedGlassSide>(measure.FrostedGlassSide).GetDisplayValue()}{Value(lineBreak)}{(lineBreak == LineBreak.Zpl ? "^FS" : string.Empty)}{(onHtml ? "</div>" : string.Empty)}"
                               : default,
                       _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
                   }) ?? string.Empty;
        }
    }
}
