// Stand-in for itext7's iText.Layout.Element.Image (not served here): an image placed in a cell.
using iText.IO.Image;

namespace iText.Layout.Element;

public class Image
{
    public Image(ImageData data)
    {
        Data = data ?? throw new ArgumentNullException(nameof(data));
    }

    internal ImageData Data { get; }

    internal bool AutoScale { get; private set; }

    /// <summary>With true the image is scaled to the width of the cell that holds it.</summary>
    public Image SetAutoScale(bool autoScale)
    {
        AutoScale = autoScale;
        return this;
    }
}
