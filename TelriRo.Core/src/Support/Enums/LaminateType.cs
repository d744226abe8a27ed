namespace TelriRo.Core.Support.Enums;

public enum LaminateType
{
    /// <summary>
    /// Tempered = 0 is the default.
    /// </summary>
    Tempered, // "Templado"
    NotTempered, // "Sin Tempar"
    Armored, // "Armado"
    Lite
}
