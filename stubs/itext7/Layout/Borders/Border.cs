// Stand-in for itext7's iText.Layout.Borders.Border (not served here): one side's line, or NO_BORDER.
using iText.Kernel.Colors;

namespace iText.Layout.Borders;

public abstract class Border
{
    /// <summary>No line on that side.</summary>
    public static readonly Border? NO_BORDER = null;

    private protected Border(Color color, float width)
    {
        Color = color;
        Width = width;
    }

    internal Color Color { get; }
    internal float Width { get; }
}
