// Stand-in for itext7's iText.Kernel.Pdf.PdfDocument (not served here): the writer, the default page
// size, and the page being written.
using iText.Kernel.Geom;
using SharpWriter = iTextSharp.text.pdf.PdfWriter;

namespace iText.Kernel.Pdf;

public class PdfDocument
{
    private PageSize _defaultPageSize = PageSize.Default;

    public PdfDocument(PdfWriter writer)
    {
        Writer = writer ?? throw new ArgumentNullException(nameof(writer));
    }

    internal PdfWriter Writer { get; }

    /// <summary>The iTextSharp writer, once the layout document has opened it.</summary>
    internal SharpWriter? Output { get; set; }

    public void SetDefaultPageSize(PageSize pageSize) => _defaultPageSize = pageSize;

    public PageSize GetDefaultPageSize() => _defaultPageSize;

    /// <summary>Page pageNum (from 1), which must be the page being written: iTextSharp has written the earlier ones out.</summary>
    public PdfPage GetPage(int pageNum)
    {
        var output = Output ?? throw new InvalidOperationException("No page has been started yet.");

        if (pageNum != output.PageNumber)
        {
            throw new ArgumentOutOfRangeException(nameof(pageNum), pageNum, $"Only page {output.PageNumber}, the one being written, can be drawn on.");
        }

        return new PdfPage(output, pageNum);
    }
}
