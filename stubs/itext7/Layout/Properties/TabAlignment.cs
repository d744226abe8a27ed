// Stand-in for itext7's iText.Layout.Properties.TabAlignment (not served here): the tab alignment TelriRo uses.
namespace iText.Layout.Properties;

public enum TabAlignment
{
    LEFT
}
