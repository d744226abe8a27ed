// Stand-in for itext7's iText.Kernel.Geom.PageSize (not served here): a page's width and height in points.
namespace iText.Kernel.Geom;

public class PageSize
{
    /// <summary>US Letter portrait, 612 × 792 pt.</summary>
    public static readonly PageSize LETTER = new(612, 792);

    /// <summary>The size a document has until one is set: A4 portrait.</summary>
    internal static readonly PageSize Default = new(595, 842);

    internal PageSize(float width, float height)
    {
        Width = width;
        Height = height;
    }

    internal float Width { get; }
    internal float Height { get; }

    /// <summary>The same page turned a quarter: width and height swap (Letter becomes 792 × 612).</summary>
    public PageSize Rotate() => new(Height, Width);

    public float GetWidth() => Width;
}
