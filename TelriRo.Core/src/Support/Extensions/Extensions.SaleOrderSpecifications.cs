using Microsoft.AspNetCore.Components;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Support.Extensions;

public static partial class Extensions
{

    #region Methods

    #region Public
    /// <inheritdoc cref="SpecificationsList(TelriRo.Core.Models.Base.ISaleOrderModel, System.Collections.Generic.IEnumerable{TelriRo.Core.Models.FrostedGlass}, System.Collections.Generic.IEnumerable{TelriRo.Core.Models.RoundedCorner}, bool, TelriRo.Core.Support.Enums.LineBreak)"/>
    /// <exception cref="ArgumentOutOfRangeException" accessor="Thrown when <see cref="value"/> is not one of <see cref="SaleOrderCutToSize"/>, <see cref="SaleOrderGlassFitting"/>, <see cref="SaleOrderGlassSheet"/>, or <see cref="SaleOrderMeasure"/>."/>
    public static string Concept(this ISaleOrderModel value) => (value switch
    {
        SaleOrderCutToSize cutToSize => cutToSize.Concept.GetDisplayValue(),
        SaleOrderGlassFitting => SaleConcept.GlassFitting.GetDisplayValue(string.Empty),
        SaleOrderGlassSheet => SaleConcept.GlassSheet.GetDisplayValue(),
        SaleOrderMeasure measure => measure.Concept.GetDisplayValue(),
        _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
    }).ToLower();

    /// <inheritdoc cref="SpecificationsList(TelriRo.Core.Models.Base.ISaleOrderModel, System.Collections.Generic.IEnumerable{TelriRo.Core.Models.FrostedGlass}, System.Collections.Generic.IEnumerable{TelriRo.Core.Models.RoundedCorner}, bool, TelriRo.Core.Support.Enums.LineBreak)"/>
    public static bool Modified(this ISaleOrderModel value) => value.ItemStatus switch
    {
        ItemStatus.Modified or ItemStatus.Deleted or ItemStatus.Verified when value.IsActive => true,

        _ => false
    };

