// Stand-in for itext7's iText.Layout.Element.AreaBreak (not served here): a page break.
using iText.Layout.Properties;

namespace iText.Layout.Element;

public class AreaBreak
{
    public AreaBreak(AreaBreakType type)
    {
        Type = type;
    }

    internal AreaBreakType Type { get; }
}
