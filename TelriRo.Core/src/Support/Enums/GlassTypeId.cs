namespace TelriRo.Core.Support.Enums;

/// <summary>
/// Glass type rows that the price rules name; the value is compared with GlassType.Id, so it is
/// the row's id and 0 is no type.
/// </summary>
public enum GlassTypeId
{
    Incoloro = 1,
    Transparente = 2
}
