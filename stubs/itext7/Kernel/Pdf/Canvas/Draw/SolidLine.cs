// Stand-in for itext7's iText.Kernel.Pdf.Canvas.Draw.SolidLine (not served here): a solid line of a
// width (1 pt unless given) and a colour (black unless set).
using iText.Kernel.Colors;

namespace iText.Kernel.Pdf.Canvas.Draw;

public class SolidLine : ILineDrawer
{
    public SolidLine() : this(1)
    {
    }

    public SolidLine(float lineWidth)
    {
        LineWidth = lineWidth;
    }

    internal float LineWidth { get; }

    internal Color LineColor { get; private set; } = ColorConstants.BLACK;

    public void SetColor(Color color) => LineColor = color;
}
