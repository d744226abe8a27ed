/*
 * Fills a fixed set of vector outlines, each on its own 2D canvas context taken from the _ctx
 * array: a bracket with a rounded eye, a perforated ring, three two-wheeled carriages, and eight
 * bars made of two separate end pieces. Each method picks its context by casting a CanvasContext
 * value to an index into _ctx, so the enum's numbering and the array's order must agree. Each
 * method calls SetStyle for its context and then builds paths from MoveTo, LineTo, BezierCurveTo
 * and Arc calls at fixed coordinates. It fills them and finishes with EndBatchAsync. Openings
 * inside a shape come from an inner outline that runs the opposite way round to the outer one,
 * inside the same fill, under the canvas's default nonzero rule.
 */
using Microsoft.AspNetCore.Components;
using Havit.Blazor.Components.Web;
using Blazor.Extensions.Canvas.Canvas2D;
using Microsoft.AspNetCore.Components.Web;
using TelriRo.Core.Models;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using Havit.Blazor.Components.Web.Bootstrap;

namespace TelriRo.Web.Shared.Systems;

public partial class SystemGenerator : ComponentBase
{
    /// <summary>
    /// Fills a frame 110 wide and 74.5134 tall with 8-unit walls. Its top-right corner extends into
    /// a rounded eye. One opening covers the frame's inside and reaches into the eye.
    /// </summary>
    private async Task DrawHydraulicPivot2Bottom()
    {
        // Queues the context calls that follow, so that Blazor.Extensions.Canvas sends them to the
        // browser together when EndBatchAsync runs, instead of making one interop call each.
        await _ctx[(int)CanvasContext.HydraulicPivot2Bottom].BeginBatchAsync();
        // The style is set before any path is built, so the FillAsync calls below draw with the
        // state that SetStyle leaves on this context.
        await SetStyle(CanvasContext.HydraulicPivot2Bottom, CanvasStyle.BorderFill);

        await _ctx[(int)CanvasContext.HydraulicPivot2Bottom].BeginPathAsync();
        // The outer outline starts on the eye, which is an arc of radius 15 about (107,15). For
        // example, (121.6943,12.0136) is √(14.69²+3²) ≈ 15 from that centre, and (106.9973,0.0136)
        // is 15 above it. From there the outline runs left along the top and down the left edge.
        await _ctx[(int)CanvasContext.HydraulicPivot2Bottom].MoveToAsync(121.6943, 12.0136);
        await _ctx[(int)CanvasContext.HydraulicPivot2Bottom].BezierCurveToAsync(120.268402, 5.029902, 114.125078, 0.01392, 106.9973, 0.0136);
        await _ctx[(int)CanvasContext.HydraulicPivot2Bottom].BezierCurveToAsync(106.9402, 0.0136, 106.8846, 0.019, 106.8279, 0.0196);
        await _ctx[(int)CanvasContext.HydraulicPivot2Bottom].BezierCurveToAsync(106.511308, -0.004097, 106.193466, -0.006102, 105.8766, 0.0136);
        await _ctx[(int)CanvasContext.HydraulicPivot2Bottom].LineToAsync(41.9015, 0.0136);
        await _ctx[(int)CanvasContext.HydraulicPivot2Bottom].LineToAsync(41.9015, 0d);
        // Down the left wall, across the bottom at y = 74.5134, then up the right wall at x ≈ 110
        // to y ≈ 29.7.
        await _ctx[(int)CanvasContext.HydraulicPivot2Bottom].LineToAsync(0.0146, 0d);
        await _ctx[(int)CanvasContext.HydraulicPivot2Bottom].LineToAsync(0.0146, 66.5134);
        await _ctx[(int)CanvasContext.HydraulicPivot2Bottom].LineToAsync(0d, 66.5134);
        await _ctx[(int)CanvasContext.HydraulicPivot2Bottom].LineToAsync(0d, 74.5134);
        await _ctx[(int)CanvasContext.HydraulicPivot2Bottom].LineToAsync(110d, 74.5134);
        await _ctx[(int)CanvasContext.HydraulicPivot2Bottom].LineToAsync(110d, 66.5134);
        await _ctx[(int)CanvasContext.HydraulicPivot2Bottom].LineToAsync(109.9973, 66.5134);
        await _ctx[(int)CanvasContext.HydraulicPivot2Bottom].LineToAsync(109.9973, 29.7122);
        // These two curves return around the lower half of the radius-15 eye to the starting
        // point, which closes the outer outline.
        await _ctx[(int)CanvasContext.HydraulicPivot2Bottom].BezierCurveToAsync(113.895399, 28.916339, 117.317688, 26.604561, 119.511302, 23.285429);
        await _ctx[(int)CanvasContext.HydraulicPivot2Bottom].BezierCurveToAsync(121.704915, 19.966297, 122.490163, 15.911699, 121.6943, 12.0136);

        // The inner outline goes up the left wall, right along the top, around the eye and down at
        // x ≈ 102. This is the opposite direction to the outer outline, so under the nonzero rule
        // its windings cancel and its area stays empty. That leaves walls 8 wide: 0–8, 102–110,
        // 0–8 at the top and 66.5–74.5 at the bottom. If its direction were reversed, the opening
        // would fill solid.
        await _ctx[(int)CanvasContext.HydraulicPivot2Bottom].MoveToAsync(8.0143, 66.5136);
        await _ctx[(int)CanvasContext.HydraulicPivot2Bottom].LineToAsync(8.0143, 8d);
        await _ctx[(int)CanvasContext.HydraulicPivot2Bottom].LineToAsync(35.7738, 8d);
        await _ctx[(int)CanvasContext.HydraulicPivot2Bottom].LineToAsync(35.7738, 8.013);
        await _ctx[(int)CanvasContext.HydraulicPivot2Bottom].LineToAsync(43.2484, 8.013);
        await _ctx[(int)CanvasContext.HydraulicPivot2Bottom].LineToAsync(43.2484, 8.013);
        await _ctx[(int)CanvasContext.HydraulicPivot2Bottom].LineToAsync(107.0912, 8.013);
        await _ctx[(int)CanvasContext.HydraulicPivot2Bottom].LineToAsync(107.0912, 8.0178);
        // These two curves form a half-circle of radius 7 about (107,15). It runs from
        // (107.09,8.02) out to (114,15.06) and back to (107,22.01), so the eye's ring is 15 − 7 =
        // 8 wide, the same as the walls.
        await _ctx[(int)CanvasContext.HydraulicPivot2Bottom].BezierCurveToAsync(110.938275, 8.068165, 114.023149, 11.214733, 113.997335, 15.062051);
        await _ctx[(int)CanvasContext.HydraulicPivot2Bottom].BezierCurveToAsync(113.971522, 18.909369, 110.844705, 22.014261, 106.9973, 22.013);
        // Joins the eye's inner edge to the right wall, dropping from (107,22) to (102,29.1).
        // FillAsync then closes the inner outline from (101.9973,66.5134) back to its start at
        // (8.0143,66.5136).
        await _ctx[(int)CanvasContext.HydraulicPivot2Bottom].BezierCurveToAsync(104.2452, 22.013, 102.0202, 25.1947, 102.0084, 29.132);
        await _ctx[(int)CanvasContext.HydraulicPivot2Bottom].LineToAsync(101.9973, 29.1338);
        await _ctx[(int)CanvasContext.HydraulicPivot2Bottom].LineToAsync(101.9973, 66.5134);

        // A single fill covers both outlines. Filling them in separate BeginPath/Fill pairs would
        // draw the inner area as a solid shape instead of a hole.
        await _ctx[(int)CanvasContext.HydraulicPivot2Bottom].FillAsync();
        await _ctx[(int)CanvasContext.HydraulicPivot2Bottom].EndBatchAsync();
    }

