/*
 * Draws a set of fixed bar outlines, each onto its own canvas context taken from `_ctx` by the
 * integer value of a `CanvasContext` member. Every method follows the same order: `SetStyle` with
 * `CanvasStyle.Outlined` for that member, `BeginPathAsync`, two subpaths from hard-coded
 * coordinates, `FillAsync`, and finally `EndBatchAsync`. Each shape is two mirrored halves. A half
 * is an end cap 8 units thick and 48 long plus an 8-unit-thick arm reaching inward, with a gap
 * between the inner ends of the two arms. The enum member passed to `SetStyle` and the one used to
 * index `_ctx` must match, or the style and the path land on different canvases.
 */
using Blazor.Extensions.Canvas.Canvas2D;
using Microsoft.AspNetCore.Components;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Web.Shared.Systems
{
    public partial class SystemGenerator : ComponentBase
    {
        #region Diamonds

        #region Pressed

        #region Double

        /// <summary>
        /// Рисование Баллки Regular Double
        /// </summary>
        private async Task DrawBarRegularDouble()
        {
            // Styling comes first so it applies to the same context that the path below is built
            // and filled on. The shape spans x 0..1032 and y 0..48, with two halves mirrored about
            // x = 516.
            await SetStyle(CanvasContext.BarRegularDouble, CanvasStyle.Outlined);
            // Starting a fresh path drops any subpaths left on this context, so a repeated call
            // does not refill older geometry.
            await _ctx[(int)CanvasContext.BarRegularDouble].BeginPathAsync();
            // The left half starts at the arm's inner end and runs to the cap: the top edge at y
            // 20 goes to x 8, then around the cap at x 0..8, y 0..48. Points such as (0,20) and
            // (0,28) sit on a straight cap edge and do not change the filled area.
            await _ctx[(int)CanvasContext.BarRegularDouble].MoveToAsync(434, 20);
            await _ctx[(int)CanvasContext.BarRegularDouble].LineToAsync(8, 20);
            await _ctx[(int)CanvasContext.BarRegularDouble].LineToAsync(8, 0);
            await _ctx[(int)CanvasContext.BarRegularDouble].LineToAsync(0, 0);
            await _ctx[(int)CanvasContext.BarRegularDouble].LineToAsync(0, 20);
            await _ctx[(int)CanvasContext.BarRegularDouble].LineToAsync(0, 28);
            await _ctx[(int)CanvasContext.BarRegularDouble].LineToAsync(0, 48);
            await _ctx[(int)CanvasContext.BarRegularDouble].LineToAsync(8, 48);
            await _ctx[(int)CanvasContext.BarRegularDouble].LineToAsync(8, 28);
            await _ctx[(int)CanvasContext.BarRegularDouble].LineToAsync(434, 28);
            await _ctx[(int)CanvasContext.BarRegularDouble].LineToAsync(434, 20);
            // MoveTo starts a second, separate subpath for the right half, a mirror of the left:
            // its cap is at x 1024..1032 and its arm starts at x 598. The gap between the arms is
            // 598 - 434 = 164 units, centred on x 516.
            await _ctx[(int)CanvasContext.BarRegularDouble].MoveToAsync(1024, 0);
            await _ctx[(int)CanvasContext.BarRegularDouble].LineToAsync(1024, 20);
            await _ctx[(int)CanvasContext.BarRegularDouble].LineToAsync(598, 20);
            await _ctx[(int)CanvasContext.BarRegularDouble].LineToAsync(598, 28);
            await _ctx[(int)CanvasContext.BarRegularDouble].LineToAsync(1024, 28);
            await _ctx[(int)CanvasContext.BarRegularDouble].LineToAsync(1024, 48);
            await _ctx[(int)CanvasContext.BarRegularDouble].LineToAsync(1032, 48);
            await _ctx[(int)CanvasContext.BarRegularDouble].LineToAsync(1032, 28);
            await _ctx[(int)CanvasContext.BarRegularDouble].LineToAsync(1032, 20);
            await _ctx[(int)CanvasContext.BarRegularDouble].LineToAsync(1032, 0);
            await _ctx[(int)CanvasContext.BarRegularDouble].LineToAsync(1024, 0);
            // Both subpaths end at their own start point, and the fill closes each one anyway.
            // Their areas do not overlap, so the fill rule gives the same result either way.
            await _ctx[(int)CanvasContext.BarRegularDouble].FillAsync();
            // Comes after `FillAsync` so the fill is among the commands this batch sends to the
            // canvas.
            await _ctx[(int)CanvasContext.BarRegularDouble].EndBatchAsync();
        }
        #endregion

        #region Rotated

        /// <summary>
        /// Рисование Баллки для R + Small с Ромбом + Rotated
        /// </summary>
        private async Task DrawBarSmallRRotated()
        {
            // Same pattern, but the bar runs vertically and the caps are tilted. The whole shape
            // spans about 47.8 by 830.8 units.
            await SetStyle(CanvasContext.BarSmallRRotated, CanvasStyle.Outlined);
            await _ctx[(int)CanvasContext.BarSmallRRotated].BeginPathAsync();
            // The top cap is a slanted strip. From (0,16.417) to (45.105,0) its length is
            // sqrt(45.105² + 16.417²) ≈ 48 at about 20° (16.417 / 45.105 ≈ tan 20°). From
            // (45.105,0) to (47.841,7.518) its thickness is sqrt(2.736² + 7.518²) ≈ 8.
            await _ctx[(int)CanvasContext.BarSmallRRotated].MoveToAsync(47.841, 7.518);
            await _ctx[(int)CanvasContext.BarSmallRRotated].LineToAsync(45.105, 0);
            await _ctx[(int)CanvasContext.BarSmallRRotated].LineToAsync(0, 16.417);
            await _ctx[(int)CanvasContext.BarSmallRRotated].LineToAsync(2.736, 23.935);
            await _ctx[(int)CanvasContext.BarSmallRRotated].LineToAsync(19.921, 17.68);
            // The vertical arm is 8 wide (x 19.921..27.921). It runs from where it meets the cap
            // down to y 335.396, where the gap begins.
            await _ctx[(int)CanvasContext.BarSmallRRotated].LineToAsync(19.921, 335.396);
            await _ctx[(int)CanvasContext.BarSmallRRotated].LineToAsync(27.921, 335.396);
            await _ctx[(int)CanvasContext.BarSmallRRotated].LineToAsync(27.921, 14.768);
            await _ctx[(int)CanvasContext.BarSmallRRotated].LineToAsync(47.841, 7.518);
            // The second subpath is the bottom half, mirrored vertically. The arm resumes at y
            // 495.396, leaving a gap of 495.396 - 335.396 = 160. Its midpoint, 415.396, is about
            // half of the full height 830.793, so the gap is centred.
            await _ctx[(int)CanvasContext.BarSmallRRotated].MoveToAsync(45.105, 806.858);
            await _ctx[(int)CanvasContext.BarSmallRRotated].LineToAsync(27.921, 813.113);
            await _ctx[(int)CanvasContext.BarSmallRRotated].LineToAsync(27.921, 495.396);
            await _ctx[(int)CanvasContext.BarSmallRRotated].LineToAsync(19.921, 495.396);
            await _ctx[(int)CanvasContext.BarSmallRRotated].LineToAsync(19.921, 816.025);
            await _ctx[(int)CanvasContext.BarSmallRRotated].LineToAsync(0, 823.275);
            await _ctx[(int)CanvasContext.BarSmallRRotated].LineToAsync(2.736, 830.793);
            await _ctx[(int)CanvasContext.BarSmallRRotated].LineToAsync(47.841, 814.376);
            await _ctx[(int)CanvasContext.BarSmallRRotated].LineToAsync(45.105, 806.858);
            // Each subpath returns to its start point before the fill, so the two halves are
            // filled as two separate closed regions.
            await _ctx[(int)CanvasContext.BarSmallRRotated].FillAsync();
            await _ctx[(int)CanvasContext.BarSmallRRotated].EndBatchAsync();
        }
        #endregion

        #region T

        #region Double
        /// <summary>
        /// Рисование Баллки Small T Double, H = 20
        /// </summary>
        private async Task DrawBarSmallTDouble()
        {
            // Same layout as `DrawBarRegularDouble`, but narrower: the shape spans x 0..600, the
            // caps sit at x 0..8 and 592..600, and the arm is 8 thick between y 20 and y 28.
            await SetStyle(CanvasContext.BarSmallTDouble, CanvasStyle.Outlined);
            await _ctx[(int)CanvasContext.BarSmallTDouble].BeginPathAsync();
            // The left arm runs from x 220 to the cap. Together with the right arm starting at x
            // 380, this leaves a gap of 380 - 220 = 160, centred on x 300.
            await _ctx[(int)CanvasContext.BarSmallTDouble].MoveToAsync(220, 20);
            await _ctx[(int)CanvasContext.BarSmallTDouble].LineToAsync(8, 20);
            await _ctx[(int)CanvasContext.BarSmallTDouble].LineToAsync(8, 0);
            await _ctx[(int)CanvasContext.BarSmallTDouble].LineToAsync(0, 0);
            await _ctx[(int)CanvasContext.BarSmallTDouble].LineToAsync(0, 20);
            await _ctx[(int)CanvasContext.BarSmallTDouble].LineToAsync(0, 28);
            await _ctx[(int)CanvasContext.BarSmallTDouble].LineToAsync(0, 48);
            await _ctx[(int)CanvasContext.BarSmallTDouble].LineToAsync(8, 48);
            await _ctx[(int)CanvasContext.BarSmallTDouble].LineToAsync(8, 28);
            await _ctx[(int)CanvasContext.BarSmallTDouble].LineToAsync(220, 28);
            await _ctx[(int)CanvasContext.BarSmallTDouble].LineToAsync(220, 20);
            // The right half is traced from the top of its cap. This subpath ends on (592,0), its
            // own start point, so its outline is closed before the fill.
            await _ctx[(int)CanvasContext.BarSmallTDouble].MoveToAsync(592, 0);
            await _ctx[(int)CanvasContext.BarSmallTDouble].LineToAsync(592, 20);
            await _ctx[(int)CanvasContext.BarSmallTDouble].LineToAsync(380, 20);
            await _ctx[(int)CanvasContext.BarSmallTDouble].LineToAsync(380, 28);
            await _ctx[(int)CanvasContext.BarSmallTDouble].LineToAsync(592, 28);
            await _ctx[(int)CanvasContext.BarSmallTDouble].LineToAsync(592, 48);
            await _ctx[(int)CanvasContext.BarSmallTDouble].LineToAsync(600, 48);
            await _ctx[(int)CanvasContext.BarSmallTDouble].LineToAsync(600, 28);
            await _ctx[(int)CanvasContext.BarSmallTDouble].LineToAsync(600, 20);
            await _ctx[(int)CanvasContext.BarSmallTDouble].LineToAsync(600, 0);
            await _ctx[(int)CanvasContext.BarSmallTDouble].LineToAsync(592, 0);
            await _ctx[(int)CanvasContext.BarSmallTDouble].FillAsync();
            await _ctx[(int)CanvasContext.BarSmallTDouble].EndBatchAsync();
        }
        #endregion

        #region Triple

        /// <summary>
        /// Рисование Баллки для Small T Triple
        /// </summary>
        private async Task DrawBarSmallTTriple()
        {
            // Spans x 0..900. Only one gap is cut, between x 370 and x 530 (160 wide, centred on x
            // 450); the extra points along the arm edges lie on straight lines and add no breaks.
            await SetStyle(CanvasContext.BarSmallTTriple, CanvasStyle.Outlined);
            await _ctx[(int)CanvasContext.BarSmallTTriple].BeginPathAsync();
            // The first subpath is the right half. It starts on the arm's top edge, runs left to x
            // 530, back along y 28 to the cap at x 892..900, and returns along y 20.
            await _ctx[(int)CanvasContext.BarSmallTTriple].MoveToAsync(687.3d, 20);
            await _ctx[(int)CanvasContext.BarSmallTTriple].LineToAsync(680, 20);
            await _ctx[(int)CanvasContext.BarSmallTTriple].LineToAsync(530, 20);
            await _ctx[(int)CanvasContext.BarSmallTTriple].LineToAsync(530, 28);
            await _ctx[(int)CanvasContext.BarSmallTTriple].LineToAsync(680, 28);
            await _ctx[(int)CanvasContext.BarSmallTTriple].LineToAsync(687.3d, 28);
            // Points such as 680, 687.3, 830 and 836.8 sit on the straight edge y = 28. They split
            // the edge into several segments but do not change the filled shape.
            await _ctx[(int)CanvasContext.BarSmallTTriple].LineToAsync(830, 28);
            await _ctx[(int)CanvasContext.BarSmallTTriple].LineToAsync(836.8, 28);
            await _ctx[(int)CanvasContext.BarSmallTTriple].LineToAsync(892, 28);
            await _ctx[(int)CanvasContext.BarSmallTTriple].LineToAsync(892, 48);
            await _ctx[(int)CanvasContext.BarSmallTTriple].LineToAsync(900, 48);
            await _ctx[(int)CanvasContext.BarSmallTTriple].LineToAsync(900, 28);
            await _ctx[(int)CanvasContext.BarSmallTTriple].LineToAsync(900, 20);
            await _ctx[(int)CanvasContext.BarSmallTTriple].LineToAsync(900, 0);
            await _ctx[(int)CanvasContext.BarSmallTTriple].LineToAsync(892, 0);
            await _ctx[(int)CanvasContext.BarSmallTTriple].LineToAsync(892, 20);
            await _ctx[(int)CanvasContext.BarSmallTTriple].LineToAsync(836.8, 20);
            await _ctx[(int)CanvasContext.BarSmallTTriple].LineToAsync(830, 20);
            // This subpath ends at (830,20) without returning to (687.3,20). The fill closes it
            // with a straight segment along y 20, so the outline still seals.
            await _ctx[(int)CanvasContext.BarSmallTTriple].MoveToAsync(370, 20);
            await _ctx[(int)CanvasContext.BarSmallTTriple].LineToAsync(220, 20);
            await _ctx[(int)CanvasContext.BarSmallTTriple].LineToAsync(187.6, 20);
            await _ctx[(int)CanvasContext.BarSmallTTriple].LineToAsync(70, 20);
            await _ctx[(int)CanvasContext.BarSmallTTriple].LineToAsync(26.9, 20);
            await _ctx[(int)CanvasContext.BarSmallTTriple].LineToAsync(8, 20);
            await _ctx[(int)CanvasContext.BarSmallTTriple].LineToAsync(8, 0);
            await _ctx[(int)CanvasContext.BarSmallTTriple].LineToAsync(0, 0);
            await _ctx[(int)CanvasContext.BarSmallTTriple].LineToAsync(0, 20);
            await _ctx[(int)CanvasContext.BarSmallTTriple].LineToAsync(0, 28);
            await _ctx[(int)CanvasContext.BarSmallTTriple].LineToAsync(0, 48);
            await _ctx[(int)CanvasContext.BarSmallTTriple].LineToAsync(8, 48);
            await _ctx[(int)CanvasContext.BarSmallTTriple].LineToAsync(8, 28);
            await _ctx[(int)CanvasContext.BarSmallTTriple].LineToAsync(26.9, 28);
            await _ctx[(int)CanvasContext.BarSmallTTriple].LineToAsync(70, 28);
            await _ctx[(int)CanvasContext.BarSmallTTriple].LineToAsync(187.6, 28);
            await _ctx[(int)CanvasContext.BarSmallTTriple].LineToAsync(220, 28);
            await _ctx[(int)CanvasContext.BarSmallTTriple].LineToAsync(370, 28);
            // The left subpath also ends away from its start, at (370,28). The implicit close back
            // to (370,20) forms the inner end of the arm.
            await _ctx[(int)CanvasContext.BarSmallTTriple].FillAsync();
            await _ctx[(int)CanvasContext.BarSmallTTriple].EndBatchAsync();
        }
        #endregion

        #region Quadruple

        /// <summary>
        /// Рисование Баллки для Small T Quadruple
        /// </summary>
        private async Task DrawBarSmallTQuadruple()
        {
            // Spans x 0..1200. A single 160-unit gap between x 520 and x 680 is centred on x 600;
            // every other listed x value lies on a straight arm edge.
            await SetStyle(CanvasContext.BarSmallTQuadruple, CanvasStyle.Outlined);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].BeginPathAsync();
            // The left half: the top edge runs from x 520 to the cap at x 0..8, y 0..48, then back
            // along y 28. The fill closes the subpath from (520,28) to (520,20).
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].MoveToAsync(520, 20);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(370, 20);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(220, 20);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(200.7, 20);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(187.6, 20);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(70, 20);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(26.9, 20);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(8, 20);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(8, 0);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(0, 0);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(0, 20);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(0, 28);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(0, 48);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(8, 48);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(8, 28);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(26.9, 28);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(70, 28);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(187.6, 28);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(200.7, 28);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(220, 28);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(370, 28);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(520, 28);
            // The right half starts at the top of its cap (x 1192..1200). Its arm runs left along
            // y 20 to x 680 and back along y 28.
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].MoveToAsync(1192, 0);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(1192, 20);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(1136.8, 20);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(1130, 20);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(987.3, 20);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(984, 20);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(980, 20);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(830, 20);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(680, 20);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(680, 28);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(830, 28);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(980, 28);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(984, 28);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(987.3, 28);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(1130, 28);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(1136.8, 28);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(1192, 28);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(1192, 48);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(1200, 48);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(1200, 28);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(1200, 20);
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].LineToAsync(1200, 0);
            // The right subpath ends at (1200,0) and is closed back to (1192,0) by the fill, which
            // forms the top edge of the cap.
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].FillAsync();
            await _ctx[(int)CanvasContext.BarSmallTQuadruple].EndBatchAsync();
        }
        #endregion

        #endregion

        #region L

        #region Rotated

        #region Double
        /// <summary>
        /// Рисование Баллки для L + Small с Ромбом + Rotated + Double
        /// </summary>
        private async Task DrawBarSmallLRotatedDouble()
        {
            // A tilted variant within a 600 by 260.6 box. An upright cap sits at each end (x 0..8
            // with y 0..48, and x 592..600 with y 212.6..260.6), joined by a slanted arm with a
            // gap in it.
            await SetStyle(CanvasContext.BarSmallLRotatedDouble, CanvasStyle.Outlined);
            await _ctx[(int)CanvasContext.BarSmallLRotatedDouble].BeginPathAsync();
            // The right half's arm has a top edge from (372,152.3) to (592,232.4), a slope of 80.1
            // / 220 ≈ 0.364 (about 20°). Its vertical thickness is 8.5 (152.3 to 160.8), which is
            // about 8 measured square to the slope.
            await _ctx[(int)CanvasContext.BarSmallLRotatedDouble].MoveToAsync(372, 152.3);
            await _ctx[(int)CanvasContext.BarSmallLRotatedDouble].LineToAsync(530, 209.8);
            // A point repeated at the same coordinates adds a zero-length segment and has no
            // effect on the fill; the same holds for the other doubled points in this method.
            await _ctx[(int)CanvasContext.BarSmallLRotatedDouble].LineToAsync(530, 209.8);
            await _ctx[(int)CanvasContext.BarSmallLRotatedDouble].LineToAsync(592, 232.4);
            await _ctx[(int)CanvasContext.BarSmallLRotatedDouble].LineToAsync(592, 212.6);
            await _ctx[(int)CanvasContext.BarSmallLRotatedDouble].LineToAsync(600, 212.6);
            await _ctx[(int)CanvasContext.BarSmallLRotatedDouble].LineToAsync(600, 260.6);
            await _ctx[(int)CanvasContext.BarSmallLRotatedDouble].LineToAsync(592, 260.6);
            await _ctx[(int)CanvasContext.BarSmallLRotatedDouble].LineToAsync(592, 240.9);
            await _ctx[(int)CanvasContext.BarSmallLRotatedDouble].LineToAsync(561.2, 229.7);
            await _ctx[(int)CanvasContext.BarSmallLRotatedDouble].LineToAsync(561.2, 229.7);
            await _ctx[(int)CanvasContext.BarSmallLRotatedDouble].LineToAsync(372, 160.8);
            // The second subpath draws the left cap and arm. It ends at (0,0), and the fill closes
            // it back to (8,0) along the top of the cap.
            await _ctx[(int)CanvasContext.BarSmallLRotatedDouble].MoveToAsync(8, 0);
            await _ctx[(int)CanvasContext.BarSmallLRotatedDouble].LineToAsync(8, 19.9);
            await _ctx[(int)CanvasContext.BarSmallLRotatedDouble].LineToAsync(18.1, 23.5);
            await _ctx[(int)CanvasContext.BarSmallLRotatedDouble].LineToAsync(18.1, 23.5);
            // The left arm stops at x 212 with a top-edge y of 94.1. Extending that edge over the
            // 160-unit gap at slope 0.364 gives 94.1 + 58.2 ≈ 152.3, the y where the right arm
            // starts at x 372. So the two arm pieces lie on one line.
            await _ctx[(int)CanvasContext.BarSmallLRotatedDouble].LineToAsync(212, 94.1);
            await _ctx[(int)CanvasContext.BarSmallLRotatedDouble].LineToAsync(212, 102.6);
            await _ctx[(int)CanvasContext.BarSmallLRotatedDouble].LineToAsync(70, 50.9);
            await _ctx[(int)CanvasContext.BarSmallLRotatedDouble].LineToAsync(70, 50.9);
            await _ctx[(int)CanvasContext.BarSmallLRotatedDouble].LineToAsync(8, 28.4);
            await _ctx[(int)CanvasContext.BarSmallLRotatedDouble].LineToAsync(8, 48);
            await _ctx[(int)CanvasContext.BarSmallLRotatedDouble].LineToAsync(0, 48);
            await _ctx[(int)CanvasContext.BarSmallLRotatedDouble].LineToAsync(0, 0);
            await _ctx[(int)CanvasContext.BarSmallLRotatedDouble].FillAsync();
            await _ctx[(int)CanvasContext.BarSmallLRotatedDouble].EndBatchAsync();
        }
        #endregion

        #region Double

        /// <summary>
        /// Рисование Баллки для R + Small с Ромбом + Rotated + Double
        /// </summary>
        private async Task DrawBarSmallRRotatedDouble()
        {
            // Mirrors `DrawBarSmallLRotatedDouble` left to right within the same 600-wide box:
            // each x here equals 600 minus the matching x there, and every y is unchanged. So the
            // arm slopes the other way.
            await SetStyle(CanvasContext.BarSmallRRotatedDouble, CanvasStyle.Outlined);
            await _ctx[(int)CanvasContext.BarSmallRRotatedDouble].BeginPathAsync();
            // The left part of this path holds the arm piece that rises from (8,232.4) to
            // (228,152.3) and the cap at x 0..8, y 212.6..260.6. The fill closes the subpath from
            // (228,160.8) back to (228,152.3).
            await _ctx[(int)CanvasContext.BarSmallRRotatedDouble].MoveToAsync(228, 152.3);
            await _ctx[(int)CanvasContext.BarSmallRRotatedDouble].LineToAsync(70, 209.8);
            await _ctx[(int)CanvasContext.BarSmallRRotatedDouble].LineToAsync(70, 209.8);
            await _ctx[(int)CanvasContext.BarSmallRRotatedDouble].LineToAsync(8, 232.4);
            await _ctx[(int)CanvasContext.BarSmallRRotatedDouble].LineToAsync(8, 212.6);
            await _ctx[(int)CanvasContext.BarSmallRRotatedDouble].LineToAsync(0, 212.6);
            await _ctx[(int)CanvasContext.BarSmallRRotatedDouble].LineToAsync(0, 260.6);
            await _ctx[(int)CanvasContext.BarSmallRRotatedDouble].LineToAsync(8, 260.6);
            await _ctx[(int)CanvasContext.BarSmallRRotatedDouble].LineToAsync(8, 240.9);
            await _ctx[(int)CanvasContext.BarSmallRRotatedDouble].LineToAsync(38.8, 229.7);
            await _ctx[(int)CanvasContext.BarSmallRRotatedDouble].LineToAsync(38.8, 229.7);
            await _ctx[(int)CanvasContext.BarSmallRRotatedDouble].LineToAsync(228, 160.8);
            // The second subpath is the cap at x 592..600, y 0..48, with its arm sloping down to x
            // 388. This leaves a 160-unit gap to x 228 along the same slanted line.
            await _ctx[(int)CanvasContext.BarSmallRRotatedDouble].MoveToAsync(592, 0);
            await _ctx[(int)CanvasContext.BarSmallRRotatedDouble].LineToAsync(592, 19.9);
            await _ctx[(int)CanvasContext.BarSmallRRotatedDouble].LineToAsync(581.9, 23.5);
            await _ctx[(int)CanvasContext.BarSmallRRotatedDouble].LineToAsync(581.9, 23.5);
            await _ctx[(int)CanvasContext.BarSmallRRotatedDouble].LineToAsync(388, 94.1);
            await _ctx[(int)CanvasContext.BarSmallRRotatedDouble].LineToAsync(388, 102.6);
            await _ctx[(int)CanvasContext.BarSmallRRotatedDouble].LineToAsync(530, 50.9);
            await _ctx[(int)CanvasContext.BarSmallRRotatedDouble].LineToAsync(530, 50.9);
            await _ctx[(int)CanvasContext.BarSmallRRotatedDouble].LineToAsync(592, 28.4);
            await _ctx[(int)CanvasContext.BarSmallRRotatedDouble].LineToAsync(592, 48);
            await _ctx[(int)CanvasContext.BarSmallRRotatedDouble].LineToAsync(600, 48);
            await _ctx[(int)CanvasContext.BarSmallRRotatedDouble].LineToAsync(600, 0);
            await _ctx[(int)CanvasContext.BarSmallRRotatedDouble].FillAsync();
            await _ctx[(int)CanvasContext.BarSmallRRotatedDouble].EndBatchAsync();
        }
        #endregion

        #endregion

        #region Regular

        #region Double
        /// <summary>
        /// Рисование Баллки для H + Regular Double
        /// </summary>
        private async Task DrawBarRegularHRotated()
        {
            // Draws a vertical bar within a 48 by 516 box. Horizontal caps sit at y 0..8 and y
            // 508..516, and an 8-wide arm runs at x 20..28 with a gap from y 178 to y 338 (160
            // units, centred on y 258).
            await SetStyle(CanvasContext.BarRegularHRotated, CanvasStyle.Outlined);
            await _ctx[(int)CanvasContext.BarRegularHRotated].BeginPathAsync();
            // The top subpath traces the cap and then the arm down to y 178. It ends at (0,0), and
            // the fill closes it back to (0,8).
            await _ctx[(int)CanvasContext.BarRegularHRotated].MoveToAsync(0, 8);
            await _ctx[(int)CanvasContext.BarRegularHRotated].LineToAsync(20, 8);
            await _ctx[(int)CanvasContext.BarRegularHRotated].LineToAsync(20, 178);
            await _ctx[(int)CanvasContext.BarRegularHRotated].LineToAsync(28, 178);
            await _ctx[(int)CanvasContext.BarRegularHRotated].LineToAsync(28, 8);
            await _ctx[(int)CanvasContext.BarRegularHRotated].LineToAsync(48, 8);
            await _ctx[(int)CanvasContext.BarRegularHRotated].LineToAsync(48, 0);
            await _ctx[(int)CanvasContext.BarRegularHRotated].LineToAsync(28, 0);
            await _ctx[(int)CanvasContext.BarRegularHRotated].LineToAsync(20, 0);
            await _ctx[(int)CanvasContext.BarRegularHRotated].LineToAsync(0, 0);
            // The bottom subpath starts at the arm's inner end (y 338). It ends at (28,338), and
            // the fill closes it back to (20,338), which forms the arm's end.
            await _ctx[(int)CanvasContext.BarRegularHRotated].MoveToAsync(20, 338);
            await _ctx[(int)CanvasContext.BarRegularHRotated].LineToAsync(20, 508);
            await _ctx[(int)CanvasContext.BarRegularHRotated].LineToAsync(0, 508);
            await _ctx[(int)CanvasContext.BarRegularHRotated].LineToAsync(0, 516);
            await _ctx[(int)CanvasContext.BarRegularHRotated].LineToAsync(20, 516);
            await _ctx[(int)CanvasContext.BarRegularHRotated].LineToAsync(28, 516);
            await _ctx[(int)CanvasContext.BarRegularHRotated].LineToAsync(48, 516);
            await _ctx[(int)CanvasContext.BarRegularHRotated].LineToAsync(48, 508);
            await _ctx[(int)CanvasContext.BarRegularHRotated].LineToAsync(28, 508);
            await _ctx[(int)CanvasContext.BarRegularHRotated].LineToAsync(28, 338);
            await _ctx[(int)CanvasContext.BarRegularHRotated].FillAsync();
            await _ctx[(int)CanvasContext.BarRegularHRotated].EndBatchAsync();
        }
        #endregion

        #region Double

        /// <summary>
        /// Рисование Баллки для R V RRotated Double
        /// </summary>
        private async Task DrawBarRegularVRotated()
        {
            // Despite the enum name, this bar is horizontal, spanning x 0..1016 and y 0..48. It
            // has caps at x 0..8 and 1008..1016, and arms between y 20 and 28.
            await SetStyle(CanvasContext.BarRegularVRotated, CanvasStyle.Outlined);
            await _ctx[(int)CanvasContext.BarRegularVRotated].BeginPathAsync();
            // The left subpath runs around the cap and arm out to x 428. It ends at (0,0) and is
            // closed by the fill back to (0,20), which completes the cap's left edge.
            await _ctx[(int)CanvasContext.BarRegularVRotated].MoveToAsync(0, 20);
            await _ctx[(int)CanvasContext.BarRegularVRotated].LineToAsync(0, 28);
            await _ctx[(int)CanvasContext.BarRegularVRotated].LineToAsync(0, 48);
            await _ctx[(int)CanvasContext.BarRegularVRotated].LineToAsync(8, 48);
            await _ctx[(int)CanvasContext.BarRegularVRotated].LineToAsync(8, 28);
            await _ctx[(int)CanvasContext.BarRegularVRotated].LineToAsync(428, 28);
            await _ctx[(int)CanvasContext.BarRegularVRotated].LineToAsync(428, 20);
            await _ctx[(int)CanvasContext.BarRegularVRotated].LineToAsync(8, 20);
            await _ctx[(int)CanvasContext.BarRegularVRotated].LineToAsync(8, 0);
            await _ctx[(int)CanvasContext.BarRegularVRotated].LineToAsync(0, 0);
            // The right arm starts at x 588. That gives a gap of 588 - 428 = 160, centred on x
            // 508, half of the 1016 width. The fill closes this subpath from (1008,20) back to
            // (588,20).
            await _ctx[(int)CanvasContext.BarRegularVRotated].MoveToAsync(588, 20);
            await _ctx[(int)CanvasContext.BarRegularVRotated].LineToAsync(588, 28);
            await _ctx[(int)CanvasContext.BarRegularVRotated].LineToAsync(1008, 28);
            await _ctx[(int)CanvasContext.BarRegularVRotated].LineToAsync(1008, 48);
            await _ctx[(int)CanvasContext.BarRegularVRotated].LineToAsync(1016, 48);
            await _ctx[(int)CanvasContext.BarRegularVRotated].LineToAsync(1016, 28);
            await _ctx[(int)CanvasContext.BarRegularVRotated].LineToAsync(1016, 20);
            await _ctx[(int)CanvasContext.BarRegularVRotated].LineToAsync(1016, 0);
            await _ctx[(int)CanvasContext.BarRegularVRotated].LineToAsync(1008, 0);
            await _ctx[(int)CanvasContext.BarRegularVRotated].LineToAsync(1008, 20);
            await _ctx[(int)CanvasContext.BarRegularVRotated].FillAsync();
            await _ctx[(int)CanvasContext.BarRegularVRotated].EndBatchAsync();
        }
        #endregion

        #endregion

        #endregion

        #endregion
        #endregion
    }
}
