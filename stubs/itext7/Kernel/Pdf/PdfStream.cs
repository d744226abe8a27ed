// Stand-in for itext7's iText.Kernel.Pdf.PdfStream (not served here): a page's content stream, held as
// the iTextSharp content that a canvas draws into.
using SharpContent = iTextSharp.text.pdf.PdfContentByte;

namespace iText.Kernel.Pdf;

public class PdfStream
{
    internal PdfStream(SharpContent content)
    {
        Content = content;
    }

    internal SharpContent Content { get; }
}
