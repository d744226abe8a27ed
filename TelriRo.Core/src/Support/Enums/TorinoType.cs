namespace TelriRo.Core.Support.Enums;

/// <summary>
/// The kit table a PriceWithKit row belongs to; PriceWithKit.TorinoType holds its number and the
/// labels are the TorinoType_* enum resources. The values start at 1: Libra rows are 2 and the
/// Acuario escuadra rows 5, as the price rules read them.
/// </summary>
public enum TorinoType
{
    RioBravo = 1,
    LibraTorino,
    AcuarioTorino,
    AcuarioDiamante,
    AcuarioEscuadra
}
