// Stand-in for itext7's iText.Layout.Properties.VerticalAlignment (not served here): the alignments
// TelriRo uses. A cell that sets none keeps its content at the top.
namespace iText.Layout.Properties;

public enum VerticalAlignment
{
    BOTTOM,
    MIDDLE
}
