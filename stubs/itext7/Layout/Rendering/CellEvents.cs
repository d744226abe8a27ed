// Stand-in for itext7 (not served here): drawing that iTextSharp cells do not do themselves: a
// background with opacity and rounded corners, and a separator's line.
using iText.Kernel.Colors;
using Sharp = iTextSharp.text;
using SharpPdf = iTextSharp.text.pdf;

namespace iText.Layout.Rendering;

/// <summary>Fills the cell's box with a colour at an opacity, with corners of a radius.</summary>
internal sealed class BackgroundEvent(Color color, float opacity, float radius) : SharpPdf.IPdfPCellEvent
{
    public void CellLayout(SharpPdf.PdfPCell cell, Sharp.Rectangle position, SharpPdf.PdfContentByte[] canvases)
    {
        var canvas = canvases[SharpPdf.PdfPTable.BACKGROUNDCANVAS];

        canvas.SaveState();

        if (opacity < 1) canvas.SetGState(new SharpPdf.PdfGState { FillOpacity = opacity });

        canvas.SetColorFill(color.ToBaseColor());

        if (radius > 0)
        {
            canvas.RoundRectangle(position.Left, position.Bottom, position.Width, position.Height, radius);
        }
        else
        {
            canvas.Rectangle(position.Left, position.Bottom, position.Width, position.Height);
        }

        canvas.Fill();
        canvas.RestoreState();
    }
}

/// <summary>Draws a line as thick as the cell is high, inset by the left and right margins.</summary>
internal sealed class LineEvent(Color color, float marginLeft, float marginRight) : SharpPdf.IPdfPCellEvent
{
    public void CellLayout(SharpPdf.PdfPCell cell, Sharp.Rectangle position, SharpPdf.PdfContentByte[] canvases)
    {
        var width = position.Width - marginLeft - marginRight;

        if (width <= 0) return;

        var canvas = canvases[SharpPdf.PdfPTable.LINECANVAS];

        canvas.SaveState();
        canvas.SetColorFill(color.ToBaseColor());
        canvas.Rectangle(position.Left + marginLeft, position.Bottom, width, position.Height);
        canvas.Fill();
        canvas.RestoreState();
    }
}
