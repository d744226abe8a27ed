/*
 * Draws seven fixed shapes, each onto its own entry of _ctx, chosen by index 24 to 30, using
 * hard-coded canvas paths in that canvas's own coordinate units. Every method follows the same
 * sequence: it opens a batch, calls SetStyle with the matching CanvasContext value and a colour,
 * then builds and fills one or more paths and closes the batch. The two hinge shapes and the two
 * Bivel shapes first fill a gray band and then fill the black outline over it. The three pivot
 * methods fill only black paths. The only state the methods touch is _ctx and whatever SetStyle
 * acts on, so each one can be called on its own.
 */
using System.Threading.Tasks;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Web.Shared.Systems;

public partial class SystemGenerator
{
    /// <summary>
    /// Fills a gray slanted band and then a single black contour. The contour has two sloped arms
    /// that run out to x = 82.5171, a vertical stem at x 12 to 20, and rounded loops where the arms
    /// meet the stem.
    /// </summary>
    private async Task DrawHingeRotated()
    {
        // The index 26 used here and the CanvasContext.HingeRotated value passed to SetStyle
        // appear together throughout this method, so keep them matched if either one changes.
        await _ctx[26].BeginBatchAsync();

        // Gray is filled first so that the black outline filled afterwards lands on top wherever
        // the two overlap.
        await SetStyle(CanvasContext.HingeRotated, CanvasStyle.Gray);

        // The band is a parallelogram 9.8 wide (72.717 to 82.517) and 75 tall. Its top and bottom
        // edges rise 3.553 over 9.8, a slope of about 0.3626. That is the same slope as the black
        // arms: (45.4387 - 26.0905) / (82.5171 - 29.1471) ≈ 0.3626.
        await _ctx[26].BeginPathAsync();
        // At x = 72.717, the upper arm spans y ≈ 33.89 to 41.89, and its midline 37.89 is this
        // corner. The band therefore runs between the midlines of the two arms, and the arms cover
        // its edges.
        await _ctx[26].MoveToAsync(72.717, 37.886);
        await _ctx[26].LineToAsync(82.517, 41.439);
        await _ctx[26].LineToAsync(82.517, 116.439);
        await _ctx[26].LineToAsync(72.717, 112.886);
        await _ctx[26].LineToAsync(72.717, 37.886);
        await _ctx[26].FillAsync();

        await SetStyle(CanvasContext.HingeRotated, CanvasStyle.Black);

        // The whole outline is one subpath that starts and ends at (15.0171, 8.968). Each
        // BezierCurveToAsync takes two control points followed by the end point.
        await _ctx[26].BeginPathAsync();
        await _ctx[26].MoveToAsync(15.0171, 8.968);
        await _ctx[26].BezierCurveToAsync(18.883, 10.3695, 22.0171, 14.6397, 22.0171, 18.5057);
        await _ctx[26].BezierCurveToAsync(22.0171, 21.2657, 25.2071, 24.6621, 29.1471, 26.0905);
        // These two lines form the square end of the upper arm: it is 8 units tall (45.4387 down
        // to 37.4387) at x = 82.5171.
        await _ctx[26].LineToAsync(82.5171, 45.4387);
        await _ctx[26].LineToAsync(82.5171, 37.4387);
        await _ctx[26].LineToAsync(29.7171, 18.2972);
        await _ctx[26].LineToAsync(29.6929, 18.2953);
        // These curves go around the upper rounded loop. The short straight steps around them join
        // the sloped arm edges to the curves.
        await _ctx[26].BezierCurveToAsync(28.402618, 12.374846, 24.953041, 7.147396, 20.0171, 3.6327);
        await _ctx[26].BezierCurveToAsync(12.2084, -1.9646, 3.6355, -0.9848, 0.8691, 5.821);
        await _ctx[26].BezierCurveToAsync(-1.8973, 12.6268, 2.19, 22.6816, 9.9991, 28.2788);
        await _ctx[26].BezierCurveToAsync(10.650395, 28.742177, 11.326138, 29.170195, 12.0234, 29.561);
        // The stem's edge runs straight down x = 12.0171 from y ≈ 29.58 to 77.19. The matching
        // edge at x = 20.0171 closes it to an 8-wide stem.
        await _ctx[26].LineToAsync(12.0171, 29.5804);
        await _ctx[26].LineToAsync(12.0171, 77.19);
        await _ctx[26].LineToAsync(12.0179, 77.1934);
        await _ctx[26].BezierCurveToAsync(7.0356, 76.4061, 2.69, 78.3413, 0.8666, 82.8225);
        await _ctx[26].BezierCurveToAsync(-1.902, 89.6268, 2.1831, 99.6817, 9.9911, 105.281);
        await _ctx[26].BezierCurveToAsync(17.7991, 110.8803, 26.373, 109.9033, 29.1416, 103.0991);
        await _ctx[26].BezierCurveToAsync(29.374861, 102.509947, 29.557847, 101.902112, 29.6886, 101.2821);
        await _ctx[26].BezierCurveToAsync(29.6986, 101.2865, 29.7074, 101.2928, 29.7171, 101.2972);
        // The lower arm ends the same way, spanning 8 units from 120.4387 to 112.4387 at x =
        // 82.5171. Its midline, 116.439, is the bottom corner of the gray band.
        await _ctx[26].LineToAsync(82.5171, 120.4387);
        await _ctx[26].LineToAsync(82.5171, 112.4387);
        await _ctx[26].LineToAsync(29.1471, 93.0905);
        await _ctx[26].LineToAsync(29.0171, 93.0434);
        await _ctx[26].BezierCurveToAsync(28.692638, 92.915256, 28.358174, 92.814047, 28.0171, 92.7408);
        await _ctx[26].BezierCurveToAsync(24.6071, 91.8846, 22.0171, 93.0057, 22.0171, 95.4957);
        await _ctx[26].BezierCurveToAsync(22.0171, 99.3617, 18.883, 101.3595, 15.0171, 99.958);
        // This traces the inner side of the lower loop, which lies around (15, 92). It is part of
        // the same contour, so it forms the edge of an opening and not a separate shape.
        await _ctx[26].BezierCurveToAsync(11.1512, 98.5565, 8.0171, 94.2863, 8.0171, 90.4202);
        await _ctx[26].BezierCurveToAsync(8.0171, 86.5541, 11.1511, 84.5564, 15.0171, 85.958);
        await _ctx[26].BezierCurveToAsync(17.7718, 86.9566, 20.0077, 84.5891, 20.0163, 80.6625);
        await _ctx[26].LineToAsync(20.0171, 80.6606);
        await _ctx[26].LineToAsync(20.0171, 31.7806);
        await _ctx[26].BezierCurveToAsync(20.018039, 31.437575, 19.994647, 31.094915, 19.9471, 30.7552);
        await _ctx[26].BezierCurveToAsync(19.5671, 27.2075, 17.5071, 23.8707, 15.0171, 22.968);
        await _ctx[26].BezierCurveToAsync(11.1511, 21.5664, 8.0171, 17.2963, 8.0171, 13.4303);
        await _ctx[26].BezierCurveToAsync(8.0171, 9.5643, 11.1511, 7.5664, 15.0171, 8.968);
        // Only the black path built since the last BeginPathAsync is filled, so the gray band is
        // not filled a second time.
        await _ctx[26].FillAsync();

        // Closes the batch opened at the start of the method. Every draw call between the two
        // belongs to the same group.
        await _ctx[26].EndBatchAsync();
    }