    /// <summary>
    /// This extension enables the generation of a list of technical specifications, from a given sale order item instance,
    /// that can be displayed on the user interface. The resulting list can be displayed either as HTML format or as plain text.
    /// <para>
    /// This extension returns a list of specifications as a <see cref="IEnumerable{KeyValuePair}"/>, where the <see cref="KeyValuePair{int, string}.Key"/>
    /// value represents a specific specification.
    /// </para>
    /// <para>
    /// The following is an example of the keys used in this extension and their associated specifications:
    ///	<list type="bullet">
    ///		<item><b>1</b>: <see cref="SeamedEdge"/> extension.</item>
    ///		<item><b>2</b>: <see cref="Process"/> extension.</item>
    ///		<item><b>3</b>: <see cref="FlatEdge"/> extension.</item>
    ///		<item><b>4</b>: <see cref="BevelEdge"/> extension.</item>
    ///		<item><b>5</b>: <see cref="FrostedGlass"/> extension.</item>
    ///		<item><b>6</b>: <see cref="GlassDesign"/> extension.</item>
    ///		<item><b>7</b>: <see cref="RoundedCorners"/> extension.</item>
    ///		<item><b>8</b>: <see cref="Drilling"/> extension.</item>
    ///		<item><b>9</b>: <see cref="Perforation"/> extension.</item>
    ///		<item><b>10</b>: <see cref="Separation"/> extension.</item>
    ///		<item><b>11</b>: <see cref="Gas"/> extension.</item>
    ///		<item><b>12</b>: <see cref="Pieces"/> extension.</item>
    /// </list>
    /// </para>
    /// </summary>
    /// <param name="value">The sale order item instance from which the technical specifications are extracted.</param>
    /// <param name="l">A collection of frosted glass instances to be used for the technical specifications.</param>
    /// <param name="l2">A collection of rounded corner instances to be used for the technical specifications.</param>
    /// <param name="onHtml">Specifies if the list of technical specifications will be returned on HTML format.</param>
    /// <param name="lineBreak">The line separator representing each technical specification.</param>
    /// <returns>A collection of technical specifications, where the <see cref="KeyValuePair{int, string}.Key"/> value represents a
    /// specific specification.</returns>
    public static IEnumerable<KeyValuePair<int, string>> SpecificationsList(this ISaleOrderModel value, IEnumerable<FrostedGlass> l, IEnumerable<RoundedCorner> l2, bool onHtml = true,
        LineBreak lineBreak = LineBreak.Empty)
    {
        // Keys are fixed per specification (1 to 12), not positional. A measured item yields only
        // keys 5, 6, 8 and 9, so the sequence can have gaps and callers must match on the key, not
        // the index. Empty or null parts are skipped, so a glass sheet or fitting item, or any
        // other type, returns an empty list instead of throwing.
        var result = new List<KeyValuePair<int, string>>();

        // Cut-to-size glass
        if (value is SaleOrderCutToSize cutToSize)
        {
            // Each part returns an empty string or null when it does not apply to this item. The
            // order of the Add calls sets the display order, which here follows the key order 1 to
            // 12.
            var seamedEdge = cutToSize.SeamedEdge(lineBreak, onHtml);

            if (!string.IsNullOrEmpty(seamedEdge))
                result.Add(new KeyValuePair<int, string>(1, seamedEdge));

            var process = cutToSize.Process(lineBreak, onHtml);

            if (!string.IsNullOrEmpty(process))
                result.Add(new KeyValuePair<int, string>(2, process));

            var flatEdge = cutToSize.FlatEdge(lineBreak, onHtml);

            if (!string.IsNullOrEmpty(flatEdge))
                result.Add(new KeyValuePair<int, string>(3, flatEdge));

            var bevelEdge = cutToSize.BevelEdge(lineBreak, onHtml);

            if (!string.IsNullOrEmpty(bevelEdge))
                result.Add(new KeyValuePair<int, string>(4, bevelEdge));

            // The frosted glass collection l is handed through unchanged, since the part text
            // draws on it.
            var frostedGlass = cutToSize.FrostedGlass(l, lineBreak, onHtml);

            if (!string.IsNullOrEmpty(frostedGlass))
                result.Add(new KeyValuePair<int, string>(5, frostedGlass));

            var glassDesign = cutToSize.GlassDesign(lineBreak, onHtml);

            if (!string.IsNullOrEmpty(glassDesign))
                result.Add(new KeyValuePair<int, string>(6, glassDesign));

            // The rounded corner collection l2 is only used for cut-to-size items. It is ignored
            // for measured items.
            var roundedCorners = cutToSize.RoundedCorners(l2, lineBreak, onHtml);

            if (!string.IsNullOrEmpty(roundedCorners))
                result.Add(new KeyValuePair<int, string>(7, roundedCorners));

            var drilling = cutToSize.Drilling(lineBreak, onHtml);

            if (!string.IsNullOrEmpty(drilling))
                result.Add(new KeyValuePair<int, string>(8, drilling));

            var perforation = cutToSize.Perforation(lineBreak, onHtml);

            if (!string.IsNullOrEmpty(perforation))
                result.Add(new KeyValuePair<int, string>(9, perforation));

            var separation = cutToSize.Separation(lineBreak, onHtml);

            if (!string.IsNullOrEmpty(separation))
                result.Add(new KeyValuePair<int, string>(10, separation));

            var gas = cutToSize.Gas(lineBreak, onHtml);

            if (!string.IsNullOrEmpty(gas))
                result.Add(new KeyValuePair<int, string>(11, gas));

            var pieces = cutToSize.Pieces(lineBreak, onHtml);

            if (!string.IsNullOrEmpty(pieces))
                result.Add(new KeyValuePair<int, string>(12, pieces));
        }
        // Glass measured
        else if (value is SaleOrderMeasure measure)
        {
            // A measured item only supports frosting, design, drilling and perforation. It reuses
            // the cut-to-size keys so both item kinds line up under the same headings.
            var frostedGlass = measure.FrostedGlass(l, lineBreak, onHtml);

            if (!string.IsNullOrEmpty(frostedGlass))
                result.Add(new KeyValuePair<int, string>(5, frostedGlass));

            var glassDesign = measure.GlassDesign(lineBreak, onHtml);

            if (!string.IsNullOrEmpty(glassDesign))
                result.Add(new KeyValuePair<int, string>(6, glassDesign));

            var drilling = measure.Drilling(lineBreak, onHtml);

            if (!string.IsNullOrEmpty(drilling))
                result.Add(new KeyValuePair<int, string>(8, drilling));

            var perforation = measure.Perforation(lineBreak, onHtml);

            if (!string.IsNullOrEmpty(perforation))
                result.Add(new KeyValuePair<int, string>(9, perforation));
        }

        return result;
    }

