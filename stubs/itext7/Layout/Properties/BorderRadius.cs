// Stand-in for itext7's iText.Layout.Properties.BorderRadius (not served here): a corner radius in points.
namespace iText.Layout.Properties;

public class BorderRadius
{
    public BorderRadius(float radius)
    {
        Radius = radius;
    }

    internal float Radius { get; }
}
