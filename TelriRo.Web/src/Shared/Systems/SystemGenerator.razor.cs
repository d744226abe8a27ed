/*
 * Draws a set of fixed vector shapes, each onto its own 2D canvas context taken from _ctx by a
 * CanvasContext value, through the Blazor.Extensions.Canvas API. Every method follows one pattern:
 * open a batch on its context, choose a style with SetStyle, build a path from hard-coded
 * coordinates, fill it, and end the batch. Where two styles are used, the DarkRed part is filled
 * before the Pink part, so the later Pink pixels paint over it where they overlap. The methods
 * share only _ctx and SetStyle, and each touches just its own context. Each method that calls
 * TransformAsync brackets it with SaveAsync and RestoreAsync, so its context's transform is left
 * as it was found.
 */
using Blazor.Extensions.Canvas.Canvas2D;
using Microsoft.AspNetCore.Components;
using System.Collections.Generic;
using System.Threading.Tasks;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Web.Shared.Systems
{
    public partial class SystemGenerator
    {
        /// <summary>
        /// Fills a DarkRed parallelogram on the ClipRotated context, then a Pink outline over it.
        /// The parallelogram spans x 51.372 to 59.851 and drops 3.083 from its right edge to its
        /// left. That right edge lines up with the Pink path's straight right side, which sits at x
        /// 60 − 0.1489 = 59.8511 after the translation below.
        /// </summary>
        private async Task DrawClipRotated()
        {
            // The library queues calls made until EndBatchAsync and sends them to the browser
            // together, so the drawing is only sent once the matching EndBatchAsync runs.
            await _ctx[(int)CanvasContext.ClipRotated].BeginBatchAsync();

            // DarkRed is set and filled first so that the Pink fill below covers it wherever the
            // two shapes overlap.
            await SetStyle(CanvasContext.ClipRotated, CanvasStyle.DarkRed);
            await _ctx[(int)CanvasContext.ClipRotated].BeginPathAsync();
            await _ctx[(int)CanvasContext.ClipRotated].MoveToAsync(59.851, 6.000);
            await _ctx[(int)CanvasContext.ClipRotated].LineToAsync(59.851, 46.000);
            await _ctx[(int)CanvasContext.ClipRotated].LineToAsync(51.372, 49.083);
            await _ctx[(int)CanvasContext.ClipRotated].LineToAsync(51.372, 9.083);
            await _ctx[(int)CanvasContext.ClipRotated].LineToAsync(59.851, 6.000);
            await _ctx[(int)CanvasContext.ClipRotated].FillAsync();

            await SetStyle(CanvasContext.ClipRotated, CanvasStyle.Pink);
            // SaveAsync records the current transform so that RestoreAsync can undo the
            // translation. Without the pair, the offset would stay on this context and shift
            // whatever is drawn on it next.
            await _ctx[(int)CanvasContext.ClipRotated].SaveAsync();
            await _ctx[(int)CanvasContext.ClipRotated].BeginPathAsync();
            // Pure translation by (−0.1489, 10.9043): the matrix (1, 0, 0, 1, e, f) maps (x, y) to
            // (x + e, y + f). So MoveTo(60, −10.9043) lands at (59.8511, 0) and LineTo(60,
            // 41.0957) lands at (59.8511, 52).
            await _ctx[(int)CanvasContext.ClipRotated].TransformAsync(1, 0, 0, 1, -0.1489, 10.9043);
            await _ctx[(int)CanvasContext.ClipRotated].MoveToAsync(60.000, -10.9043);
            await _ctx[(int)CanvasContext.ClipRotated].LineToAsync(52.02, -8.0027);
            // The outer curves sweep from the right side out to the left edge near x 0 and back.
            // The path later returns along a second set of curves farther in (x no less than about
            // 8.4), so the filled region is the C-shaped band between the two sets.
            await _ctx[(int)CanvasContext.ClipRotated].BezierCurveToAsync(51.92, -5.6664, 51.1222, -4.1763, 48.3291, -2.3607);
            await _ctx[(int)CanvasContext.ClipRotated].BezierCurveToAsync(40.5484, 2.6683, 33.067, 6.8885, 24.8874, 7.6626);
            await _ctx[(int)CanvasContext.ClipRotated].BezierCurveToAsync(17.0074, 8.4279, 9.7251, 13.4756, 4.6374, 22.2254);
            await _ctx[(int)CanvasContext.ClipRotated].BezierCurveToAsync(1.6452, 27.4135, 0.1489, 32.3575, 0.1489, 36.8575);
            await _ctx[(int)CanvasContext.ClipRotated].BezierCurveToAsync(0.033591, 41.100148, 1.654926, 45.206058, 4.6378, 48.2253);
            await _ctx[(int)CanvasContext.ClipRotated].BezierCurveToAsync(9.6253, 53.3119, 16.9072, 53.0642, 24.8878, 48.0626);
            await _ctx[(int)CanvasContext.ClipRotated].BezierCurveToAsync(33.0678, 42.8885, 40.5488, 41.6683, 48.3295, 41.0392);
            await _ctx[(int)CanvasContext.ClipRotated].BezierCurveToAsync(51.1225, 40.8237, 51.9205, 41.8335, 52.0203, 43.9972);
            // The right side runs straight up and down at x 60 (59.8511 after translation) between
            // the outer and inner curves. The implicit close from (60, −1.8043) back to the start
            // does the same at the top.
            await _ctx[(int)CanvasContext.ClipRotated].LineToAsync(60.000, 41.0957);
            await _ctx[(int)CanvasContext.ClipRotated].LineToAsync(60.000, 31.7957);
            await _ctx[(int)CanvasContext.ClipRotated].LineToAsync(59.601, 31.8408);
            await _ctx[(int)CanvasContext.ClipRotated].LineToAsync(59.601, 31.8408);
            await _ctx[(int)CanvasContext.ClipRotated].BezierCurveToAsync(53.8154, 32.2444, 48.4288, 32.003, 42.8427, 33.2341);
            await _ctx[(int)CanvasContext.ClipRotated].BezierCurveToAsync(36.91843, 34.622432, 31.188942, 36.739248, 25.7851, 39.5362);
            await _ctx[(int)CanvasContext.ClipRotated].BezierCurveToAsync(19.1018, 43.0662, 13.7151, 43.9248, 10.7226, 40.4129);
            await _ctx[(int)CanvasContext.ClipRotated].BezierCurveToAsync(9.262586, 38.494607, 8.458219, 36.157617, 8.4283, 33.7471);
            await _ctx[(int)CanvasContext.ClipRotated].BezierCurveToAsync(8.546701, 30.830298, 9.33153, 27.979353, 10.7226, 25.4129);
            await _ctx[(int)CanvasContext.ClipRotated].BezierCurveToAsync(13.7152, 19.7248, 19.002, 16.7029, 25.7851, 15.3362);
            await _ctx[(int)CanvasContext.ClipRotated].BezierCurveToAsync(31.715698, 14.065093, 37.451556, 12.013176, 42.8427, 9.2341);
            await _ctx[(int)CanvasContext.ClipRotated].BezierCurveToAsync(48.4288, 6.403, 53.8154, 2.2444, 59.601, -1.5592);
            await _ctx[(int)CanvasContext.ClipRotated].LineToAsync(59.601, -1.5592);
            await _ctx[(int)CanvasContext.ClipRotated].LineToAsync(60.000, -1.8043);
            // RestoreAsync comes before FillAsync. The canvas applies the transform to each point
            // as it is added, so the path stays translated and only the transform for later calls
            // is reset.
            await _ctx[(int)CanvasContext.ClipRotated].RestoreAsync();
            await _ctx[(int)CanvasContext.ClipRotated].FillAsync();

            await _ctx[(int)CanvasContext.ClipRotated].EndBatchAsync();
        }

        /// <summary>
        /// Fills a DarkRed strip at the top of the ClipTop context, then a Pink shape over it. The
        /// Pink shape is mirror-symmetric left to right: points pair up with x values summing to 60
        /// before translation, such as 13.1384 with 46.8616 and 4 with 56. That puts its axis at x
        /// 30, or at x 26 after the shift by −4.
        /// </summary>
        private async Task DrawClipTop()
        {
            await _ctx[(int)CanvasContext.ClipTop].BeginBatchAsync();

            await SetStyle(CanvasContext.ClipTop, CanvasStyle.DarkRed);
            await _ctx[(int)CanvasContext.ClipTop].BeginPathAsync();
            // These are the four corners of the rectangle x 6–46, y 0–10.4805. No closing LineTo
            // is given because FillAsync closes the open subpath. The rectangle is centered on the
            // Pink shape's axis at x 26.
            await _ctx[(int)CanvasContext.ClipTop].MoveToAsync(6.000, 0.000);
            await _ctx[(int)CanvasContext.ClipTop].LineToAsync(46.000, 0.000);
            await _ctx[(int)CanvasContext.ClipTop].LineToAsync(46.000, 10.4805);
            await _ctx[(int)CanvasContext.ClipTop].LineToAsync(6.000, 10.4805);
            await _ctx[(int)CanvasContext.ClipTop].FillAsync();

            await SetStyle(CanvasContext.ClipTop, CanvasStyle.Pink);
            await _ctx[(int)CanvasContext.ClipTop].SaveAsync();
            await _ctx[(int)CanvasContext.ClipTop].BeginPathAsync();
            // Shifts by (−4, 4), so the coordinates below, which run from x 4 to 56 and from y −4
            // to 56, land in x 0–52 and y 0–60. For example, MoveTo(13.1384, −4) becomes (9.1384,
            // 0).
            await _ctx[(int)CanvasContext.ClipTop].TransformAsync(1, 0, 0, 1, -4, 4);
            // The outline first traces the inner curve from the top down to its lowest point (30,
            // 47.7719) and back up. It then goes right along y −4 to x 56, traces the outer curve
            // down to (30, 56), and returns to (4, −4). The filled region is the band between the
            // two curves.
            await _ctx[(int)CanvasContext.ClipTop].MoveToAsync(13.1384, -4.0000);
            await _ctx[(int)CanvasContext.ClipTop].LineToAsync(13.266, -3.5687);
            await _ctx[(int)CanvasContext.ClipTop].LineToAsync(13.2607, -3.5687);
            await _ctx[(int)CanvasContext.ClipTop].BezierCurveToAsync(14.9475, 2.2613, 17.1565, 7.6641, 17.9407, 13.2657);
            await _ctx[(int)CanvasContext.ClipTop].BezierCurveToAsync(18.746293, 18.93032, 18.725409, 24.681879, 17.8787, 30.3405);
            await _ctx[(int)CanvasContext.ClipTop].BezierCurveToAsync(16.8249, 37.1056, 17.8687, 42.4437, 22.5056, 45.4687);
            await _ctx[(int)CanvasContext.ClipTop].BezierCurveToAsync(24.748646, 46.901852, 27.339226, 47.697996, 30, 47.7719);
            await _ctx[(int)CanvasContext.ClipTop].BezierCurveToAsync(32.660774, 47.697996, 35.251354, 46.901852, 37.4944, 45.4687);
            await _ctx[(int)CanvasContext.ClipTop].BezierCurveToAsync(42.131, 42.4437, 43.1751, 37.1056, 42.1213, 30.3405);
            await _ctx[(int)CanvasContext.ClipTop].BezierCurveToAsync(41.274591, 24.681879, 41.253707, 18.93032, 42.0593, 13.2657);
            await _ctx[(int)CanvasContext.ClipTop].BezierCurveToAsync(42.8435, 7.6641, 45.0525, 2.2611, 46.7393, -3.5687);
            await _ctx[(int)CanvasContext.ClipTop].LineToAsync(46.7340, -3.5687);
            await _ctx[(int)CanvasContext.ClipTop].LineToAsync(46.8616, -4.0000);
            await _ctx[(int)CanvasContext.ClipTop].LineToAsync(56.000, -4.0000);
            await _ctx[(int)CanvasContext.ClipTop].LineToAsync(56.000, 4.0046);
            await _ctx[(int)CanvasContext.ClipTop].BezierCurveToAsync(53.756, 4.1396, 52.54, 4.9435, 51.7286, 7.7361);
            await _ctx[(int)CanvasContext.ClipTop].BezierCurveToAsync(49.4749, 15.4928, 47.95, 22.951, 50.1586, 31.155);
            await _ctx[(int)CanvasContext.ClipTop].BezierCurveToAsync(52.3035, 39.1243, 49.8834, 46.4398, 42.9779, 51.49);
            await _ctx[(int)CanvasContext.ClipTop].BezierCurveToAsync(39.246576, 54.344421, 34.697332, 55.925347, 30, 56.0000);
            await _ctx[(int)CanvasContext.ClipTop].BezierCurveToAsync(25.302668, 55.925347, 20.753424, 54.344421, 17.0221, 51.49);
            await _ctx[(int)CanvasContext.ClipTop].BezierCurveToAsync(10.1166, 46.44, 7.6965, 39.1243, 9.8414, 31.155);
            await _ctx[(int)CanvasContext.ClipTop].BezierCurveToAsync(12.05, 22.951, 10.5251, 15.4928, 8.2714, 7.7361);
            await _ctx[(int)CanvasContext.ClipTop].BezierCurveToAsync(7.46, 4.9435, 6.244, 4.14, 4.000, 4.0046);
            await _ctx[(int)CanvasContext.ClipTop].LineToAsync(4.000, -4.0000);
            // Restored before the fill. The path was translated point by point as it was built, so
            // the fill still lands at the shifted coordinates.
            await _ctx[(int)CanvasContext.ClipTop].RestoreAsync();
            await _ctx[(int)CanvasContext.ClipTop].FillAsync();

            await _ctx[(int)CanvasContext.ClipTop].EndBatchAsync();
        }

        /// <summary>
        /// Draws the ClipTop figure flipped top to bottom on the ClipBottom context. Matching Pink
        /// points have y values that sum to 52 before the shared (−4, 4) shift, or 60 after it. For
        /// example, ClipTop's (30, 47.7719) pairs with (30, 4.2281) here, and its (56, −4) pairs
        /// with (56, 56).
        /// </summary>
        private async Task DrawClipBottom()
        {
            await _ctx[(int)CanvasContext.ClipBottom].BeginBatchAsync();

            await SetStyle(CanvasContext.ClipBottom, CanvasStyle.DarkRed);
            await _ctx[(int)CanvasContext.ClipBottom].BeginPathAsync();
            // RectAsync takes x, y, width and height, so the strip covers x 6–46 and y 51.5195–60.
            // It ends at the bottom edge of the 60-high area that the Pink shape fills after
            // translation.
            await _ctx[(int)CanvasContext.ClipBottom].RectAsync(6.000, 51.5195, 40.000, 8.4805);
            await _ctx[(int)CanvasContext.ClipBottom].FillAsync();

            await SetStyle(CanvasContext.ClipBottom, CanvasStyle.Pink);
            await _ctx[(int)CanvasContext.ClipBottom].SaveAsync();
            await _ctx[(int)CanvasContext.ClipBottom].BeginPathAsync();
            // Same translation as ClipTop: (13.1384, 56) lands at (9.1384, 60), and (30, −4) lands
            // at (26, 0).
            await _ctx[(int)CanvasContext.ClipBottom].TransformAsync(1, 0, 0, 1, -4, 4);
            await _ctx[(int)CanvasContext.ClipBottom].MoveToAsync(13.1384, 56.0000);
            await _ctx[(int)CanvasContext.ClipBottom].LineToAsync(13.266, 55.5687);
            await _ctx[(int)CanvasContext.ClipBottom].LineToAsync(13.2607, 55.5687);
            await _ctx[(int)CanvasContext.ClipBottom].BezierCurveToAsync(14.9475, 49.7387, 17.1565, 44.3359, 17.9407, 38.7343);
            await _ctx[(int)CanvasContext.ClipBottom].BezierCurveToAsync(18.746293, 33.06968, 18.725409, 27.318121, 17.8787, 21.6595);
            await _ctx[(int)CanvasContext.ClipBottom].BezierCurveToAsync(16.8249, 14.8944, 17.8687, 9.5563, 22.5056, 6.5313);
            await _ctx[(int)CanvasContext.ClipBottom].BezierCurveToAsync(24.748646, 5.098148, 27.339226, 4.302004, 30, 4.2281);
            await _ctx[(int)CanvasContext.ClipBottom].BezierCurveToAsync(32.660774, 4.302004, 35.251354, 5.098148, 37.4944, 6.5313);
            await _ctx[(int)CanvasContext.ClipBottom].BezierCurveToAsync(42.131, 9.5563, 43.1751, 14.8944, 42.1213, 21.6595);
            await _ctx[(int)CanvasContext.ClipBottom].BezierCurveToAsync(41.274591, 27.318121, 41.253707, 33.06968, 42.0593, 38.7343);
            await _ctx[(int)CanvasContext.ClipBottom].BezierCurveToAsync(42.8435, 44.3359, 45.0525, 49.7389, 46.7393, 55.5687);
            await _ctx[(int)CanvasContext.ClipBottom].LineToAsync(46.734, 55.5687);
            await _ctx[(int)CanvasContext.ClipBottom].LineToAsync(46.8616, 56.0000);
            await _ctx[(int)CanvasContext.ClipBottom].LineToAsync(56.000, 56.0000);
            await _ctx[(int)CanvasContext.ClipBottom].LineToAsync(56.000, 47.9954);
            await _ctx[(int)CanvasContext.ClipBottom].BezierCurveToAsync(53.756, 47.8604, 52.54, 47.0565, 51.7286, 44.2639);
            await _ctx[(int)CanvasContext.ClipBottom].BezierCurveToAsync(49.4749, 36.5072, 47.95, 29.049, 50.1586, 20.845);
            await _ctx[(int)CanvasContext.ClipBottom].BezierCurveToAsync(52.3035, 12.8757, 49.8834, 5.56, 42.9779, 0.51);
            await _ctx[(int)CanvasContext.ClipBottom].BezierCurveToAsync(39.246576, -2.344421, 34.697332, -3.925347, 30, -4.0000);
            await _ctx[(int)CanvasContext.ClipBottom].BezierCurveToAsync(25.302668, -3.925347, 20.753424, -2.344421, 17.0221, 0.51);
            await _ctx[(int)CanvasContext.ClipBottom].BezierCurveToAsync(10.1166, 5.56, 7.6965, 12.8757, 9.8414, 20.845);
            await _ctx[(int)CanvasContext.ClipBottom].BezierCurveToAsync(12.05, 29.049, 10.5251, 36.5072, 8.2714, 44.2639);
            await _ctx[(int)CanvasContext.ClipBottom].BezierCurveToAsync(7.46, 47.0565, 6.244, 47.86, 4.000, 47.9954);
            await _ctx[(int)CanvasContext.ClipBottom].LineToAsync(4.000, 56.0000);
            // This RestoreAsync matches the SaveAsync above. An unmatched SaveAsync would leave an
            // entry on the context's state stack and keep the translation for later drawing.
            await _ctx[(int)CanvasContext.ClipBottom].RestoreAsync();
            await _ctx[(int)CanvasContext.ClipBottom].FillAsync();

            await _ctx[(int)CanvasContext.ClipBottom].EndBatchAsync();
        }

        /// <summary>
        /// Fills a sloped DarkRed band and then a Pink outline on the ClipTopRotated context. The
        /// band rises 14.403 over its 40 units of width, from (6, 2.160) to (46, 16.563), and is
        /// 8.5 tall measured vertically.
        /// </summary>
        private async Task DrawClipTopRotated()
        {
            await _ctx[(int)CanvasContext.ClipTopRotated].BeginBatchAsync();

            await SetStyle(CanvasContext.ClipTopRotated, CanvasStyle.DarkRed);
            await _ctx[(int)CanvasContext.ClipTopRotated].BeginPathAsync();
            await _ctx[(int)CanvasContext.ClipTopRotated].MoveToAsync(46.000, 25.063);
            await _ctx[(int)CanvasContext.ClipTopRotated].LineToAsync(6.000, 10.660);
            await _ctx[(int)CanvasContext.ClipTopRotated].LineToAsync(6.000, 2.160);
            await _ctx[(int)CanvasContext.ClipTopRotated].LineToAsync(46.000, 16.563);
            await _ctx[(int)CanvasContext.ClipTopRotated].LineToAsync(46.000, 25.063);
            await _ctx[(int)CanvasContext.ClipTopRotated].FillAsync();

            await SetStyle(CanvasContext.ClipTopRotated, CanvasStyle.Pink);
            await _ctx[(int)CanvasContext.ClipTopRotated].SaveAsync();
            await _ctx[(int)CanvasContext.ClipTopRotated].BeginPathAsync();
            // Shift by (−4, 5.2715): LineTo(4, −5.2715) lands at the origin (0, 0), and LineTo(56,
            // 13.4516) lands at (52, 18.7231).
            await _ctx[(int)CanvasContext.ClipTopRotated].TransformAsync(1, 0, 0, 1, -4, 5.2715);
            // Starts on the right and follows the inner curve left and down to near (30, 55.8),
            // then back up to (13.3, −1.9229). It then moves to the corner (4, −5.2715) and
            // follows the outer curve down through (30, 64.09) and back up to (56, 21.4516). The
            // last LineTo and the implicit close return along the right edge.
            await _ctx[(int)CanvasContext.ClipTopRotated].MoveToAsync(46.9000, 10.1753);
            await _ctx[(int)CanvasContext.ClipTopRotated].LineToAsync(46.8, 10.5393);
            await _ctx[(int)CanvasContext.ClipTopRotated].LineToAsync(46.8, 10.5393);
            await _ctx[(int)CanvasContext.ClipTopRotated].BezierCurveToAsync(45.1, 15.7272, 42.9, 20.335, 42.1, 25.647);
            await _ctx[(int)CanvasContext.ClipTopRotated].BezierCurveToAsync(41.284338, 31.33242, 41.31804, 37.107487, 42.2, 42.783);
            await _ctx[(int)CanvasContext.ClipTopRotated].BezierCurveToAsync(43.3, 49.979, 42.2, 54.883, 37.6, 56.2267);
            await _ctx[(int)CanvasContext.ClipTopRotated].BezierCurveToAsync(35.117258, 56.857118, 32.501486, 56.717435, 30.1, 55.8262);
            await _ctx[(int)CanvasContext.ClipTopRotated].BezierCurveToAsync(27.295759, 54.668283, 24.747203, 52.969075, 22.6, 50.8257);
            await _ctx[(int)CanvasContext.ClipTopRotated].BezierCurveToAsync(18.0000, 46.1694, 16.9000, 40.3733, 18.0000, 34.0694);
            await _ctx[(int)CanvasContext.ClipTopRotated].BezierCurveToAsync(18.835323, 28.414382, 18.868987, 22.66982, 18.1, 17.0054);
            await _ctx[(int)CanvasContext.ClipTopRotated].BezierCurveToAsync(17.3, 11.1173, 15.1, 4.9254, 13.4, -1.4869);
            await _ctx[(int)CanvasContext.ClipTopRotated].LineToAsync(13.4000, -1.4869);
            await _ctx[(int)CanvasContext.ClipTopRotated].LineToAsync(13.3000, -1.9229);
            await _ctx[(int)CanvasContext.ClipTopRotated].LineToAsync(4.000, -5.2715);
            await _ctx[(int)CanvasContext.ClipTopRotated].LineToAsync(4.000, 2.7285);
            await _ctx[(int)CanvasContext.ClipTopRotated].BezierCurveToAsync(6.2, 3.6206, 7.5, 4.8885, 8.3, 7.9768);
            await _ctx[(int)CanvasContext.ClipTopRotated].BezierCurveToAsync(10.5, 16.5689, 12.0000, 24.609, 9.8, 32.0168);
            await _ctx[(int)CanvasContext.ClipTopRotated].BezierCurveToAsync(7.7, 39.2607, 10.1, 47.4249, 17.0, 54.9093);
            await _ctx[(int)CanvasContext.ClipTopRotated].BezierCurveToAsync(20.527339, 58.975576, 24.988139, 62.125828, 30, 64.09);
            await _ctx[(int)CanvasContext.ClipTopRotated].BezierCurveToAsync(34.1693, 65.718252, 38.787031, 65.782474, 43.0000, 64.2708);
            await _ctx[(int)CanvasContext.ClipTopRotated].BezierCurveToAsync(49.9, 61.6553, 52.3, 55.2194, 50.2, 46.5633);
            await _ctx[(int)CanvasContext.ClipTopRotated].BezierCurveToAsync(48.0000, 37.5711, 49.5000, 30.6112, 51.7, 23.6033);
            await _ctx[(int)CanvasContext.ClipTopRotated].BezierCurveToAsync(52.5, 21.0913, 53.7, 20.7233, 56.0000, 21.4516);
            await _ctx[(int)CanvasContext.ClipTopRotated].LineToAsync(56.0000, 13.4516);
            // Here FillAsync comes before RestoreAsync, the reverse of the methods above. Both
            // orders give the same shape because the points were already transformed when they
            // were added.
            await _ctx[(int)CanvasContext.ClipTopRotated].FillAsync();
            await _ctx[(int)CanvasContext.ClipTopRotated].RestoreAsync();

            await _ctx[(int)CanvasContext.ClipTopRotated].EndBatchAsync();
        }

        /// <summary>
        /// Draws the ClipTopRotated figure turned half a turn. After each method's own translation,
        /// matching points add up to (52, 70.6332). ClipTopRotated's corner (0, 0) pairs with (52,
        /// 70.6332) here, and its band corner (46, 25.063) pairs with (6, 45.570), so the center of
        /// the turn is (26, 35.3166).
        /// </summary>
        private async Task DrawClipBottomRotated()
        {
            await _ctx[(int)CanvasContext.ClipBottomRotated].BeginBatchAsync();

            await SetStyle(CanvasContext.ClipBottomRotated, CanvasStyle.DarkRed);
            await _ctx[(int)CanvasContext.ClipBottomRotated].BeginPathAsync();
            await _ctx[(int)CanvasContext.ClipBottomRotated].MoveToAsync(6.000, 45.570);
            await _ctx[(int)CanvasContext.ClipBottomRotated].LineToAsync(46.000, 59.973);
            await _ctx[(int)CanvasContext.ClipBottomRotated].LineToAsync(46.000, 68.473);
            await _ctx[(int)CanvasContext.ClipBottomRotated].LineToAsync(6.000, 54.070);
            await _ctx[(int)CanvasContext.ClipBottomRotated].LineToAsync(6.000, 45.570);
            await _ctx[(int)CanvasContext.ClipBottomRotated].FillAsync();

            await SetStyle(CanvasContext.ClipBottomRotated, CanvasStyle.Pink);
            await _ctx[(int)CanvasContext.ClipBottomRotated].SaveAsync();
            await _ctx[(int)CanvasContext.ClipBottomRotated].BeginPathAsync();
            // Same (−4, 5.2715) shift as ClipTopRotated, which keeps the half-turn pairing exact:
            // LineTo(56, 65.3617) lands at (52, 70.6332).
            await _ctx[(int)CanvasContext.ClipBottomRotated].TransformAsync(1, 0, 0, 1, -4, 5.2715);
            await _ctx[(int)CanvasContext.ClipBottomRotated].MoveToAsync(13.1000, 49.9149);
            await _ctx[(int)CanvasContext.ClipBottomRotated].LineToAsync(13.2, 49.5509);
            await _ctx[(int)CanvasContext.ClipBottomRotated].LineToAsync(13.2, 49.5509);
            await _ctx[(int)CanvasContext.ClipBottomRotated].BezierCurveToAsync(14.9, 44.363, 17.1, 39.7552, 17.9, 34.4432);
            await _ctx[(int)CanvasContext.ClipBottomRotated].BezierCurveToAsync(18.715662, 28.75778, 18.68196, 22.982713, 17.8, 17.3072);
            await _ctx[(int)CanvasContext.ClipBottomRotated].BezierCurveToAsync(16.7, 10.1111, 17.8, 5.2072, 22.4, 3.8635);
            await _ctx[(int)CanvasContext.ClipBottomRotated].BezierCurveToAsync(24.882732, 3.232981, 27.498535, 3.372665, 29.9, 4.264);
            await _ctx[(int)CanvasContext.ClipBottomRotated].BezierCurveToAsync(32.704259, 5.421882, 35.252822, 7.121094, 37.4000, 9.2645);
            await _ctx[(int)CanvasContext.ClipBottomRotated].BezierCurveToAsync(42.0000, 13.9208, 43.1000, 19.7169, 42.0000, 26.0208);
            await _ctx[(int)CanvasContext.ClipBottomRotated].BezierCurveToAsync(41.164676, 31.675818, 41.131011, 37.42038, 41.9, 43.0848);
            await _ctx[(int)CanvasContext.ClipBottomRotated].BezierCurveToAsync(42.7, 48.9728, 44.9, 55.1648, 46.6, 61.5771);
            await _ctx[(int)CanvasContext.ClipBottomRotated].LineToAsync(46.6, 61.5771);
            await _ctx[(int)CanvasContext.ClipBottomRotated].LineToAsync(46.7, 62.0131);
            await _ctx[(int)CanvasContext.ClipBottomRotated].LineToAsync(56.0000, 65.3617);
            await _ctx[(int)CanvasContext.ClipBottomRotated].LineToAsync(56.0000, 57.3617);
            await _ctx[(int)CanvasContext.ClipBottomRotated].BezierCurveToAsync(53.8, 56.4696, 52.5, 55.2017, 51.7, 52.1134);
            await _ctx[(int)CanvasContext.ClipBottomRotated].BezierCurveToAsync(49.5, 43.5213, 48.0000, 35.4812, 50.2, 28.0734);
            await _ctx[(int)CanvasContext.ClipBottomRotated].BezierCurveToAsync(52.3, 20.8296, 49.9, 12.6654, 43.0000, 5.181);
            await _ctx[(int)CanvasContext.ClipBottomRotated].BezierCurveToAsync(39.472695, 1.114614, 35.011892, -2.035742, 30, -4.0000);
            await _ctx[(int)CanvasContext.ClipBottomRotated].BezierCurveToAsync(25.830702, -5.628231, 21.21299, -5.692488, 17.0000, -4.1809);
            await _ctx[(int)CanvasContext.ClipBottomRotated].BezierCurveToAsync(10.1, -1.5653, 7.7, 4.8705, 9.8, 13.5267);
            await _ctx[(int)CanvasContext.ClipBottomRotated].BezierCurveToAsync(12.0000, 22.5188, 10.5000, 29.4787, 8.3, 36.4867);
            await _ctx[(int)CanvasContext.ClipBottomRotated].BezierCurveToAsync(7.5, 38.9986, 6.3, 39.3667, 4.0000, 38.6384);
            await _ctx[(int)CanvasContext.ClipBottomRotated].LineToAsync(4.0000, 46.6384);
            await _ctx[(int)CanvasContext.ClipBottomRotated].FillAsync();
            await _ctx[(int)CanvasContext.ClipBottomRotated].RestoreAsync();

            await _ctx[(int)CanvasContext.ClipBottomRotated].EndBatchAsync();
        }

        /// <summary>
        /// Fills a vertical DarkRed bar, then a Pink C-shaped outline on the ClipV context. The bar
        /// is drawn through a rotation, while the C is drawn in plain coordinates after that
        /// rotation is undone.
        /// </summary>
        private async Task DrawClipV()
        {
            await _ctx[(int)CanvasContext.ClipV].BeginBatchAsync();

            await SetStyle(CanvasContext.ClipV, CanvasStyle.DarkRed);
            await _ctx[(int)CanvasContext.ClipV].SaveAsync();
            await _ctx[(int)CanvasContext.ClipV].BeginPathAsync();
            // The matrix (0, −1, 1, 0, 9.1254, 61.1254) maps (x, y) to (y + 9.1254, 61.1254 − x),
            // a quarter turn plus a shift. The rectangle below, x 9.1254–61.1254 and y 21.1–30.9,
            // therefore becomes x 30.2254–40.0254 and y 0–52: a bar 9.8 wide and 52 tall.
            await _ctx[(int)CanvasContext.ClipV].TransformAsync(0, -1, 1, 0, 9.1254, 61.1254);
            await _ctx[(int)CanvasContext.ClipV].RectAsync(9.1254, 21.1000, 52.0000, 9.8000);
            await _ctx[(int)CanvasContext.ClipV].FillAsync();
            // Restoring here is required, because the Pink path below is given in untransformed
            // coordinates and would otherwise be rotated too.
            await _ctx[(int)CanvasContext.ClipV].RestoreAsync();

            await SetStyle(CanvasContext.ClipV, CanvasStyle.Pink);
            await _ctx[(int)CanvasContext.ClipV].BeginPathAsync();
            // One contour traces a C that opens to the right. The outer box is x 0–40.021, y 0–52,
            // and the notch x 8–40.021, y 8–44 is cut out by running along its edges, so every arm
            // is 8 thick. The DarkRed bar lies across the open side, showing between the arms and
            // covered by Pink where the arms cross it.
            await _ctx[(int)CanvasContext.ClipV].MoveToAsync(40.021, 44.000);
            await _ctx[(int)CanvasContext.ClipV].LineToAsync(8.000, 44.000);
            await _ctx[(int)CanvasContext.ClipV].LineToAsync(8.000, 8.000);
            await _ctx[(int)CanvasContext.ClipV].LineToAsync(40.021, 8.000);
            await _ctx[(int)CanvasContext.ClipV].LineToAsync(40.021, 0.000);
            await _ctx[(int)CanvasContext.ClipV].LineToAsync(8.000, 0.000);
            await _ctx[(int)CanvasContext.ClipV].LineToAsync(0.000, 0.000);
            await _ctx[(int)CanvasContext.ClipV].LineToAsync(0.000, 8.000);
            await _ctx[(int)CanvasContext.ClipV].LineToAsync(0.000, 44.000);
            await _ctx[(int)CanvasContext.ClipV].LineToAsync(0.000, 52.000);
            await _ctx[(int)CanvasContext.ClipV].LineToAsync(8.000, 52.000);
            await _ctx[(int)CanvasContext.ClipV].LineToAsync(40.021, 52.000);
            await _ctx[(int)CanvasContext.ClipV].LineToAsync(40.021, 44.000);
            await _ctx[(int)CanvasContext.ClipV].FillAsync();

            await _ctx[(int)CanvasContext.ClipV].EndBatchAsync();
        }

        /// <summary>
        /// Draws the ClipV figure sheared vertically: x values are kept, and each y is raised by
        /// about 0.3647 times x. ClipV's (40.021, 44) appears here as (40.021, 58.597), since
        /// 40.021 × 0.3647 ≈ 14.597, and (8, 44) appears as (8, 46.918). The bar's corner (40.0254,
        /// 0) becomes (40.025, 14.598).
        /// </summary>
        private async Task DrawClipVRotated()
        {
            await _ctx[(int)CanvasContext.ClipVRotated].BeginBatchAsync();

            await SetStyle(CanvasContext.ClipVRotated, CanvasStyle.DarkRed);
            // The corners are given already sheared, so unlike ClipV no SaveAsync and
            // TransformAsync pair is needed.
            await _ctx[(int)CanvasContext.ClipVRotated].BeginPathAsync();
            await _ctx[(int)CanvasContext.ClipVRotated].MoveToAsync(40.025, 14.598);
            await _ctx[(int)CanvasContext.ClipVRotated].LineToAsync(40.025, 66.598);
            await _ctx[(int)CanvasContext.ClipVRotated].LineToAsync(30.225, 63.024);
            await _ctx[(int)CanvasContext.ClipVRotated].LineToAsync(30.225, 11.024);
            await _ctx[(int)CanvasContext.ClipVRotated].LineToAsync(40.025, 14.598);
            await _ctx[(int)CanvasContext.ClipVRotated].FillAsync();

            await SetStyle(CanvasContext.ClipVRotated, CanvasStyle.Pink);
            await _ctx[(int)CanvasContext.ClipVRotated].BeginPathAsync();
            // Same vertex order as ClipV's C. The notch now runs from (8, 10.918)–(40.021, 22.597)
            // at the top to (8, 46.918)–(40.021, 58.597) at the bottom, still 8 in from the outer
            // edges vertically.
            await _ctx[(int)CanvasContext.ClipVRotated].MoveToAsync(40.021, 58.597);
            await _ctx[(int)CanvasContext.ClipVRotated].LineToAsync(8.000, 46.918);
            await _ctx[(int)CanvasContext.ClipVRotated].LineToAsync(8.000, 10.918);
            await _ctx[(int)CanvasContext.ClipVRotated].LineToAsync(40.021, 22.597);
            await _ctx[(int)CanvasContext.ClipVRotated].LineToAsync(40.021, 14.597);
            await _ctx[(int)CanvasContext.ClipVRotated].LineToAsync(8.000, 2.918);
            await _ctx[(int)CanvasContext.ClipVRotated].LineToAsync(0.000, 0.000);
            await _ctx[(int)CanvasContext.ClipVRotated].LineToAsync(0.000, 8.000);
            await _ctx[(int)CanvasContext.ClipVRotated].LineToAsync(0.000, 44.000);
            await _ctx[(int)CanvasContext.ClipVRotated].LineToAsync(0.000, 52.000);
            await _ctx[(int)CanvasContext.ClipVRotated].LineToAsync(8.000, 54.918);
            await _ctx[(int)CanvasContext.ClipVRotated].LineToAsync(40.021, 66.597);
            await _ctx[(int)CanvasContext.ClipVRotated].LineToAsync(40.021, 58.597);
            await _ctx[(int)CanvasContext.ClipVRotated].FillAsync();

            await _ctx[(int)CanvasContext.ClipVRotated].EndBatchAsync();
        }

        /// <summary>
        /// Fills one Pink disc of radius 20 centered at (20, 20), so it exactly fills a 40 by 40
        /// square starting at the origin.
        /// </summary>
        private async Task DrawHandle()
        {
            await _ctx[(int)CanvasContext.Handle].BeginBatchAsync();

            await SetStyle(CanvasContext.Handle, CanvasStyle.Pink);
            await _ctx[(int)CanvasContext.Handle].BeginPathAsync();
            // The sweep from 0 to 6.28318531 is a full turn (2π), so the anticlockwise flag does
            // not change the result. BeginPathAsync before it keeps the arc from joining any
            // earlier path.
            await _ctx[(int)CanvasContext.Handle].ArcAsync(20.0000, 20.0000, 20.0000, 0, 6.28318531, true);
            await _ctx[(int)CanvasContext.Handle].FillAsync();

            await _ctx[(int)CanvasContext.Handle].EndBatchAsync();
        }

        /// <summary>
        /// Fills a Pink ring on the HandleHole context: a disc of radius 22.5 centered at (22.5,
        /// 22.5), with a disc of radius 11 at the same center left open. Each circle is built from
        /// six cubic curves; the outer one passes (22.5, 0) and (45, 22.5), and the inner one
        /// passes (22.5, 33.5) and (33.5, 22.5).
        /// </summary>
        private async Task DrawHandleHole()
        {
            await _ctx[(int)CanvasContext.HandleHole].BeginBatchAsync();

            await SetStyle(CanvasContext.HandleHole, CanvasStyle.Pink);
            await _ctx[(int)CanvasContext.HandleHole].BeginPathAsync();
            await _ctx[(int)CanvasContext.HandleHole].MoveToAsync(22.5000, 0.0000);
            await _ctx[(int)CanvasContext.HandleHole].BezierCurveToAsync(13.399599, -0.0000, 5.195283, 5.481949, 1.712711, 13.889623);
            await _ctx[(int)CanvasContext.HandleHole].BezierCurveToAsync(-1.769862, 22.297297, 0.155143, 31.974948, 6.590097, 38.409903);
            await _ctx[(int)CanvasContext.HandleHole].BezierCurveToAsync(13.025052, 44.844857, 22.702703, 46.769862, 31.110377, 43.287289);
            await _ctx[(int)CanvasContext.HandleHole].BezierCurveToAsync(39.518051, 39.804717, 45.000, 31.600401, 45.000, 22.5000);
            await _ctx[(int)CanvasContext.HandleHole].BezierCurveToAsync(45.000, 16.532629, 42.629471, 10.809666, 38.409903, 6.590097);
            await _ctx[(int)CanvasContext.HandleHole].BezierCurveToAsync(34.190334, 2.370529, 28.467371, 0.0000, 22.5000, 0.0000);
            // MoveToAsync starts a second subpath without a connecting line. The outer circle runs
            // from the top down the left side, while this one runs up the left side, so their
            // windings are opposite. Under the canvas's default nonzero rule they cancel inside
            // the inner circle, which stays unfilled.
            await _ctx[(int)CanvasContext.HandleHole].MoveToAsync(22.5000, 33.5000);
            await _ctx[(int)CanvasContext.HandleHole].BezierCurveToAsync(18.050915, 33.5000, 14.039916, 30.819936, 12.337325, 26.709518);
            await _ctx[(int)CanvasContext.HandleHole].BezierCurveToAsync(10.634734, 22.599099, 11.575847, 17.867803, 14.721825, 14.721825);
            await _ctx[(int)CanvasContext.HandleHole].BezierCurveToAsync(17.867803, 11.575847, 22.599099, 10.634734, 26.709518, 12.337325);
            await _ctx[(int)CanvasContext.HandleHole].BezierCurveToAsync(30.819936, 14.039916, 33.500000, 18.050915, 33.500000, 22.500);
            await _ctx[(int)CanvasContext.HandleHole].BezierCurveToAsync(33.500000, 25.417381, 32.341075, 28.215274, 30.278175, 30.278175);
            await _ctx[(int)CanvasContext.HandleHole].BezierCurveToAsync(28.215274, 32.341075, 25.417381, 33.500000, 22.500000, 33.500000);
            await _ctx[(int)CanvasContext.HandleHole].FillAsync();

            await _ctx[(int)CanvasContext.HandleHole].EndBatchAsync();
        }

        /// <summary>
        /// Fills a Pink frame and, separately, a Pink disc inside it on the HandleButterfly
        /// context. The frame is square on the right at x 62 and rounded on the left, and it is
        /// 71.5385 tall. Its opening runs from x 9.5385 to 52.4615 and y 9.5385 to 62, leaving each
        /// side 9.5385 thick.
        /// </summary>
        private async Task DrawHandleButterfly()
        {
            await _ctx[(int)CanvasContext.HandleButterfly].BeginBatchAsync();

            await SetStyle(CanvasContext.HandleButterfly, CanvasStyle.Pink);
            await _ctx[(int)CanvasContext.HandleButterfly].BeginPathAsync();
            // The outer subpath ends at (62, 71.5385). FillAsync closes it with the straight right
            // edge back to (62, 0).
            await _ctx[(int)CanvasContext.HandleButterfly].MoveToAsync(62.000, 0.000);
            await _ctx[(int)CanvasContext.HandleButterfly].LineToAsync(35.7692, 0.000);
            await _ctx[(int)CanvasContext.HandleButterfly].BezierCurveToAsync(16.038397, 0.057775, 0.0577750, 16.038397, 0.0000, 35.7692);
            await _ctx[(int)CanvasContext.HandleButterfly].LineToAsync(0.000, 35.7692);
            await _ctx[(int)CanvasContext.HandleButterfly].BezierCurveToAsync(0.057775, 55.500019, 16.038381, 71.48067, 35.7692, 71.5385);
            await _ctx[(int)CanvasContext.HandleButterfly].LineToAsync(62.000, 71.5385);
            // The inner subpath runs down the right side and back up the left, turning the
            // opposite way from the outer one, so the nonzero fill leaves the opening empty. Its
            // own implicit close draws the top edge back to (52.4615, 9.5385).
            await _ctx[(int)CanvasContext.HandleButterfly].MoveToAsync(52.4615, 9.5385);
            await _ctx[(int)CanvasContext.HandleButterfly].LineToAsync(52.4615, 62.000);
            await _ctx[(int)CanvasContext.HandleButterfly].LineToAsync(33.3846, 62.000);
            await _ctx[(int)CanvasContext.HandleButterfly].BezierCurveToAsync(20.230703, 61.961501, 9.576944, 51.307697, 9.5385, 38.1538);
            await _ctx[(int)CanvasContext.HandleButterfly].LineToAsync(9.5385, 33.3845);
            await _ctx[(int)CanvasContext.HandleButterfly].BezierCurveToAsync(9.576999, 20.230659, 20.230758, 9.576944, 33.3846, 9.5385);
            await _ctx[(int)CanvasContext.HandleButterfly].FillAsync();
            // A fresh path is required here. Without it, the arc would be added to the frame path,
            // a line would join the last point to the arc's start, and the second fill would
            // repaint the frame as well.
            await _ctx[(int)CanvasContext.HandleButterfly].BeginPathAsync();
            // The center (31, 35.7692) lies halfway down the 71.5385-high frame. With radius 12.5
            // the disc spans x 18.5–43.5 and y 23.2692–48.2692, inside the opening and clear of
            // the frame.
            await _ctx[(int)CanvasContext.HandleButterfly].ArcAsync(31.000, 35.7692, 12.5000, 0, 6.28318531, true);
            await _ctx[(int)CanvasContext.HandleButterfly].FillAsync();

            await _ctx[(int)CanvasContext.HandleButterfly].EndBatchAsync();
        }

        /// <summary>
        /// Fills a DarkRed upright band, then one Pink outline on the Hinge context. The outline
        /// has a top arm (y 12–20) and a bottom arm (y 87–95) running right to about x 82.5, joined
        /// on the left by a strip at x 12–20. At each left corner the inner edge follows a circle
        /// of radius 7 centered at (15, 15) or (15, 92), and those circles are left unfilled.
        /// </summary>
        private async Task DrawHinge()
        {
            await _ctx[(int)CanvasContext.Hinge].BeginBatchAsync();

            await SetStyle(CanvasContext.Hinge, CanvasStyle.DarkRed);
            await _ctx[(int)CanvasContext.Hinge].BeginPathAsync();
            // The band covers x 72.7–82.5, y 16–91. The Pink arms end at x 82.5 and 82.4, so they
            // cover its top rows (y 16–20) and bottom rows (y 87–91), and the DarkRed shows
            // between the arms.
            await _ctx[(int)CanvasContext.Hinge].RectAsync(72.7, 16.000, 9.8, 75.000);
            await _ctx[(int)CanvasContext.Hinge].FillAsync();

            await SetStyle(CanvasContext.Hinge, CanvasStyle.Pink);
            await _ctx[(int)CanvasContext.Hinge].BeginPathAsync();
            // A single contour starts on the circle around (15, 15) and runs out along the top
            // arm's lower edge (y 20) to x 82.5, then back along its upper edge (y 12). It sweeps
            // around the outer top-left corner to the strip's left edge at x 12 and treats the
            // bottom the same way. It then climbs the strip's right edge at x 20 and ends exactly
            // at the start point.
            await _ctx[(int)CanvasContext.Hinge].MoveToAsync(15.000, 8.000);
            await _ctx[(int)CanvasContext.Hinge].BezierCurveToAsync(18.900, 8.000, 22.000, 11.100, 22.000, 15.000);
            await _ctx[(int)CanvasContext.Hinge].BezierCurveToAsync(22.000, 17.800, 25.200, 20.000, 29.100, 20.000);
            await _ctx[(int)CanvasContext.Hinge].LineToAsync(82.500, 20.000);
            await _ctx[(int)CanvasContext.Hinge].LineToAsync(82.500, 12.000);
            await _ctx[(int)CanvasContext.Hinge].LineToAsync(29.700, 12.000);
            await _ctx[(int)CanvasContext.Hinge].LineToAsync(29.700, 12.000);
            // This curve and the next three round the outer top-left corner, from (29.7, 12) down
            // to (12, 29.6).
            await _ctx[(int)CanvasContext.Hinge].BezierCurveToAsync(28.700, 7.000, 25.200, 2.700, 20.000, 0.800);
            await _ctx[(int)CanvasContext.Hinge].BezierCurveToAsync(12.200, -1.900, 3.600, 2.200, 0.900, 10.000);
            await _ctx[(int)CanvasContext.Hinge].BezierCurveToAsync(-1.9000, 17.800, 2.200, 26.400, 10.000, 29.100);
            await _ctx[(int)CanvasContext.Hinge].BezierCurveToAsync(10.700, 29.300, 11.300, 29.500, 12.000, 29.600);
            await _ctx[(int)CanvasContext.Hinge].LineToAsync(12.000, 29.600);
            await _ctx[(int)CanvasContext.Hinge].LineToAsync(12.000, 53.400);
            await _ctx[(int)CanvasContext.Hinge].LineToAsync(12.000, 77.200);
            await _ctx[(int)CanvasContext.Hinge].LineToAsync(12.000, 77.200);
            // The matching outer rounding at the bottom-left corner, running from (12, 77.2) to
            // (29.6, 95).
            await _ctx[(int)CanvasContext.Hinge].BezierCurveToAsync(7.000, 78.200, 2.700, 81.700, 0.800, 86.900);
            await _ctx[(int)CanvasContext.Hinge].BezierCurveToAsync(-2.0000, 94.7000, 2.1, 103.300, 9.9, 106.1);
            await _ctx[(int)CanvasContext.Hinge].BezierCurveToAsync(17.7000, 108.9, 26.3000, 104.8, 29.1, 97.000);
            await _ctx[(int)CanvasContext.Hinge].BezierCurveToAsync(29.300, 96.3, 29.5000, 95.700, 29.6000, 95.000);
            await _ctx[(int)CanvasContext.Hinge].LineToAsync(29.6, 95.000);
            await _ctx[(int)CanvasContext.Hinge].LineToAsync(82.400, 95.000);
            await _ctx[(int)CanvasContext.Hinge].LineToAsync(82.400, 87.000);
            await _ctx[(int)CanvasContext.Hinge].LineToAsync(29.1, 87.000);
            await _ctx[(int)CanvasContext.Hinge].LineToAsync(29.0000, 87.000);
            // From here the path follows the circle of radius 7 about (15, 92) through (22, 92),
            // (15, 99), (8, 92) and (15, 85). It then turns up into the strip's right edge at (20,
            // 77.9).
            await _ctx[(int)CanvasContext.Hinge].BezierCurveToAsync(28.700, 87.000, 28.300, 87.000, 28.000, 87.100);
            await _ctx[(int)CanvasContext.Hinge].BezierCurveToAsync(24.6000, 87.5000, 22.000, 89.5000, 22.000, 92.000);
            await _ctx[(int)CanvasContext.Hinge].BezierCurveToAsync(22.0000, 95.9000, 18.9000, 99.0000, 15.0000, 99.000);
            await _ctx[(int)CanvasContext.Hinge].BezierCurveToAsync(11.1000, 99.0000, 8.0000, 95.9000, 8.0000, 92.000);
            await _ctx[(int)CanvasContext.Hinge].BezierCurveToAsync(8.0000, 88.1000, 11.1000, 85.0000, 15.0000, 85.000);
            await _ctx[(int)CanvasContext.Hinge].BezierCurveToAsync(17.8000, 85.0000, 20.000, 81.800, 20.000, 77.900);
            await _ctx[(int)CanvasContext.Hinge].LineToAsync(20.0000, 77.9000);
            await _ctx[(int)CanvasContext.Hinge].LineToAsync(20.0000, 53.5000);
            await _ctx[(int)CanvasContext.Hinge].LineToAsync(20.000, 29.1);
            await _ctx[(int)CanvasContext.Hinge].LineToAsync(20.0, 29.000);
            // The top circle is finished the same way: from the strip's right edge the path curves
            // to (15, 22), then goes around through (8, 15) back to the start point (15, 8).
            await _ctx[(int)CanvasContext.Hinge].BezierCurveToAsync(20.000, 28.700, 20.000, 28.300, 19.9000, 28.0000);
            await _ctx[(int)CanvasContext.Hinge].BezierCurveToAsync(19.5000, 24.600, 17.500, 22.0000, 15.000, 22.0000);
            await _ctx[(int)CanvasContext.Hinge].BezierCurveToAsync(11.1000, 22.000, 8.0000, 18.900, 8.000, 15.000);
            await _ctx[(int)CanvasContext.Hinge].BezierCurveToAsync(8.000, 11.100, 11.100, 8.000, 15.000, 8.000);
            await _ctx[(int)CanvasContext.Hinge].FillAsync();

            await _ctx[(int)CanvasContext.Hinge].EndBatchAsync();
        }
    }
}
