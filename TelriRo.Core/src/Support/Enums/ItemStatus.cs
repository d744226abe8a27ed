namespace TelriRo.Core.Support.Enums;

/// <summary>
/// Determines the modification status.
/// </summary>
public enum ItemStatus
{
    /// <summary>
    /// Unchanged = 0 is the default, so new instances start unmodified.
    /// </summary>
    Unchanged, // "Checked"
    Added, // "New"
    Modified, // "Updated"
    Deleted, // "Deactivated"
    None,
    Amended,
    Cancelled,
    Verified,
    Selected
}
