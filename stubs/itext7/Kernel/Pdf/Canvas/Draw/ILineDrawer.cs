// Stand-in for itext7's iText.Kernel.Pdf.Canvas.Draw.ILineDrawer (not served here): a line that a
// separator or a tab leader draws.
namespace iText.Kernel.Pdf.Canvas.Draw;

public interface ILineDrawer
{
}
