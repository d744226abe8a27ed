// Stand-in for itext7's iText.Layout.Element.LineSeparator (not served here): a full-width rule drawn
// by a line drawer, with margins around it.
using iText.Kernel.Pdf.Canvas.Draw;

namespace iText.Layout.Element;

public class LineSeparator : IBlockElement
{
    public LineSeparator(ILineDrawer lineDrawer)
    {
        LineDrawer = lineDrawer;
    }

    internal ILineDrawer LineDrawer { get; }

    internal float MarginTop { get; private set; }
    internal float MarginRight { get; private set; }
    internal float MarginBottom { get; private set; }
    internal float MarginLeft { get; private set; }

    public LineSeparator SetMargins(float marginTop, float marginRight, float marginBottom, float marginLeft)
    {
        MarginTop = marginTop;
        MarginRight = marginRight;
        MarginBottom = marginBottom;
        MarginLeft = marginLeft;
        return this;
    }
}
