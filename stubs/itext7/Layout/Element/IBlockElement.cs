// Stand-in for itext7's iText.Layout.Element.IBlockElement (not served here): what a document or a
// cell stacks: a table, a paragraph or a line separator.
namespace iText.Layout.Element;

public interface IBlockElement
{
}
