namespace TelriRo.Core.Support.Enums;

/// <summary>
/// One card per value on the tempered tab, in declaration order. Every value needs an arm in
/// ToTabType and ToSystemType.
/// </summary>
public enum TemperedOption
{
    FlatEdge,
    SeamedEdge,
    Processed,
    Templates,
    Folding,
    Bacalar,
    Cozumel,
    Oaxaca,
    RioBravo,
    Huatulco,
    Chetumal,
    Libra,
    Acuario
}