    /// <summary>
    /// Fills a ring. The outer circle has diameter 35 and is centred at (17.5,17.5). The opening is
    /// concentric with radius 12.4444, so the band is about 5.06 wide. Each circle is built from
    /// six cubic Bézier segments instead of ArcAsync.
    /// </summary>
    private async Task DrawPerforation()
    {
        await _ctx[(int)CanvasContext.Perforation].BeginBatchAsync();
        await SetStyle(CanvasContext.Perforation, CanvasStyle.BorderFill);

        await _ctx[(int)CanvasContext.Perforation].BeginPathAsync();
        // The outer circle is traced from its top point (17.5,0) past the left side near x = 0,
        // then the bottom, then the right side at (35,17.5). That point also lies 17.5 from the
        // centre.
        await _ctx[(int)CanvasContext.Perforation].MoveToAsync(17.5, 0d);
        await _ctx[(int)CanvasContext.Perforation].BezierCurveToAsync(10.421911, -0d, 4.040776, 4.263738, 1.332108, 10.80304);
        await _ctx[(int)CanvasContext.Perforation].BezierCurveToAsync(-1.376559, 17.342342, 0.120666, 24.869404, 5.125631, 29.874369);
        await _ctx[(int)CanvasContext.Perforation].BezierCurveToAsync(10.130596, 34.879334, 17.657658, 36.376559, 24.19696, 33.667892);
        await _ctx[(int)CanvasContext.Perforation].BezierCurveToAsync(30.736262, 30.959224, 35d, 24.578089, 35d, 17.5);
        await _ctx[(int)CanvasContext.Perforation].BezierCurveToAsync(35d, 12.858711, 33.156255, 8.407518, 29.874369, 5.125631);
        await _ctx[(int)CanvasContext.Perforation].BezierCurveToAsync(26.592482, 1.843745, 22.141289, 0d, 17.5, 0d);

        // The inner circle starts at its bottom (17.5,29.9444), so its radius is 29.9444 − 17.5 =
        // 12.4444. It then runs left, up and right, against the outer circle's direction, so the
        // nonzero rule leaves it unfilled.
        await _ctx[(int)CanvasContext.Perforation].MoveToAsync(17.5, 29.9444);
        await _ctx[(int)CanvasContext.Perforation].BezierCurveToAsync(12.46671, 29.9444, 7.92903, 26.912419, 6.002874, 22.262266);
        await _ctx[(int)CanvasContext.Perforation].BezierCurveToAsync(4.076717, 17.612112, 5.141407, 12.259554, 8.70048, 8.70048);
        await _ctx[(int)CanvasContext.Perforation].BezierCurveToAsync(12.259554, 5.141407, 17.612112, 4.076717, 22.262266, 6.002874);
        await _ctx[(int)CanvasContext.Perforation].BezierCurveToAsync(26.912419, 7.92903, 29.9444, 12.46671, 29.9444, 17.5);
        await _ctx[(int)CanvasContext.Perforation].BezierCurveToAsync(29.944427, 20.800468, 28.633332, 23.965765, 26.299549, 26.299549);
        await _ctx[(int)CanvasContext.Perforation].BezierCurveToAsync(23.965765, 28.633332, 20.800468, 29.944427, 17.5, 29.9444);

        // Both circles must share this one fill for the opening to appear.
        await _ctx[(int)CanvasContext.Perforation].FillAsync();
        await _ctx[(int)CanvasContext.Perforation].EndBatchAsync();
    }

