// Stand-in for itext7's iText.Layout.Properties.Property (not served here): the property key TelriRo sets.
namespace iText.Layout.Properties;

public static class Property
{
    /// <summary>Key of a DefaultSplitCharacters that decides where text in the element may break.</summary>
    public const int SPLIT_CHARACTERS = 62;
}
