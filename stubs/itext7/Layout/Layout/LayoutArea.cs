// Stand-in for itext7's iText.Layout.Layout.LayoutArea (not served here): the box a laid-out element
// took, and the page it is on.
using iText.Kernel.Geom;

namespace iText.Layout.Layout;

public class LayoutArea
{
    private readonly int _pageNumber;

    internal LayoutArea(int pageNumber, Rectangle bBox)
    {
        _pageNumber = pageNumber;
        BBox = bBox;
    }

    internal Rectangle BBox { get; }

    public int GetPageNumber() => _pageNumber;
}
