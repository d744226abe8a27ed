// Stand-in for itext7's iText.Layout.Element.Paragraph (not served here): runs of text and tabs, with
// alignment, colour, and a background box with paddings and rounded corners.
using iText.Kernel.Colors;
using iText.Layout.Properties;
using iText.Layout.Rendering;

namespace iText.Layout.Element;

public class Paragraph : IBlockElement
{
    public Paragraph()
    {
    }

    public Paragraph(string text)
    {
        Add(text);
    }

    public Paragraph(Text text)
    {
        Add(text);
    }

    /// <summary>Each item is a string, a Text or a Tab.</summary>
    internal List<object> Items { get; } = [];

    internal List<TabStop> TabStops { get; } = [];

    internal TextSettings Settings { get; } = new();

    internal Color? BackgroundColor { get; private set; }
    internal float BackgroundOpacity { get; private set; } = 1;
    internal float PaddingLeft { get; private set; }
    internal float PaddingRight { get; private set; }
    internal float BorderRadius { get; private set; }

    public Paragraph Add(string text)
    {
        Items.Add(text ?? string.Empty);
        return this;
    }

    public Paragraph Add(Text text)
    {
        Items.Add(text);
        return this;
    }

    public Paragraph Add(Tab tab)
    {
        Items.Add(tab);
        return this;
    }

    public Paragraph AddTabStops(params TabStop[] tabStops)
    {
        TabStops.AddRange(tabStops);
        TabStops.Sort((a, b) => a.Position.CompareTo(b.Position));
        return this;
    }

    public Paragraph SetTextAlignment(TextAlignment alignment)
    {
        Settings.Alignment = alignment;
        return this;
    }

    public Paragraph SetFontColor(Color color)
    {
        Settings.FontColor = color;
        return this;
    }

    /// <summary>The box behind the paragraph, its padding included; opacity 0 (clear) to 1 (solid).</summary>
    public Paragraph SetBackgroundColor(Color color, float opacity)
    {
        BackgroundColor = color;
        BackgroundOpacity = Math.Clamp(opacity, 0, 1);
        return this;
    }

    public Paragraph SetPaddingLeft(float padding)
    {
        PaddingLeft = padding;
        return this;
    }

    public Paragraph SetPaddingRight(float padding)
    {
        PaddingRight = padding;
        return this;
    }

    public Paragraph SetBorderRadius(BorderRadius radius)
    {
        BorderRadius = radius.Radius;
        return this;
    }
}
