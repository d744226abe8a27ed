// Stand-in for itext7's iText.Layout.Properties.TextAlignment (not served here): the alignments TelriRo
// uses. Text that sets none is left aligned.
namespace iText.Layout.Properties;

public enum TextAlignment
{
    RIGHT,
    CENTER,
    JUSTIFIED
}