    /// <summary>
    /// Draws the vertical mirror image of DrawHingeRotated on _ctx[27]. The arms slope upward
    /// toward x = 82.5171, with the upper arm at y 0 to 8 and the lower arm at y 75 to 83.
    /// </summary>
    private async Task DrawHingeRotatedInverse()
    {
        await _ctx[27].BeginBatchAsync();

        await SetStyle(CanvasContext.HingeRotatedInverse, CanvasStyle.Gray);

        await _ctx[27].BeginPathAsync();
        // This band has the same 9.8 by 75 size as the gray band in DrawHingeRotated, but its
        // slope is negated. At x = 82.517 its edges are at y = 4 and y = 79, which are the
        // midlines of the two arms (0 to 8 and 75 to 83).
        await _ctx[27].MoveToAsync(72.717, 7.553);
        await _ctx[27].LineToAsync(82.517, 4.0);
        await _ctx[27].LineToAsync(82.517, 79.0);
        await _ctx[27].LineToAsync(72.717, 82.553);
        await _ctx[27].LineToAsync(72.717, 7.553);
        await _ctx[27].FillAsync();

        await SetStyle(CanvasContext.HingeRotatedInverse, CanvasStyle.Black);

        await _ctx[27].BeginPathAsync();
        // One closed contour that starts and ends at (8.0171, 107.0084). It contains the stem,
        // both arms and both loops, as in the unmirrored shape.
        await _ctx[27].MoveToAsync(8.0171, 107.0084);
        await _ctx[27].BezierCurveToAsync(8.0171, 103.1424, 11.1511, 98.8723, 15.0171, 97.4707);
        await _ctx[27].BezierCurveToAsync(17.5071, 96.568, 19.5671, 93.2312, 19.9471, 89.6835);
        await _ctx[27].BezierCurveToAsync(19.994604, 89.34378, 20.017996, 89.001124, 20.0171, 88.6581);
        await _ctx[27].LineToAsync(20.0171, 39.7781);
        await _ctx[27].LineToAsync(20.0163, 39.7762);
        await _ctx[27].BezierCurveToAsync(20.0077, 35.8496, 17.7718, 33.4821, 15.0171, 34.4807);
        await _ctx[27].BezierCurveToAsync(11.1511, 35.8823, 8.0171, 33.8846, 8.0171, 30.0185);
        await _ctx[27].BezierCurveToAsync(8.0171, 26.1524, 11.1512, 21.8822, 15.0171, 20.4807);
        await _ctx[27].BezierCurveToAsync(18.883, 19.0792, 22.0171, 21.077, 22.0171, 24.943);
        await _ctx[27].BezierCurveToAsync(22.0171, 27.433, 24.6071, 28.5541, 28.0171, 27.6979);
        await _ctx[27].BezierCurveToAsync(28.358186, 27.624699, 28.692653, 27.523489, 29.0171, 27.3953);
        await _ctx[27].LineToAsync(29.1471, 27.3482);
        // The end of the upper arm: the edge is 8 units tall at x = 82.5171, from 8.0 to 0.0.
        await _ctx[27].LineToAsync(82.5171, 8.0);
        await _ctx[27].LineToAsync(82.5171, 0.0);
        await _ctx[27].LineToAsync(29.7171, 19.1415);
        await _ctx[27].BezierCurveToAsync(29.7071, 19.1459, 29.6986, 19.1522, 29.6886, 19.1566);
        await _ctx[27].BezierCurveToAsync(29.557835, 18.536591, 29.374849, 17.928757, 29.1416, 17.3396);
        await _ctx[27].BezierCurveToAsync(26.373, 10.5354, 17.7991, 9.5584, 9.9916, 15.1577);
        await _ctx[27].BezierCurveToAsync(2.1841, 20.757, -1.902, 30.8119, 0.8666, 37.6162);
        await _ctx[27].BezierCurveToAsync(2.69, 42.0974, 7.0356, 44.0326, 12.0179, 43.2453);
        await _ctx[27].LineToAsync(12.0171, 43.2487);
        // The stem edge runs straight along x = 12.0171 from about 43.25 to 90.86.
        await _ctx[27].LineToAsync(12.0171, 90.8587);
        await _ctx[27].LineToAsync(12.0234, 90.8781);
        await _ctx[27].BezierCurveToAsync(11.326134, 91.26879, 10.650391, 91.696708, 9.9991, 92.16);
        await _ctx[27].BezierCurveToAsync(2.19, 97.7571, -1.8973, 107.8119, 0.8691, 114.6177);
        await _ctx[27].BezierCurveToAsync(3.6355, 121.4235, 12.2084, 122.4033, 20.0171, 116.806);
        await _ctx[27].BezierCurveToAsync(24.953034, 113.291297, 28.402609, 108.06385, 29.6929, 102.1434);
        await _ctx[27].LineToAsync(29.7171, 102.1415);
        // The end of the lower arm, 8 units tall from 83.0 to 75.0.
        await _ctx[27].LineToAsync(82.5171, 83.0);
        await _ctx[27].LineToAsync(82.5171, 75.0);
        await _ctx[27].LineToAsync(29.1471, 94.3482);
        await _ctx[27].BezierCurveToAsync(25.2071, 95.7766, 22.0171, 99.173, 22.0171, 101.933);
        await _ctx[27].BezierCurveToAsync(22.0171, 105.799, 18.883, 110.0692, 15.0171, 111.4707);
        await _ctx[27].BezierCurveToAsync(11.1512, 112.8722, 8.0171, 110.8744, 8.0171, 107.0084);
        // The path is filled with the black style set just before it.
        await _ctx[27].FillAsync();

        await _ctx[27].EndBatchAsync();
    }

