/*
 * Builds the display text for the four order models (cut-to-size, glass sheet, measure and glass
 * fitting): a typed identifier, the sale concept, dimensions, glass specs, status flags and the
 * list of extra specifications. The specification text comes in three shapes, chosen by onHtml and
 * lineBreak: HTML list-group items, plain text, or ZPL label fields positioned by coordinates.
 * Specifications and SpecificationsList call the per-specification helpers in a fixed order, and
 * the ZPL rows read OrderCutToSize.Initial as a running row counter, which Gas advances on every
 * call. Most members throw ArgumentOutOfRangeException for an order type they do not match.
 */
namespace TelriRo.Core.Support.Extensions;
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Models.Base;
using Models;
using Enums;
using Localization.DependencyInjection;
using Components.Settings;

public static partial class Extensions
{
    /// <summary>
    /// Yields an empty string when the order's Gas flag is off, and otherwise one row that reads as
    /// "applicable". With ZPL the row becomes a field at x 30 whose y comes from Initial, and the
    /// post-increment advances Initial on every call, so each call moves the row down. For example,
    /// with Initial at 2 the y is 2 * RatioY + InitialSpecsY + 40, and Initial is left at 3. Bold
    /// markers are left out for ZPL, and the div wrapper is left out when onHtml is false.
    /// </summary>
    private static string Gas(this IOrderModel value, ILocalizer localizer, LineBreak lineBreak, bool onHtml = true) =>
        value switch
        {
            OrderCutToSize cutToSizeOrder
            =>
                !cutToSizeOrder.Gas
                    ? null
                    :
                    $"{(onHtml ? "<div class=\"list-group-item\">" : string.Empty)}{(lineBreak == LineBreak.Zpl ? string.Empty : BoldMarkerStart)}{(lineBreak != LineBreak.Zpl ? string.Empty : $"^FO30,{cutToSizeOrder.Initial++ * RatioY + InitialSpecsY + 40}^FD")}{localizer.Grid["Header_Gas"]}: {(lineBreak == LineBreak.Zpl ? string.Empty : BoldMarkerEnd)}{localizer.Shared["Applicable"]}{Value(lineBreak)}{(lineBreak == LineBreak.Zpl ? "^FS" : string.Empty)}{(onHtml ? "</div>" : string.Empty)}",
            _                          =>      throw new ArgumentOutOfRangeException(nameof(value), value, null)
        } ?? string.Empty;

    /// <summary>
    /// A null Pieces gives an empty string, and the trailing ?? turns the switch's null into that
    /// empty string. The ZPL field sits at x 500 with y = Initial * 20 + 460, and it reads Initial
    /// without changing it. For example, Initial 3 gives ^FO500,520. Any order type other than
    /// cut-to-size throws.
    /// </summary>
    private static string Pieces(this IOrderModel value, ILocalizer localizer, LineBreak lineBreak, bool onHtml = true) =>
        value switch
        {
            OrderCutToSize cutToSizeOrder
            =>
                null == cutToSizeOrder.Pieces
                    ? null
                    :
                    $"{(onHtml ? "<div class=\"list-group-item\">" : string.Empty)}{(lineBreak == LineBreak.Zpl ? string.Empty : BoldMarkerStart)}{(lineBreak == LineBreak.Zpl ? $"^FO500,{cutToSizeOrder.Initial * 20 + 460}^FD" : string.Empty)}{localizer.Grid["Header_Pieces"]}: {(lineBreak == LineBreak.Zpl ? string.Empty : BoldMarkerEnd)}{cutToSizeOrder.Pieces}{Value(lineBreak)}{(lineBreak == LineBreak.Zpl ? "^FS" : string.Empty)}{(onHtml ? "</div>" : string.Empty)}",
            _                    =>     throw new ArgumentOutOfRangeException(nameof(value), value, null)
        } ?? string.Empty;

    /// <summary>
    /// Returns sourceValue, adding 0.3 only when isOrderList is true and the concept and edge flags
    /// match; the sum is done in decimal and converted back to float. Every adding branch needs the
    /// same edge rule: either there is no bevel edge, or there is a bevel edge and the thickness Id
    /// is not 2. CutToSize and TemplateNotTempered also need FlatEdge, while TemplateTempered needs
    /// FlatEdge or Processed. For example, a width of 50 on a CutToSize order with FlatEdge and no
    /// bevel gives 50.3, and with a bevel at thickness Id 2 it stays 50.
    /// </summary>
    private static float AddIf(this OrderCutToSize value, bool isOrderList, float? sourceValue) =>
        Float(Decimal(sourceValue) +
                    (isOrderList
                        ? To<SaleConcept>(value.Concept) switch
                        {
                            SaleConcept.CutToSize or
                            SaleConcept.TemplateNotTempered when value is { FlatEdge: true } and ({ BevelEdge: true, GlassSpecs.Thickness.Id: not 2 } or { BevelEdge: false }) => 0.3m,
                            SaleConcept.TemplateTempered when value is ({ FlatEdge: true } or { Processed: true }) and ({ BevelEdge: true, GlassSpecs.Thickness.Id: not 2 } or { BevelEdge: false }) => 0.3m,
                            SaleConcept.FlatEdgeTempered or
                            SaleConcept.ProcessTempered or
                            SaleConcept.BevelEdgeNotTempered or
                            SaleConcept.BevelEdgeTempered                                             when value is { BevelEdge: true, GlassSpecs.Thickness.Id: not 2 } or { BevelEdge: false } => 0.3m,
                            _                                                                                                                                                             => decimal.Zero
                        }
                        : decimal.Zero));

    /// <summary>
    /// Gives the localized concept label, keeping its case. Cut-to-size and measure orders convert
    /// their stored Concept value, while glass sheets always use SaleConcept.GlassSheet. A glass
    /// fitting adds " (Key)" after its label, and when isPdf is true it also adds the separator and
    /// the fitting's Name inside the brackets.
    /// </summary>
    private static string Concept(this IOrderModel value, ILocalizer localizer, bool isPdf) =>
        value switch
        {
            OrderCutToSize cutToSizeOrder   =>      To<SaleConcept>(cutToSizeOrder.Concept).ToString(localizer),
            OrderGlassFitting glassFitting  =>      SaleConcept.GlassFitting.ToString(localizer, true, $" ({glassFitting.GlassFitting?.Key}{(isPdf ? $"{Separator}{glassFitting.GlassFitting?.Name}" : string.Empty)})"),
            OrderGlassSheet                 =>      SaleConcept.GlassSheet.ToString(localizer),
            OrderMeasure measure            =>      To<SaleConcept>(measure.Concept).ToString(localizer),
            _                               =>      throw new ArgumentOutOfRangeException(nameof(value), value, null)
        };

    /// <summary>
    /// Only cut-to-size and glass-sheet orders have dimensions, and only when both width and height
    /// are present; every other case gives null. Cut-to-size sizes are formatted in CM and pass
    /// addMm on to AddIf as its order-list flag, so a qualifying order shows, say, 50.3 by 30.3
    /// instead of 50 by 30. Glass-sheet sizes come from the linked sheet and are formatted in M
    /// without any addition.
    /// </summary>
    private static string Dimensions(this IOrderModel value, ILocalizer localizer, bool addMm = false) =>
        value switch
        {
            OrderCutToSize cutToSizeOrder   =>      (cutToSizeOrder.Width, cutToSizeOrder.Height) is (not null, not null) 
                                                        ? $"{FromValue(LinearMeasure.CM, cutToSizeOrder.AddIf(addMm, cutToSizeOrder.Width))}{Multiplication}{FromValue(LinearMeasure.CM, cutToSizeOrder.AddIf(addMm, cutToSizeOrder.Height))}"
                                                        : null,
            OrderGlassFitting               =>      null,
            OrderGlassSheet glassSheetOrder =>      (glassSheetOrder.GlassSheet?.Width, glassSheetOrder.GlassSheet?.Height) is (not null, not null)
                                                        ? $"{FromValue(LinearMeasure.M, glassSheetOrder.GlassSheet.Width)}{Multiplication}{FromValue(LinearMeasure.M, glassSheetOrder.GlassSheet.Height)}"
                                                        : null,
            OrderMeasure                    =>      null,
            _                               =>      throw new ArgumentOutOfRangeException(nameof(value), value, null)
        };

    /// <summary>
    /// Puts a letter for the order type in front of the Id, so an OrderGlassSheet with Id 42
    /// becomes "B-42". An unknown type throws before any text is built.
    /// </summary>
    private static string OrderId(this IOrderModel value) =>
        $"{value switch { OrderCutToSize => "A", OrderGlassSheet => "B", OrderMeasure => "C", OrderGlassFitting => "D", _ => throw new ArgumentOutOfRangeException(nameof(value), value, null) }}-{value.Id}";

    /// <summary>
    /// Joins the glass type name and the thickness, formatted in MM, with Separator. Each part goes
    /// through WrapIn with its key and Id and the isPdf flag. Glass sheets read both values from
    /// the linked sheet, cut-to-size and measure orders read them from their own GlassType and
    /// GlassSpecs, and glass fittings give null.
    /// </summary>
    private static string Specs(this IOrderModel value, ILocalizer localizer, bool isPdf) =>
        value switch
        {
            OrderCutToSize cutToSizeOrder   =>      $"{WrapIn(cutToSizeOrder.GlassType?.Name, "GlassType", cutToSizeOrder.GlassType?.Id, isPdf)}{Separator}{WrapIn(FromValue(LinearMeasure.MM, cutToSizeOrder.GlassSpecs?.Thickness?.Value), "Thickness", cutToSizeOrder.GlassSpecs?.Thickness?.Id, isPdf)}",
            OrderGlassFitting               =>      null,
            OrderGlassSheet glassSheetOrder =>      $"{WrapIn(glassSheetOrder.GlassSheet?.GlassType?.Name, "GlassType", glassSheetOrder.GlassSheet?.GlassType?.Id, isPdf)}{Separator}{WrapIn(FromValue(LinearMeasure.MM, glassSheetOrder.GlassSheet?.Thickness?.Value), "Thickness", glassSheetOrder.GlassSheet?.Thickness?.Id, isPdf)}",
            OrderMeasure measure            =>      $"{WrapIn(measure.GlassType?.Name, "GlassType", measure.GlassType?.Id, isPdf)}{Separator}{WrapIn(FromValue(LinearMeasure.MM, measure.GlassSpecs?.Thickness?.Value), "Thickness", measure.GlassSpecs?.Thickness?.Id, isPdf)}",
            _                               =>      throw new ArgumentOutOfRangeException(nameof(value), value, null)
        };

    /// <summary>
    /// IOrderModel's Specs and Dimensions: the texts above untagged and as cut. Neither text uses
    /// the localizer, so none is needed.
    /// </summary>
    internal static string Specs(this IOrderModel value) => Specs(value, null!, false);

    internal static string Dimensions(this IOrderModel value) => Dimensions(value, null!, false);

    /// <summary>
    /// Unlike the private overload, this one lowercases the label and gives a glass fitting an
    /// empty suffix, so no key or name is added.
    /// </summary>
    public static string Concept(this IOrderModel value, ILocalizer localizer) =>
        value switch
        {
            OrderCutToSize cutToSizeOrder   =>      To<SaleConcept>(cutToSizeOrder.Concept).ToString(localizer).ToLower(),
            OrderGlassFitting               =>      SaleConcept.GlassFitting.ToString(localizer, true, string.Empty).ToLower(),
            OrderGlassSheet                 =>      SaleConcept.GlassSheet.ToString(localizer).ToLower(),
            OrderMeasure measure            =>      To<SaleConcept>(measure.Concept).ToString(localizer).ToLower(),
            _                               =>      throw new ArgumentOutOfRangeException(nameof(value), value, null)
        };

    /// <summary>
    /// The `is` pattern binds tighter than &amp;&amp;, so the test is (status is Modified, Amended
    /// or Cancelled) and the order is active. An inactive order never counts as modified.
    /// </summary>
    public static bool Modified(this IOrderModel value) =>
        To<ItemStatus>(value.ItemStatus) is ItemStatus.Modified or ItemStatus.Amended or ItemStatus.Cancelled && value.IsActive;

    /// <summary>
    /// The result is "Mark" only in Minimal mode, for an active order whose status is None, Amended
    /// or Cancelled. Full mode gives an empty string, and so do null settings, because
    /// settings?.DisplayMode is then null. Any other display mode throws, and that path is only
    /// reached when settings is not null.
    /// </summary>
    public static string OnlyMark(this IOrderModel value, ComponentSettings settings) =>
        settings?.DisplayMode switch
        {
            ComponentDisplayMode.Full       =>      string.Empty,
            ComponentDisplayMode.Minimal    =>      To<ItemStatus>(value.ItemStatus) is ItemStatus.None or ItemStatus.Amended or ItemStatus.Cancelled
                                                        ? value.IsActive ? "Mark" : string.Empty
                                                        : string.Empty,
            null                            =>      string.Empty,
            _                               =>      throw new ArgumentOutOfRangeException(nameof(settings.DisplayMode), settings.DisplayMode, null)
        };
        
    /// <summary>
    /// Returns each non-empty specification under a fixed key from 1 to 12. Measure orders reuse
    /// keys 5, 6, 8 and 9, so a key names the same kind of specification across order types.
    /// </summary>
    public static IEnumerable<KeyValuePair<int, string>> SpecificationsList(this IOrderModel value, ILocalizer localizer, IEnumerable<FrostedGlass> frostedGlassList, IEnumerable<RoundedCorner> roundedCornerList, bool onHtml = true, LineBreak lineBreak = LineBreak.Empty)
    {
        // Rows are added in ascending key order, because the checks below run in that order.
        List<KeyValuePair<int, string>> answer = new();
        // There is no default branch, so glass sheets, glass fittings and any other type give an
        // empty list instead of throwing.
        switch (value)
        {
            // Each helper runs twice, once for the emptiness check and once for the value added.
            // For Gas this advances Initial twice whenever the row is included.
            case OrderCutToSize cutToSizeOrder:
                if (!string.IsNullOrEmpty(SeamedEdge(cutToSizeOrder, localizer, lineBreak, onHtml)))
                    answer.Add(new KeyValuePair<int, string>(1, SeamedEdge(cutToSizeOrder, localizer, lineBreak, onHtml)));
                if (!string.IsNullOrEmpty(Process(cutToSizeOrder, localizer, lineBreak, onHtml)))
                    answer.Add(new KeyValuePair<int, string>(2, Process(cutToSizeOrder, localizer, lineBreak, onHtml)));
                if (!string.IsNullOrEmpty(FlatEdge(cutToSizeOrder, localizer, lineBreak, onHtml)))
                    answer.Add(new KeyValuePair<int, string>(3, FlatEdge(cutToSizeOrder, localizer, lineBreak, onHtml)));
                if (!string.IsNullOrEmpty(BevelEdge(cutToSizeOrder, localizer, lineBreak, onHtml)))
                    answer.Add(new KeyValuePair<int, string>(4, BevelEdge(cutToSizeOrder, localizer, lineBreak, onHtml)));
                if (!string.IsNullOrEmpty(FrostedGlass(cutToSizeOrder, localizer, frostedGlassList, lineBreak, onHtml)))
                    answer.Add(new KeyValuePair<int, string>(5, FrostedGlass(cutToSizeOrder, localizer, frostedGlassList, lineBreak, onHtml)));
                if (!string.IsNullOrEmpty(GlassDesign(cutToSizeOrder, localizer, lineBreak, onHtml)))
                    answer.Add(new KeyValuePair<int, string>(6, GlassDesign(cutToSizeOrder, localizer, lineBreak, onHtml)));
                if (!string.IsNullOrEmpty(RoundedCorners(cutToSizeOrder, localizer, roundedCornerList, lineBreak, onHtml)))
                    answer.Add(new KeyValuePair<int, string>(7, RoundedCorners(cutToSizeOrder, localizer, roundedCornerList, lineBreak, onHtml)));
                if (!string.IsNullOrEmpty(Drilling(cutToSizeOrder, localizer, lineBreak, onHtml)))
                    answer.Add(new KeyValuePair<int, string>(8, Drilling(cutToSizeOrder, localizer, lineBreak, onHtml)));
                if (!string.IsNullOrEmpty(Perforation(cutToSizeOrder, localizer, lineBreak, onHtml)))
                    answer.Add(new KeyValuePair<int, string>(9, Perforation(cutToSizeOrder, localizer, lineBreak, onHtml)));
                if (!string.IsNullOrEmpty(Separation(cutToSizeOrder, localizer, lineBreak, onHtml)))
                    answer.Add(new KeyValuePair<int, string>(10, Separation(cutToSizeOrder, localizer, lineBreak, onHtml)));
                // The ZPL y used for the added value is one row below the y that the check
                // computed.
                if (!string.IsNullOrEmpty(Gas(cutToSizeOrder, localizer, lineBreak, onHtml)))
                    answer.Add(new KeyValuePair<int, string>(11, Gas(cutToSizeOrder, localizer, lineBreak, onHtml)));
                if (!string.IsNullOrEmpty(Pieces(cutToSizeOrder, localizer, lineBreak, onHtml)))
                    answer.Add(new KeyValuePair<int, string>(12, Pieces(cutToSizeOrder, localizer, lineBreak, onHtml)));
                break;
            // Measure orders only support frosting, design, drilling and perforation, and they
            // have no seamed, flat or bevel edges.
            case OrderMeasure orderMeasure:
                if (!string.IsNullOrEmpty(FrostedGlass(orderMeasure, localizer, frostedGlassList, lineBreak, onHtml)))
                    answer.Add(new KeyValuePair<int, string>(5, FrostedGlass(orderMeasure, localizer, frostedGlassList, lineBreak, onHtml)));
                if (!string.IsNullOrEmpty(GlassDesign(orderMeasure, localizer, lineBreak, onHtml)))
                    answer.Add(new KeyValuePair<int, string>(6, GlassDesign(orderMeasure, localizer, lineBreak, onHtml)));
                if (!string.IsNullOrEmpty(Drilling(orderMeasure, localizer, lineBreak, onHtml)))
                    answer.Add(new KeyValuePair<int, string>(8, Drilling(orderMeasure, localizer, lineBreak, onHtml)));
                if (!string.IsNullOrEmpty(Perforation(orderMeasure, localizer, lineBreak, onHtml)))
                    answer.Add(new KeyValuePair<int, string>(9, Perforation(orderMeasure, localizer, lineBreak, onHtml)));
                break;
        }
        return answer;
    }

    /// <summary>
    /// Joins every helper's output into one string, calling each helper once, and wraps it as
    /// MarkupString so Blazor renders the tags as HTML instead of escaping them.
    /// </summary>
    public static MarkupString Specifications(this IOrderModel value, ILocalizer localizer, IEnumerable<FrostedGlass> frostedGlassList, IEnumerable<RoundedCorner> roundedCornerList, bool onHtml = true, LineBreak lineBreak = LineBreak.Empty)
    {
        // The order matches SpecificationsList key by key. Glass sheets and fittings always give a
        // single em dash, inside a paragraph when onHtml is true, so their text is never empty and
        // never turns into the not-applicable label.
        var specifications = value switch
        {
                                OrderCutToSize cutToSizeOrder   =>      SeamedEdge(cutToSizeOrder, localizer, lineBreak, onHtml) +
                                                                            Process(cutToSizeOrder, localizer, lineBreak, onHtml) +
                                                                            FlatEdge(cutToSizeOrder, localizer, lineBreak, onHtml) +
                                                                            BevelEdge(cutToSizeOrder, localizer, lineBreak, onHtml) +
                                                                            FrostedGlass(cutToSizeOrder, localizer, frostedGlassList, lineBreak, onHtml) +
                                                                            GlassDesign(cutToSizeOrder, localizer, lineBreak, onHtml) +
                                                                            RoundedCorners(cutToSizeOrder, localizer, roundedCornerList, lineBreak, onHtml) +
                                                                            Drilling(cutToSizeOrder, localizer, lineBreak, onHtml) +
                                                                            Perforation(cutToSizeOrder, localizer, lineBreak, onHtml) +
                                                                            Separation(cutToSizeOrder, localizer, lineBreak, onHtml) +
                                                                            Gas(cutToSizeOrder, localizer, lineBreak, onHtml) +
                                                                            Pieces(cutToSizeOrder, localizer, lineBreak, onHtml),
                                OrderMeasure orderMeasure       =>      FrostedGlass(orderMeasure, localizer, frostedGlassList, lineBreak, onHtml) +
                                                                            GlassDesign(orderMeasure, localizer, lineBreak, onHtml) +
                                                                            Drilling(orderMeasure, localizer, lineBreak, onHtml) +
                                                                            Perforation(orderMeasure, localizer, lineBreak, onHtml),
                                OrderGlassSheet or OrderGlassFitting =>  $"{(onHtml ? "<p>" : string.Empty)}—{(onHtml ? "</p>" : string.Empty)}",
                                _                               =>      throw new ArgumentOutOfRangeException(nameof(value), value, null)
        };
        // When every helper returned empty, the localized Not_Applicable text fills the list
        // group, so the list group always has some content.
        return (MarkupString)((onHtml ? "<div class=\"list-group list-group-flush\">" : string.Empty) +
                              (string.IsNullOrEmpty(specifications) ? localizer.Shared["Not_Applicable"] : specifications) +
                              (onHtml ? "</div>" : string.Empty));
    }
}
