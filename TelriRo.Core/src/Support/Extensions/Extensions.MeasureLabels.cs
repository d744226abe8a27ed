/*
 * Builds, for one system sub-type, a list of positioned SystemMeasure entries, each with an index,
 * a rotation, a label point (X, Y), a bar point (XBar, YBar) and a canvas number. MeasureLabels
 * first reads one (Item1, Item2) size per canvas from CanvasCtx and Dimensions, in canvas order. A
 * switch then picks a fixed layout for the sub-type. Each layout centres the panels in a 1280-unit
 * span with (1280 - n * Item1) / 2 and places entries at set offsets outside the panel edges. The
 * finishedMeasure flag and a few specific uid values move single entries or change their indices,
 * and sub-types without a case get an empty list.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Security.Claims;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Systems;

namespace TelriRo.Core.Support.Extensions
{
	/// <summary>
	/// This extension class provides some
	/// shared extension methods
	/// for the functions we expect to see
	/// reflected by all the projects in the workspace
	/// </summary>
	public static partial class Extensions
	{

		/// <summary>
		/// Returns a new list on every call, and nothing is stored between calls. Item1 only ever
		/// feeds horizontal values (X, XBar) and Item2 vertical ones (Y, YBar), with one exception
		/// in OneDoorOneFixedTop. The uid argument only matters where it is compared with 18, 27,
		/// 34, 56 or 70 in a specific case. Each case reads measures at fixed positions, so the
		/// canvas list must have enough entries for the sub-type: one for OneDoor, up to five for
		/// TwoDoorThreeFixed. With fewer, the indexer throws ArgumentOutOfRangeException.
		/// </summary>
		public static List<SystemMeasure> MeasureLabels(this SystemSubType systemSubType, int uid, bool finishedMeasure)
		{
			// Built once, before the switch, so CanvasCtx and Dimensions run for every sub-type,
			// including those that reach the default branch. Position k in this list is panel k
			// from the left (or the extra top panel in the "Top" and "Three" layouts), and the
			// multi-panel cases rely on that order when they add k * Item1 to the shared origin.
			var measures = systemSubType.CanvasCtx().Select(canvas => canvas.Dimensions()).ToList();

			// Never reassigned, so every "reverseDir ? (swap ? a : b) : c" below takes the middle
			// branch. With swap also false, the label X offset always works out to +37 and the bar
			// offset to +13. That puts the bar 24 units left of its label, just to the right of
			// the panel seam the term is added to.
			var reverseDir = true;
			// Stays false, so the swap alternatives (Item1 - 37, Item1 - 61, and 10 in one YBar)
			// are never chosen. In the TwoDoorTwoFixed90 YBar term, reverseDir being true gives
			// -19.8 before swap is even read.
			var swap = false;

			// Every case returns from inside its own block, so no case falls through to another.
			// The order of entries in each returned list is the order they are written here, which
			// is not the order of their Index values.
			switch (systemSubType)
			{
				// A single panel with one entry per side: top and bottom entries are horizontal on
				// canvas 37, left and right are rotated 90 degrees on canvas 38. Labels sit 34
				// units outside the edge. Bars sit 58 units outside on the top and left, and 10
				// units past the far edge on the bottom and right. Only measures[0] is read, and
				// finishedMeasure and uid have no effect.
				case SystemSubType.OneDoor:
					{
						// Example with measures[0] = (600, 800): origin x = (1280 - 600) / 2 = 340
						// and origin y = (1280 - 800) / 2 = 240. The top entry is X = 340 + 300 =
						// 640, Y = 240 - 34 = 206, XBar = 340, YBar = 182. The bottom entry is Y =
						// 240 + 800 + 34 = 1074 with YBar = 1050. The left entry is X = 306, Y =
						// 640, XBar = 282, YBar = 240. The right entry is X = 340 + 600 + 34 = 974
						// with XBar = 950.
						return new List<SystemMeasure>
						{
							 new SystemMeasure
							 {
								  // Top entry, and the only one here with NullIndex 0. Its X is
								  // the horizontal centre of the panel, and XBar/YBar give the
								  // panel's left edge raised 58 above its top.
								  Index = 2, NullIndex = 0, Radians = 0.Radians(),
								  X = ((1280 - measures[0].Item1) / 2d) + measures[0].Item1 / 2d,
								  Y = ((1280 - measures[0].Item2) / 2d) + -34,
								  Canvas = 37, XBar = (1280 - measures[0].Item1) / 2d,
								  YBar = (1280 - measures[0].Item2) / 2d + -58
							 },
							 new SystemMeasure
							 {
								  Index = 0,
								  Radians = 0.Radians(),
								  X = ((1280 - measures[0].Item1) / 2d) + measures[0].Item1 / 2d,
								  Y = ((1280 - measures[0].Item2) / 2d) + measures[0].Item2 + 34,
								  Canvas = 37,
								  XBar = (1280 - measures[0].Item1) / 2d,
								  YBar = ((1280 - measures[0].Item2) / 2d) + measures[0].Item2 + 10
							 },
							 new SystemMeasure
							 {
								  Index = 1, Radians = 90.Radians(),
								  X = ((1280 - measures[0].Item1) / 2d) + -34,
								  Y = ((1280 - measures[0].Item2) / 2d) + measures[0].Item2 / 2d,
								  Canvas = 38, XBar = ((1280 - measures[0].Item1) / 2d) + -58,
								  YBar = (1280 - measures[0].Item2) / 2d
							 },
							 new SystemMeasure
							 {
								  Index = 3, NullIndex = 1, Radians = 90.Radians(),
								  X = ((1280 - measures[0].Item1) / 2d) + measures[0].Item1 + 34,
								  Y = ((1280 - measures[0].Item2) / 2d) + measures[0].Item2 / 2d, Canvas = 38,
								  XBar = ((1280 - measures[0].Item1) / 2d) + measures[0].Item1 + 10,
								  YBar = (1280 - measures[0].Item2) / 2d
							 }
						};
					}
				// Two side-by-side panels. The outer verticals use twice measures[0].Item1 as the
				// total width, and the two horizontal entries read measures[1], so at least two
				// canvases are required. The finishedMeasure flag decides whether both horizontals
				// sit below the panels or one of them moves above onto canvas 45. uid 34 and 70
				// shift the last entry's unfinished position.
				case SystemSubType.OneDoorOneFixed:
					{
						// Filled with Add calls rather than an initializer. The call order fixes
						// the result as Index 3, 1, 0, then 2.
						var measuresList = new List<SystemMeasure>();
						// Left outer edge of the two-panel span. With measures[0].Item1 = 400 the
						// span is 800, the origin is (1280 - 800) / 2 = 240, X = 240 - 34 = 206
						// and XBar = 240 - 58 = 182. Y is the mid-height of the first panel.
						measuresList.Add(
							 new SystemMeasure
							 {
								  Index = 3,
								  NullIndex = 1,
								  Radians = 90.Radians(),
								  X = ((1280 - (measures[0].Item1 * 2)) / 2d) + -34,
								  Y = ((1280 - measures[0].Item2) / 2d) + measures[0].Item2 / 2d,
								  Canvas = 38, XBar = ((1280 - (measures[0].Item1 * 2)) / 2d) + -58,
								  YBar = (1280 - measures[0].Item2) / 2d
							 });
						// Right outer edge, mirroring the left one. With the same width 400 it
						// gives X = 240 + 800 + 34 = 1074 and XBar = 240 + 800 + 10 = 1050. It
						// also carries NullIndex 1.
						measuresList.Add(
							 new SystemMeasure
							 {
								  Index = 1,
								  NullIndex = 1,
								  Radians = 90.Radians(),
								  X = ((1280 - (measures[0].Item1 * 2)) / 2d) + (measures[0].Item1 * 2) + 34,
								  Y = ((1280 - measures[0].Item2) / 2d) + measures[0].Item2 / 2d,
								  Canvas = 38, XBar = ((1280 - (measures[0].Item1 * 2)) / 2d) + (measures[0].Item1 * 2) + 10,
								  YBar = (1280 - measures[0].Item2) / 2d
							 });
						// Index 0. When finished, it sits under the second panel's centre: with
						// both widths 400, X = 240 + 400 + 200 = 840 and Y = top +
						// measures[0].Item2 + 34. When unfinished, it goes above the span on
						// canvas 45: X = (1280 - 400) / 2 + 270 = 710, XBar = 440 - 260 = 180, and
						// YBar is 60 above the second panel's top.
						measuresList.Add(
							 new SystemMeasure
							 {
								  Index = 0,
								  Radians = 0.Radians(),
								  X = finishedMeasure
										? (((1280 - (measures[1].Item1 * 2)) / 2d) + measures[0].Item1 + measures[1].Item1 / 2d)
										: ((1280 - measures[1].Item1) / 2d) + 270,
								  Y = finishedMeasure
										? ((1280 - measures[1].Item2) / 2d) + measures[0].Item2 + 34
										: ((1280 - measures[1].Item2) / 2d) - 34,
								  Canvas = finishedMeasure ? 37 : 45,
								  XBar = finishedMeasure ? ((1280 - (measures[1].Item1 * 2)) / 2d) + measures[0].Item1 : ((1280 - measures[1].Item1) / 2d) - 260,
								  YBar = finishedMeasure ? ((1280 - measures[1].Item2) / 2d) + measures[0].Item2 + 10 : ((1280 - measures[1].Item2) / 2d) - 60
							 }
						);
						// Index 2, held in its own variable before being appended. When finished,
						// it centres under the first panel: (1280 - 800) / 2 + 200 = 440 for width
						// 400. When unfinished and uid is 34 or 70, X = (1280 - 800) + 400 + 200 -
						// 120 = 960 with the bar starting at 680. For other uids, X = 240 + 250 =
						// 490. YBar ignores finishedMeasure and always uses the second panel's
						// height plus 10.
						var displacementMeasure = new SystemMeasure
						{
							 Index = 2,
							 Radians = 0.Radians(),
							 X = finishedMeasure
									? ((1280 - (measures[1].Item1 * 2)) / 2d) + measures[1].Item1 / 2d
									: ((uid == 34 || uid == 70) ? ((1280 - (measures[1].Item1 * 2)) + measures[1].Item1) + measures[1].Item1 / 2 - 120 : ((1280 - (measures[1].Item1 * 2)) / 2d) + 250),
							 Y = finishedMeasure
									? ((1280 - measures[1].Item2) / 2d) + measures[0].Item2 + 34
									: ((1280 - measures[1].Item2) / 2d) + measures[1].Item2 + 34,
							 Canvas = 37,
							 XBar = finishedMeasure ? ((1280 - (measures[1].Item1 * 2)) / 2d) : ((uid == 34 || uid == 70) ? ((1280 - (measures[1].Item1 * 2)) + measures[1].Item1) - 120 : ((1280 - (measures[1].Item1 * 2)) / 2d)),
							 YBar = ((1280 - measures[1].Item2) / 2d) + measures[1].Item2 + 10
						};
						// Appended last, so the displacement entry is the fourth element of the
						// result.
						measuresList.Add(displacementMeasure);

						// Always four entries here, with Index values 0 to 3 each used once.
						return measuresList;
					}
				// Three equal-width panels centred with (1280 - 3 * Item1) / 2, reading
				// measures[0] to measures[2], so three canvases are required. There are six
				// entries: outer verticals, a vertical at the first seam, and three horizontals.
				// uid 56 moves the Index values 2, 3 and 4 between the first, second and fifth
				// entries, while 0, 1 and 5 stay put.
				case SystemSubType.OneDoorTwoFixed:
					{
						// Example with every canvas at (300, 800): origin x = (1280 - 900) / 2 =
						// 190 and origin y = 240. The left vertical lands at X = 156, XBar = 132,
						// Y = 640. The seam vertical lands at X = 190 + 300 + 37 = 527 and XBar =
						// 503.
						var measuresList = new List<SystemMeasure>
						{
							 new SystemMeasure
							 {
								  // For uid 56 the indices run 4, 3, 0, 1, 2, 5 down the list; for
								  // any other uid they run 3, 2, 0, 1, 4, 5. Either way every
								  // value from 0 to 5 appears once. In the unfinished layout, the
								  // second entry's XBar has three forms: uid 56 keeps the origin,
								  // uid 27 uses origin + Item1, and others use (1280 - 3 * Item1)
								  // * 2 + 35, which is 795 for width 300.
								  Index = uid == 56 ? 4 : 3,
								  NullIndex = 1,
								  Radians = 90.Radians(),
								  X = ((1280 - (measures[0].Item1 * 3)) / 2d) + -34,
								  Y = ((1280 - measures[0].Item2) / 2d) + measures[0].Item2 / 2d,
								  Canvas = 40, XBar = ((1280 - (measures[0].Item1 * 3)) / 2d) + -58,
								  YBar = (1280 - measures[0].Item2) / 2d
							 },
							 new SystemMeasure
							 {
								  Index = uid == 56 ? 3 : 2,
								  Radians = 0.Radians(),
								  X = finishedMeasure
										? ((1280 - (measures[0].Item1 * 3)) / 2d) + measures[0].Item1 / 2d
										: uid == 56
											 ? ((1280 - (measures[0].Item1 * 3)) / 2d) + measures[0].Item1 / 2d
											 : ((1280 - (measures[0].Item1 * 3)) / 2d) + (measures[0].Item1 * 2) - 150,
								  Y = finishedMeasure
										? ((1280 - measures[0].Item2) / 2d) + measures[0].Item2 + 34
										: ((1280 - measures[0].Item2) / 2d) + -34,
								  Canvas = 39,
								  XBar = finishedMeasure
										? ((1280 - (measures[0].Item1 * 3)) / 2d)
										: uid == 56
											 ? ((1280 - (measures[0].Item1 * 3)) / 2d)
											 : uid == 27
												  ? ((1280 - (measures[0].Item1 * 3)) / 2d) + measures[0].Item1
												  : ((1280 - (measures[0].Item1 * 3)) * 2) + 35,
								  YBar = finishedMeasure
										? ((1280 - measures[0].Item2) / 2d) + measures[0].Item2 + 10
										: ((1280 - measures[0].Item2) / 2d) + -58
							 },
							 new SystemMeasure
							 {
								  Index = 0, Radians = 0.Radians(),
								  X = ((1280 - (measures[1].Item1 * 3)) / 2d) + (measures[1].Item1) + measures[1].Item1 / 2d,
								  Y = ((1280 - measures[1].Item2) / 2d) + measures[1].Item2 + 34,
								  Canvas = finishedMeasure ? 39 : 48,
								  XBar = finishedMeasure
										? ((1280 - (measures[0].Item1 * 3)) / 2d) + measures[1].Item1
										: ((1280 - (measures[0].Item1 * 3)) / 2d),
								  YBar = ((1280 - measures[0].Item2) / 2d) + measures[0].Item2 + 10
							 },
							 new SystemMeasure
							 {
								  Index = 1,
								  Radians = 90.Radians(),
								  X = ((1280 - (measures[1].Item1 * 3)) / 2d) + (measures[1].Item1) +
										(reverseDir
											 ? (swap ? measures[1].Item1 * 1 + -37 : 37)
											 : measures[1].Item1 / 2d),
								  Y = ((1280 - measures[1].Item2) / 2d) + measures[1].Item2 / 2d,
								  Canvas = 40,
								  XBar = ((1280 - (measures[1].Item1 * 3)) / 2d) + (measures[1].Item1) +
										(reverseDir
											 ? swap ? measures[1].Item1 * 1 + -61 : 13
											 : measures[1].Item1 / 2d - 24),
								  YBar = ((1280 - measures[1].Item2) / 2d)
							 },
							 new SystemMeasure
							 {
								  Index = finishedMeasure
										? uid == 56 ? 2 : 4
										: uid == 56 ? 2 : 4,
								  NullIndex = 2,
								  Radians = 0.Radians(),
								  X = finishedMeasure
										? ((1280 - (measures[2].Item1 * 3)) / 2d) + (measures[2].Item1 * 2) + measures[2].Item1 / 2d
										: uid == 56
											 ? ((1280 - (measures[1].Item1 * 3)) / 2d) + (measures[1].Item1) + measures[1].Item1 / 2d
											 : ((1280 - (measures[2].Item1 * 3)) / 2d) + (measures[2].Item1 * 2) + 150,
								  Y = finishedMeasure
										? ((1280 - measures[2].Item2) / 2d) + measures[2].Item2 + 34
										: ((1280 - measures[0].Item2) / 2d) + -34,
								  Canvas = 39,
								  XBar = finishedMeasure
										? ((1280 - (measures[2].Item1 * 3)) / 2d) + (measures[1].Item1 * 2)
										: ((1280 - (measures[2].Item1 * 3)) / 2d) + ((measures[1].Item1 / 2d) * 2),
								  YBar = finishedMeasure
										? ((1280 - measures[2].Item2) / 2d) + measures[2].Item2 + 10
										: ((1280 - measures[0].Item2) / 2d) + -58
							 },
							 new SystemMeasure
							 {
								  Index = 5, NullIndex = 1, Radians = 90.Radians(),
								  X = ((1280 - (measures[2].Item1 * 3)) / 2d) + (measures[2].Item1 * 3) + 34,
								  Y = ((1280 - measures[2].Item2) / 2d) + measures[2].Item2 / 2d, Canvas = 40,
								  XBar = ((1280 - (measures[2].Item1 * 3)) / 2d) + (measures[2].Item1 * 3) + 10,
								  YBar = ((1280 - measures[2].Item2) / 2d)
							 }
						};

						// Six entries, whatever the flag or uid. The fifth entry's Index depends
						// only on uid, because both sides of its finishedMeasure test are the same
						// expression.
						return measuresList;
					}
				// Three panels laid out like OneDoorTwoFixed, but the outer panels' side entries
				// are shifted 54.5 up, and two horizontal entries can be rotated by 20 or -20
				// degrees onto canvases 41 and 42. Three canvases are required. The
				// finishedMeasure flag changes the Index, rotation and canvas of several entries,
				// not only their positions.
				case SystemSubType.OneDoorTwoFixed135:
					{
						// Down the list, Index reads 3, 2, 0, 1, 4, 5 when finishedMeasure is true
						// and 3, 1, 0, 3, 2, 4 when it is false, so in the unfinished layout the
						// first and fourth entries share Index 3.
						return new List<SystemMeasure>
						{
							 new SystemMeasure
							 {
								  // Left vertical of the raised first panel. With measures[0] =
								  // (300, 800), X = 190 - 34 = 156, Y = 240 - 54.5 + 400 = 585.5,
								  // XBar = 132 and YBar = 240 - 54.5 = 185.5.
								  Index = 3, Radians = (90).Radians(),
								  X = ((1280 - (measures[0].Item1 * 3)) / 2d) + -34,
								  Y = ((1280 - measures[0].Item2) / 2d) + -54.5 + measures[0].Item2 / 2d,
								  Canvas = 40, XBar = ((1280 - (measures[0].Item1 * 3)) / 2d) + -58,
								  YBar = ((1280 - measures[0].Item2) / 2d) - 54.5
							 },
							 new SystemMeasure
							 {
								  Index =  (finishedMeasure ? 2 : 1), Radians = (finishedMeasure ? ((20).Radians()) : ((0).Radians())),
								  X = (finishedMeasure ? ((1280 - (measures[0].Item1 * 3)) / 2d + (measures[0].Item1 / 2d) - 5) : ((1280 - (measures[0].Item1 * 3)) / 2d + 450)),
								  Y = (finishedMeasure ? ((1280 - measures[0].Item2) / 2d) + measures[0].Item2 + 34 : ((1280 - measures[0].Item2) / 2d) + (measures[0].Item2) - 760 + -34),
								  Canvas = (finishedMeasure ? 41 : 39),
								  XBar = (finishedMeasure ? ((1280 - (measures[0].Item1 * 3)) / 2d) : ((1280 - (measures[0].Item1 * 3)) / 2d) + 300),
								  YBar = (finishedMeasure ? (1280d - measures[0].Item2) / 2 + (measures[0].Item2) - 49 + 10d : ((1280 - measures[0].Item2) / 2d) + (measures[0].Item2) - 760 + -58)
							 },
							 new SystemMeasure
							 {
								  Index = 0, Radians = (finishedMeasure ? (0).Radians() : ((20).Radians())),
								  X = ( finishedMeasure ? ((1280d - (measures[1].Item1 * 3)) / 2d) + (measures[1].Item1) + measures[1].Item1 / 2d : ((1280 - (measures[1].Item1 * 3)) / 2d) + 150),
								  Y = ( finishedMeasure ? ((1280d - measures[1].Item2) / 2d) + 54.5 + measures[2].Item2 + 34 : ((1280 - measures[0].Item2) / 2d) + (measures[0].Item2) - 850),
								  Canvas = (finishedMeasure ? 39 : 41),
								  XBar = finishedMeasure ? ((1280 - (measures[1].Item1 * 3)) / 2d) + (measures[1].Item1) : ((1280 - (measures[1].Item1 * 3)) / 2d),
								  YBar = ( finishedMeasure ? ((1280d - measures[1].Item2) / 2d) + 54.5 + measures[2].Item2 + 10 : ((1280 - measures[0].Item2) / 2d) + (measures[0].Item2) - 925)
							 },
							 new SystemMeasure
							 {
								  Index = (finishedMeasure ? 1 : 3), Radians = (90).Radians(),
								  X = ((1280 - (measures[1].Item1 * 3)) / 2d) + (measures[1].Item1) +
										(reverseDir
											 ? (swap ? measures[1].Item1 * 1 + -37 : 37)
											 : (measures[1].Item1 / 2d)),
								  Y = ((1280 - measures[1].Item2) / 2d) + 54.5 + measures[1].Item2 / 2d,
								  Canvas = 40,
								  XBar = ((1280 - (measures[1].Item1 * 3)) / 2d) + (measures[1].Item1) +
										(reverseDir
											 ? (swap ? measures[1].Item1 * 1 + -61 : 13)
											 : (measures[1].Item1 / 2d - 24)),
								  YBar = ((1280 - measures[1].Item2) / 2d) + 54.5
							 },
							 new SystemMeasure
							 {
								  Index =  (finishedMeasure ? 4 : 2), Radians = (-20).Radians(),
								  X = ((1280 - (measures[2].Item1 * 3)) / 2d) + (measures[2].Item1 * 2) + (measures[2].Item1 / 2d) + 5,
								  Y = finishedMeasure
										? ((1280 - measures[2].Item2) / 2d) + (-54.5 + (measures[2].Item2)) + 34 + 54.5
										: ((1280 - measures[2].Item2) / 2d) + -34,
								  Canvas = 42,
								  XBar = (1280 - (measures[2].Item1 * 3)) / 2d + (measures[2].Item1) * 2,
								  YBar = finishedMeasure
										? ((1280 - measures[2].Item2) / 2d) + (measures[2].Item2) - 49 + 10
										: ((1280 - measures[2].Item2) / 2d) - 307.5 + -58 + 260
							 },
							 new SystemMeasure
							 {
								  Index = (finishedMeasure ? 5 : 4), NullIndex = 1, Radians = (90).Radians(),
								  X = ((1280 - (measures[2].Item1 * 3)) / 2d) + (measures[2].Item1) * 3 + 34,
								  Y = ((1280 - measures[2].Item2) / 2d) + measures[2].Item2 / 2d - (54.5),
								  Canvas = 40, XBar = ((1280 - (measures[2].Item1 * 3)) / 2d) + (measures[2].Item1) * 3 + 10,
								  YBar = ((1280 - measures[2].Item2) / 2d) - (54.5)
							 }
						};
					}
				// Three panels where the first panel's entries are shifted 54.5 down and the right
				// panel's vertical is shifted 54.5 up. One entry is always rotated -20 degrees on
				// canvas 42. Three canvases are required. In the unfinished layout, uid 18 keeps
				// the second entry centred under the first panel, while other uids move it using a
				// 1240 base instead of 1280.
				case SystemSubType.OneDoorTwoFixed90:
					{
						// Down the list, Index reads 1, 2, 0, 4, 3, 5 regardless of
						// finishedMeasure or uid, and only positions and one canvas number change.
						return new List<SystemMeasure>
						{
							 new SystemMeasure
							 {
								  // With measures[0] = (300, 800): X = 190 - 34 = 156, Y = 240 +
								  // 54.5 + 400 = 694.5, XBar = 132, YBar = 294.5. For the next
								  // entry, unfinished and uid not 18, X = (1240 - 900) + 300 = 640
								  // and XBar = 340 + 150 = 490.
								  Index = 1, Radians = (90).Radians(),
								  X = ((1280 - (measures[0].Item1) * 3) / 2d) + -34,
								  Y = ((1280 - (measures[0].Item2) ) / 2d) + (54.5) + (measures[0].Item2) / 2d,
								  Canvas = 40, XBar = ((1280 - ((measures[0].Item1) * 3)) / 2d) + -58,
								  YBar = ((1280 - (measures[0].Item2) ) / 2d) + (54.5)
							 },
							 new SystemMeasure
							 {
								  Index = 2, Radians = (0).Radians(),
								  X = (finishedMeasure
										 ? ((1280 - (measures[0].Item1) * 3) / 2d) + measures[0].Item1 / 2d
										 : (
											  uid == 18 ?
													(1280 - (measures[0].Item1) * 3) / 2d + measures[0].Item1 / 2d :
													((1240 - (measures[0].Item1) * 3) + measures[0].Item1)
										 )
									),
								  Y = ((1280 - (measures[0].Item2) ) / 2d) + (54.5) + (measures[0].Item2) + 34,
								  Canvas = 39,
								  XBar = (finishedMeasure
										? ((1280 - (measures[0].Item1) * 3) / 2d)
										: (
											  uid == 18 ?
													(1280 - (measures[0].Item1) * 3) / 2d :
													((1240 - (measures[0].Item1) * 3) + measures[0].Item1 / 2))
									),
								  YBar = ((1280 - (measures[0].Item2) ) / 2d) + (54.5) + measures[0].Item2 + 10
							 },
							 new SystemMeasure
							 {
								  Index = 0, Radians = (0).Radians(),
								  X = (finishedMeasure
										 ? ((1280 - (measures[1].Item1) * 3) / 2d) + measures[1].Item1 + measures[1].Item1 / 2d : ((1280 - (measures[1].Item1) * 3) / 2d) + measures[1].Item1),
								  Y = (finishedMeasure
										 ? ((1280 - (measures[1].Item2) ) / 2d) + 54.5 + (measures[1].Item2) + 34
										 : ((1280 - (measures[1].Item2) ) / 2d) + 60 + -34),
								  Canvas = (finishedMeasure ? 39 : 47),
								  XBar = (finishedMeasure
										? ((1280 - (measures[1].Item1) * 3) / 2d) + measures[1].Item1
										: (1120 - (measures[1].Item1) * 3) - 40),
								  YBar = (finishedMeasure
										? ((1280 - (measures[1].Item2) ) / 2d) + 54.5 + measures[1].Item2 + 10
										: ((1280 - (measures[1].Item2) ) / 2d) + 60 + -58)
							 },
							 new SystemMeasure
							 {
								  Index = 4, NullIndex = 1, Radians = (90).Radians(),
								  X = ((1280 - (measures[1].Item1) * 3) / 2d) + measures[1].Item1 +
										(reverseDir
											 ? (swap ? measures[1].Item1 * 1 + -37 : 37)
											 : (measures[1].Item1 / 2d)),
								  Y = ((1280 - (measures[1].Item2) ) / 2d) + 54.5 +
										measures[1].Item2 / 2d,
								  Canvas = 40,
								  XBar = ((1280 - (measures[1].Item1) * 3) / 2d) + measures[1].Item1 +
										(reverseDir
											 ? (swap ? measures[1].Item1 * 1 + -61 : 13)
											 : (measures[1].Item1 / 2d - 24)),
								  YBar = ((1280 - (measures[1].Item2) ) / 2d) +
										54.5
							 },
							 new SystemMeasure
							 {
								  Index = 3, Radians = (-20).Radians(),
								  X = ((1280 - (measures[2].Item1) * 3) / 2d) + (measures[2].Item1) * 2 +
										(measures[2].Item1) / 2d + 5,
								  Y = (finishedMeasure
										 ? ((1280 - (measures[2].Item2) ) / 2d) + (measures[2].Item2 + 34)
										 : ((1280 - (measures[2].Item2) ) / 2d) - 300 +
											  (measures[2].Item1) + -34),
								  Canvas = 42,
								  XBar = ((1280 - (measures[2].Item1) * 3) / 2d) + (measures[2].Item1) * 2,
								  YBar = (finishedMeasure
										? (1280 - (measures[2].Item2) ) / 2d + (measures[2].Item2) - 48.5 + 10
										: ((1280 - (measures[2].Item2) ) / 2d) - 50 +
											 -58)
							 },
							 new SystemMeasure
							 {
								  Index = 5, NullIndex = 1, Radians = (90).Radians(),
								  X = ((1280 - (measures[2].Item1) * 3) / 2d) + (measures[2].Item1) * 3 + 34,
								  Y = ((1280 - (measures[2].Item2) ) / 2d) + (measures[2].Item2) / 2d -
										(54.5),
								  Canvas = 40,
								  XBar = ((1280 - (measures[2].Item1) * 3) / 2d) + (measures[2].Item1) * 3 + 10,
								  YBar = ((1280 - (measures[2].Item2) ) / 2d) -
										(54.5)
							 }
						};
					}
				// Three panels in a row from measures[0] to measures[2], plus a fourth size,
				// measures[3], whose entries sit 307.5 above the row. The middle panel's entries
				// are shifted 100 down. Four canvases are required. Eight entries come back, with
				// Index values 0 to 7 each used once, and the seam verticals use the constant +37
				// / +13 offsets.
				case SystemSubType.OneDoorThreeFixed:
					{
						// When finishedMeasure is false, the entries with Index 0 and 5 leave the
						// bottom of their panels and take the raised band of the fourth size.
						// Their Y becomes (1280 - measures[3].Item2) / 2 - 307.5 - 34, which is
						// 240 - 341.5 = -101.5 for height 800. The entry with Index 2 switches to
						// canvas 48.
						return new List<SystemMeasure>
						{
							 new SystemMeasure
							 {
								  // Left vertical of the first panel. With (300, 800): X = 156, Y
								  // = 640, XBar = 132, YBar = 240.
								  Index = 1, Radians = (90).Radians(),
								  X = ((1280 - measures[0].Item1 * 3) / 2d) + -34,
								  Y = ((1280 - measures[0].Item2) / 2d) + measures[0].Item2 / 2d,
								  Canvas = 40, XBar = ((1280 - measures[0].Item1 * 3) / 2d) + -58,
								  YBar = ((1280 - measures[0].Item2) / 2d)
							 },
							 new SystemMeasure
							 {
								  Index = 0, Radians = (0).Radians(),
								  X = ((1280 - measures[0].Item1 * 3) / 2d) + measures[0].Item1 / 2d,
								  Y = finishedMeasure
										? ((1280 - measures[0].Item2) / 2d) + measures[0].Item2 + 34
										: (1280 - measures[3].Item2) / 2d - 307.5 + -34,
								  Canvas = 39,
								  XBar = ((1280 - measures[0].Item1 * 3) / 2d),
								  YBar = finishedMeasure
										? ((1280 - measures[0].Item2) / 2d) + measures[0].Item2 + 10
										: (1280 - measures[3].Item2) / 2d - 307.5 + -58
							 },
							 new SystemMeasure
							 {
								  Index = 2, Radians = (0).Radians(),
								  X = finishedMeasure
										? ((1280 - measures[1].Item1 * 3) / 2d) + measures[1].Item1 + measures[1].Item1 / 2d
										: ((1280 - measures[1].Item1 * 3) / 2d) + measures[1].Item1 + measures[1].Item1 / 2d,
								  Y = ((1280 - measures[1].Item2) / 2d) + measures[1].Item2 + 100 + 34,
								  Canvas = finishedMeasure ? 39 : 48,
								  XBar = finishedMeasure
										? ((1280 - measures[3].Item1 * 3) / 2d) + measures[3].Item1
										: (1280 - measures[1].Item1 * 3) - 200,
								  YBar = ((1280 - measures[1].Item2) / 2d) + measures[1].Item2 + 100 + 10
							 },
							 new SystemMeasure
							 {
								  Index = 3, Radians = (90).Radians(),
								  X = ((1280 - measures[1].Item1 * 3) / 2d) + measures[1].Item1 +
										(reverseDir
											 ? (swap ? measures[1].Item1 * 1 + -37 : 37)
											 : (measures[1].Item1 / 2d)),
								  Y = ((1280 - measures[1].Item2) / 2d) + measures[1].Item2 / 2d + 100,
								  Canvas = 43,
								  XBar = ((1280 - measures[1].Item1 * 3) / 2d) + measures[1].Item1 +
										(reverseDir
											 ? (swap ? measures[1].Item1 * 1 + -61 : 13)
											 : (measures[1].Item1 / 2d - 24)),
								  YBar = ((1280 - measures[1].Item2) / 2d) + 100
							 },
							 new SystemMeasure
							 {
								  Index = 5, Radians = (0).Radians(),
								  X = ((1280 - measures[2].Item1 * 3) / 2d) + measures[2].Item1 * 2 + measures[2].Item1 / 2d,
								  Y = finishedMeasure
										? ((1280 - measures[2].Item2) / 2d) + measures[2].Item2 + 34
										: (1280 - measures[3].Item2) / 2d - 307.5 + -34,
								  Canvas = 39,
								  XBar = ((1280 - measures[2].Item1 * 3) / 2d) + measures[2].Item1 * 2,
								  YBar = finishedMeasure
										? ((1280 - measures[2].Item2) / 2d) + measures[2].Item2 + 10
										: (1280 - measures[3].Item2) / 2d - 307.5 + -58
							 },
							 new SystemMeasure
							 {
								  Index = 4, NullIndex = 1, Radians = (90).Radians(),
								  X = ((1280 - measures[2].Item1 * 3) / 2d) + measures[2].Item1 * 3 + 34,
								  Y = ((1280 - measures[2].Item2) / 2d) + measures[2].Item2 / 2d,
								  Canvas = 40,
								  XBar = ((1280 - measures[2].Item1 * 3) / 2d) + measures[2].Item1 * 3 + 10,
								  YBar = ((1280 - measures[2].Item2) / 2d)
							 },
							 new SystemMeasure
							 {
								  Index = 6, NullIndex = 2, Radians = (0).Radians(),
								  X = ((1280 - measures[3].Item1 * 3) / 2d) + measures[3].Item1 + measures[3].Item1 / 2d,
								  Y = ((1280 - measures[3].Item2) / 2d) - 307.5 + -34,
								  Canvas = 39,
								  XBar = ((1280 - measures[3].Item1 * 3) / 2d) + measures[3].Item1,
								  YBar = ((1280 - measures[3].Item2) / 2d) - 307.5 + -58
							 },
							 new SystemMeasure
							 {
								  Index = 7, Radians = (90).Radians(),
								  X = ((1280 - measures[3].Item1 * 3) / 2d) + measures[3].Item1 +
										(reverseDir
											 ? (swap ? measures[3].Item1 * 1 + -37 : 37)
											 : (measures[3].Item1 / 2d)),
								  Y = ((1280 - measures[3].Item2) / 2d) - 307.5 + measures[3].Item2 / 2d,
								  Canvas = 44,
								  XBar = ((1280 - measures[3].Item1 * 3) / 2d) + measures[3].Item1 +
										(reverseDir
											 ? (swap ? measures[3].Item1 * 1 + -61 : 13)
											 : (measures[3].Item1 / 2d - 24)),
								  YBar = ((1280 - measures[3].Item2) / 2d) - 307.5
							 }
						};
					}
				// One lower panel from measures[0], pushed 100 down, and one upper panel from
				// measures[1], placed 200 to 400 above. Two canvases are required and four entries
				// come back, with Index 0 to 3. Only the entry with Index 2 reacts to
				// finishedMeasure.
				case SystemSubType.OneDoorOneFixedTop:
					{
						// The entry with Index 2 is horizontal above the upper panel when
						// finished, at (1280 - measures[1].Item2) / 2 - 434. When unfinished, it
						// is rotated 90 degrees on canvas 38 and its X is built from
						// measures[0].Item2 plus 290: for height 800, 240 + 290 + 400 = 930.
						return new List<SystemMeasure>
						{
							 new SystemMeasure
							 {
								  // Bottom entry of the lower panel. With (600, 800): X = 340 +
								  // 300 = 640, Y = 240 + 100 + 800 + 34 = 1174, YBar = 1150.
								  Index = 0, Radians = (0).Radians(),
								  X = ((1280 - measures[0].Item1) / 2d) + measures[0].Item1 / 2d,
								  Y = ((1280 - measures[0].Item2) / 2d) + 100 + measures[0].Item2 + 34,
								  Canvas = 37,
								  XBar = ((1280 - measures[0].Item1) / 2d),
								  YBar = ((1280 - measures[0].Item2) / 2d) + 100 + measures[0].Item2 + 10
							 },
							 new SystemMeasure
							 {
								  Index = 1, Radians = (90).Radians(),
								  X = ((1280 - measures[0].Item1) / 2d) + -34,
								  Y = ((1280 - measures[0].Item2) / 2d) + 100 + measures[0].Item2 / 2d,
								  Canvas = 40,
								  XBar = ((1280 - measures[0].Item1) / 2d) + -58,
								  YBar = ((1280 - measures[0].Item2) / 2d) + 100
							 },
							 new SystemMeasure
							 {
								  Index = 2, Radians = finishedMeasure ? (0).Radians() : (90).Radians(),
								  X = finishedMeasure
										? ((1280 - measures[1].Item1) / 2d) + measures[1].Item1 / 2d
										: ((1280 - measures[0].Item2) / 2d) + 290 + (measures[0].Item2) / 2d,
								  Y = finishedMeasure
										? ((1280 - measures[1].Item2) / 2d) - 400 + -34
										: ((1280 - measures[0].Item2) / 2d) + 20 + (measures[0].Item2) / 2d,
								  Canvas = finishedMeasure ? 37 : 38,
								  XBar = (finishedMeasure ? ((1280 - measures[1].Item1) / 2d) : ((1280 - measures[1].Item1) + 140)),
								  YBar = (finishedMeasure ? ((1280 - measures[1].Item2) / 2d) - 400 + -58 : ((1280 - measures[1].Item2) / 2d) - 340 + -58)
							 },
							 new SystemMeasure()
							 {
								  Index = 3, Radians = (90).Radians(),
								  X = ((1280 - measures[1].Item1) / 2d) + -34,
								  Y = ((1280 - measures[1].Item2) / 2d) - 200 - (measures[1].Item2) / 2d,
								  Canvas = 44,
								  XBar = ((1280 - measures[1].Item1) / 2d) + -58,
								  YBar = ((1280 - measures[1].Item2) / 2d) - (measures[1].Item2) - 200
							 }
						};
					}
				// Two lower panels side by side from measures[0] and measures[1], pushed 100 down,
				// plus a third size, measures[2], whose two entries sit 400 higher and 516 to the
				// right of its own centred origin. Three canvases are required and six entries
				// come back, with Index 0 to 5.
				case SystemSubType.TwoDoorOneFixedTop:
					{
						// In the unfinished layout, the horizontal entries with Index 0 and 2 move
						// up to (1280 - Item2) / 2 - 341.5, while their bars move only to (1280 -
						// Item2) / 2 + 127. The right vertical switches from canvas 40 to 38 and
						// loses its 100 shift.
						return new List<SystemMeasure>
						{
							 new SystemMeasure
							 {
								  // Left vertical. With measures[0] = (400, 800): X = 240 - 34 =
								  // 206, Y = 240 + 100 + 400 = 740, XBar = 182, YBar = 340.
								  Index = 1, Radians = (90).Radians(),
								  X = ((1280 - measures[0].Item1 * 2) / 2d) + -34,
								  Y = ((1280 - measures[0].Item2) / 2d) + 100 + measures[0].Item2 / 2d,
								  Canvas = 40,
								  XBar = ((1280 - measures[0].Item1 * 2) / 2d) + -58,
								  YBar = ((1280 - measures[0].Item2) / 2d) + 100
							 },
							 new SystemMeasure
							 {
								  Index = 0, Radians = (0).Radians(),
								  X = ((1280 - measures[0].Item1 * 2) / 2d) + measures[0].Item1 / 2d,
								  Y = finishedMeasure
										? ((1280 - measures[0].Item2) / 2d) + 100 + measures[0].Item2 + 34
										: ((1280 - measures[0].Item2) / 2d) - 307.5 + -34,
								  Canvas = 37,
								  XBar = ((1280 - measures[0].Item1 * 2) / 2d),
								  YBar = finishedMeasure
										? ((1280 - measures[0].Item2) / 2d) + 100 + measures[0].Item2 + 10
										: ((1280 - measures[0].Item2) / 2d) + 185 + -58
							 },
							 new SystemMeasure
							 {
								  Index = 2, Radians = (0).Radians(),
								  X = ((1280 - measures[1].Item1 * 2) / 2d) + measures[1].Item1 + measures[1].Item1 / 2d,
								  Y = finishedMeasure
										? ((1280 - measures[0].Item2) / 2d) + 100 + measures[0].Item2 + 34
										: ((1280 - measures[0].Item2) / 2d) - 307.5 + -34,
								  Canvas = 37,
								  XBar = ((1280 - measures[1].Item1 * 2) / 2d) + measures[1].Item1,
								  YBar = finishedMeasure
										? ((1280 - measures[0].Item2) / 2d) + 100 + measures[0].Item2 + 10
										:((1280 - measures[0].Item2) / 2d) + 185 + -58
							 },
							 new SystemMeasure()
							 {
								  Index = 3, Radians = (90).Radians(),
								  X = ((1280 - measures[1].Item1 * 2) / 2d) + measures[1].Item1 * 2 + 34,
								  Y = (finishedMeasure
										? (1280 - measures[1].Item2) / 2d + 100 + measures[0].Item2 / 2d
										:((1280 - measures[1].Item2) / 2d) + measures[0].Item2 / 2d),
								  Canvas = finishedMeasure ? 40 : 38,
								  XBar = ((1280 - measures[1].Item1 * 2) / 2d) + measures[1].Item1 * 2 + 10,
								  YBar = (finishedMeasure ? ((1280 - measures[1].Item2) / 2d) + 100 :((1280 - measures[1].Item2) / 2d) - 100)
							 },
							 new SystemMeasure()
							 {
								  Index = 4, Radians = (0).Radians(),
								  X = ((1280 - measures[2].Item1 * 2) / 2d) + 516 + measures[2].Item1 / 2d,
								  Y = ((1280 - measures[2].Item2) / 2d) - 400 + -34,
								  Canvas = 45,
								  XBar = ((1280 - measures[2].Item1 * 2) / 2d) + 516,
								  YBar = ((1280 - measures[2].Item2) / 2d) - 400 + -58
							 },
							 new SystemMeasure()
							 {
								  Index = 5, Radians = (90).Radians(),
								  X = ((1280 - measures[2].Item1 * 2) / 2d) + 516 + -34,
								  Y = ((1280 - measures[2].Item2) / 2d) - 400 + 100,
								  Canvas = 44,
								  XBar = ((1280 - measures[2].Item1 * 2) / 2d) + 516 + -58,
								  YBar = ((1280 - measures[2].Item2) / 2d) - 400
							 }
						};
					}
				// Two lower panels and a third size placed 408 higher. Every entry here has
				// rotation 0, including the side entries. Three canvases are required, and the
				// Index values 0 to 5 each appear once.
				case SystemSubType.OneDoorTwoFixedSmall:
					{
						// Only the entry with Index 0 depends on finishedMeasure. When unfinished,
						// it moves to canvas 45 with X = (1280 - 800) + 200 + 100 = 780 and XBar =
						// 480 - 120 = 360, for width 400.
						return new List<SystemMeasure>
						{
							 new SystemMeasure
							 {
								  // Left entry of the lower pair. With (400, 800): X = 206, Y =
								  // 240 + 100 + 400 = 740, XBar = 182, YBar = 340.
								  Index = 1, Radians = (0).Radians(),
								  X = ((1280 - measures[0].Item1 * 2) / 2d) + -34,
								  Y = ((1280 - measures[0].Item2) / 2d) + 100 + measures[0].Item2 / 2d,
								  Canvas = 40,
								  XBar = ((1280 - measures[0].Item1 * 2) / 2d) + -58,
								  YBar = ((1280 - measures[0].Item2) / 2d) + 100
							 },
							 new SystemMeasure
							 {
								  Index = 0, Radians = (0).Radians(),
								  X = (finishedMeasure
										 ? ((1280 - measures[0].Item1 * 2) / 2d) + measures[0]. Item1 / 2d
										 :((1280 - measures[0].Item1 * 2) + measures[0].Item1 / 2) + 100),
								  Y = ((1280 - measures[0].Item2) / 2d) + 100 + measures[0].Item2 + 34,
								  Canvas = finishedMeasure ? 37 : 45,
								  XBar = (finishedMeasure
										? ((1280 - measures[0].Item1 * 2) / 2d)
										:((1280 - measures[0].Item1 * 2)) - 120),
								  YBar = ((1280 - measures[0].Item2) / 2d) + 100 + measures[0].Item2 + 10
							 },
							 new SystemMeasure()
							 {
								  Index = 3, Radians = (0).Radians(),
								  X = ((1280 - measures[1].Item1 * 2) / 2d) + measures[1].Item1 * 2 + 34,
								  Y = ((1280 - measures[1].Item2) / 2d) + measures[1].Item2 / 2d,
								  Canvas = 38,
								  XBar = ((1280 - measures[1].Item1 * 2) / 2d) + measures[1].Item1 * 2 + 10,
								  YBar = ((1280 - measures[1].Item2) / 2d)
							 },
							 new SystemMeasure()
							 {
								  Index = 2, Radians = (0).Radians(),
								  X = ((1280 - measures[1].Item1 * 2) / 2d) + measures[1].Item1 + measures[1].Item1 / 2d,
								  Y = ((1280 - measures[1].Item2) / 2d) + measures[1].Item2 + 34,
								  Canvas = 37,
								  XBar = ((1280 - measures[1].Item1 * 2) / 2d) + measures[1].Item1,
								  YBar = ((1280 - measures[1].Item2) / 2d) + measures[1].Item2 + 10
							 },
							 new SystemMeasure()
							 {
								  Index = 5, Radians = (0).Radians(),
								  X = ((1280 - measures[2].Item1 * 2) / 2d) + -34,
								  Y = ((1280 - measures[2].Item2)) / 2d - 408d + measures[2].Item2 / 2d,
								  Canvas = 44,
								  XBar = ((1280 - measures[2].Item1 * 2)) / 2d + -58,
								  YBar = ((1280 - measures[2].Item2)) / 2d - 408
							 },
							 new SystemMeasure()
							 {
								  Index = 4, Radians = (0).Radians(),
								  X = ((1280 - measures[2].Item1 * 2)) / 2d + measures[2].Item1 / 2d,
								  Y = ((1280 - measures[2].Item2)) / 2d - 408 + -34,
								  Canvas = 37,
								  XBar = ((1280 - measures[2].Item1 * 2)) / 2d,
								  YBar = ((1280 - measures[2].Item2)) / 2d - 408 + -58
							 },
						};
					}
				// Two equal panels with outer verticals and one horizontal below each panel. Two
				// canvases are required and four entries come back, with Index 0 to 3. When
				// unfinished, the second horizontal moves from its panel's centre to the seam and
				// switches to canvas 45.
				case SystemSubType.TwoDoor:
					{
						// Several Y values for the second panel add measures[0].Item2 rather than
						// measures[1].Item2, so both bottom entries line up with the first panel's
						// height.
						return new List<SystemMeasure>
						{
							 new SystemMeasure
							 {
								  // Left vertical. With (400, 800): X = 240 - 34 = 206, Y = 640,
								  // XBar = 182, YBar = 240.
								  Index = 1, Radians = (90).Radians(),
								  X = ((1280 - measures[0].Item1 * 2) / 2d) + -34,
								  Y = ((1280 - measures[0].Item2) / 2d) + measures[0].Item2 / 2d,
								  Canvas = 38,
								  XBar = ((1280 - measures[0].Item1 * 2) / 2d) + -58,
								  YBar = ((1280 - measures[0].Item2) / 2d)
							 },
							 new SystemMeasure
							 {
								  Index = 0, Radians = (0).Radians(),
								  X = ((1280 - measures[0].Item1 * 2) / 2d) + measures[0].Item1 / 2d,
								  Y = ((1280 - measures[0].Item2) / 2d) + measures[0].Item2 + 34,
								  Canvas = 37,
								  XBar = ((1280 - measures[0].Item1 * 2) / 2d),
								  YBar = ((1280 - measures[0].Item2) / 2d) + measures[0].Item2 + 10
							 },
							 new SystemMeasure
							 {
								  Index = 2, Radians = (0).Radians(),
								  X = finishedMeasure
										? ((1280 - measures[1].Item1 * 2) / 2d) + measures[1].Item1 + measures[1].Item1 / 2d
										: ((1280 - measures[1].Item1 * 2) / 2d) + measures[1].Item1,
								  Y = ((1280 - measures[1].Item2) / 2d) + measures[0].Item2 + 34,
								  Canvas = finishedMeasure ? 37 : 45,
								  XBar = finishedMeasure
										? ((1280 - measures[1].Item1 * 2) / 2d) + measures[1].Item1
										: ((1280 - measures[1].Item1 * 2) / 2d),
								  YBar = ((1280 - measures[1].Item2) / 2d) + measures[0].Item2 + 10
							 },
							 new SystemMeasure()
							 {
								  Index = 3, Radians = (90).Radians(),
								  X = ((1280 - measures[1].Item1 * 2) / 2d) + measures[1].Item1 * 2 + 34,
								  Y = ((1280 - measures[1].Item2) / 2d) + measures[0].Item2 / 2d,
								  Canvas = 38,
								  XBar = ((1280 - measures[1].Item1 * 2) / 2d) + measures[1].Item1 * 2 + 10,
								  YBar = ((1280 - measures[1].Item2) / 2d)
							 }
						};
					}
				// Four equal panels from measures[0] to measures[3]. Labels are centred in 1280,
				// but every bar point is centred in 1380, so XBar and YBar run 50 units further
				// right and down than a 1280 origin would give. The side panels are shifted 109
				// vertically, and two entries are rotated -20 degrees. Four canvases are required.
				case SystemSubType.TwoDoorTwoFixed90:
					{
						// Down the list, Index reads 1, 0, 2, 3, 4, 5, 6, 7 when finished and 1,
						// 2, 0, 6, 4, 3, 5, 7 when unfinished. Both are the full set 0 to 7, so
						// only which entry carries which number changes.
						return new List<SystemMeasure>
						{
							 new SystemMeasure
							 {
								  // With measures[0] = (250, 800): X = (1280 - 1000) / 2 - 34 =
								  // 106 and Y = 240 + 109 + 400 = 749. For the bar, XBar = (1380 -
								  // 1000) / 2 - 58 = 132 and YBar = (1380 - 800) / 2 + 109 = 399.
								  Index = 1, Radians = (90).Radians(),
								  X = ((1280 - measures[0].Item1 * 4) / 2d) + -34,
								  Y = ((1280 - measures[0].Item2) / 2d) + 109d + measures[0].Item2 / 2d,
								  Canvas = 40,
								  XBar = ((1380 - measures[0].Item1 * 4) / 2d) + -58,
								  YBar = ((1380 - measures[0].Item2) / 2d) + 109d
							 },
							 new SystemMeasure
							 {
								  Index = finishedMeasure ? 0 : 2, Radians = (0).Radians(),
								  X = finishedMeasure
										? ((1280 - measures[0].Item1 * 4) / 2d) + measures[0].Item1 / 2d
										:((1280 - measures[0].Item1 * 4) / 2d) + measures[0].Item1 * 3 / 2d,
								  Y = ((1280 - measures[0].Item2) / 2d) + 109d + measures[0].Item2 + 34,
								  Canvas = finishedMeasure ? 39 : 47,
								  XBar = finishedMeasure
										? ((1380 - measures[0].Item1 * 4) / 2d)
										:((1380 - measures[0].Item1 * 4)) - 90,
								  YBar = finishedMeasure
										? ((1380 - measures[0].Item2) / 2d) + 109d + measures[0].Item2 + 10
										:((1380 - measures[0].Item2) / 2d) + 54.5
							 },
							 new SystemMeasure()
							 {
								  Index = finishedMeasure ? 2 : 0, Radians = (0).Radians(),
								  X = finishedMeasure
										? ((1280 - measures[1].Item1 * 4) / 2d) + measures[1].Item1 + measures[1].Item1 / 2d
										: ((1280 - measures[1].Item1 * 4) / 2d) + measures[1].Item1,
								  Y = finishedMeasure
										? ((1280 - measures[1].Item2) / 2d) + 109d + measures[1].Item2 + 34
										:((1280 - measures[1].Item2) / 2d) + 110 + -34,
								  Canvas = 39,
								  XBar = ((1380 - measures[1].Item1 * 4) / 2d) + measures[1].Item1,
								  YBar = ((1380 - measures[1].Item2) / 2d) + 109 + measures[1].Item2 + 10
							 },
							 new SystemMeasure
							 {
								  Index = finishedMeasure ? 3 : 6, NullIndex = 1, Radians = (90).Radians(),
								  X = ((1280 - measures[1].Item1 * 4) / 2d) + measures[1].Item1 +
										(reverseDir
											 ? (swap ? measures[1].Item1 * 1 + -37 : 37)
											 : measures[1].Item1 / 2d),
								  Y = ((1280 - measures[1].Item2) / 2d) + 109d + measures[1].Item2 / 2d,
								  Canvas = 40,
								  XBar = ((1380 - measures[1].Item1 * 4) / 2d) + measures[1].Item1 +
										(reverseDir
											 ? (swap ? measures[1].Item1 * 1 + -61 : 13)
											 : (measures[1].Item1 / 2d - 24)),
								  YBar = ((1380 - measures[1].Item2) / 2d) + 109
							 },
							 new SystemMeasure
							 {
								  Index = 4, Radians = (-20).Radians(),
								  X = finishedMeasure
										? ((1280 - measures[2].Item1 * 4) / 2d) + measures[2].Item1 * 2 + measures[2].Item1 / 2d
										:((1280 - measures[2].Item1 * 4) / 2d) + measures[2].Item1 * 2 + measures[2].Item1 + 40,
								  Y = finishedMeasure
										? ((1280 - measures[2].Item2) / 2d) + measures[2].Item2 + 34 + 54.5
										:((1280 - measures[2].Item2) / 2d) + measures[2].Item2 + 34,
								  Canvas = (finishedMeasure ? 42 : 51),
								  XBar = finishedMeasure? ((1380 - measures[2].Item1 * 4) / 2d) + measures[2].Item1 * 2 :((1380 - measures[2].Item1 * 4) / 2d) + measures[2].Item1 * 2 + measures[2].Item1 / 2d - 140,
								  YBar = finishedMeasure
										? ((1380 - measures[2].Item2) / 2d) + 15 + measures[2].Item2
										:((1380 - measures[2].Item2) / 2d) + measures[2].Item2 - 100
							 },
							 new SystemMeasure
							 {
								  Index = finishedMeasure ? 5 : 3, NullIndex = 1, Radians = (90).Radians(),
								  X = ((1280 - measures[2].Item1 * 4) / 2d) + measures[2].Item1 * 2 +
										(reverseDir
											 ? (swap ? measures[1].Item1 * 1 + -37 : 37)
											 : (measures[1].Item1 / 2d)),
								  Y = ((1280 - measures[2].Item2) / 2d) + 109 + measures[1].Item2 / 2d - 10,
								  Canvas = 46,
								  XBar = ((1380 - measures[2].Item1 * 4) / 2d) + measures[2].Item1 * 2 +
										(reverseDir
											 ? (swap ? measures[1].Item1 * 1 + -61 : 13)
											 : (measures[1].Item1 / 2d - 24)),
								  YBar = ((1380 - measures[2].Item2) / 2d) + 109 +
										(reverseDir ? -19.8 : (swap ? 10 : 20))
							 },
							 new SystemMeasure
							 {
								  Index = finishedMeasure ? 6 : 5, Radians = (-20).Radians(),
								  X = finishedMeasure
										? ((1280 - measures[3].Item1 * 4) / 2d) + measures[3].Item1 * 3 + measures[3].Item1 / 2d + 5
										:((1280 - measures[3].Item1 * 4) / 2d) + measures[3].Item1 * 3 + measures[3].Item1 / 2d - 290,
								  Y = finishedMeasure
										? ((1280 - measures[3].Item2) / 2d) - 54.5 + measures[3].Item2 + 34
										:((1280 - measures[3].Item2) / 2d) - 940 + measures[3].Item2 + 34 + 100,
								  Canvas = 42,
								  XBar = finishedMeasure
										? ((1380 - measures[3].Item1 * 4) / 2d) + measures[3].Item1 * 3
										:((1380 - measures[3].Item1 * 4) / 2d) + measures[3].Item1 * 3 - 289,
								  YBar = finishedMeasure
										? ((1380 - measures[3].Item2) / 2d) - 109 + measures[3].Item2 + 20
										:((1380 - measures[3].Item2) / 2d) - 80 + 20
							 },
							 new SystemMeasure
							 {
								  Index = 7, NullIndex = 1, Radians = (90).Radians(),
								  X = ((1280 - measures[3].Item1 * 4) / 2d) + measures[3].Item1 * 4 + 34,
								  Y = ((1280 - measures[3].Item2) / 2d) - 109 + measures[3].Item2 / 2d,
								  Canvas = 40,
								  XBar = ((1380 - measures[3].Item1 * 4) / 2d) + measures[3].Item1 * 4 + 10,
								  YBar = ((1380 - measures[3].Item2) / 2d) - 109
							 }
						};
					}
				// Four equal panels with outer verticals, two interior verticals and four
				// horizontals. The interior verticals sit 20 past a seam, with their bars 24
				// before it. Bar points use the 1380 centring. Four canvases are required, and the
				// Index values 0 to 7 each appear once.
				case SystemSubType.TwoDoorTwoFixed:
					{
						// When unfinished, the entries with Index 0 and 2 move to the seams on
						// canvases 49 and 47. The entries with Index 2 and 6 then take Y = (1280 -
						// measures[1].Item2) / 2 - 28, with their YBar at measures[2]'s plain
						// 1280-centred top.
						return new List<SystemMeasure>
						{
							 new SystemMeasure
							 {
								  // Left vertical. With (250, 800): X = 106, Y = 640, XBar = 132,
								  // YBar = 290.
								  Index = 1, Radians = (90).Radians(),
								  X = ((1280 - measures[0].Item1 * 4) / 2d) + -34,
								  Y = ((1280 - measures[0].Item2) / 2d) + measures[0].Item2 / 2d,
								  Canvas = 40,
								  XBar = ((1380 - measures[0].Item1 * 4) / 2d) + -58,
								  YBar = ((1380 - measures[0].Item2) / 2d)
							 },
							 new SystemMeasure
							 {
								  Index = 0, Radians = (0).Radians(),
								  X = finishedMeasure
										? ((1280 - measures[0].Item1 * 4) / 2d) + measures[0].Item1 / 2d
										: ((1280 - measures[1].Item1 * 4) / 2d) + measures[1].Item1 + measures[1].Item1,
								  Y = ((1280 - measures[0].Item2) / 2d) + measures[0].Item2 + 34,
								  Canvas = finishedMeasure ? 39 : 49,
								  XBar = finishedMeasure
										? ((1380 - measures[0].Item1 * 4) / 2d)
										:((1380 - measures[1].Item1 * 4)) + measures[1].Item1 / 2 - 240,
								  YBar = ((1380 - measures[0].Item2) / 2d) + measures[0].Item2 + 10
							 },
							 new SystemMeasure
							 {
								  Index = 3, NullIndex = 1, Radians = (90).Radians(),
								  X = ((1280 - measures[1].Item1 * 4) / 2d) + measures[1].Item1 + 20,
								  Y = ((1280 - measures[1].Item2) / 2d) + measures[1].Item2 / 2d,
								  Canvas = 40,
								  XBar = ((1380 - measures[1].Item1 * 4) / 2d) + measures[1].Item1 + -24,
								  YBar = ((1380 - measures[1].Item2) / 2d)
							 },
							 new SystemMeasure
							 {
								  Index = 2, Radians = (0).Radians(),
								  X = finishedMeasure
										? ((1280 - measures[1].Item1 * 4) / 2d) + measures[1].Item1 + measures[1].Item1 / 2d
										: ((1280 - measures[1].Item1 * 4) / 2d) + measures[1].Item1 + measures[1].Item1,
								  Y = finishedMeasure
										? ((1280 - measures[1].Item2) / 2d) + measures[1].Item2 + 34
										: ((1280 - measures[1].Item2) / 2d) - 28,
								  Canvas = finishedMeasure ? 39 : 47,
								  XBar = finishedMeasure
										? ((1380 - measures[1].Item1 * 4) / 2d) + measures[1].Item1
										: ((1380 - measures[1].Item1 * 4)) + measures[1].Item1 - 90,
								  YBar = finishedMeasure
										? ((1380 - measures[1].Item2) / 2d) + measures[1].Item2 + 10
										: ((1280 - measures[2].Item2) / 2d)
							 },
							 new SystemMeasure
							 {
								  Index = 5, NullIndex = 1, Radians = (90).Radians(),
								  X = ((1280 - measures[2].Item1 * 4) / 2d) + measures[2].Item1 * 2 + 20,
								  Y = ((1280 - measures[2].Item2) / 2d) + measures[2].Item2 / 2d,
								  Canvas = 40,
								  XBar = ((1380 - measures[2].Item1 * 4) / 2d) + measures[2].Item1 * 2 + -24,
								  YBar = ((1380 - measures[2].Item2) / 2d)
							 },
							 new SystemMeasure
							 {
								  Index = 4, Radians = (0).Radians(),
								  X = ((1280 - measures[2].Item1 * 4) / 2d) + measures[2].Item1 * 2 + measures[2].Item1 / 2d,
								  Y = ((1280 - measures[2].Item2) / 2d) + measures[2].Item2 + 34,
								  Canvas = 39,
								  XBar = ((1380 - measures[2].Item1 * 4) / 2d) + measures[2].Item1 * 2,
								  YBar = ((1380 - measures[2].Item2) / 2d) + measures[2].Item2 + 10
							 },
							 new SystemMeasure
							 {
								  Index = 7, NullIndex = 1, Radians = (90).Radians(),
								  X = ((1280 - measures[3].Item1 * 4) / 2d) + measures[3].Item1 * 4 + 34,
								  Y = ((1280 - measures[3].Item2) / 2d) + measures[3].Item2 / 2d,
								  Canvas = 40,
								  XBar = ((1380 - measures[3].Item1 * 4) / 2d) + measures[3].Item1 * 4 + 10,
								  YBar = ((1380 - measures[3].Item2) / 2d)
							 },
							 new SystemMeasure
							 {
								  Index = 6, Radians = (0).Radians(),
								  X = ((1280 - measures[3].Item1 * 4) / 2d) + measures[3].Item1 * 3 + measures[3].Item1 / 2d,
								  Y = finishedMeasure
										? ((1280 - measures[3].Item2) / 2d) + measures[3].Item2 + 34
										: ((1280 - measures[1].Item2) / 2d) - 28,
								  Canvas = 39,
								  XBar = ((1380 - measures[3].Item1 * 4) / 2d) + measures[3].Item1 * 3,
								  YBar = finishedMeasure
										? (1380 - measures[3].Item2) / 2d + measures[3].Item2 + 10
										: ((1280 - measures[2].Item2) / 2d)
							 }
						};
					}
				// Four panels with the two middle ones shifted 99.8 down. The last entry reads
				// measures[4].Item2, so five canvases are required. Ten entries come back, and the
				// Index values 0 and 1 each appear on two of them.
				case SystemSubType.TwoDoorThreeFixed:
					{
						// When unfinished, the two middle horizontals (both Index 0) move to the
						// panel seams on canvas 47, and their bars start from the 1380-centred
						// left edge of the second panel position of measures[3]. The top entry
						// with Index 6 changes only its canvas and bar start.
						return new List<SystemMeasure>
						{
							 new SystemMeasure
							 {
								  // Left vertical. With (250, 800): X = 106, Y = 640, XBar = 132,
								  // YBar = 290.
								  Index = 3, Radians = (90).Radians(),
								  X = ((1280 - measures[0].Item1 * 4) / 2d) + -34,
								  Y = ((1280 - measures[0].Item2) / 2d) + measures[0].Item2 / 2d,
								  Canvas = 40,
								  XBar = ((1380 - measures[0].Item1 * 4) / 2d) + -58,
								  YBar = ((1380 - measures[0].Item2) / 2d)
							 },
							 new SystemMeasure
							 {
								  Index = 2, Radians = (0).Radians(),
								  X = ((1280 - measures[0].Item1 * 4) / 2d) + measures[0].Item1 / 2d,
								  Y = ((1280 - measures[0].Item2) / 2d) + measures[0].Item2 + 34,
								  Canvas = 39,
								  XBar = ((1380 - measures[0].Item1 * 4) / 2d),
								  YBar = ((1380 - measures[0].Item2) / 2d) + measures[0].Item2 + 10
							 },
							 new SystemMeasure
							 {
								  Index = 1, Radians = (90).Radians(),
								  X = ((1280 - measures[1].Item1 * 4) / 2d) + measures[1].Item1 +
										(reverseDir
											 ? (swap ? measures[1].Item1 * 1 + -37 : 37)
											 : measures[1].Item1 / 2d),
								  Y = ((1280 - measures[1].Item2) / 2d) + 99.8 + measures[1].Item2 / 2d,
								  Canvas = 43,
								  XBar = ((1380 - measures[1].Item1 * 4) / 2d) + measures[1].Item1 +
										(reverseDir
											 ? (swap ? measures[1].Item1 * 1 + -61 : 13)
											 : (measures[1].Item1 / 2d - 24)),
								  YBar = ((1380 - measures[1].Item2) / 2d) + 99.8
							 },
							 new SystemMeasure
							 {
								  Index = 0, Radians = (0).Radians(),
								  X = finishedMeasure
										? ((1280 - measures[1].Item1 * 4) / 2d) + measures[1].Item1 + measures[1].Item1 / 2d
										: ((1280 - measures[1].Item1 * 4) / 2d) + measures[1].Item1 + measures[1].Item1,
								  Y = ((1280 - measures[1].Item2) / 2d) + 99.8 + measures[1].Item2 + 34,
								  Canvas = (finishedMeasure ? 39 : 47),
								  XBar = finishedMeasure ? ((1380 - measures[1].Item1 * 4) / 2d) + measures[1].Item1 : ((1380 - measures[3].Item1 * 4) / 2d) + measures[3].Item1,
								  YBar = ((1380 - measures[1].Item2) / 2d) + 99.8 + measures[1].Item2 + 10
							 },
							 new SystemMeasure
							 {
								  Index = 1, Radians = (90).Radians(),
								  X = ((1280 - measures[1].Item1 * 4) / 2d) + measures[2].Item1 * 2 +
										(reverseDir
											 ? (swap ? measures[1].Item1 * 1 + -37 : 37)
											 : measures[1].Item1 / 2d),
								  Y = ((1280 - measures[1].Item2) / 2d) + 99.8 + measures[1].Item2 / 2d,
								  Canvas = 43,
								  XBar = ((1380 - measures[1].Item1 * 4) / 2d) + measures[2].Item1 * 2 +
										(reverseDir
											 ? (swap ? measures[1].Item1 * 1 + -61 : 13)
											 : (measures[1].Item1 / 2d - 24)),
								  YBar = ((1380 - measures[1].Item2) / 2d) + 99.8
							 },
							 new SystemMeasure
							 {
								  Index = 0, Radians = (0).Radians(),
								  X = finishedMeasure
										? ((1280 - measures[2].Item1 * 4) / 2d) + measures[2].Item1 * 2 + measures[2].Item1 / 2d
										: ((1280 - measures[2].Item1 * 4) / 2d) + measures[2].Item1 * 2,
								  Y = ((1280 - measures[2].Item2) / 2d) + 99.8 + measures[2].Item2 + 34,
								  Canvas = finishedMeasure ? 39 : 47,
								  XBar = finishedMeasure ? ((1380 - measures[2].Item1 * 4) / 2d) + measures[2].Item1 * 2 : ((1380 - measures[3].Item1 * 4) / 2d) + measures[3].Item1,
								  YBar = ((1380 - measures[2].Item2) / 2d) + 99.8 + measures[2].Item2 + 10
							 },
							 new SystemMeasure()
							 {
								  Index = 5, Radians = (90).Radians(),
								  X = ((1280 - measures[3].Item1 * 4) / 2d) + measures[3].Item1 * 4 + 34,
								  Y = ((1280 - measures[3].Item2) / 2d) + measures[3].Item2 / 2d,
								  Canvas = 40,
								  XBar = ((1380 - measures[3].Item1 * 4) / 2d) + measures[3].Item1 * 4 + 10,
								  YBar = ((1380 - measures[3].Item2) / 2d)
							 },
							 new SystemMeasure()
							 {
								  Index = 4, Radians = (0).Radians(),
								  X = ((1280 - measures[3].Item1 * 4) / 2d) + measures[3].Item1 * 3 + measures[3].Item1 / 2d,
								  Y = ((1280 - measures[3].Item2) / 2d) + measures[3].Item2 + 34,
								  Canvas = 39,
								  XBar = ((1380 - measures[3].Item1 * 4) / 2d) + measures[3].Item1 * 3,
								  YBar = ((1380 - measures[3].Item2) / 2d) + measures[3].Item2 + 10
							 },
							 new SystemMeasure()
							 {
								  Index = 6, Radians = (0).Radians(),
								  X = ((1280 - measures[3].Item1 * 4) / 2d) + measures[3].Item1 * 2,
								  Y = ((1280 - measures[3].Item2) / 2d) + -34,
								  Canvas = finishedMeasure ? 47 : 49,
								  XBar = finishedMeasure ? ((1380 - measures[3].Item1 * 4) / 2d) + measures[3].Item1 :((1380 - measures[1].Item1 * 4) / 2d),
								  YBar = ((1380 - measures[3].Item2) / 2d) + -58
							 },
							 new SystemMeasure
							 {
								  Index = 7, Radians = (90).Radians(),
								  X = ((1280 - measures[3].Item1 * 4) / 2d) + measures[3].Item1 +
										(reverseDir
											 ? (swap ? measures[1].Item1 * 1 + -37 : 37)
											 : measures[1].Item1 / 2d),
								  Y = ((1280 - measures[3].Item2) / 2d) + measures[4].Item2 / 2d,
								  Canvas = finishedMeasure ? 44 : 42,
								  XBar = ((1380 - measures[3].Item1 * 4) / 2d) + measures[3].Item1 +
										(reverseDir
											 ? (swap ? measures[1].Item1 * 1 + -61 : 13)
											 : (measures[1].Item1 / 2d - 24)),
								  YBar = ((1380 - measures[3].Item2) / 2d)
							 }
						};
					}
				// Single-panel positions matching OneDoor's labels, but on canvases 52 and 53.
				// Each bar point is offset far from its label (+1028, -515, -1025, +525), and
				// neither finishedMeasure nor uid is read.
				case SystemSubType.CutToSizeRotated:
					{
						// Only measures[0] is needed, and four entries come back with Index 0 to
						// 3.
						return new List<SystemMeasure>
						{
							 new SystemMeasure
							 {
								  // With (600, 800): the top label is X = 640, Y = 206. Its bar
								  // starts at XBar = 340 + 1028 = 1368 and YBar = 240 + 492 - 490
								  // = 242.
								  Index = 2, NullIndex = 0, Radians = 0.Radians(),
								  X = ((1280 - measures[0].Item1) / 2d) + measures[0].Item1 / 2d,
								  Y = ((1280 - measures[0].Item2) / 2d) + -34,
								  Canvas = 52,
								  XBar = ((1280 - measures[0].Item1) / 2d) + 1028,
								  YBar = ((1280 - measures[0].Item2) / 2d) + 492 - 490
							 },
							 new SystemMeasure
							 {
								  Index = 0, Radians = 0.Radians(),
								  X = ((1280 - measures[0].Item1) / 2d) + measures[0].Item1 / 2d,
								  Y = ((1280 - measures[0].Item2) / 2d) + measures[0].Item2 + 34,
								  Canvas = 52,
								  XBar = ((1280 - measures[0].Item1) / 2d) - 60,
								  YBar = ((1280 - measures[0].Item2) / 2d) + measures[0].Item2 + -515
							 },
							 new SystemMeasure
							 {
								  Index = 1, Radians = 90.Radians(),
								  X = ((1280 - measures[0].Item1) / 2d) + -34,
								  Y = ((1280 - measures[0].Item2) / 2d) + measures[0].Item2 / 2d,
								  Canvas = 53,
								  XBar = ((1280 - measures[0].Item1) / 2d) + -58 + 58,
								  YBar = ((1280 - measures[0].Item2) / 2d) - 60
							 },
							 new SystemMeasure
							 {
								  Index = 3, NullIndex = 1, Radians = 90.Radians(),
								  X = ((1280 - measures[0].Item1) / 2d) + measures[0].Item1 + 34,
								  Y = ((1280 - measures[0].Item2) / 2d) + measures[0].Item2 / 2d,
								  Canvas = 53,
								  XBar = ((1280 - measures[0].Item1) / 2d) + measures[0].Item1 + 10 - 1025,
								  YBar = ((1280 - measures[0].Item2) / 2d) + 525
							 }
						};
					}
				// Any sub-type without a case ends here, after CanvasCtx has already been read at
				// the start of the method.
				default:
					{
						// Returns an empty list rather than null, so callers can iterate the
						// result without a null check.
						return new List<SystemMeasure>();
					}
			}
		}
	}
}
