// Stand-in for itext7's iText.Layout.Properties.AreaBreakType (not served here): the break TelriRo uses.
namespace iText.Layout.Properties;

public enum AreaBreakType
{
    NEXT_PAGE
}
