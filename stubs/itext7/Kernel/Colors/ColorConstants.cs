// Stand-in for itext7's iText.Kernel.Colors.ColorConstants (not served here): the named colours TelriRo uses.
namespace iText.Kernel.Colors;

public static class ColorConstants
{
    public static readonly Color BLACK = new DeviceRgb(0, 0, 0);
    public static readonly Color LIGHT_GRAY = new DeviceRgb(192, 192, 192);
}