    /// <summary>
    /// Draws on _ctx[24] a bracket shape with an open top. Two uprights 8 wide (x 12 to 20 and 87
    /// to 95) rise from y = 0. They are joined by a bar 8 tall along y 74.5 to 82.5, and the bar
    /// has rounded ends. A gray strip lies across the tops of the uprights.
    /// </summary>
    private async Task DrawHingeTopBivel()
    {
        await _ctx[24].BeginBatchAsync();

        await SetStyle(CanvasContext.HingeTopBivel, CanvasStyle.Gray);

        // Save and Restore enclose the transform so that the rotation applies only to the gray
        // rectangle. Without them, the black outline would be rotated too. The transform would
        // also build up on each call, because TransformAsync multiplies onto the current matrix.
        await _ctx[24].SaveAsync();
        await _ctx[24].BeginPathAsync();
        // The matrix (0, -1, 1, 0, e, f) maps a point (x, y) to (y + 48.6053, -x + 58.4053). For
        // the rectangle below, x = 48.6053 to 58.4053 maps to y' = 9.8 to 0, and y = -32.6053 to
        // 42.4053 maps to x' = 16.0 to 91.0106. The result is a gray strip 75.01 wide and 9.8 tall
        // at the top, spanning both uprights.
        await _ctx[24].TransformAsync(0.0, -1.0, 1.0, 0.0, 48.6053, 58.4053);
        await _ctx[24].RectAsync(48.6053, -32.6053, 9.8, 75.0106);
        await _ctx[24].FillAsync();
        await _ctx[24].RestoreAsync();

        // This is set after RestoreAsync, which also puts back the fill style saved earlier. The
        // black style must therefore come after the restore.
        await SetStyle(CanvasContext.HingeTopBivel, CanvasStyle.Black); // Border

        // A single contour traced once around the whole bracket. The area between the uprights is
        // outside the path, so it stays open toward y = 0.
        await _ctx[24].BeginPathAsync();
        await _ctx[24].MoveToAsync(28.2618, 74.5);
        await _ctx[24].LineToAsync(92.1047, 74.5);
        await _ctx[24].LineToAsync(92.1047, 74.4953);
        // This and the next curve form a half circle of radius 7 around (92, 67.5). It is the
        // inner edge of the right rounded end.
        await _ctx[24].BezierCurveToAsync(95.948968, 74.440988, 99.029505, 71.295562, 99.003683, 67.450997);
        await _ctx[24].BezierCurveToAsync(98.977861, 63.606432, 95.85535, 60.50267, 92.0107, 60.5);
        await _ctx[24].LineToAsync(92.0107, 60.5);
        await _ctx[24].BezierCurveToAsync(89.2586, 60.5, 87.0336, 57.3182, 87.0218, 53.381);
        await _ctx[24].LineToAsync(87.0107, 53.3792);
        // The right upright goes straight up to y = 0, runs across 8 units, and comes back down
        // along x = 95.0107.
        await _ctx[24].LineToAsync(87.0107, 0.0);
        await _ctx[24].LineToAsync(95.0107, 0.0);
        await _ctx[24].LineToAsync(95.0107, 52.8012);
        await _ctx[24].LineToAsync(95.0107, 52.8012);
        // These two curves form the outer edge of the right end, at radius about 15 around (92,
        // 67.5). For example, the point (106.93, 69.0) lies 14.9 from that centre.
        await _ctx[24].BezierCurveToAsync(102.555775, 54.341642, 107.708911, 61.34491, 106.934968, 69.006641);
        await _ctx[24].BezierCurveToAsync(106.161024, 76.668373, 99.711422, 82.4996, 92.0107, 82.5);
        await _ctx[24].BezierCurveToAsync(91.9537, 82.5, 91.8981, 82.4947, 91.8413, 82.494);
        await _ctx[24].BezierCurveToAsync(91.524609, 82.517716, 91.206665, 82.51972, 90.8897, 82.5);
        // The bottom edge of the bar runs along y = 82.5, from x ≈ 90.89 back to 15.72.
        await _ctx[24].LineToAsync(15.7167, 82.5);
        await _ctx[24].BezierCurveToAsync(15.653, 82.4947, 15.5928, 82.4871, 15.5295, 82.4814);
        await _ctx[24].BezierCurveToAsync(15.353, 82.4876, 15.178, 82.5, 14.9995, 82.5);
        // The outer edge of the left end, at radius about 15 around (15, 67.5). For example,
        // (0.075, 69.0) lies 14.99 from it.
        await _ctx[24].BezierCurveToAsync(7.298778, 82.4996, 0.849176, 76.668373, 0.075232, 69.006641);
        await _ctx[24].BezierCurveToAsync(-0.698711, 61.34491, 4.454425, 54.341642, 11.9995, 52.8012);
        await _ctx[24].LineToAsync(11.9995, 52.8012);
        await _ctx[24].LineToAsync(11.9995, 0.0);
        await _ctx[24].LineToAsync(19.9995, 0.0);
        // The control points lie on the line x = 19.9995 at one third and two thirds of 53.3721.
        // This curve therefore draws a straight segment down the inner side of the left upright.
        await _ctx[24].BezierCurveToAsync(19.9995, 17.790733, 19.9995, 35.581433, 19.9995, 53.3721);
        await _ctx[24].LineToAsync(19.9995, 53.3721);
        await _ctx[24].BezierCurveToAsync(19.9987, 53.4109, 19.996, 53.449, 19.9954, 53.488);
        await _ctx[24].BezierCurveToAsync(20.003154, 53.824577, 19.981505, 54.161189, 19.9307, 54.494);
        await _ctx[24].BezierCurveToAsync(19.5486, 57.9, 17.4916, 60.5, 15.0, 60.5);
        await _ctx[24].LineToAsync(15.0, 60.5);
        // These three curves each cover 60 degrees of a circle of radius 7 around (15, 67.5). They
        // go from (15, 60.5) through (8.94, 64) and (8.94, 71) to (15, 74.5), forming the inner
        // edge of the left end.
        await _ctx[24].BezierCurveToAsync(12.499141, 60.5, 10.188252, 61.834192, 8.937822, 64.0);
        await _ctx[24].BezierCurveToAsync(7.687393, 66.165808, 7.687393, 68.834192, 8.937822, 71.0);
        await _ctx[24].BezierCurveToAsync(10.188252, 73.165808, 12.499141, 74.5, 15.0, 74.5);
        // This returns to the starting point, which closes the contour before the fill.
        await _ctx[24].LineToAsync(28.2618, 74.5);
        await _ctx[24].FillAsync();

        await _ctx[24].EndBatchAsync();
    }

