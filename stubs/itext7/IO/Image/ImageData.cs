// Stand-in for itext7's iText.IO.Image.ImageData (not served here): decoded image data, held as the
// iTextSharp image that draws it.
namespace iText.IO.Image;

public class ImageData
{
    private readonly iTextSharp.text.Image _image;

    internal ImageData(iTextSharp.text.Image image)
    {
        _image = image;
    }

    /// <summary>Natural width in points (one pixel is one point).</summary>
    internal float Width => _image.Width;

    /// <summary>A fresh copy for each use, since iTextSharp scales the image it is given.</summary>
    internal iTextSharp.text.Image CreateCopy() => iTextSharp.text.Image.GetInstance(_image);
}