    /// <summary>
    /// Fills a carriage with two radius-5 wheels at y = 6, centred at x ≈ 9 and x ≈ 49. Above them
    /// is a plate 12 tall with a radius-8 clearance around each wheel, plus an end piece at each
    /// side. A ring hangs below the plate on a neck 8 wide. Each part gets its own BeginPath/Fill,
    /// so an earlier subpath is not filled again and the discs stay out of the ring's winding.
    /// </summary>
    private async Task DrawTrolleyChetumal()
    {
        await _ctx[(int)CanvasContext.TrolleyChetumal].BeginBatchAsync();
        await SetStyle(CanvasContext.TrolleyChetumal, CanvasStyle.BorderFill);

        await _ctx[(int)CanvasContext.TrolleyChetumal].BeginPathAsync();
        // A full disc of radius 5 at (9.0058,6). The sweep from 0 to 6.28318531 (about 2π) traces
        // the whole circle, so the wheel spans y 1 to 11 inside the 0–12 band of the plate.
        await _ctx[(int)CanvasContext.TrolleyChetumal].ArcAsync(9.0058, 6d, 5d, 0d, 6.28318531, true);
        await _ctx[(int)CanvasContext.TrolleyChetumal].FillAsync();

        await _ctx[(int)CanvasContext.TrolleyChetumal].BeginPathAsync();
        await _ctx[(int)CanvasContext.TrolleyChetumal].ArcAsync(49.0058, 6d, 5d, 0d, 6.28318531, true);
        await _ctx[(int)CanvasContext.TrolleyChetumal].FillAsync();

        await _ctx[(int)CanvasContext.TrolleyChetumal].BeginPathAsync();
        // The right end piece is the block x 54.29–58, y 0–12 minus a bite of radius 8 about the
        // second wheel's centre. For example, (54.2851,0) lies √(5.28²+6²) ≈ 8 from (49.0058,6),
        // and (57.0058,6) lies exactly 8 from it. This leaves a gap of 8 − 5 = 3 around the wheel.
        await _ctx[(int)CanvasContext.TrolleyChetumal].MoveToAsync(54.2851, 12d);
        await _ctx[(int)CanvasContext.TrolleyChetumal].LineToAsync(58d, 12d);
        await _ctx[(int)CanvasContext.TrolleyChetumal].LineToAsync(58d, 0d);
        await _ctx[(int)CanvasContext.TrolleyChetumal].LineToAsync(54.2851, 0d);
        await _ctx[(int)CanvasContext.TrolleyChetumal].BezierCurveToAsync(56.014169, 1.51455, 57.005797, 3.701405, 57.005797, 6d);
        await _ctx[(int)CanvasContext.TrolleyChetumal].BezierCurveToAsync(57.005797, 8.298595, 56.014169, 10.48545, 54.2851, 12d);
        await _ctx[(int)CanvasContext.TrolleyChetumal].FillAsync();

        await _ctx[(int)CanvasContext.TrolleyChetumal].BeginPathAsync();
        // The left end piece mirrors the right one about the first wheel. Its curved edge stays 8
        // from (9.0058,6) and reaches x = 1.0058 at mid-height.
        await _ctx[(int)CanvasContext.TrolleyChetumal].MoveToAsync(1.0058, 6d);
        await _ctx[(int)CanvasContext.TrolleyChetumal].BezierCurveToAsync(1.005304, 3.701297, 1.997022, 1.514246, 3.7265, 0d);
        await _ctx[(int)CanvasContext.TrolleyChetumal].LineToAsync(0d, 0d);
        await _ctx[(int)CanvasContext.TrolleyChetumal].LineToAsync(0d, 12d);
        await _ctx[(int)CanvasContext.TrolleyChetumal].LineToAsync(3.7265, 12d);
        await _ctx[(int)CanvasContext.TrolleyChetumal].BezierCurveToAsync(1.997001, 10.48577, 1.005278, 8.298709, 1.0058, 6d);
        await _ctx[(int)CanvasContext.TrolleyChetumal].FillAsync();

        await _ctx[(int)CanvasContext.TrolleyChetumal].BeginPathAsync();
        // The plate and ring form one outline. It starts at the neck's right edge (x = 33), cuts
        // the radius-8 clearance around the second wheel, runs left along y = 0 and cuts the
        // clearance around the first wheel. It then returns to the neck's left edge at x = 25 and
        // follows the ring's outer edge round to the start.
        await _ctx[(int)CanvasContext.TrolleyChetumal].MoveToAsync(33.0058, 13.3026);
        await _ctx[(int)CanvasContext.TrolleyChetumal].LineToAsync(33.0058, 12d);
        await _ctx[(int)CanvasContext.TrolleyChetumal].LineToAsync(43.7265, 12d);
        await _ctx[(int)CanvasContext.TrolleyChetumal].BezierCurveToAsync(41.997431, 10.48545, 41.005803, 8.298595, 41.005803, 6d);
        await _ctx[(int)CanvasContext.TrolleyChetumal].BezierCurveToAsync(41.005803, 3.701405, 41.997431, 1.51455, 43.7265, 0d);
        await _ctx[(int)CanvasContext.TrolleyChetumal].LineToAsync(14.2851, 0d);
        await _ctx[(int)CanvasContext.TrolleyChetumal].BezierCurveToAsync(16.014169, 1.51455, 17.005797, 3.701405, 17.005797, 6d);
        await _ctx[(int)CanvasContext.TrolleyChetumal].BezierCurveToAsync(17.005797, 8.298595, 16.014169, 10.48545, 14.2851, 12d);
        await _ctx[(int)CanvasContext.TrolleyChetumal].LineToAsync(25.0058, 12d);
        await _ctx[(int)CanvasContext.TrolleyChetumal].LineToAsync(25.0058, 13.3011);
        // These four curves form the ring's outer edge, roughly a circle of radius 26.3 about
        // (29,39.4). Its left extreme is x ≈ 2.7 and its bottom y ≈ 65.7.
        await _ctx[(int)CanvasContext.TrolleyChetumal].BezierCurveToAsync(11.382452, 15.389641, 1.666741, 27.618965, 2.712751, 41.361726);
        await _ctx[(int)CanvasContext.TrolleyChetumal].BezierCurveToAsync(3.758761, 55.104486, 15.21346, 65.722456, 28.995971, 65.725041);
        await _ctx[(int)CanvasContext.TrolleyChetumal].BezierCurveToAsync(42.778481, 65.727625, 54.237161, 55.113951, 55.288325, 41.371584);
        await _ctx[(int)CanvasContext.TrolleyChetumal].BezierCurveToAsync(56.339488, 27.629216, 46.628363, 15.396249, 33.0058, 13.3026);

        // The ring's opening is a circle about (29,39.365) with radius 57.73 − 39.365 = 18.365,
        // which leaves the ring about 8 thick. It is traced bottom, left, top, right, against the
        // outer edge, so it stays empty.
        await _ctx[(int)CanvasContext.TrolleyChetumal].MoveToAsync(29d, 57.73);
        await _ctx[(int)CanvasContext.TrolleyChetumal].BezierCurveToAsync(21.572042, 57.73, 14.87549, 53.255501, 12.032943, 46.392958);
        await _ctx[(int)CanvasContext.TrolleyChetumal].BezierCurveToAsync(9.190396, 39.530416, 10.761645, 31.631294, 16.014019, 26.378949);
        await _ctx[(int)CanvasContext.TrolleyChetumal].BezierCurveToAsync(21.266393, 21.126603, 29.165524, 19.555397, 36.028051, 22.397981);
        await _ctx[(int)CanvasContext.TrolleyChetumal].BezierCurveToAsync(42.890577, 25.240566, 47.36504, 31.937142, 47.365, 39.3651);
        await _ctx[(int)CanvasContext.TrolleyChetumal].BezierCurveToAsync(47.365, 44.235792, 45.430118, 48.906991, 41.98601, 52.351081);
        await _ctx[(int)CanvasContext.TrolleyChetumal].BezierCurveToAsync(38.541902, 55.79517, 33.870692, 57.730027, 29d, 57.73);

        // Fills the plate-and-ring outline together with its opening. The hole appears only
        // because both subpaths are part of this one fill.
        await _ctx[(int)CanvasContext.TrolleyChetumal].FillAsync();
        await _ctx[(int)CanvasContext.TrolleyChetumal].EndBatchAsync();
    }

    /// <summary>
    /// Fills a carriage with radius-5 wheels at (35,6) and (75,6). A neck 8 wide (x 51–59) joins
    /// the plate between them to a rectangular frame 110 wide, spanning y 19.8 to 72.5, with walls
    /// 8 thick.
    /// </summary>
    private async Task DrawTrolleyHuatulco1()
    {
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].BeginBatchAsync();
        await SetStyle(CanvasContext.TrolleyHuatulco1, CanvasStyle.BorderFill);