    /// <summary>
    /// Returns a single markup block instead of keyed entries. When onHtml is false the text is
    /// still wrapped in MarkupString, so Blazor renders it without encoding.
    /// </summary>
    public static MarkupString Specifications(this ISaleOrderModel value, IEnumerable<FrostedGlass> l, IEnumerable<RoundedCorner> l2, bool onHtml = true,
        LineBreak lineBreak = LineBreak.Empty)
    {
        // Concatenates the same parts in the same order as SpecificationsList, with no key and no
        // empty check. Empty parts simply add nothing. Keep both methods in step when a
        // specification is added or reordered.
        var result = value switch
        {
            SaleOrderCutToSize cutToSize => string.Concat(
                cutToSize.SeamedEdge(lineBreak, onHtml),
                cutToSize.Process(lineBreak, onHtml),
                cutToSize.FlatEdge(lineBreak, onHtml),
                cutToSize.BevelEdge(lineBreak, onHtml),
                cutToSize.FrostedGlass(l, lineBreak, onHtml),
                cutToSize.GlassDesign(lineBreak, onHtml),
                cutToSize.RoundedCorners(l2, lineBreak, onHtml),
                cutToSize.Drilling(lineBreak, onHtml),
                cutToSize.Perforation(lineBreak, onHtml),
                cutToSize.Separation(lineBreak, onHtml),
                cutToSize.Gas(lineBreak, onHtml),
                cutToSize.Pieces(lineBreak, onHtml)),

            SaleOrderMeasure measure => string.Concat(
                measure.FrostedGlass(l, lineBreak, onHtml),
                measure.GlassDesign(lineBreak, onHtml),
                measure.Drilling(lineBreak, onHtml),
                measure.Perforation(lineBreak, onHtml)),

            SaleOrderGlassSheet or
            SaleOrderGlassFitting => $"{(onHtml ? "<p>" : string.Empty)}—{(onHtml ? "</p>" : string.Empty)}",

            _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
        };

        // Wraps the text in a list-group div only when onHtml is set. If every part is empty, the
        // shared NotApplicable display value is shown in place of an empty body. Glass sheet and
        // fitting items never reach that fallback, because they always yield the dash paragraph.
        return (MarkupString)$"{(onHtml ? $"<div class=\"list-group list-group-flush\">" : string.Empty)}{(string.IsNullOrEmpty(result) ? Enums.Shared.NotApplicable.GetDisplayValue() : result)}{(onHtml ? "</div>" : string.Empty)}";
    }
    #endregion

    #region Private
    /// <exception cref="ArgumentOutOfRangeException" accessor="Thrown when <see cref="value"/> is not one of <see cref="SaleOrderCutToSize"/>, <see cref="SaleOrderGlassFitting"/>, <see cref="SaleOrderGlassSheet"/>, or <see cref="SaleOrderMeasure"/>."/>
    private static string Specs(this ISaleOrderModel value, bool isPdf) => value switch
    {
        SaleOrderCutToSize cutToSize => $"{WrapIn(cutToSize.GlassType?.Name, nameof(GlassType), cutToSize.GlassType?.Id, isPdf)}{Separator}{WrapIn(FromValue(Enums.LinearMeasure.MM, cutToSize.GlassSpecs?.Thickness?.Value), nameof(Thickness), cutToSize.GlassSpecs?.Thickness?.Id, isPdf)}",
        SaleOrderGlassFitting => null,
        SaleOrderGlassSheet glassSheet => $"{WrapIn(glassSheet.GlassSheet?.GlassType?.Name, nameof(GlassType), glassSheet.GlassSheet?.GlassType?.Id, isPdf)}{Separator}{WrapIn(FromValue(Enums.LinearMeasure.MM, glassSheet.GlassSheet?.Thickness?.Value), nameof(Thickness), glassSheet.GlassSheet?.Thickness?.Id, isPdf)}",
        SaleOrderMeasure measure => $"{WrapIn(measure.GlassType?.Name, nameof(GlassType), measure.GlassType?.Id, isPdf)}{Separator}{WrapIn(FromValue(Enums.LinearMeasure.MM, measure.GlassSpecs?.Thickness?.Value), nameof(Thickness), measure.GlassSpecs?.Thickness?.Id, isPdf)}",
        _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
    };
    #endregion
    #endregion
}
