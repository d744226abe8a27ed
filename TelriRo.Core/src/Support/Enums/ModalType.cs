/*
 * Whether a modal is used to add or to update.
 */
namespace TelriRo.Core.Support.Enums;

public enum ModalType
{
    Add,
    Update
}
