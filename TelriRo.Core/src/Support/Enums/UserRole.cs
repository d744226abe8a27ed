namespace TelriRo.Core.Support.Enums;

/// <summary>
/// The roles a user can hold; the role claim of the token names one of them. Unknown = 0 is
/// the role of a user that is signed out or has no role.
/// </summary>
public enum UserRole
{
    Unknown,
    Administration,
    Sales,
    Accounting,
    Warehouse,
    Production,
    Cashier,
    Pos
}