    /// <summary>
    /// Draws on _ctx[25] the vertical mirror of DrawHingeTopBivel. The uprights hang down to y ≈
    /// 82.51 and the rounded bar lies near y = 0. A gray strip lies across the lower ends of the
    /// uprights.
    /// </summary>
    private async Task DrawHingeBottomBivel()
    {
        await _ctx[25].BeginBatchAsync();

        await SetStyle(CanvasContext.HingeBottomBivel, CanvasStyle.Gray);

        await _ctx[25].SaveAsync();
        await _ctx[25].BeginPathAsync();
        // The matrix (0, 1, -1, 0, e, f) maps (x, y) to (-y + 131.119, x + 24.1083). The
        // rectangle's y from 40.1083 to 115.1189 maps to x' ≈ 91.01 down to 16.0, and its x from
        // 49.6053 to 59.4053 maps to y' = 73.71 to 83.51. This gives the same 75.01 by 9.8 strip,
        // placed at the bottom.
        await _ctx[25].TransformAsync(0.0, 1.0, -1.0, 0.0, 131.119, 24.1083);
        await _ctx[25].RectAsync(49.6053, 40.1083, 9.8, 75.0106);
        await _ctx[25].FillAsync();
        await _ctx[25].RestoreAsync();

        // SetStyle is called after RestoreAsync so that the black style is not undone by the
        // restore.
        await SetStyle(CanvasContext.HingeBottomBivel, CanvasStyle.Black); // Border

        await _ctx[25].BeginPathAsync();
        // Its y values are about 82.5136 minus the y values in DrawHingeTopBivel. For example,
        // 74.5 becomes 8.0136 and 60.5 becomes 22.0136.
        await _ctx[25].MoveToAsync(28.2618, 8.0136);
        await _ctx[25].LineToAsync(92.1047, 8.0136);
        await _ctx[25].LineToAsync(92.1047, 8.0184);
        await _ctx[25].BezierCurveToAsync(95.951796, 8.068764, 99.036679, 11.215363, 99.010838, 15.062701);
        await _ctx[25].BezierCurveToAsync(98.984997, 18.91004, 95.858125, 22.014917, 92.0107, 22.0136);
        await _ctx[25].LineToAsync(92.0107, 22.0136);
        await _ctx[25].BezierCurveToAsync(89.2586, 22.0136, 87.0336, 25.1953, 87.0218, 29.1326);
        await _ctx[25].LineToAsync(87.0107, 29.1344);
        // The right upright runs down to y ≈ 82.51, across 8 units, and back up along x = 95.0107.
        await _ctx[25].LineToAsync(87.0107, 82.5134);
        await _ctx[25].LineToAsync(95.0107, 82.5134);
        await _ctx[25].LineToAsync(95.0107, 29.7124);
        await _ctx[25].LineToAsync(95.0107, 29.7124);
        await _ctx[25].BezierCurveToAsync(102.555775, 28.171958, 107.708911, 21.16869, 106.934968, 13.506959);
        await _ctx[25].BezierCurveToAsync(106.161024, 5.845227, 99.711422, 0.014, 92.0107, 0.0136);
        await _ctx[25].BezierCurveToAsync(91.9537, 0.0136, 91.8981, 0.019, 91.8413, 0.0196);
        await _ctx[25].BezierCurveToAsync(91.524706, -0.004052, 91.206867, -0.006057, 90.89, 0.0136);
        // The top edge of the bar lies along y ≈ 0.0136. It is the mirror of the bottom edge y =
        // 82.5 in the top variant.
        await _ctx[25].LineToAsync(15.7167, 0.0136);
        await _ctx[25].BezierCurveToAsync(15.653, 0.019, 15.5928, 0.0266, 15.5295, 0.0323);
        await _ctx[25].BezierCurveToAsync(15.353, 0.0261, 15.178, 0.0136, 15.0, 0.0136);
        await _ctx[25].BezierCurveToAsync(7.299278, 0.014, 0.849676, 5.845227, 0.075732, 13.506959);
        await _ctx[25].BezierCurveToAsync(-0.698211, 21.16869, 4.454925, 28.171958, 12.0, 29.7124);
        await _ctx[25].LineToAsync(12.0, 29.7124);
        await _ctx[25].LineToAsync(12.0, 82.5136);
        await _ctx[25].LineToAsync(20.0, 82.5136);
        // The control points lie on the line x = 20, so this curve is a straight segment up the
        // inner side of the left upright.
        await _ctx[25].BezierCurveToAsync(20.0, 64.723, 20.0, 46.932333, 20.0, 29.1416);
        await _ctx[25].LineToAsync(20.0, 29.1416);
        await _ctx[25].BezierCurveToAsync(19.9992, 29.1027, 19.9965, 29.0646, 19.9959, 29.0256);
        await _ctx[25].BezierCurveToAsync(20.003651, 28.689023, 19.982002, 28.352411, 19.9312, 28.0196);
        await _ctx[25].BezierCurveToAsync(19.5491, 24.6138, 17.4921, 22.0132, 15.0006, 22.0132);
        await _ctx[25].LineToAsync(15.0006, 22.0132);
        // Two half circles of radius 7 around (15.0006, 15.0132) form the inner edge of the left
        // end.
        await _ctx[25].BezierCurveToAsync(11.134607, 22.0132, 8.0006, 18.879193, 8.0006, 15.0132);
        await _ctx[25].BezierCurveToAsync(8.0006, 11.147207, 11.134607, 8.0132, 15.0006, 8.0132);
        await _ctx[25].LineToAsync(28.2618, 8.0132);
        // Fills the single closed black contour over the gray strip.
        await _ctx[25].FillAsync();

        await _ctx[25].EndBatchAsync();
    }

