// Stand-in for itext7 (not served here): the text properties an element passes on to its content
// (font size, bold, colour, alignment, split rule), and the ones an element or style sets itself.
using iText.Kernel.Colors;
using iText.Layout.Properties;
using iText.Layout.Splitting;

namespace iText.Layout.Rendering;

/// <summary>Effective text properties; Default is what the document gives: Helvetica 12 pt, black, left.</summary>
internal sealed record TextProps(float FontSize, bool Bold, Color? FontColor, TextAlignment? Alignment, DefaultSplitCharacters? Split)
{
    internal static readonly TextProps Default = new(12, false, null, null, null);
}

/// <summary>The inheritable properties an element or a style sets; unset ones come from the parent.</summary>
internal sealed class TextSettings
{
    internal float? FontSize { get; set; }
    internal bool? Bold { get; set; }
    internal Color? FontColor { get; set; }
    internal TextAlignment? Alignment { get; set; }

    internal TextProps Apply(TextProps parent) => parent with
    {
        FontSize = FontSize ?? parent.FontSize,
        Bold = Bold ?? parent.Bold,
        FontColor = FontColor ?? parent.FontColor,
        Alignment = Alignment ?? parent.Alignment
    };
}
