// Stand-in for itext7's iText.IO.Font.Otf.GlyphLine (not served here): the characters of a line that
// a split-characters rule is asked about.
namespace iText.IO.Font.Otf;

public class GlyphLine
{
    internal GlyphLine(char[] chars)
    {
        Chars = chars;
    }

    internal char[] Chars { get; }
}