    /// <summary>
    /// Draws on _ctx[28] a filled ring centred at (7.5, 57.5). It then draws a band 8 wide made of
    /// a quarter circle and two straight edges. Both are filled black.
    /// </summary>
    private async Task DrawHydraulicPivot1Top()
    {
        await _ctx[28].BeginBatchAsync();

        await SetStyle(CanvasContext.HydraulicPivot1Top, CanvasStyle.Black);

        // The outer circle has radius 7.5, and the inner circle added below has radius 4. The two
        // are traced in opposite directions, so under canvas's default nonzero rule the inner disc
        // is left unfilled. The result is a ring 3.5 thick.
        await _ctx[28].BeginPathAsync();
        await _ctx[28].MoveToAsync(7.5, 50.0);
        await _ctx[28].BezierCurveToAsync(4.466533, 50.0, 1.731761, 51.827316, 0.570904, 54.629874);
        await _ctx[28].BezierCurveToAsync(-0.589954, 57.432432, 0.051714, 60.658316, 2.196699, 62.803301);
        await _ctx[28].BezierCurveToAsync(4.341684, 64.948286, 7.567568, 65.589954, 10.370126, 64.429096);
        await _ctx[28].BezierCurveToAsync(13.172684, 63.268239, 15.0, 60.533467, 15.0, 57.5);
        await _ctx[28].BezierCurveToAsync(15.0, 55.510876, 14.209824, 53.603222, 12.803301, 52.196699);
        await _ctx[28].BezierCurveToAsync(11.396778, 50.790176, 9.489124, 50.0, 7.5, 50.0);
        // Starts a second subpath in the same path, so that both circles are filled by one
        // FillAsync call.
        await _ctx[28].MoveToAsync(7.5, 61.5);
        await _ctx[28].BezierCurveToAsync(5.882151, 61.5, 4.423606, 60.525431, 3.804482, 59.030734);
        await _ctx[28].BezierCurveToAsync(3.185358, 57.536036, 3.527581, 55.815565, 4.671573, 54.671573);
        await _ctx[28].BezierCurveToAsync(5.815565, 53.527581, 7.536036, 53.185358, 9.030734, 53.804482);
        await _ctx[28].BezierCurveToAsync(10.525431, 54.423606, 11.5, 55.882151, 11.5, 57.5);
        await _ctx[28].BezierCurveToAsync(11.5, 58.560866, 11.078573, 59.578282, 10.328427, 60.328427);
        await _ctx[28].BezierCurveToAsync(9.578282, 61.078573, 8.560866, 61.5, 7.5, 61.5);
        await _ctx[28].FillAsync();

        await SetStyle(CanvasContext.HydraulicPivot1Top, CanvasStyle.Black);

        await _ctx[28].BeginPathAsync();
        // The outer boundary runs from (57, 0) to (0, 0), along a quarter circle of radius 65
        // centred at (65, 0) down to (65, 65), and back up to (65, 0).
        await _ctx[28].MoveToAsync(57.0, 0.0);
        await _ctx[28].LineToAsync(0.0, 0.0);
        // The two cubic curves each approximate 45 degrees of the arc. Their control distance is
        // 17.239, which is 65 × 0.2652, the usual factor for a 45-degree cubic arc.
        await _ctx[28].BezierCurveToAsync(0.0, 17.239072, 6.848195, 33.772076, 19.038059, 45.961941);
        await _ctx[28].BezierCurveToAsync(31.227924, 58.151805, 47.760928, 65.0, 65.0, 65.0);
        await _ctx[28].LineToAsync(65.0, 0.0);
        // The inner boundary has radius 57 around the same centre (for example, (8.57, 8) lies 57
        // away), together with the lines y = 8 and x = 57. It is traced in the opposite direction,
        // so it leaves an unfilled hole and a band 8 thick remains.
        await _ctx[28].MoveToAsync(57.0, 56.43);
        await _ctx[28].BezierCurveToAsync(31.878961, 52.860976, 12.139024, 33.121039, 8.57, 8.0);
        await _ctx[28].LineToAsync(57.0, 8.0);
        await _ctx[28].FillAsync();

        await _ctx[28].EndBatchAsync();
    }

