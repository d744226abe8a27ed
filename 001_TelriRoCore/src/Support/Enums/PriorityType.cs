namespace TelriRo.Core.Support.Enums;

/// <summary>
/// A note's priority, stored as an int in Note.Priority; Normal and High keep the numbers the
/// production board reads as SaleDeliveryType.
/// </summary>
public enum PriorityType
{
    Normal,
    High,
    Special,
    Urgent,
    Low,
    Standard
}
