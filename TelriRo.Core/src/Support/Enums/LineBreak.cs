namespace TelriRo.Core.Support.Enums;

/// <summary>
/// Document line break type
/// </summary>
public enum LineBreak
{
    /// <summary>
    /// Empty = 0 is the default value.
    /// </summary>
    Empty, // same as Spreadsheet
    Lf, // same as CSharp/Javascript/Document
    Br, // "<br />",
    Zpl // ^FS
}
