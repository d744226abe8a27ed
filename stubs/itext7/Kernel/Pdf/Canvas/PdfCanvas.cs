// Stand-in for itext7's iText.Kernel.Pdf.Canvas.PdfCanvas (not served here): draws lines and boxes into
// a page's content stream through iTextSharp.
using iText.Kernel.Colors;
using iText.Kernel.Geom;
using SharpContent = iTextSharp.text.pdf.PdfContentByte;

namespace iText.Kernel.Pdf.Canvas;

public class PdfCanvas
{
    private readonly SharpContent _content;

    /// <summary>
    /// Only the stream is used here, and resources and document are checked for null and then
    /// dropped, whereas iText 7's PdfCanvas keeps both the document and the resources it draws
    /// with.
    /// </summary>
    public PdfCanvas(PdfStream contentStream, PdfResources resources, PdfDocument document)
    {
        ArgumentNullException.ThrowIfNull(resources);
        ArgumentNullException.ThrowIfNull(document);

        _content = (contentStream ?? throw new ArgumentNullException(nameof(contentStream))).Content;
    }

    public PdfCanvas SaveState()
    {
        _content.SaveState();
        return this;
    }

    public PdfCanvas RestoreState()
    {
        _content.RestoreState();
        return this;
    }

    public PdfCanvas SetLineWidth(float lineWidth)
    {
        _content.SetLineWidth(lineWidth);
        return this;
    }

    public PdfCanvas SetStrokeColor(Color color)
    {
        _content.SetColorStroke(color.ToBaseColor());
        return this;
    }

    public PdfCanvas Rectangle(Rectangle rectangle)
    {
        _content.Rectangle(rectangle.GetLeft(), rectangle.GetBottom(), rectangle.GetWidth(), rectangle.GetHeight());
        return this;
    }

    public PdfCanvas RoundRectangle(double x, double y, double width, double height, double radius)
    {
        _content.RoundRectangle((float)x, (float)y, (float)width, (float)height, (float)radius);
        return this;
    }

    public PdfCanvas Stroke()
    {
        _content.Stroke();
        return this;
    }
}
