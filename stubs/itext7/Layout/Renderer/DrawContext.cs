// Stand-in for itext7's iText.Layout.Renderer.DrawContext (not served here): the document a renderer
// draws into.
using iText.Kernel.Pdf;

namespace iText.Layout.Renderer;

public class DrawContext
{
    private readonly PdfDocument _document;

    internal DrawContext(PdfDocument document)
    {
        _document = document;
    }

    public PdfDocument GetDocument() => _document;
}
