/*
 * Result of a modal dialog: Ok, the default zero, or Cancel.
 */
namespace TelriRo.Core.Support.Enums;

public enum ModalDialogResult
{
    Ok,
    Cancel
}
