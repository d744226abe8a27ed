// Stand-in for itext7 (not served here): hands each part of a table that iTextSharp lays out on a page
// to a TableRenderer (the first part to the given one, each further part to the previous one's next
// renderer) with the part's box and page. A table would get one from a renderer attached to it; no
// table in TelriRo has one.
using iText.Kernel.Pdf;
using iText.Layout.Renderer;
using SharpPdf = iTextSharp.text.pdf;
using Rectangle = iText.Kernel.Geom.Rectangle;

namespace iText.Layout.Rendering;

internal sealed class RendererEvent(TableRenderer first, PdfDocument document) : SharpPdf.IPdfPTableEvent
{
    private TableRenderer? _current;

    public void TableLayout(SharpPdf.PdfPTable table, float[][] widths, float[] heights, int headerRows, int rowStart, SharpPdf.PdfContentByte[] canvases)
    {
        _current = _current == null ? first : (TableRenderer)_current.GetNextRenderer();

        // The first row's outer edges and the top and bottom of the rows on this page.
        var (left, right) = (widths[0][0], widths[0][^1]);
        var (top, bottom) = (heights[0], heights[^1]);

        _current.Draw(document, new Rectangle(left, bottom, right - left, top - bottom), canvases[SharpPdf.PdfPTable.BASECANVAS].PdfWriter.PageNumber);
    }
}
