// Stand-in for itext7 (not served here): the standard Helvetica fonts (no font files) that the text is
// set in, and text widths for laying out columns.
using iText.Kernel.Colors;
using Sharp = iTextSharp.text;
using SharpPdf = iTextSharp.text.pdf;

namespace iText.Layout.Rendering;

internal static class Fonts
{
    private static readonly Lazy<SharpPdf.BaseFont> Regular = new(() => Create(SharpPdf.BaseFont.HELVETICA));
    private static readonly Lazy<SharpPdf.BaseFont> Bold = new(() => Create(SharpPdf.BaseFont.HELVETICA_BOLD));

    internal static SharpPdf.BaseFont Base(bool bold) => bold ? Bold.Value : Regular.Value;

    internal static Sharp.Font Font(TextProps props) =>
        new(Base(props.Bold), props.FontSize, Sharp.Font.NORMAL, (props.FontColor ?? ColorConstants.BLACK).ToBaseColor());

    internal static float Width(string text, TextProps props) => Base(props.Bold).GetWidthPoint(text, props.FontSize);

    // WinAnsi covers Spanish letters, "—" and "×".
    private static SharpPdf.BaseFont Create(string name) => SharpPdf.BaseFont.CreateFont(name, SharpPdf.BaseFont.WINANSI, false);
}
