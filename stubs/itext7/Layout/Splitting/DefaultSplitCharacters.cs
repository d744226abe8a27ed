// Stand-in for itext7's iText.Layout.Splitting.DefaultSplitCharacters (not served here): where a line
// of text may break. Subclasses override it; a cell takes one with Property.SPLIT_CHARACTERS.
using iText.IO.Font.Otf;

namespace iText.Layout.Splitting;

public class DefaultSplitCharacters
{
    internal static readonly DefaultSplitCharacters Instance = new();

    /// <summary>True when the line may break after the character at glyphPos: after white space or a hyphen.</summary>
    public virtual bool IsSplitCharacter(GlyphLine text, int glyphPos)
    {
        if (glyphPos < 0 || glyphPos >= text.Chars.Length) return false;

        var c = text.Chars[glyphPos];

        return char.IsWhiteSpace(c) || c == '-';
    }
}
