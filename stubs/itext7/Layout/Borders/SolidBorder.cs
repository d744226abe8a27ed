// Stand-in for itext7's iText.Layout.Borders.SolidBorder (not served here): a solid line of a colour and width.
using iText.Kernel.Colors;

namespace iText.Layout.Borders;

public class SolidBorder : Border
{
    public SolidBorder(Color color, float width) : base(color, width)
    {
    }
}
