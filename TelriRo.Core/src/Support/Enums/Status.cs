namespace TelriRo.Core.Support.Enums;

/// <summary>
/// Whether a record is active; the Status filter sends these numbers.
/// </summary>
public enum Status
{
    Active,
    Inactive
}
