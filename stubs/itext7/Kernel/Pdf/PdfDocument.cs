// Stand-in for itext7's iText.Kernel.Pdf.PdfDocument (not served here): the writer and the default page size.
using iText.Kernel.Geom;

namespace iText.Kernel.Pdf;

public class PdfDocument
{
    private PageSize _defaultPageSize = PageSize.Default;

    public PdfDocument(PdfWriter writer)
    {
        Writer = writer ?? throw new ArgumentNullException(nameof(writer));
    }

    internal PdfWriter Writer { get; }

    public void SetDefaultPageSize(PageSize pageSize) => _defaultPageSize = pageSize;

    public PageSize GetDefaultPageSize() => _defaultPageSize;
}
