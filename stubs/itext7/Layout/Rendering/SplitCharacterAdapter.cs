// Stand-in for itext7 (not served here): lets iTextSharp break lines where a cell's DefaultSplitCharacters says.
using iText.IO.Font.Otf;
using iText.Layout.Splitting;
using Sharp = iTextSharp.text;
using SharpPdf = iTextSharp.text.pdf;

namespace iText.Layout.Rendering;

internal sealed class SplitCharacterAdapter(DefaultSplitCharacters rule) : Sharp.ISplitCharacter
{
    public bool IsSplitCharacter(int start, int current, int end, char[] cc, SharpPdf.PdfChunk[] ck) =>
        rule.IsSplitCharacter(new GlyphLine(cc), current);
}
