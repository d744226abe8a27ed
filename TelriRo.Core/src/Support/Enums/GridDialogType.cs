namespace TelriRo.Core.Support.Enums;

/// <summary>
/// Unknown sits between members rather than at the end, so SignOut's implicit number follows it.
/// </summary>
public enum GridDialogType
{
    Delete,
    Print,
    Restore,
    SaleAdd,
    SaleClear,
    SaleUpdate,
    Unknown,
    SignOut,
    // What a screen sets once its dialog is answered: no dialog, the same as Unknown.
    None = Unknown
}
