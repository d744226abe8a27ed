// Stand-in for itext7's iText.Layout.Document (not served here): lays elements out on pages. It hands
// the work on to iTextSharp.LGPLv2.Core, which writes the PDF into the PdfWriter's stream.
using iText.Kernel.Pdf;
using iText.Layout.Element;
using iText.Layout.Rendering;
using SharpDocument = iTextSharp.text.Document;
using SharpRectangle = iTextSharp.text.Rectangle;
using SharpWriter = iTextSharp.text.pdf.PdfWriter;

namespace iText.Layout;

public class Document
{
    private readonly PdfDocument _pdfDocument;
    private float _top = 36, _right = 36, _bottom = 36, _left = 36;
    private SharpDocument? _document;
    private SharpWriter? _writer;
    private bool _closed;
    private bool _added;

    public Document(PdfDocument pdfDoc)
    {
        _pdfDocument = pdfDoc ?? throw new ArgumentNullException(nameof(pdfDoc));
    }

    public PdfDocument GetPdfDocument() => _pdfDocument;

    public void SetMargins(float topMargin, float rightMargin, float bottomMargin, float leftMargin)
    {
        (_top, _right, _bottom, _left) = (topMargin, rightMargin, bottomMargin, leftMargin);

        // iTextSharp takes them as left, right, top, bottom, from the next page on.
        _document?.SetMargins(_left, _right, _top, _bottom);
    }

    public Document Add(IBlockElement element)
    {
        var document = Open();
        var available = document.PageSize.Width - document.LeftMargin - document.RightMargin;

        document.Add(SharpBuilder.Build(element, available, TextProps.Default));
        _added = true;
        return this;
    }

    public Document Add(AreaBreak areaBreak)
    {
        Open().NewPage();
        return this;
    }

    /// <summary>Finishes the PDF; the stream is closed too unless the writer was told not to.</summary>
    public void Close()
    {
        if (_closed) return;

        var document = Open();

        // A document with nothing added still gets its one blank page.
        if (!_added) _writer!.PageEmpty = false;

        document.Close();
        _closed = true;
    }

    private SharpDocument Open()
    {
        if (_closed) throw new InvalidOperationException("The document is closed.");
        if (_document != null) return _document;

        var size = _pdfDocument.GetDefaultPageSize();
        var writer = _pdfDocument.Writer;

        // A true landscape MediaBox (792 × 612) rather than a portrait one turned by /Rotate.
        _document = new SharpDocument(new SharpRectangle(size.Width, size.Height), _left, _right, _top, _bottom);
        _writer = SharpWriter.GetInstance(_document, writer.Stream);
        _writer.CloseStream = writer.CloseStream;
        _pdfDocument.Output = _writer;
        _document.Open();

        return _document;
    }
}
