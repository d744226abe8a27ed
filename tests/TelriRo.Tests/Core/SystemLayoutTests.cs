/*
 * Checks that a measured system's panel layout and the lookups built on it agree. Every laid-out
 * subtype's panels must round-trip through ToIndex, a row of panels must be centred on the canvas,
 * and every tempered card must map to a defined tab and system.
 */
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;

namespace TelriRo.Tests.Core;

/// <summary>
/// A measured system is drawn panel by panel: Coordinates places each panel and ToIndex finds a
/// panel from the base a component sits on, so the two must agree.
/// </summary>
public class SystemLayoutTests
{
    /// <summary>
    /// Only subtypes with at least one placed panel are tested; the rest have no layout to check.
    /// </summary>
    public static TheoryData<SystemSubType> LaidOutSubTypes() =>
        new(Enum.GetValues<SystemSubType>().Where(i => i.Coordinates().Count > 0));

    [Theory]
    [MemberData(nameof(LaidOutSubTypes))]
    public void Every_placed_panel_is_found_again_by_its_base(SystemSubType subType)
    {
        var positions = subType.Coordinates();

        for (var index = 0; index < positions.Count; index++)
            Assert.Equal(index, subType.ToIndex(positions[index].Base));
        // CanvasCtx must offer at least one entry per placed panel.
        Assert.True(subType.CanvasCtx().Length >= positions.Count);
    }

    [Fact]
    public void Panels_of_a_row_are_centred_on_the_canvas()
    {
        var (width, _) = CanvasContext.BaseSmall.Dimensions();
        var positions = SystemSubType.OneDoorTwoFixed.Coordinates();

        // Three BaseSmall panels of width w on a 1280-wide canvas start at (1280 − 3w) / 2, and
        // the third ends the same distance from the right edge.
        Assert.Equal((1280 - 3 * width) / 2d, positions[0].X);
        Assert.Equal(1280 - positions[2].X - width, positions[0].X, 3);
        // A base with no panel in the subtype gives -1.
        Assert.Equal(-1, SystemSubType.OneDoor.ToIndex(SystemComponentBase.Right));
    }

    [Fact]
    public void Every_tempered_card_leads_to_a_tab_and_a_system()
    {
        foreach (var option in Enum.GetValues<TemperedOption>())
        {
            Assert.True(Enum.IsDefined(option.ToTabType()));
            Assert.True(Enum.IsDefined(option.ToSystemType()));
        }

        // Processed is a defined value but maps to Unknown, so it opens no system.
        Assert.Equal(SystemType.Unknown, TemperedOption.Processed.ToSystemType());
        Assert.Equal(TabType.Libra, TemperedOption.Libra.ToTabType());
    }
}
