// Stand-in for itext7's iText.Kernel.Geom.Rectangle (not served here): a box in points from its
// lower-left corner, as a renderer's occupied area gives it.
namespace iText.Kernel.Geom;

public class Rectangle
{
    private float _x, _y, _width, _height;

    internal Rectangle(float x, float y, float width, float height)
    {
        (_x, _y, _width, _height) = (x, y, width, height);
    }

    public float GetLeft() => _x;
    public float GetBottom() => _y;
    public float GetWidth() => _width;
    public float GetHeight() => _height;

    /// <summary>Moves each side in by its margin, or out with reverse; returns this rectangle.</summary>
    public Rectangle ApplyMargins(float topIndent, float rightIndent, float bottomIndent, float leftIndent, bool reverse)
    {
        var sign = reverse ? -1 : 1;

        _x += sign * leftIndent;
        _y += sign * bottomIndent;
        _width -= sign * (leftIndent + rightIndent);
        _height -= sign * (topIndent + bottomIndent);

        return this;
    }

    internal Rectangle Clone() => new(_x, _y, _width, _height);
}
