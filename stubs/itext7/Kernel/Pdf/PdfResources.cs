// Stand-in for itext7's iText.Kernel.Pdf.PdfResources (not served here): a page's resources. iTextSharp
// adds to them itself as the content uses fonts, images or states, so this holds nothing.
namespace iText.Kernel.Pdf;

public class PdfResources
{
    internal PdfResources()
    {
    }
}
