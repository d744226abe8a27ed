// Stand-in for itext7's iText.Layout.Element.Text (not served here): a run of text in a paragraph.
using iText.Kernel.Colors;
using iText.Layout.Rendering;

namespace iText.Layout.Element;

public class Text
{
    public Text(string text)
    {
        Content = text ?? string.Empty;
    }

    internal string Content { get; }

    internal TextSettings Settings { get; } = new();

    public Text SetBold()
    {
        Settings.Bold = true;
        return this;
    }

    public Text SetFontColor(Color color)
    {
        Settings.FontColor = color;
        return this;
    }
}