    /// <summary>
    /// Draws on _ctx[29] the vertical mirror of DrawHydraulicPivot1Top. The ring is centred at
    /// (7.5, 7.5), and the arc band is centred at (65, 65) with radii 65 and 57.
    /// </summary>
    private async Task DrawHydraulicPivot1Bottom()
    {
        await _ctx[29].BeginBatchAsync();

        await SetStyle(CanvasContext.HydraulicPivot1Bottom, CanvasStyle.Black);

        await _ctx[29].BeginPathAsync();
        // The outer circle of radius 7.5 and the inner circle of radius 4 from the next
        // MoveToAsync run in opposite directions, so only a ring 3.5 wide is filled.
        await _ctx[29].MoveToAsync(15.0, 7.5);
        await _ctx[29].BezierCurveToAsync(15.0, 4.466533, 13.172684, 1.731761, 10.370126, 0.570904);
        await _ctx[29].BezierCurveToAsync(7.567568, -0.589954, 4.341684, 0.051714, 2.196699, 2.196699);
        await _ctx[29].BezierCurveToAsync(0.051714, 4.341684, -0.589954, 7.567568, 0.570904, 10.370126);
        await _ctx[29].BezierCurveToAsync(1.731761, 13.172684, 4.466533, 15.0, 7.5, 15.0);
        await _ctx[29].BezierCurveToAsync(9.489124, 15.0, 11.396778, 14.209824, 12.803301, 12.803301);
        await _ctx[29].BezierCurveToAsync(14.209824, 11.396778, 15.0, 9.489124, 15.0, 7.5);
        await _ctx[29].MoveToAsync(11.5, 7.5);
        await _ctx[29].BezierCurveToAsync(11.5, 9.117849, 10.525431, 10.576394, 9.030734, 11.195518);
        await _ctx[29].BezierCurveToAsync(7.536036, 11.814642, 5.815565, 11.472419, 4.671573, 10.328427);
        await _ctx[29].BezierCurveToAsync(3.527581, 9.184435, 3.185358, 7.463964, 3.804482, 5.969266);
        await _ctx[29].BezierCurveToAsync(4.423606, 4.474569, 5.882151, 3.5, 7.5, 3.5);
        await _ctx[29].BezierCurveToAsync(8.560866, 3.5, 9.578282, 3.921427, 10.328427, 4.671573);
        await _ctx[29].BezierCurveToAsync(11.078573, 5.421718, 11.5, 6.439134, 11.5, 7.5);
        await _ctx[29].FillAsync();

        await SetStyle(CanvasContext.HydraulicPivot1Bottom, CanvasStyle.Black);

        await _ctx[29].BeginPathAsync();
        // The outer boundary follows the lines x = 65 and y = 65 and a quarter circle of radius 65
        // that goes through (0, 65) and (65, 0).
        await _ctx[29].MoveToAsync(65.0, 65.0);
        await _ctx[29].LineToAsync(65.0, 0.0);
        await _ctx[29].BezierCurveToAsync(47.760928, -0.0, 31.227924, 6.848195, 19.038059, 19.038059);
        await _ctx[29].BezierCurveToAsync(6.848195, 31.227924, 0.0, 47.760928, 0.0, 65.0);
        await _ctx[29].LineToAsync(65.0, 65.0);
        // The inner boundary runs along y = 57 and along an arc of radius 57 to (57, 8.57). It
        // closes back to (57, 57), leaving a band 8 thick.
        await _ctx[29].MoveToAsync(57.0, 57.0);
        await _ctx[29].LineToAsync(8.57, 57.0);
        await _ctx[29].BezierCurveToAsync(12.139024, 31.878961, 31.878961, 12.139024, 57.0, 8.57);
        await _ctx[29].FillAsync();

        await _ctx[29].EndBatchAsync();
    }

