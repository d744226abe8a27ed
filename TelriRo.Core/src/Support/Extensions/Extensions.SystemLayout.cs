/*
 * Computes where each component of a system subtype is placed, and finds which slot in that
 * placement a given component base occupies. Coordinates gets one dimension pair per canvas from
 * CanvasCtx and Dimensions. For each subtype it builds an ordered list of SystemPosition entries
 * that sets the pieces side by side and centers the row within 1280 units on each axis, and some
 * subtypes shift pieces up or down by fixed amounts. ToIndex returns the slot of a base in that
 * same list, or -1 when the layout has no such base. For a subtype it does not list, Coordinates
 * returns an empty list, while ToIndex throws.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Systems;

namespace TelriRo.Core.Support.Extensions
{
    public static partial class Extensions
    {
        /// <summary>
        /// Each returned entry pairs a Base label with X and Y, the starting edge of that piece on
        /// each axis. The order of the entries matters, because ToIndex returns positions in this
        /// list.
        /// </summary>
        public static List<SystemPosition> Coordinates(this SystemSubType systemSubType)
        {
            // CanvasCtx runs before the switch, even for subtypes that fall to the empty default.
            // Entry i pairs with the i-th canvas: Item1 feeds the X math and Item2 feeds the Y
            // math. Each case indexes this list directly, so it must hold at least as many entries
            // as the highest index that case reads. With fewer entries, the List indexer throws
            // ArgumentOutOfRangeException.
            var dimensions = CanvasCtx(systemSubType).Select(canvas => Dimensions(canvas)).ToList();

            // Every row case follows one pattern: for n pieces of width w, slot k gets X = (1280 -
            // w*n) / 2 + k*w, which centers the whole row. Y = (1280 - h) / 2 centers each piece
            // vertically before any fixed shift is applied. Dividing by 2d makes the result a
            // double, so an odd remainder keeps its half. Subtypes that are not listed get an
            // empty list and no exception.
            return systemSubType switch
            {
                SystemSubType.OneDoor => new List<SystemPosition>
                {
                    new()
                    {
                        // A single piece centered on both axes. For example, width 600 and height
                        // 800 give X = (1280 - 600) / 2 = 340 and Y = (1280 - 800) / 2 = 240.
                        Base = SystemComponentBase.Left,
                        X = (1280 - dimensions[0].Item1) / 2d, Y = (1280 - dimensions[0].Item2) / 2d
                    },
                },
                
                SystemSubType.OneDoorOneFixed => new List<SystemPosition>
                {
                    new()
                    {
                        // Two pieces across. Each entry uses its own width both in the row total
                        // and in the step to its slot, so the two pieces meet edge to edge only
                        // when both widths are equal. For example, width 500 gives a row start of
                        // (1280 - 1000) / 2 = 140, so Left X = 140 and Right X = 640.
                        Base = SystemComponentBase.Left,
                        X = (1280 - (dimensions[0].Item1 * 2)) / 2d, Y = (1280 - dimensions[0].Item2) / 2d
                    },
                    new()
                    {
                        Base = SystemComponentBase.Right,
                        X = (1280 - (dimensions[1].Item1 * 2)) / 2d + dimensions[1].Item1,
                        Y = (1280 - dimensions[1].Item2) / 2d
                    },
                },
                
                SystemSubType.OneDoorTwoFixed => new List<SystemPosition>
                {
                    new()
                    {
                        // Three pieces across, all centered vertically. For example, width 400
                        // gives a row start of (1280 - 1200) / 2 = 40, so X is 40, 440 and 840 for
                        // Left, Middle and Right.
                        Base = SystemComponentBase.Left,
                        X = (1280 - dimensions[0].Item1 * 3) / 2d, Y = (1280 - dimensions[0].Item2) / 2d
                    },
                    new()
                    {
                        Base = SystemComponentBase.Middle,
                        X = (1280 - dimensions[1].Item1 * 3) / 2d + dimensions[1].Item1,
                        Y = (1280 - dimensions[1].Item2) / 2d
                    },
                    new()
                    {
                        Base = SystemComponentBase.Right,
                        X = (1280 - dimensions[2].Item1 * 3) / 2d + (dimensions[2].Item1 * 2),
                        Y = (1280 - dimensions[2].Item2) / 2d
                    },
                },
                
                SystemSubType.OneDoorTwoFixed135 => new List<SystemPosition>
                {
                    new()
                    {
                        // X matches OneDoorTwoFixed. Left and Right subtract 54.5 from the
                        // centered Y, and Middle adds 54.5. For example, height 700 centers at
                        // 290, so Y is 235.5, 344.5 and 235.5.
                        Base = SystemComponentBase.Left,
                        X = (1280 - dimensions[0].Item1 * 3) / 2d, Y = ((1280 - dimensions[0].Item2) / 2d) - 54.5
                    },
                    new()
                    {
                        Base = SystemComponentBase.Middle,
                        X = (1280 - dimensions[1].Item1 * 3) / 2d + dimensions[1].Item1,
                        Y = ((1280 - dimensions[1].Item2) / 2d) + 54.5
                    },
                    new()
                    {
                        Base = SystemComponentBase.Right,
                        X = (1280 - dimensions[2].Item1 * 3) / 2d + (dimensions[2].Item1 * 2),
                        Y = ((1280 - dimensions[2].Item2) / 2d) - 54.5
                    },
                },
                
                SystemSubType.OneDoorTwoFixed90 => new List<SystemPosition>
                {
                    new()
                    {
                        // X again matches the three-across row, but here Left and Middle add 54.5
                        // and only Right subtracts it. For example, height 700 gives Y values of
                        // 344.5, 344.5 and 235.5.
                        Base = SystemComponentBase.Left,
                        X = (1280 - dimensions[0].Item1 * 3) / 2d, Y = ((1280 - dimensions[0].Item2) / 2d) + 54.5
                    },
                    new()
                    {
                        Base = SystemComponentBase.Middle,
                        X = (1280 - dimensions[1].Item1 * 3) / 2d + dimensions[1].Item1,
                        Y = ((1280 - dimensions[1].Item2) / 2d) + 54.5
                    },
                    new()
                    {
                        Base = SystemComponentBase.Right,
                        X = (1280 - dimensions[2].Item1 * 3) / 2d + (dimensions[2].Item1 * 2),
                        Y = ((1280 - dimensions[2].Item2) / 2d) - 54.5
                    },
                },
                
                SystemSubType.TwoDoorTwoFixed90 => new List<SystemPosition>
                {
                    new()
                    {
                        // Four pieces across, with vertical shifts of +109, +109, 0 and -109 from
                        // Left to Right. For example, width 300 gives a row start of (1280 - 1200)
                        // / 2 = 40, so X is 40, 340, 640 and 940.
                        Base = SystemComponentBase.Left,
                        X = (1280 - dimensions[0].Item1 * 4) / 2d, Y = ((1280 - dimensions[0].Item2) / 2d) + 109d
                    },
                    new()
                    {
                        Base = SystemComponentBase.MiddleLeft,
                        X = (1280 - dimensions[1].Item1 * 4) / 2d + dimensions[1].Item1,
                        Y = ((1280 - dimensions[1].Item2) / 2d) + 109d
                    },
                    new()
                    {
                        Base = SystemComponentBase.MiddleRight,
                        X = (1280 - dimensions[2].Item1 * 4) / 2d + (dimensions[2].Item1 * 2),
                        Y = ((1280 - dimensions[2].Item2) / 2d)
                    },
                    new()
                    {
                        Base = SystemComponentBase.Right,
                        X = (1280 - dimensions[3].Item1 * 4) / 2d + (dimensions[3].Item1 * 3),
                        Y = ((1280 - dimensions[3].Item2) / 2d) - 109d
                    },
                },
                
                SystemSubType.TwoDoorTwoFixed => new List<SystemPosition>
                {
                    new()
                    {
                        // Four pieces across, using the same X values as the TwoDoorTwoFixed90
                        // case but with no vertical shift. Every piece is centered on Y.
                        Base = SystemComponentBase.Left,
                        X = (1280 - dimensions[0].Item1 * 4) / 2d, Y = (1280 - dimensions[0].Item2) / 2d
                    },
                    new()
                    {
                        Base = SystemComponentBase.MiddleLeft,
                        X = (1280 - dimensions[1].Item1 * 4) / 2d + dimensions[1].Item1,
                        Y = (1280 - dimensions[1].Item2) / 2d
                    },
                    new()
                    {
                        Base = SystemComponentBase.MiddleRight,
                        X = (1280 - dimensions[2].Item1 * 4) / 2d + (dimensions[2].Item1 * 2),
                        Y = (1280 - dimensions[2].Item2) / 2d
                    },
                    new()
                    {
                        Base = SystemComponentBase.Right,
                        X = (1280 - dimensions[3].Item1 * 4) / 2d + (dimensions[3].Item1 * 3),
                        Y = (1280 - dimensions[3].Item2) / 2d
                    },
                },

                SystemSubType.OneDoorThreeFixed => new List<SystemPosition>
                {
                    new()
                    {
                        // Reads dimension entries 0 to 3. The first three pieces form a three-wide
                        // row, and Middle is pushed 99.8 along Y. Top takes the Middle slot's X,
                        // so it lines up with Middle, and its Y is pulled back by 307.5. ToIndex
                        // gives Top index 3, which matches its place as the fourth entry here.
                        Base = SystemComponentBase.Left,
                        X = (1280 - dimensions[0].Item1 * 3) / 2d, Y = (1280 - dimensions[0].Item2) / 2d
                    },
                    new()
                    {
                        Base = SystemComponentBase.Middle,
                        X = (1280 - dimensions[1].Item1 * 3) / 2d + dimensions[1].Item1,
                        Y = ((1280 - dimensions[1].Item2) / 2d) + 99.8
                    },
                    new()
                    {
                        Base = SystemComponentBase.Right,
                        X = (1280 - dimensions[2].Item1 * 3) / 2d + (dimensions[2].Item1 * 2),
                        Y = (1280 - dimensions[2].Item2) / 2d
                    },
                    new()
                    {
                        Base = SystemComponentBase.Top,
                        X = (1280 - dimensions[3].Item1 * 3) / 2d + dimensions[3].Item1,
                        Y = ((1280 - dimensions[3].Item2) / 2d) - 307.5
                    },
                },
                
                SystemSubType.TwoDoorThreeFixed => new List<SystemPosition>
                {
                    new()
                    {
                        // Builds five entries, and the row math divides the space by four widths.
                        // MiddleLeft and MiddleRight add 99.8 to Y, and Right subtracts 100.2. Top
                        // sits at the slot-one X with a centered Y. ToIndex numbers these entries
                        // 0 to 4 in this same order.
                        Base = SystemComponentBase.Left,
                        X = (1280 - dimensions[0].Item1 * 4) / 2d, Y = (1280 - dimensions[0].Item2) / 2d
                    },
                    new()
                    {
                        Base = SystemComponentBase.MiddleLeft,
                        X = (1280 - dimensions[1].Item1 * 4) / 2d + dimensions[1].Item1,
                        Y = ((1280 - dimensions[1].Item2) / 2d) + 99.8
                    },
                    new()
                    {
                        Base = SystemComponentBase.MiddleRight,
                        X = (1280 - dimensions[2].Item1 * 4) / 2d + (dimensions[2].Item1 * 2),
                        Y = ((1280 - dimensions[2].Item2) / 2d) + 99.8
                    },
                    new()
                    {
                        Base = SystemComponentBase.Right,
                        X = (1280 - dimensions[2].Item1 * 4) / 2d + (dimensions[2].Item1 * 3),
                        Y = ((1280 - dimensions[2].Item2) / 2d) - 100.2
                    },
                    new()
                    {
                        Base = SystemComponentBase.Top,
                        X = (1280 - dimensions[3].Item1 * 4) / 2d + dimensions[3].Item1,
                        Y = (1280 - dimensions[3].Item2) / 2d
                    },
                },

                SystemSubType.OneDoorOneFixedTop => new List<SystemPosition>
                {
                    new()
                    {
                        // Both pieces are centered on X; the multiply by 1 leaves the width
                        // unchanged. Left is shifted +100 along Y and Top is shifted -400. For
                        // example, Left with height 400 gets Y = 440 + 100 = 540, and Top with
                        // height 300 gets Y = 490 - 400 = 90.
                        Base = SystemComponentBase.Left,
                        X = (1280 - dimensions[0].Item1) / 2d, Y = ((1280 - dimensions[0].Item2) / 2d) + 100d
                    },
                    new()
                    {
                        Base = SystemComponentBase.Top,
                        X = (1280 - dimensions[1].Item1 * 1) / 2d,
                        Y = (1280 - dimensions[1].Item2) / 2d - 400d
                    },
                },
                
                SystemSubType.TwoDoorOneFixedTop => new List<SystemPosition>
                {
                    new()
                    {
                        // Left and Right form a two-wide row, and both are shifted +100 along Y.
                        // Top's X is the row start plus a fixed 516 rather than a multiple of the
                        // width, and its Y is shifted -400. For example, width 500 gives a row
                        // start of 140, so Left X = 140, Right X = 640 and Top X = 656.
                        Base = SystemComponentBase.Left,
                        X = (1280 - (dimensions[0].Item1 * 2)) / 2d, Y = (1280 - dimensions[0].Item2) / 2d + 100d
                    },
                    new()
                    {
                        Base = SystemComponentBase.Right,
                        X = (1280 - (dimensions[1].Item1 * 2)) / 2d + dimensions[1].Item1,
                        Y = ((1280 - dimensions[1].Item2) / 2d) + 100d
                    },
                    new()
                    {
                        Base = SystemComponentBase.Top,
                        X = (1280 - (dimensions[2].Item1 * 2)) / 2d + 516,
                        Y = (1280 - dimensions[2].Item2) / 2d - 400
                    },
                },
                
                SystemSubType.OneDoorTwoFixedSmall => new List<SystemPosition>
                {
                    new()
                    {
                        // A two-wide row where only Left is shifted +100 along Y and Right stays
                        // centered. Top shares Left's X, the row start, and its Y is moved back by
                        // 408.
                        Base = SystemComponentBase.Left,
                        X = (1280 - (dimensions[0].Item1 * 2)) / 2d, Y = (1280 - dimensions[0].Item2) / 2d + 100d
                    },
                    new()
                    {
                        Base = SystemComponentBase.Right,
                        X = (1280 - (dimensions[1].Item1 * 2)) / 2d + dimensions[1].Item1,
                        Y = ((1280 - dimensions[1].Item2) / 2d)
                    },
                    new()
                    {
                        Base = SystemComponentBase.Top,
                        X = (1280 - (dimensions[2].Item1 * 2)) / 2d,
                        Y = (1280 - dimensions[2].Item2) / 2d - 408d
                    },
                },
                
                SystemSubType.TwoDoor => new List<SystemPosition>
                {
                    new()
                    {
                        // Uses the same formulas as OneDoorOneFixed. The placement differs only if
                        // the dimension values for this subtype differ.
                        Base = SystemComponentBase.Left,
                        X = (1280 - (dimensions[0].Item1 * 2)) / 2d, Y = (1280 - dimensions[0].Item2) / 2d
                    },
                    new()
                    {
                        Base = SystemComponentBase.Right,
                        X = (1280 - (dimensions[1].Item1 * 2)) / 2d + dimensions[1].Item1,
                        Y = ((1280 - dimensions[1].Item2) / 2d)
                    },
                },
                
                SystemSubType.CutToSize => new List<SystemPosition>
                {
                    new()
                    {
                        // Uses the same single centered placement as OneDoor.
                        Base = SystemComponentBase.Left,
                        X = (1280 - dimensions[0].Item1) / 2d, Y = (1280 - dimensions[0].Item2) / 2d
                    },
                },
                SystemSubType.CutToSizeRotated => new List<SystemPosition>
                {
                    new()
                    {
                        // Uses the same formula as CutToSize, so any difference in placement comes
                        // only from the dimension values.
                        Base = SystemComponentBase.Left,
                        X = (1280 - dimensions[0].Item1) / 2d, Y = (1280 - dimensions[0].Item2) / 2d
                    },
                },
                SystemSubType.CutToSizeSquare => new List<SystemPosition>
                {
                    new()
                    {
                        // Uses the same formula as the other cut-to-size cases. Entry 0 is
                        // centered on both axes.
                        Base = SystemComponentBase.Left,
                        X = (1280 - dimensions[0].Item1) / 2d, Y = (1280 - dimensions[0].Item2) / 2d
                    },
                },
                

                _ => new List<SystemPosition>
                {
                },
            };
        }

        /// <summary>
        /// Maps a base to its slot in the list Coordinates builds for the same subtype. For every
        /// subtype listed here, the returned index equals that entry's position in that list. For
        /// example, Top is 3 for OneDoorThreeFixed and 4 for TwoDoorThreeFixed. A base that the
        /// subtype's layout lacks yields -1, so callers must check for -1 before indexing. A
        /// subtype not listed throws ArgumentOutOfRangeException instead of returning a value. That
        /// differs from Coordinates, which returns an empty list for such subtypes.
        /// </summary>
        public static int ToIndex(this SystemSubType systemSubType, SystemComponentBase systemComponentBase) =>
            systemSubType switch
            {
                SystemSubType.OneDoor => systemComponentBase switch
                {
                    SystemComponentBase.Left => 0,
                    _ => -1,
                },
                
                SystemSubType.OneDoorOneFixed => systemComponentBase switch
                {
                    SystemComponentBase.Left => 0,
                    SystemComponentBase.Right => 1,
                    _ => -1,
                },

                SystemSubType.OneDoorTwoFixed => systemComponentBase switch
                {
                    SystemComponentBase.Left => 0,
                    SystemComponentBase.Middle => 1,
                    SystemComponentBase.Right => 2,
                    _ => -1,
                },
                
                SystemSubType.OneDoorTwoFixed135 => systemComponentBase switch
                {
                    SystemComponentBase.Left => 0,
                    SystemComponentBase.Middle => 1,
                    SystemComponentBase.Right => 2,
                    _ => -1,
                },
                
                SystemSubType.OneDoorTwoFixed90 => systemComponentBase switch
                {
                    SystemComponentBase.Left => 0,
                    SystemComponentBase.Middle => 1,
                    SystemComponentBase.Right => 2,
                    _ => -1,
                },
                
                SystemSubType.TwoDoorTwoFixed90 => systemComponentBase switch
                {
                    SystemComponentBase.Left => 0,
                    SystemComponentBase.MiddleLeft => 1,
                    SystemComponentBase.MiddleRight => 2,
                    SystemComponentBase.Right => 3,
                    _ => -1,
                },
                
                SystemSubType.TwoDoorTwoFixed => systemComponentBase switch
                {
                    SystemComponentBase.Left => 0,
                    SystemComponentBase.MiddleLeft => 1,
                    SystemComponentBase.MiddleRight => 2,
                    SystemComponentBase.Right => 3,
                    _ => -1,
                },
                SystemSubType.OneDoorThreeFixed => systemComponentBase switch
                {
                    SystemComponentBase.Left => 0,
                    SystemComponentBase.Middle => 1,
                    SystemComponentBase.Right => 2,
                    SystemComponentBase.Top => 3,
                    _ => -1,
                },
                SystemSubType.TwoDoorThreeFixed => systemComponentBase switch
                {
                    SystemComponentBase.Left => 0,
                    SystemComponentBase.MiddleLeft => 1,
                    SystemComponentBase.MiddleRight => 2,
                    SystemComponentBase.Right => 3,
                    SystemComponentBase.Top => 4,
                    _ => -1,
                },

                SystemSubType.OneDoorOneFixedTop => systemComponentBase switch
                {
                    SystemComponentBase.Left => 0,
                    SystemComponentBase.Top => 1,
                    _ => -1,
                },
                SystemSubType.TwoDoorOneFixedTop => systemComponentBase switch
                {
                    SystemComponentBase.Left => 0,
                    SystemComponentBase.Right => 1,
                    SystemComponentBase.Top => 2,
                    _ => -1,
                },
                SystemSubType.OneDoorTwoFixedSmall => systemComponentBase switch
                {
                    SystemComponentBase.Left => 0,
                    SystemComponentBase.Right => 1,
                    SystemComponentBase.Top => 2,
                    _ => -1,
                },
                SystemSubType.TwoDoor => systemComponentBase switch
                {
                    SystemComponentBase.Left => 0,
                    SystemComponentBase.Right => 1,
                    _ => -1,
                },
                SystemSubType.CutToSize => systemComponentBase switch
                {
                    SystemComponentBase.Left => 0,
                    _ => -1,
                },
                SystemSubType.CutToSizeRotated => systemComponentBase switch
                {
                    SystemComponentBase.Left => 0,
                    _ => -1,
                },
                SystemSubType.CutToSizeSquare => systemComponentBase switch
                {
                    SystemComponentBase.Left => 0,
                    _ => -1,
                },
                
                _ => throw new ArgumentOutOfRangeException(nameof(systemSubType), systemSubType, null),
            };
    }
}
