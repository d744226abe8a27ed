/*
 * Actions on a grid row; SavePrice follows Unknown, so it equals 6.
 */
namespace TelriRo.Core.Support.Enums;

public enum GridOption
{
    Clone,
    Delete,
    Print,
    Restore,
    Update,
    Unknown,
    SavePrice,
}
