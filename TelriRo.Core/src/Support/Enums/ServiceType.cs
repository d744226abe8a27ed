namespace TelriRo.Core.Support.Enums;

/// <summary>
/// The kind of request a backend call makes, which picks the message shown when it fails.
/// </summary>
public enum ServiceType
{
    Get,
    Add,
    Update,
    Delete
}
