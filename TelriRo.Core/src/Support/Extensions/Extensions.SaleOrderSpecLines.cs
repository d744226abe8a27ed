/*
 * Builds the text fragments that describe one sale order line: the optional processing specs
 * (design, rounded corners, drilling, perforation), the concept name, the dimensions and a
 * prefixed identifier. Each spec method emits either an HTML list item or a ZPL field, depending
 * on lineBreak and onHtml, and returns an empty string when its spec is absent. In ZPL mode the
 * spec methods place each field by incrementing the model's Initial counter, so the order in which
 * callers invoke them sets the vertical order on the label. Unsupported model types throw
 * ArgumentOutOfRangeException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelriRo.Core.Models;
using TelriRo.Core.Support.Enums;
using static TelriRo.Core.Support.Enums.DisplayMode;
using static TelriRo.Core.Support.Enums.LineBreak;
using static TelriRo.Core.Support.Enums.LinearMeasure;
using SaleOrderModels = TelriRo.Core.Models.Base.ISaleOrderModel;
using static TelriRo.Core.Support.Enums.Shared;
using static TelriRo.Core.Support.Enums.SaleConcept;
using static TelriRo.Core.Support.Enums.SpecType;

namespace TelriRo.Core.Support.Extensions;

public static partial class Extensions
{
    /// <summary>
    /// Emits the design line only when MeterDesignPrice or TotalDesignPrice is set; otherwise the
    /// null arm falls through to the trailing ?? and yields an empty string. The line prints the
    /// Applicable label rather than either price.
    /// </summary>
    private static string GlassDesign(this SaleOrderModels value,
        Support.Enums.LineBreak lineBreak,
        bool onHtml = true) => value switch
    {
        SaleOrderCutToSize cts => (cts.MeterDesignPrice ?? cts.TotalDesignPrice) is null ? null :
            $"{(onHtml ? "<div class=\"list-group-item\">" : string.Empty)}" +
            $"{(lineBreak == Zpl ? string.Empty : BoldMarkerStart)}" +
            $"{(lineBreak == Zpl ? $"^FO30,{cts.Initial++ * RatioY + InitialSpecsY + 40}^FD" : string.Empty)}" +
            $"{SpecType.Design.GetDisplayValue(DisplayMode.Name)}: " +
            $"{(lineBreak == Zpl ? string.Empty : BoldMarkerEnd)}" +
            $"{Shared.Applicable.GetDisplayValue(DisplayMode.Name)}{Value(lineBreak)}" +
            $"{(lineBreak == Zpl ? "^FS" : string.Empty)}" +
            $"{(onHtml ? "</div>" : string.Empty)}",
        SaleOrderMeasure som => (som.MeterDesignPrice ?? som.TotalDesignPrice) is null ? null :
            $"{(onHtml ? "<div class=\"list-group-item\">" : string.Empty)}" +
            $"{(lineBreak == Zpl ? string.Empty : BoldMarkerStart)}" +
            $"{(lineBreak == Zpl ? $"^FO30,{som.Initial++ * RatioY + InitialSpecsY}^FD" : string.Empty)}" +
            $"{SpecType.Design.GetDisplayValue(DisplayMode.Name)}: " +
            $"{(lineBreak == Zpl ? string.Empty : BoldMarkerEnd)}" +
            $"{Shared.Applicable.GetDisplayValue(DisplayMode.Name)}{Value(lineBreak)}" +
            $"{(lineBreak == Zpl ? "^FS" : string.Empty)}" +
            $"{(onHtml ? "</div>" : string.Empty)}",
        var _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
    } ?? string.Empty;

    /// <summary>
    /// Only cut-to-size lines are handled; any other model type, including SaleOrderMeasure,
    /// throws. The corner name is taken from the first list entry whose Id equals
    /// RoundedCornerType, followed by the separator and RoundedCornerTotal. In ZPL mode the field
    /// is placed at Initial * RatioY + InitialSpecsY + 40 and Initial then increases by one, as in
    /// the other spec methods.
    /// </summary>
    private static string RoundedCorners(this SaleOrderModels value, IEnumerable<RoundedCorner> list,
        Support.Enums.LineBreak lineBreak, bool onHtml = true) => value switch
    {
        SaleOrderCutToSize cts => cts.RoundedCornerType is null ? null :
            $"{(onHtml ? "<div class=\"list-group-item\">" : String.Empty)}" +
            $"{(lineBreak == Zpl ? string.Empty : BoldMarkerStart)}" +
            $"{(lineBreak == Zpl ? $"^FO30,{cts.Initial++ * RatioY + InitialSpecsY + 40}^FD" : string.Empty)}" +
            $"{SpecType.RoundedCorners.GetDisplayValue(DisplayMode.Name)}: " +
            $"{(lineBreak == Zpl ? string.Empty : BoldMarkerEnd)}" +
            $"{list.FirstOrDefault(x => x.Id.Equals(cts.RoundedCornerType))!.Name}{Separator}" +
            $"{cts.RoundedCornerTotal}{Value(lineBreak)}" +
            $"{(lineBreak == Zpl ? "^FS" : string.Empty)}" +
            $"{(onHtml ? "</div>" : string.Empty)}",
        var _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
    } ?? string.Empty;

    /// <summary>
    /// Produces no line when DrillingType is null. Otherwise it prints the drilling type's display
    /// name, the separator and DrillingNumber. Cut-to-size fields sit 40 dots lower than measure
    /// fields for the same Initial value.
    /// </summary>
    private static string Drilling(this SaleOrderModels value, Support.Enums.LineBreak lineBreak,
        bool onHtml = true) => value switch
    {
        SaleOrderCutToSize cts => cts.DrillingType is null ? null :
            $"{(onHtml ? "<div class=\"list-group-item\">" : String.Empty)}" +
            $"{(lineBreak == Zpl ? string.Empty : BoldMarkerStart)}" +
            $"{(lineBreak == Zpl ? $"^FO30,{cts.Initial++ * RatioY + InitialSpecsY + 40}^FD" : string.Empty)}" +
            $"{SpecType.Drilling.GetDisplayValue(DisplayMode.Name)}: " +
            $"{(lineBreak == Zpl ? string.Empty : BoldMarkerEnd)}" +
            $"{cts.DrillingType.GetDisplayValue(DisplayMode.Name)}{Separator}{cts.DrillingNumber}{Value(lineBreak)}" +
            $"{(lineBreak == Zpl ? "^FS" : string.Empty)}" +
            $"{(onHtml ? "</div>" : string.Empty)}",
        SaleOrderMeasure som => som.DrillingType is null ? null :
            $"{(onHtml ? "<div class=\"list-group-item\">" : String.Empty)}" +
            $"{(lineBreak == Zpl ? string.Empty : BoldMarkerStart)}" +
            $"{(lineBreak == Zpl ? $"^FO30,{som.Initial++ * RatioY + InitialSpecsY}^FD" : string.Empty)}" +
            $"{SpecType.Drilling.GetDisplayValue(DisplayMode.Name)}: " +
            $"{(lineBreak == Zpl ? string.Empty : BoldMarkerEnd)}" +
            $"{som.DrillingType.GetDisplayValue(DisplayMode.Name)}{Separator}{som.DrillingNumber}{Value(lineBreak)}" +
            $"{(lineBreak == Zpl ? "^FS" : string.Empty)}" +
            $"{(onHtml ? "</div>" : string.Empty)}",
        var _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
    } ?? string.Empty;

    /// <summary>
    /// Presence is decided by PerforationNumber, not PerforationType. When a number exists but the
    /// type is null, the Applicable label stands in for the type. For example, type null and number
    /// 4 print the Applicable label, the separator, then 4.
    /// </summary>
    private static string Perforation(this SaleOrderModels value, Support.Enums.LineBreak lineBreak,
        bool onHtml = true) => value switch
    {
        SaleOrderCutToSize cts => cts.PerforationNumber is null ? null :
            $"{(onHtml ? "<div class=\"list-group-item\">" : String.Empty)}" +
            $"{(lineBreak == Zpl ? string.Empty : BoldMarkerStart)}" +
            $"{(lineBreak == Zpl ? $"^FO30,{cts.Initial++ * RatioY + InitialSpecsY + 40}^FD" : string.Empty)}" +
            $"{SpecType.Perforation.GetDisplayValue(DisplayMode.Name)}: " +
            $"{(lineBreak == Zpl ? string.Empty : BoldMarkerEnd)}" +
            $"{cts.PerforationType ?? Shared.Applicable.GetDisplayValue(DisplayMode.Name)}{Separator}" +
            $"{cts.PerforationNumber}{Value(lineBreak)}" +
            $"{(lineBreak == Zpl ? "^FS" : string.Empty)}" +
            $"{(onHtml ? "</div>" : string.Empty)}",
        SaleOrderMeasure som => som.PerforationNumber is null ? null :
            $"{(onHtml ? "<div class=\"list-group-item\">" : String.Empty)}" +
            $"{(lineBreak == Zpl ? string.Empty : BoldMarkerStart)}" +
            $"{(lineBreak == Zpl ? $"^FO30,{som.Initial++ * RatioY + InitialSpecsY}^FD" : string.Empty)}" +
            $"{SpecType.Perforation.GetDisplayValue(DisplayMode.Name)}: " +
            $"{(lineBreak == Zpl ? string.Empty : BoldMarkerEnd)}" +
            $"{som.PerforationType ?? Shared.Applicable.GetDisplayValue(DisplayMode.Name)}{Separator}" +
            $"{som.PerforationNumber}{Value(lineBreak)}" +
            $"{(lineBreak == Zpl ? "^FS" : string.Empty)}" +
            $"{(onHtml ? "</div>" : string.Empty)}",
        var _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
    } ?? string.Empty;

    /// <summary>
    /// Returns an empty string for every input and never touches Initial, so it adds nothing and
    /// shifts no later ZPL field.
    /// </summary>
    private static string Separation(this SaleOrderModels value, Support.Enums.LineBreak lineBreak,
        bool onHtml = true) =>
        string.Empty;

    /// <summary>
    /// Returns an empty string for every input and leaves Initial unchanged.
    /// </summary>
    private static string Gas(this SaleOrderModels value, Support.Enums.LineBreak lineBreak, bool onHtml = true) =>
        string.Empty;

    /// <summary>
    /// Returns an empty string for every input and leaves Initial unchanged.
    /// </summary>
    private static string Pieces(this SaleOrderModels value, Support.Enums.LineBreak lineBreak, bool onHtml = true) =>
        string.Empty;

    /// <summary>
    /// Adds a fixed 0.3 allowance to a cut-to-size measurement when isOrderList is true and the
    /// concept and edge flags qualify. Every qualifying arm is blocked when BevelEdge is set and
    /// the glass thickness Id equals 2.
    /// </summary>
    private static float AddIf(this SaleOrderCutToSize value, bool isOrderList, float? sourceValue)
    {
        // The addition is done in decimal and converted back to float. For example, width 100,
        // CutToSize, FlatEdge true, BevelEdge false and isOrderList true gives 100.3. Concepts not
        // listed, or isOrderList false, add zero.
        return Float(Decimal(sourceValue) + (isOrderList
            ? value.Concept switch
            {
                CutToSize or TemplateNotTempered when value.FlatEdge &&
                    !(value.BevelEdge && value.GlassSpecs.Thickness.Id == 2) => 0.3m,
                TemplateTempered when (value.FlatEdge || value.Processed) &&
                    !(value.BevelEdge && value.GlassSpecs.Thickness.Id == 2) => 0.3m,
                FlatEdgeTempered or ProcessTempered or BevelEdgeTempered or PolishedEdgeTempered when
                    !(value.BevelEdge && value.GlassSpecs.Thickness.Id == 2) => 0.3m,
                var _ => decimal.Zero
            }
            : decimal.Zero));
    }

    /// <summary>
    /// Returns the concept display name. Glass fittings append " (Key)", or "
    /// (Key&lt;separator&gt;Name)" when isPdf is true. Measure lines append " | " and the measure
    /// type only for PDF; otherwise null is concatenated, which leaves the concept name unchanged.
    /// </summary>
    private static string? Concept(this SaleOrderModels value, bool isPdf) => value switch
    {
        SaleOrderCutToSize cts => cts.Concept.GetDisplayValue(DisplayMode.Name),
        SaleOrderGlassFitting sogf => SaleConcept.GlassFitting.GetDisplayValue(DisplayMode.Name, false,
            $" ({sogf.GlassFitting?.Key}{(isPdf ? Separator + sogf.GlassFitting?.Name : string.Empty)})"),
        SaleOrderGlassSheet => SaleConcept.GlassSheet.GetDisplayValue(DisplayMode.Name),
        SaleOrderMeasure som => som.Concept.GetDisplayValue(DisplayMode.Name) +
                                (isPdf ? " | " + som.MeasureType.GetDisplayValue(DisplayMode.Name) : null),
        var _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
    };

    /// <summary>
    /// The addMm flag is passed to AddIf as its isOrderList argument, so it switches on the 0.3
    /// allowance. A cut-to-size line with zero width or zero height yields null before any
    /// formatting. Glass sheets are formatted only when both sheet dimensions are non-null.
    /// Fittings and measures never yield dimensions.
    /// </summary>
    private static string? Dimensions(this SaleOrderModels value, bool addMm = false) => value switch
    {
        SaleOrderCutToSize { Width: 0 } or SaleOrderCutToSize { Height: 0 } => null,
        SaleOrderCutToSize cts =>
            $"{LinearMeasure.CM.FromValue(AddIf(cts, addMm, cts.Width))}{Multiplication}" +
            $"{LinearMeasure.CM.FromValue(AddIf(cts, addMm, cts.Height))}",
        SaleOrderGlassFitting sogf => null,
        SaleOrderGlassSheet { GlassSheet.Width: not null, GlassSheet.Height: not null } sogs =>
            $"{LinearMeasure.CM.FromValue(sogs.GlassSheet.Width)}{Multiplication}" +
            $"{LinearMeasure.CM.FromValue(sogs.GlassSheet.Height)}",
        SaleOrderGlassSheet => null,
        SaleOrderMeasure som => null,
        var _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
    };

    /// <summary>
    /// Builds an identifier from a letter chosen by model type and the model Id. For example, a
    /// cut-to-size line with Id 42 gives "A-42", and a glass sheet with the same Id gives "B-42".
    /// </summary>
    private static string? OrderId(this SaleOrderModels value)
    {
        // The switch tests the runtime type only, so every supported type shares the same Id
        // property through the common interface; any other type throws.
        return value switch
        {
            SaleOrderCutToSize => $"{"A"}-{value.Id}",
            SaleOrderGlassFitting => $"{"D"}-{value.Id}",
            SaleOrderGlassSheet => $"{"B"}-{value.Id}",
            SaleOrderMeasure => $"{"C"}-{value.Id}",
            var _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
        };
    }
}
