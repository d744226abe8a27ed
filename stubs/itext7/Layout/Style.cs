// Stand-in for itext7's iText.Layout.Style (not served here): a set of text properties that a cell
// takes with AddStyle and passes on to its content.
using iText.Kernel.Colors;
using iText.Layout.Properties;
using iText.Layout.Rendering;

namespace iText.Layout;

public class Style
{
    internal TextSettings Settings { get; } = new();

    public Style SetBold()
    {
        Settings.Bold = true;
        return this;
    }

    public Style SetFontColor(Color color)
    {
        Settings.FontColor = color;
        return this;
    }

    public Style SetTextAlignment(TextAlignment alignment)
    {
        Settings.Alignment = alignment;
        return this;
    }
}
