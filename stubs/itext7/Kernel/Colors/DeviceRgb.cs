// Stand-in for itext7's iText.Kernel.Colors.DeviceRgb, which no registry serves here: an RGB colour
// built from 0-255 components or from a System.Drawing.Color.
namespace iText.Kernel.Colors;

public class DeviceRgb : Color
{
    public DeviceRgb(int r, int g, int b) : base(r, g, b)
    {
    }

    public DeviceRgb(System.Drawing.Color color) : this(color.R, color.G, color.B)
    {
    }
}
