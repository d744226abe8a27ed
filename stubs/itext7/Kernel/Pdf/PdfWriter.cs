// Stand-in for itext7's iText.Kernel.Pdf.PdfWriter (not served here): the stream the PDF is written to.
namespace iText.Kernel.Pdf;

public class PdfWriter
{
    public PdfWriter(Stream stream)
    {
        Stream = stream ?? throw new ArgumentNullException(nameof(stream));
    }

    internal Stream Stream { get; }

    internal bool CloseStream { get; private set; } = true;

    /// <summary>With false the stream stays open after the document is closed, so its bytes can be read.</summary>
    public void SetCloseStream(bool closeStream) => CloseStream = closeStream;
}
