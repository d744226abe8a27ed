namespace TelriRo.Core.Support.Enums;

/// <summary>
/// Glass systems that price with their own kit tables; the value is compared with SystemModel.Uid.
/// </summary>
public enum GlassSystem
{
    Ventana,
    VentanaVertical,
    VentanaDinamica,
    Escuadra,
    Torino,
    Diamante,
    Abatible
}
