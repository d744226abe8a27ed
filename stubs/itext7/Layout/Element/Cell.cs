// Stand-in for itext7's iText.Layout.Element.Cell (not served here): a table cell with spans, borders,
// paddings, alignment, background, minimum height, text properties and styles, holding paragraphs,
// tables and images.
using iText.Kernel.Colors;
using iText.Layout.Borders;
using iText.Layout.Properties;
using iText.Layout.Rendering;
using iText.Layout.Splitting;

namespace iText.Layout.Element;

public class Cell
{
    private static readonly Border DefaultBorder = new SolidBorder(ColorConstants.BLACK, 0.5f);

    private readonly List<Style> _styles = [];
    private readonly Dictionary<int, object> _properties = [];

    public Cell(int rowspan, int colspan)
    {
        Rowspan = Math.Max(1, rowspan);
        Colspan = Math.Max(1, colspan);
    }

    internal int Rowspan { get; }
    internal int Colspan { get; }

    /// <summary>Each item is an IBlockElement or an Image, in the order added.</summary>
    internal List<object> Content { get; } = [];

    internal TextSettings Settings { get; } = new();

    internal Border? BorderTop { get; private set; } = DefaultBorder;
    internal Border? BorderRight { get; private set; } = DefaultBorder;
    internal Border? BorderBottom { get; private set; } = DefaultBorder;
    internal Border? BorderLeft { get; private set; } = DefaultBorder;

    internal float PaddingTop { get; private set; } = 2;
    internal float PaddingRight { get; private set; } = 2;
    internal float PaddingBottom { get; private set; } = 2;
    internal float PaddingLeft { get; private set; } = 2;

    internal Color? BackgroundColor { get; private set; }
    internal VerticalAlignment? VerticalAlignment { get; private set; }
    internal float MinHeight { get; private set; }

    public Cell Add(IBlockElement element)
    {
        Content.Add(element);
        return this;
    }

    public Cell Add(Image image)
    {
        Content.Add(image);
        return this;
    }

    /// <summary>Sets all four sides; NO_BORDER removes them.</summary>
    public Cell SetBorder(Border? border)
    {
        BorderTop = BorderRight = BorderBottom = BorderLeft = border;
        return this;
    }

    public Cell SetBorderTop(Border? border)
    {
        BorderTop = border;
        return this;
    }

    public Cell SetBorderBottom(Border? border)
    {
        BorderBottom = border;
        return this;
    }

    public Cell SetBorderLeft(Border? border)
    {
        BorderLeft = border;
        return this;
    }

    public Cell SetBorderRight(Border? border)
    {
        BorderRight = border;
        return this;
    }

    public Cell SetFontColor(Color color)
    {
        Settings.FontColor = color;
        return this;
    }

    public Cell SetFontSize(float size)
    {
        Settings.FontSize = size;
        return this;
    }

    public Cell SetBold()
    {
        Settings.Bold = true;
        return this;
    }

    public Cell SetTextAlignment(TextAlignment alignment)
    {
        Settings.Alignment = alignment;
        return this;
    }

    public Cell SetVerticalAlignment(VerticalAlignment alignment)
    {
        VerticalAlignment = alignment;
        return this;
    }

    public Cell SetPaddings(float paddingTop, float paddingRight, float paddingBottom, float paddingLeft)
    {
        PaddingTop = paddingTop;
        PaddingRight = paddingRight;
        PaddingBottom = paddingBottom;
        PaddingLeft = paddingLeft;
        return this;
    }

    public Cell SetPaddingTop(float padding)
    {
        PaddingTop = padding;
        return this;
    }

    public Cell SetBackgroundColor(Color color)
    {
        BackgroundColor = color;
        return this;
    }

    public Cell SetMinHeight(float minHeight)
    {
        MinHeight = minHeight;
        return this;
    }

    /// <summary>Only Property.SPLIT_CHARACTERS with a DefaultSplitCharacters has an effect: the cell's text breaks where it says.</summary>
    public void SetProperty(int property, object value) => _properties[property] = value;

    /// <summary>The style's properties apply where the cell sets none itself, also to content added before.</summary>
    public Cell AddStyle(Style style)
    {
        _styles.Add(style);
        return this;
    }

    /// <summary>The text properties the cell passes on: its own, else its styles', else the parent's.</summary>
    internal TextProps Resolve(TextProps parent)
    {
        var props = parent;

        foreach (var style in _styles) props = style.Settings.Apply(props);

        props = Settings.Apply(props);

        if (_properties.TryGetValue(Property.SPLIT_CHARACTERS, out var split) && split is DefaultSplitCharacters characters)
        {
            props = props with { Split = characters };
        }

        return props;
    }
}
