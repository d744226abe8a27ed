/*
 * Checks how an order's specifications turn into text, either as HTML list items for the note
 * screen or as ZPL fields for the label printer. The ZPL cases trace the y position of each row
 * and the Initial counter the order is left with. The HTML cases check the markup and the
 * fallbacks for an order with nothing to show. The last case checks the fixed key each
 * specification keeps in the list.
 */
using System.Text.RegularExpressions;
using TelriRo.Core.Models;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;

namespace TelriRo.Tests.Core;

/// <summary>
/// The specification lines of an order, as the note screen (HTML) and the label printer (ZPL) use
/// them.
/// </summary>
public class SpecificationsTests
{
    private readonly TelriRo.Core.Localization.DependencyInjection.ILocalizer _localizer = TestLocalizer.Create();

    /// <summary>
    /// Renders an order as ZPL with both lookup lists empty and returns the text.
    /// </summary>
    private string Zpl(TelriRo.Core.Models.Base.IOrderModel order) =>
        order.Specifications(_localizer, [], [], onHtml: false, lineBreak: LineBreak.Zpl).Value;

    [Fact]
    public void Zpl_lines_of_a_cut_to_size_order_take_consecutive_rows_and_advance_Initial()
    {
        var order = new OrderCutToSize { SeamedEdge = true, Processed = true, FlatEdge = true, Pieces = 4 };

        var zpl = Zpl(order);

        // Initial starts at -1: rows at 410, 440 and 470 dots, pieces at the right on its own scale.
        Assert.Equal(["^FO30,410^FD", "^FO30,440^FD", "^FO30,470^FD", "^FO500,500^FD"],
            Regex.Matches(zpl, @"\^FO\d+,\d+\^FD").Select(m => m.Value));
        // One ^FS closes each of the four fields, and the matching count shows that no field is
        // left open.
        Assert.Equal(4, Regex.Matches(zpl, @"\^FS").Count);
        Assert.DoesNotContain("<", zpl);
        // Initial moves from -1 to 2 over the three left-hand rows, one step per row.
        Assert.Equal(2, order.Initial);
        Assert.EndsWith(": 4^FS", zpl);
    }

    [Fact]
    public void The_Zpl_separation_line_of_a_cut_to_size_order_is_a_field_on_its_own_row()
    {
        var order = new OrderCutToSize { FlatEdge = true, Separation = 5, Pieces = 2 };

        var zpl = Zpl(order);

        // The flat edge at 410, the separation at 440, and the pieces at the right a row further down
        // on their own scale.
        Assert.Equal(["^FO30,410^FD", "^FO30,440^FD", "^FO500,480^FD"], Regex.Matches(zpl, @"\^FO\d+,\d+\^FD").Select(m => m.Value));
        // The separation row is a whole field: the localized header, a colon and the value.
        Assert.Contains($"^FO30,440^FD{_localizer.Grid["Header_Separation"]}: 5^FS", zpl);
        Assert.Equal(1, order.Initial);
    }

    [Fact]
    public void Zpl_lines_of_a_measure_start_higher_and_skip_what_does_not_apply()
    {
        var order = new OrderMeasure { TotalDesignPrice = 50, DrillingNumber = 2, DrillingType = (int)DrillingType.Hinge };

        var rows = Regex.Matches(Zpl(order), @"\^FO30,(\d+)\^FD").Select(m => int.Parse(m.Groups[1].Value));

        // A measure starts at 370 rather than 410, with rows still 30 dots apart, and only two of
        // its specifications give a row.
        Assert.Equal([370, 400], rows);
        Assert.Equal(1, order.Initial);
    }

    [Fact]
    public void Html_lines_are_bold_labelled_list_items_and_an_order_without_extras_shows_not_applicable()
    {
        var html = new OrderCutToSize { SeamedEdge = true }.Specifications(_localizer, [], []).Value;

        Assert.Matches(@"^<div class=""list-group list-group-flush""><div class=""list-group-item""><b>[^<]+: </b>[^<]+</div></div>$", html);
        // With no specification, the wrapper holds the localized Not_Applicable text instead of
        // items.
        Assert.Equal($"<div class=\"list-group list-group-flush\">{_localizer.Shared["Not_Applicable"]}</div>",
            new OrderCutToSize().Specifications(_localizer, [], []).Value);
        // Outside HTML, an empty glass-sheet order gives an em dash.
        Assert.Equal("—", new OrderGlassSheet().Specifications(_localizer, [], [], onHtml: false).Value);
    }

    [Fact]
    public void The_list_keeps_a_fixed_key_per_specification()
    {
        var order = new OrderCutToSize { FlatEdge = true, Gas = true, FrostedGlassType = 3, FrostedGlassSide = 1 };
        var frosted = new[] { new FrostedGlass { Id = 3, Name = "Sandblast" } };

        var list = order.SpecificationsList(_localizer, frosted, []).ToList();

        // Keys stay fixed rather than counting up, so three lines give 3, 5 and 11. list[1] is the
        // frosted line, named from the FrostedGlass whose Id matches FrostedGlassType.
        Assert.Equal([3, 5, 11], list.Select(i => i.Key));
        Assert.Contains("Sandblast", list[1].Value);
    }
}
