// Stand-in for itext7's iText.Layout.Element.TabStop (not served here): a tab position in points from
// the paragraph's left edge, with a leader line drawn up to it.
using iText.Kernel.Pdf.Canvas.Draw;
using iText.Layout.Properties;

namespace iText.Layout.Element;

public class TabStop
{
    public TabStop(float tabPosition, TabAlignment tabAlignment, ILineDrawer tabLeader)
    {
        Position = tabPosition;
        Alignment = tabAlignment;
        Leader = tabLeader;
    }

    internal float Position { get; }
    internal TabAlignment Alignment { get; }
    internal ILineDrawer Leader { get; }
}
