// Stand-in for itext7's iText.Layout.Element.Tab (not served here): moves the text on to the paragraph's next tab stop.
namespace iText.Layout.Element;

public class Tab
{
}