    /// <summary>
    /// Draws on _ctx[30] a rectangular frame 100 by 206 with walls 8 thick, and two rings on its
    /// vertical centre line x = 50.
    /// </summary>
    private async Task DrawHydraulicPivot1Extra()
    {
        await _ctx[30].BeginBatchAsync();

        await SetStyle(CanvasContext.HydraulicPivot1Extra, CanvasStyle.Black);

        await _ctx[30].BeginPathAsync();
        // The outer rectangle runs down, right and up. The inner rectangle at 8 to 92 by 8 to 198
        // runs in the opposite direction, so the nonzero fill leaves its 84 × 190 interior empty.
        await _ctx[30].MoveToAsync(0.0, 0.0);
        await _ctx[30].LineToAsync(0.0, 206.0);
        await _ctx[30].LineToAsync(100.0, 206.0);
        await _ctx[30].LineToAsync(100.0, 0.0);
        await _ctx[30].MoveToAsync(92.0, 198.0);
        await _ctx[30].LineToAsync(8.0, 198.0);
        await _ctx[30].LineToAsync(8.0, 8.0);
        await _ctx[30].LineToAsync(92.0, 8.0);
        await _ctx[30].FillAsync();

        await SetStyle(CanvasContext.HydraulicPivot1Extra, CanvasStyle.Black);

        await _ctx[30].BeginPathAsync();
        // A ring centred at (50, 160.5), with outer radius 7.5 and inner radius 4, built the same
        // way as the rings in the other pivot methods.
        await _ctx[30].MoveToAsync(50.0, 153.0);
        await _ctx[30].BezierCurveToAsync(46.966533, 153.0, 44.231761, 154.827316, 43.070904, 157.629874);
        await _ctx[30].BezierCurveToAsync(41.910046, 160.432432, 42.551714, 163.658316, 44.696699, 165.803301);
        await _ctx[30].BezierCurveToAsync(46.841684, 167.948286, 50.067568, 168.589954, 52.870126, 167.429096);
        await _ctx[30].BezierCurveToAsync(55.672684, 166.268239, 57.5, 163.533467, 57.5, 160.5);
        await _ctx[30].BezierCurveToAsync(57.5, 158.510876, 56.709824, 156.603222, 55.303301, 155.196699);
        await _ctx[30].BezierCurveToAsync(53.896778, 153.790176, 51.989124, 153.0, 50.0, 153.0);
        await _ctx[30].MoveToAsync(50.0, 164.5);
        await _ctx[30].BezierCurveToAsync(48.382151, 164.5, 46.923606, 163.525431, 46.304482, 162.030734);
        await _ctx[30].BezierCurveToAsync(45.685358, 160.536036, 46.027581, 158.815565, 47.171573, 157.671573);
        await _ctx[30].BezierCurveToAsync(48.315565, 156.527581, 50.036036, 156.185358, 51.530734, 156.804482);
        await _ctx[30].BezierCurveToAsync(53.025431, 157.423606, 54.0, 158.882151, 54.0, 160.5);
        await _ctx[30].BezierCurveToAsync(54.0, 161.560866, 53.578573, 162.578282, 52.828427, 163.328427);
        await _ctx[30].BezierCurveToAsync(52.078282, 164.078573, 51.060866, 164.5, 50.0, 164.5);
        await _ctx[30].FillAsync();

        await SetStyle(CanvasContext.HydraulicPivot1Extra, CanvasStyle.Black);

        await _ctx[30].BeginPathAsync();
        // A second ring of the same size, centred at (50, 45.5), which is 115 units above the
        // first.
        await _ctx[30].MoveToAsync(50.0, 53.0);
        await _ctx[30].BezierCurveToAsync(53.033467, 53.0, 55.768239, 51.172684, 56.929096, 48.370126);
        await _ctx[30].BezierCurveToAsync(58.089954, 45.567568, 57.448286, 42.341684, 55.303301, 40.196699);
        await _ctx[30].BezierCurveToAsync(53.158316, 38.051714, 49.932432, 37.410046, 47.129874, 38.570904);
        await _ctx[30].BezierCurveToAsync(44.327316, 39.731761, 42.5, 42.466533, 42.5, 45.5);
        await _ctx[30].BezierCurveToAsync(42.5, 47.489124, 43.290176, 49.396778, 44.696699, 50.803301);
        await _ctx[30].BezierCurveToAsync(46.103222, 52.209824, 48.010876, 53.0, 50.0, 53.0);
        await _ctx[30].MoveToAsync(54.0, 45.5);
        await _ctx[30].BezierCurveToAsync(54.0, 47.117849, 53.025431, 48.576394, 51.530734, 49.195518);
        await _ctx[30].BezierCurveToAsync(50.036036, 49.814642, 48.315565, 49.472419, 47.171573, 48.328427);
        await _ctx[30].BezierCurveToAsync(46.027581, 47.184435, 45.685358, 45.463964, 46.304482, 43.969266);
        await _ctx[30].BezierCurveToAsync(46.923606, 42.474569, 48.382151, 41.5, 50.0, 41.5);
        await _ctx[30].BezierCurveToAsync(51.060866, 41.5, 52.078282, 41.921427, 52.828427, 42.671573);
        await _ctx[30].BezierCurveToAsync(53.578573, 43.421718, 54.0, 44.439134, 54.0, 45.5);
        await _ctx[30].FillAsync();

        // Closes the batch. The frame and both rings are filled inside this single batch.
        await _ctx[30].EndBatchAsync();
    }
}
