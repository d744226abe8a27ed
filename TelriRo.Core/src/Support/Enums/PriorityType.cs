namespace TelriRo.Core.Support.Enums;

/// <summary>
/// A note's priority, stored as an int in Note.Priority. Special is 1, the priority whose charge,
/// date and hour the note's extras enable, the total adds and the note validator requires (the
/// legacy note reads the same 1 as SaleDeliveryType.High). The production board reads its own
/// Priority as SaleDeliveryType.
/// </summary>
public enum PriorityType
{
    Normal,
    Special,
    High,
    Urgent,
    Low,
    Standard
}
