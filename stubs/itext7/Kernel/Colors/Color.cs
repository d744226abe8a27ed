// Stand-in for itext7's iText.Kernel.Colors.Color, which no registry serves here: a colour as its
// red, green and blue components, the members TelriRo calls.
namespace iText.Kernel.Colors;

public class Color
{
    protected Color(int red, int green, int blue)
    {
        Red = red;
        Green = green;
        Blue = blue;
    }

    public int Red { get; }
    public int Green { get; }
    public int Blue { get; }

    /// <summary>The same colour for iTextSharp, which draws the PDF.</summary>
    internal iTextSharp.text.BaseColor ToBaseColor() => new(Red, Green, Blue);
}