        await _ctx[(int)CanvasContext.TrolleyHuatulco1].BeginPathAsync();
        // The outer outline goes up the right side and left along y = 19.8 to the neck. It then
        // goes over the plate with radius-8 clearances around both wheels, back down the neck, and
        // round the left, bottom and right edges. The repeated points (0,27.8), (0,64.5) and
        // (110,64.5) add zero-length segments and change nothing.
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].MoveToAsync(110d, 64.5);
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].LineToAsync(110d, 19.8);
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].LineToAsync(59d, 19.8);
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].LineToAsync(59d, 12d);
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].LineToAsync(69.7, 12d);
        // This clearance is around the wheel at (75,6). Both (69.7,12) and (69,0.7) lie about 8
        // from that centre, which keeps a 3-unit gap. The next pair of curves, after the top edge,
        // does the same around (35,6).
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].BezierCurveToAsync(66.4, 9.1, 66.1, 4.1, 69d, 0.7);
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].BezierCurveToAsync(69.2, 0.4, 69.5, 0.2, 69.7, 0d);
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].LineToAsync(40.3, 0d);
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].BezierCurveToAsync(43.6, 2.9, 43.9, 7.9, 41d, 11.3);
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].BezierCurveToAsync(40.8, 11.6, 40.5, 11.8, 40.3, 12d);
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].LineToAsync(51d, 12d);
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].LineToAsync(51d, 19.8);
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].LineToAsync(0d, 19.8);
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].LineToAsync(0d, 27.8);
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].LineToAsync(0d, 27.8);
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].LineToAsync(0d, 64.5);
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].LineToAsync(0d, 64.5);
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].LineToAsync(0d, 72.5);
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].LineToAsync(110d, 72.5);
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].LineToAsync(110d, 64.5);
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].LineToAsync(110d, 64.5);

        // The frame's opening covers 8–102 by 27.8–64.5. It is traced against the outer outline's
        // direction, so it stays hollow. The walls come out 8 wide: 0–8, 102–110, 19.8–27.8 and
        // 64.5–72.5.
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].MoveToAsync(102d, 64.5);
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].LineToAsync(8d, 64.5);
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].LineToAsync(8d, 27.8);
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].LineToAsync(102d, 27.8);
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].LineToAsync(102d, 64.5);
        // This fill has to run before the next BeginPathAsync, which discards both subpaths.
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].FillAsync();

        await _ctx[(int)CanvasContext.TrolleyHuatulco1].BeginPathAsync();
        // Each wheel is drawn as its own radius-5 disc, so it takes no part in the frame's
        // winding.
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].ArcAsync(35d, 6d, 5d, 0d, 6.28318531, true);
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].FillAsync();

        await _ctx[(int)CanvasContext.TrolleyHuatulco1].BeginPathAsync();
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].ArcAsync(75d, 6d, 5d, 0d, 6.28318531, true);
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].FillAsync();

        await _ctx[(int)CanvasContext.TrolleyHuatulco1].BeginPathAsync();
        // The right end piece spans x 80.3–84. Its curved inner edge stays about 8 from the wheel
        // at (75,6); for example, (81,11.3) is √(6²+5.3²) ≈ 8 away.
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].MoveToAsync(80.3, 12d);
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].LineToAsync(84d, 12d);
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].LineToAsync(84d, 0d);
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].LineToAsync(80.3, 0d);
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].BezierCurveToAsync(83.6, 2.9, 83.9, 7.9, 81d, 11.3);
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].BezierCurveToAsync(80.8, 11.5, 80.5, 11.8, 80.3, 12d);
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].FillAsync();

        await _ctx[(int)CanvasContext.TrolleyHuatulco1].BeginPathAsync();
        // The left end piece spans x 26–29.7. Its curved edge reaches (27,6), exactly 8 left of
        // the first wheel's centre (35,6).
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].MoveToAsync(27d, 6d);
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].BezierCurveToAsync(27d, 3.7, 28d, 1.5, 29.7, 0d);
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].LineToAsync(26d, 0d);
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].LineToAsync(26d, 12d);
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].LineToAsync(29.7, 12d);
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].BezierCurveToAsync(28d, 10.5, 27d, 8.3, 27d, 6d);
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].FillAsync();

        // Sends the drawing calls queued since BeginBatchAsync to the canvas.
        await _ctx[(int)CanvasContext.TrolleyHuatulco1].EndBatchAsync();
    }

    /// <summary>
    /// Fills a carriage with radius-5 wheels at (9,6) and (49,6), end pieces, and a plate with
    /// radius-8 clearances. A neck (x 25–33) joins the plate to a U-shaped hanger 58 wide that is
    /// rounded at the bottom and has walls 8 thick.
    /// </summary>
    private async Task DrawTrolleyHuatulco2()
    {
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].BeginBatchAsync();
        await SetStyle(CanvasContext.TrolleyHuatulco2, CanvasStyle.BorderFill);

        await _ctx[(int)CanvasContext.TrolleyHuatulco2].BeginPathAsync();
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].ArcAsync(9d, 6d, 5d, 0d, 6.28318531, true);
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].FillAsync();

        await _ctx[(int)CanvasContext.TrolleyHuatulco2].BeginPathAsync();
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].ArcAsync(49d, 6d, 5d, 0d, 6.28318531, true);
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].FillAsync();

        await _ctx[(int)CanvasContext.TrolleyHuatulco2].BeginPathAsync();
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].MoveToAsync(54.3, 12d);
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].LineToAsync(58d, 12d);
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].LineToAsync(58d, 0d);
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].LineToAsync(54.3, 0d);
        // A single curve runs from (54.3,0), bulging out to about x = 57.5, and ends at (55,11.3).
        // FillAsync's implicit close adds the last short edge back to the start at (54.3,12).
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].BezierCurveToAsync(57.597444, 2.935038, 57.909991, 7.98043, 55d, 11.3);
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].FillAsync();

        await _ctx[(int)CanvasContext.TrolleyHuatulco2].BeginPathAsync();
        // The left end piece has its curved edge 8 from the wheel centre (9,6), reaching x = 1 at
        // mid-height.
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].MoveToAsync(1d, 6d);
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].BezierCurveToAsync(1.002175, 3.706261, 1.984715, 1.522839, 3.7, -0d);
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].LineToAsync(0d, -0d);
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].LineToAsync(0d, 12d);
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].LineToAsync(3.7, 12d);
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].BezierCurveToAsync(1.984715, 10.477161, 1.002175, 8.293739, 1d, 6d);
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].FillAsync();

        await _ctx[(int)CanvasContext.TrolleyHuatulco2].BeginPathAsync();
        // The outer outline starts at the neck's right edge (33,19.8), crosses the plate with
        // clearances around both wheels and comes down the neck's left side. It then goes left,
        // down the hanger, round the bottom and up to (58,19.8). The next MoveToAsync leaves it
        // open, and the fill closes it along y = 19.8.
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].MoveToAsync(33d, 19.8);
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].LineToAsync(33d, 12d);
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].LineToAsync(43.7, 12d);
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].BezierCurveToAsync(40.402556, 9.064962, 40.090009, 4.01957, 43d, 0.7);
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].BezierCurveToAsync(43.207589, 0.442269, 43.442269, 0.207589, 43.7, -0d);
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].LineToAsync(14.3, -0d);
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].BezierCurveToAsync(17.597444, 2.935038, 17.909991, 7.98043, 15d, 11.3);
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].BezierCurveToAsync(14.792411, 11.557731, 14.557731, 11.792411, 14.3, 12d);
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].LineToAsync(25d, 12d);
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].LineToAsync(25d, 19.8);
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].LineToAsync(0d, 19.8);
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].LineToAsync(0d, 49.8);
        // The rounded bottom: the left half bends about (28,49.8), so the lowest point is
        // (28,77.8).
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].BezierCurveToAsync(0d, 57.226062, 2.949992, 64.347971, 8.20101, 69.59899);
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].BezierCurveToAsync(13.452029, 74.850008, 20.573938, 77.8, 28d, 77.8);
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].LineToAsync(28d, 77.8);
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].BezierCurveToAsync(35.956495, 77.8, 43.587112, 74.639295, 49.213203, 69.013203);
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].BezierCurveToAsync(54.839295, 63.387112, 58d, 55.756495, 58d, 47.8);
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].LineToAsync(58d, 19.8);

        // The opening starts on the inner right wall at (50,49.18), curves round the inner bottom
        // to (8,50.63), rises to y = 27.8 and runs right to (50,27.8). The fill closes it down x =
        // 50. It runs against the outer outline, so it stays empty, leaving walls 0–8, 50–58 and
        // 19.8–27.8.
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].MoveToAsync(50d, 49.1793);
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].BezierCurveToAsync(49.999945, 61.177166, 40.273766, 70.903345, 28.2759, 70.9034);
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].LineToAsync(28.2759, 70.9034);
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].BezierCurveToAsync(22.898406, 70.903427, 17.741151, 68.767244, 13.93868, 64.964791);
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].BezierCurveToAsync(10.136208, 61.162338, 8d, 56.005094, 8d, 50.6276);
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].LineToAsync(8d, 27.8);
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].LineToAsync(50d, 27.8);

        // One fill covers the outline and its opening.
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].FillAsync();
        await _ctx[(int)CanvasContext.TrolleyHuatulco2].EndBatchAsync();
    }

    /// <summary>
    /// Fills the two end pieces of a horizontal bar 516 wide and 48 tall. Each piece is an upright
    /// 8 wide and 48 tall, with an arm 8 thick (y 20–28) reaching 170 inward. The arms stop at x =
    /// 178 and x = 338, which leaves 160 unfilled between them.
    /// </summary>
    private async Task DrawBarRegularH()
    {
        // These bar methods pass CanvasStyle.Fill, where the carriage, ring and bracket methods
        // pass BorderFill.
        await SetStyle(CanvasContext.BarRegularH, CanvasStyle.Fill);

        await _ctx[(int)CanvasContext.BarRegularH].BeginPathAsync();
        // The right piece starts at the upright's top-left (508,0), goes down to the arm, left
        // along y = 20 to x = 338 and back along y = 28, then round the upright. The points at x =
        // 516 with y = 28 and y = 20 lie on a straight edge and add nothing.
        await _ctx[(int)CanvasContext.BarRegularH].MoveToAsync(508d, 0d);
        await _ctx[(int)CanvasContext.BarRegularH].LineToAsync(508d, 20d);
        await _ctx[(int)CanvasContext.BarRegularH].LineToAsync(338d, 20d);
        await _ctx[(int)CanvasContext.BarRegularH].LineToAsync(338d, 28d);
        await _ctx[(int)CanvasContext.BarRegularH].LineToAsync(508d, 28d);
        await _ctx[(int)CanvasContext.BarRegularH].LineToAsync(508d, 48d);
        await _ctx[(int)CanvasContext.BarRegularH].LineToAsync(516d, 48d);
        await _ctx[(int)CanvasContext.BarRegularH].LineToAsync(516d, 28d);
        await _ctx[(int)CanvasContext.BarRegularH].LineToAsync(516d, 20d);
        await _ctx[(int)CanvasContext.BarRegularH].LineToAsync(516d, 0d);
        await _ctx[(int)CanvasContext.BarRegularH].LineToAsync(508d, 0d);
        // The left piece is a mirror image: the upright spans 0–8 and the arm runs to x = 178. The
        // pieces do not touch, so their directions do not affect the fill.
        await _ctx[(int)CanvasContext.BarRegularH].MoveToAsync(178d, 20d);
        await _ctx[(int)CanvasContext.BarRegularH].LineToAsync(8d, 20d);
        await _ctx[(int)CanvasContext.BarRegularH].LineToAsync(8d, 0d);
        await _ctx[(int)CanvasContext.BarRegularH].LineToAsync(0d, 0d);
        await _ctx[(int)CanvasContext.BarRegularH].LineToAsync(0d, 20d);
        await _ctx[(int)CanvasContext.BarRegularH].LineToAsync(0d, 28d);
        await _ctx[(int)CanvasContext.BarRegularH].LineToAsync(0d, 48d);
        await _ctx[(int)CanvasContext.BarRegularH].LineToAsync(8d, 48d);
        await _ctx[(int)CanvasContext.BarRegularH].LineToAsync(8d, 28d);
        await _ctx[(int)CanvasContext.BarRegularH].LineToAsync(178d, 28d);
        await _ctx[(int)CanvasContext.BarRegularH].LineToAsync(178d, 20d);

        await _ctx[(int)CanvasContext.BarRegularH].FillAsync();
        await _ctx[(int)CanvasContext.BarRegularH].EndBatchAsync();
    }

    /// <summary>
    /// The vertical counterpart of the 516-wide bar. Its caps are 48 × 8 at y 0–8 and 1008–1016.
    /// The stems, at x 20–28, run down to y = 428 and start again at y = 588. That leaves 160
    /// empty, for a total height of 1016.
    /// </summary>
    private async Task DrawBarRegularV()
    {
        await SetStyle(CanvasContext.BarRegularV, CanvasStyle.Fill);

        await _ctx[(int)CanvasContext.BarRegularV].BeginPathAsync();
        await _ctx[(int)CanvasContext.BarRegularV].MoveToAsync(28d, 0d);
        await _ctx[(int)CanvasContext.BarRegularV].LineToAsync(20d, 0d);
        await _ctx[(int)CanvasContext.BarRegularV].LineToAsync(0d, 0d);
        await _ctx[(int)CanvasContext.BarRegularV].LineToAsync(0d, 8d);
        await _ctx[(int)CanvasContext.BarRegularV].LineToAsync(20d, 8d);
        await _ctx[(int)CanvasContext.BarRegularV].LineToAsync(20d, 428d);
        await _ctx[(int)CanvasContext.BarRegularV].LineToAsync(28d, 428d);
        await _ctx[(int)CanvasContext.BarRegularV].LineToAsync(28d, 8d);
        await _ctx[(int)CanvasContext.BarRegularV].LineToAsync(48d, 8d);
        await _ctx[(int)CanvasContext.BarRegularV].LineToAsync(48d, 0d);
        await _ctx[(int)CanvasContext.BarRegularV].LineToAsync(28d, 0d);

        // The bottom piece: the stem runs from y = 588 to 1008 (420 long, the same as the top stem
        // from 8 to 428), capped at 1008–1016.
        await _ctx[(int)CanvasContext.BarRegularV].MoveToAsync(28d, 588d);
        await _ctx[(int)CanvasContext.BarRegularV].LineToAsync(20d, 588d);
        await _ctx[(int)CanvasContext.BarRegularV].LineToAsync(20d, 1008d);
        await _ctx[(int)CanvasContext.BarRegularV].LineToAsync(0d, 1008d);
        await _ctx[(int)CanvasContext.BarRegularV].LineToAsync(0d, 1016d);
        await _ctx[(int)CanvasContext.BarRegularV].LineToAsync(20d, 1016d);
        await _ctx[(int)CanvasContext.BarRegularV].LineToAsync(28d, 1016d);
        await _ctx[(int)CanvasContext.BarRegularV].LineToAsync(48d, 1016d);
        await _ctx[(int)CanvasContext.BarRegularV].LineToAsync(48d, 1008d);
        await _ctx[(int)CanvasContext.BarRegularV].LineToAsync(28d, 1008d);
        await _ctx[(int)CanvasContext.BarRegularV].LineToAsync(28d, 588d);

        await _ctx[(int)CanvasContext.BarRegularV].FillAsync();
        await _ctx[(int)CanvasContext.BarRegularV].EndBatchAsync();
    }

    /// <summary>
    /// The same layout at 300 wide: uprights at x 0–8 and 292–300, and arms 62 long ending at x =
    /// 70 and x = 230. The unfilled span is 230 − 70 = 160.
    /// </summary>
    private async Task DrawBarSmallH()
    {
        await SetStyle(CanvasContext.BarSmallH, CanvasStyle.Fill);

        await _ctx[(int)CanvasContext.BarSmallH].BeginPathAsync();
        await _ctx[(int)CanvasContext.BarSmallH].MoveToAsync(70d, 20d);
        await _ctx[(int)CanvasContext.BarSmallH].LineToAsync(8d, 20d);
        await _ctx[(int)CanvasContext.BarSmallH].LineToAsync(8d, 0d);
        await _ctx[(int)CanvasContext.BarSmallH].LineToAsync(0d, 0d);
        await _ctx[(int)CanvasContext.BarSmallH].LineToAsync(0d, 20d);
        await _ctx[(int)CanvasContext.BarSmallH].LineToAsync(0d, 28d);
        await _ctx[(int)CanvasContext.BarSmallH].LineToAsync(0d, 48d);
        await _ctx[(int)CanvasContext.BarSmallH].LineToAsync(8d, 48d);
        await _ctx[(int)CanvasContext.BarSmallH].LineToAsync(8d, 28d);
        await _ctx[(int)CanvasContext.BarSmallH].LineToAsync(70d, 28d);
        await _ctx[(int)CanvasContext.BarSmallH].LineToAsync(70d, 20d);

        await _ctx[(int)CanvasContext.BarSmallH].MoveToAsync(292d, 0d);
        await _ctx[(int)CanvasContext.BarSmallH].LineToAsync(292d, 20d);
        await _ctx[(int)CanvasContext.BarSmallH].LineToAsync(230d, 20d);
        await _ctx[(int)CanvasContext.BarSmallH].LineToAsync(230d, 28d);
        await _ctx[(int)CanvasContext.BarSmallH].LineToAsync(292d, 28d);
        await _ctx[(int)CanvasContext.BarSmallH].LineToAsync(292d, 48d);
        await _ctx[(int)CanvasContext.BarSmallH].LineToAsync(300d, 48d);
        await _ctx[(int)CanvasContext.BarSmallH].LineToAsync(300d, 28d);
        await _ctx[(int)CanvasContext.BarSmallH].LineToAsync(300d, 20d);
        await _ctx[(int)CanvasContext.BarSmallH].LineToAsync(300d, 0d);
        await _ctx[(int)CanvasContext.BarSmallH].LineToAsync(292d, 0d);

        await _ctx[(int)CanvasContext.BarSmallH].FillAsync();
        await _ctx[(int)CanvasContext.BarSmallH].EndBatchAsync();
    }

    /// <summary>
    /// The vertical form of the 300-wide bar, 814.8 tall. Its stems run from y = 8 to 327.4 and
    /// from 487.4 to 806.8, each 319.4 long, with the 160-unit gap between them.
    /// </summary>
    private async Task DrawBarSmallV()
    {
        await SetStyle(CanvasContext.BarSmallV, CanvasStyle.Fill);

        await _ctx[(int)CanvasContext.BarSmallV].BeginPathAsync();
        await _ctx[(int)CanvasContext.BarSmallV].MoveToAsync(48d, 0d);
        await _ctx[(int)CanvasContext.BarSmallV].LineToAsync(28d, 0d);
        await _ctx[(int)CanvasContext.BarSmallV].LineToAsync(20d, 0d);
        await _ctx[(int)CanvasContext.BarSmallV].LineToAsync(0d, 0d);
        await _ctx[(int)CanvasContext.BarSmallV].LineToAsync(0d, 8d);
        await _ctx[(int)CanvasContext.BarSmallV].LineToAsync(20d, 8d);
        await _ctx[(int)CanvasContext.BarSmallV].LineToAsync(20d, 327.4);
        await _ctx[(int)CanvasContext.BarSmallV].LineToAsync(28d, 327.4);
        await _ctx[(int)CanvasContext.BarSmallV].LineToAsync(28d, 8d);
        await _ctx[(int)CanvasContext.BarSmallV].LineToAsync(48d, 8d);
        await _ctx[(int)CanvasContext.BarSmallV].LineToAsync(48d, 0d);

        // The bottom piece is traced from the stem's lower right (28,806.8) up to y = 487.4 and
        // back down, then round the cap at 806.8–814.8.
        await _ctx[(int)CanvasContext.BarSmallV].MoveToAsync(28d, 806.8);
        await _ctx[(int)CanvasContext.BarSmallV].LineToAsync(28d, 487.4);
        await _ctx[(int)CanvasContext.BarSmallV].LineToAsync(20d, 487.4);
        await _ctx[(int)CanvasContext.BarSmallV].LineToAsync(20d, 806.8);
        await _ctx[(int)CanvasContext.BarSmallV].LineToAsync(0d, 806.8);
        await _ctx[(int)CanvasContext.BarSmallV].LineToAsync(0d, 814.8);
        await _ctx[(int)CanvasContext.BarSmallV].LineToAsync(20d, 814.8);
        await _ctx[(int)CanvasContext.BarSmallV].LineToAsync(28d, 814.8);
        await _ctx[(int)CanvasContext.BarSmallV].LineToAsync(48d, 814.8);
        await _ctx[(int)CanvasContext.BarSmallV].LineToAsync(48d, 806.8);
        await _ctx[(int)CanvasContext.BarSmallV].LineToAsync(28d, 806.8);

        await _ctx[(int)CanvasContext.BarSmallV].FillAsync();
        await _ctx[(int)CanvasContext.BarSmallV].EndBatchAsync();
    }

    /// <summary>
    /// A sloped version of the 300-wide bar. The uprights stay vertical, while the arms tilt
    /// downward to the right by 22.566 over 62, about 0.364 (20°). Both arms lie on one straight
    /// band, so the right upright sits 103.468 lower. The empty span still runs from x = 70 to x =
    /// 230.
    /// </summary>
    private async Task DrawBarSmallL()
    {
        await SetStyle(CanvasContext.BarSmallL, CanvasStyle.Fill);

        await _ctx[(int)CanvasContext.BarSmallL].BeginPathAsync();
        // The arm's top edge runs from (8,19.857) to (70,42.423) and its bottom edge from
        // (8,28.37) to (70,50.936). Its vertical thickness is 8.513, which is 8 ÷ cos 20° (≈
        // 0.9397), so the arm is 8 thick measured square to its slope.
        await _ctx[(int)CanvasContext.BarSmallL].MoveToAsync(70d, 42.423);
        await _ctx[(int)CanvasContext.BarSmallL].LineToAsync(8d, 19.857);
        await _ctx[(int)CanvasContext.BarSmallL].LineToAsync(8d, 0d);
        await _ctx[(int)CanvasContext.BarSmallL].LineToAsync(0d, 0d);
        await _ctx[(int)CanvasContext.BarSmallL].LineToAsync(0d, 48d);
        await _ctx[(int)CanvasContext.BarSmallL].LineToAsync(8d, 48d);
        await _ctx[(int)CanvasContext.BarSmallL].LineToAsync(8d, 28.37);
        await _ctx[(int)CanvasContext.BarSmallL].LineToAsync(70d, 50.936);
        await _ctx[(int)CanvasContext.BarSmallL].LineToAsync(70d, 42.423);

        // The right piece is an upright at x 292–300, y 103.468–151.468. Its arm starts at x = 230
        // at y 100.658–109.171, on the same slope. Extending the left arm's top edge to x = 230
        // gives 19.857 + 0.364 × 222 ≈ 100.66.
        await _ctx[(int)CanvasContext.BarSmallL].MoveToAsync(292d, 103.468);
        await _ctx[(int)CanvasContext.BarSmallL].LineToAsync(292d, 123.224);
        await _ctx[(int)CanvasContext.BarSmallL].LineToAsync(230d, 100.658);
        await _ctx[(int)CanvasContext.BarSmallL].LineToAsync(230d, 109.171);
        await _ctx[(int)CanvasContext.BarSmallL].LineToAsync(292d, 131.738);
        await _ctx[(int)CanvasContext.BarSmallL].LineToAsync(292d, 151.468);
        await _ctx[(int)CanvasContext.BarSmallL].LineToAsync(300d, 151.468);
        await _ctx[(int)CanvasContext.BarSmallL].LineToAsync(300d, 103.468);
        await _ctx[(int)CanvasContext.BarSmallL].LineToAsync(292d, 103.468);

        await _ctx[(int)CanvasContext.BarSmallL].FillAsync();
        await _ctx[(int)CanvasContext.BarSmallL].EndBatchAsync();
    }

    /// <summary>
    /// The left-sloping bar mirrored left to right. Every x becomes 300 − x: for example,
    /// (70,42.423) becomes (230,42.423) and (292,103.468) becomes (8,103.468). The raised upright
    /// is therefore on the right, and the arms fall toward the left.
    /// </summary>
    private async Task DrawBarSmallR()
    {
        await SetStyle(CanvasContext.BarSmallR, CanvasStyle.Fill);

        await _ctx[(int)CanvasContext.BarSmallR].BeginPathAsync();
        await _ctx[(int)CanvasContext.BarSmallR].MoveToAsync(230d, 42.423);
        await _ctx[(int)CanvasContext.BarSmallR].LineToAsync(292d, 19.857);
        await _ctx[(int)CanvasContext.BarSmallR].LineToAsync(292d, 0d);
        await _ctx[(int)CanvasContext.BarSmallR].LineToAsync(300d, 0d);
        await _ctx[(int)CanvasContext.BarSmallR].LineToAsync(300d, 48d);
        await _ctx[(int)CanvasContext.BarSmallR].LineToAsync(292d, 48d);
        await _ctx[(int)CanvasContext.BarSmallR].LineToAsync(292d, 28.37);
        await _ctx[(int)CanvasContext.BarSmallR].LineToAsync(230d, 50.936);
        await _ctx[(int)CanvasContext.BarSmallR].LineToAsync(230d, 42.423);

        await _ctx[(int)CanvasContext.BarSmallR].MoveToAsync(8d, 103.468);
        await _ctx[(int)CanvasContext.BarSmallR].LineToAsync(8d, 123.224);
        await _ctx[(int)CanvasContext.BarSmallR].LineToAsync(70d, 100.658);
        await _ctx[(int)CanvasContext.BarSmallR].LineToAsync(70d, 109.171);
        await _ctx[(int)CanvasContext.BarSmallR].LineToAsync(8d, 131.738);
        await _ctx[(int)CanvasContext.BarSmallR].LineToAsync(8d, 151.468);
        await _ctx[(int)CanvasContext.BarSmallR].LineToAsync(0d, 151.468);
        await _ctx[(int)CanvasContext.BarSmallR].LineToAsync(0d, 103.468);
        await _ctx[(int)CanvasContext.BarSmallR].LineToAsync(8d, 103.468);

        await _ctx[(int)CanvasContext.BarSmallR].FillAsync();
        await _ctx[(int)CanvasContext.BarSmallR].EndBatchAsync();
    }

    /// <summary>
    /// A shorter vertical bar, 614.8 tall. Its caps are at 0–8 and 606.8–614.8, and its stems run
    /// from 8 to 227.4 and from 387.4 to 606.8 (219.4 each), with the same 160-unit empty span.
    /// </summary>
    private async Task DrawBarSmallShortV()
    {
        await SetStyle(CanvasContext.BarSmallShortV, CanvasStyle.Fill);

        await _ctx[(int)CanvasContext.BarSmallShortV].BeginPathAsync();
        // The top piece is traced from the stem's lower left (20,227.4) and ends at that same
        // point. Its shape is the same as the other bars' top pieces.
        await _ctx[(int)CanvasContext.BarSmallShortV].MoveToAsync(20d, 227.4);
        await _ctx[(int)CanvasContext.BarSmallShortV].LineToAsync(28d, 227.4);
        await _ctx[(int)CanvasContext.BarSmallShortV].LineToAsync(28d, 8d);
        await _ctx[(int)CanvasContext.BarSmallShortV].LineToAsync(48d, 8d);
        await _ctx[(int)CanvasContext.BarSmallShortV].LineToAsync(48d, 0d);
        await _ctx[(int)CanvasContext.BarSmallShortV].LineToAsync(28d, 0d);
        await _ctx[(int)CanvasContext.BarSmallShortV].LineToAsync(20d, 0d);
        await _ctx[(int)CanvasContext.BarSmallShortV].LineToAsync(0d, 0d);
        await _ctx[(int)CanvasContext.BarSmallShortV].LineToAsync(0d, 8d);
        await _ctx[(int)CanvasContext.BarSmallShortV].LineToAsync(20d, 8d);
        await _ctx[(int)CanvasContext.BarSmallShortV].LineToAsync(20d, 227.4);

        await _ctx[(int)CanvasContext.BarSmallShortV].MoveToAsync(28d, 387.4);
        await _ctx[(int)CanvasContext.BarSmallShortV].LineToAsync(20d, 387.4);
        await _ctx[(int)CanvasContext.BarSmallShortV].LineToAsync(20d, 606.8);
        await _ctx[(int)CanvasContext.BarSmallShortV].LineToAsync(0d, 606.8);
        await _ctx[(int)CanvasContext.BarSmallShortV].LineToAsync(0d, 614.8);
        await _ctx[(int)CanvasContext.BarSmallShortV].LineToAsync(20d, 614.8);
        await _ctx[(int)CanvasContext.BarSmallShortV].LineToAsync(28d, 614.8);
        await _ctx[(int)CanvasContext.BarSmallShortV].LineToAsync(48d, 614.8);
        await _ctx[(int)CanvasContext.BarSmallShortV].LineToAsync(48d, 606.8);
        await _ctx[(int)CanvasContext.BarSmallShortV].LineToAsync(28d, 606.8);
        await _ctx[(int)CanvasContext.BarSmallShortV].LineToAsync(28d, 387.4);

        await _ctx[(int)CanvasContext.BarSmallShortV].FillAsync();
        await _ctx[(int)CanvasContext.BarSmallShortV].EndBatchAsync();
    }

    /// <summary>
    /// The shortest vertical bar, 200.085 tall. Each cap is 48 × 8, and each stem is only 12.042
    /// long: 8 to 20.043 at the top and 180.043 to 192.085 at the bottom, with the 160 span
    /// between. The bottom piece is traced first, which changes nothing because the pieces do not
    /// touch.
    /// </summary>
    private async Task DrawBarSmallShortT()
    {
        await SetStyle(CanvasContext.BarSmallShortT, CanvasStyle.Fill);

        await _ctx[(int)CanvasContext.BarSmallShortT].BeginPathAsync();
        await _ctx[(int)CanvasContext.BarSmallShortT].MoveToAsync(28d, 180.043);
        await _ctx[(int)CanvasContext.BarSmallShortT].LineToAsync(20d, 180.043);
        await _ctx[(int)CanvasContext.BarSmallShortT].LineToAsync(20d, 192.085);
        await _ctx[(int)CanvasContext.BarSmallShortT].LineToAsync(0d, 192.085);
        await _ctx[(int)CanvasContext.BarSmallShortT].LineToAsync(0d, 200.085);
        await _ctx[(int)CanvasContext.BarSmallShortT].LineToAsync(20d, 200.085);
        await _ctx[(int)CanvasContext.BarSmallShortT].LineToAsync(28d, 200.085);
        await _ctx[(int)CanvasContext.BarSmallShortT].LineToAsync(48d, 200.085);
        await _ctx[(int)CanvasContext.BarSmallShortT].LineToAsync(48d, 192.085);
        await _ctx[(int)CanvasContext.BarSmallShortT].LineToAsync(28d, 192.085);
        await _ctx[(int)CanvasContext.BarSmallShortT].LineToAsync(28d, 180.043);

        await _ctx[(int)CanvasContext.BarSmallShortT].MoveToAsync(28d, 0d);
        await _ctx[(int)CanvasContext.BarSmallShortT].LineToAsync(20d, 0d);
        await _ctx[(int)CanvasContext.BarSmallShortT].LineToAsync(0d, 0d);
        await _ctx[(int)CanvasContext.BarSmallShortT].LineToAsync(0d, 8d);
        await _ctx[(int)CanvasContext.BarSmallShortT].LineToAsync(20d, 8d);
        await _ctx[(int)CanvasContext.BarSmallShortT].LineToAsync(20d, 20.043);
        await _ctx[(int)CanvasContext.BarSmallShortT].LineToAsync(28d, 20.043);
        await _ctx[(int)CanvasContext.BarSmallShortT].LineToAsync(28d, 8d);
        await _ctx[(int)CanvasContext.BarSmallShortT].LineToAsync(48d, 8d);
        await _ctx[(int)CanvasContext.BarSmallShortT].LineToAsync(48d, 0d);
        await _ctx[(int)CanvasContext.BarSmallShortT].LineToAsync(28d, 0d);

        await _ctx[(int)CanvasContext.BarSmallShortT].FillAsync();
        await _ctx[(int)CanvasContext.BarSmallShortT].EndBatchAsync();
    }
}
