// Stand-in for itext7's iText.Kernel.Pdf.PdfPage (not served here): a page to draw on. iTextSharp
// writes pages out one by one, so only the page being written can still take content.
using SharpWriter = iTextSharp.text.pdf.PdfWriter;

namespace iText.Kernel.Pdf;

public class PdfPage
{
    private readonly SharpWriter _writer;
    private readonly int _number;

    internal PdfPage(SharpWriter writer, int number)
    {
        _writer = writer;
        _number = number;
    }

    /// <summary>Content drawn over everything else on the page: iTextSharp's direct content.</summary>
    public PdfStream NewContentStreamAfter()
    {
        if (_writer.PageNumber != _number) throw new InvalidOperationException($"Page {_number} has been written out already.");

        return new PdfStream(_writer.DirectContent);
    }

    public PdfResources GetResources() => new();
}
