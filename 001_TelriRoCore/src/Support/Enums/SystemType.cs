namespace TelriRo.Core.Support.Enums;

/// <summary>
/// The product line of a measured system. Stored as its number, so new values go at the end.
/// </summary>
public enum SystemType
{
    Unknown,
    Folding,
    Bacalar,
    Cozumel,
    Oaxaca,
    RioBravo,
    Huatulco,
    Chetumal,
    Libra,
    Acuario,
    CORNER,
    // The sales control hands the Systems tab member 11 when no type is chosen; the generator
    // then keeps every category.
    NotSpecified,
    COVINETE,
    Corrugan,
    Corrugate,
    CoveredPergola,
    DOORWAY,
    DOUBLE_RAIL,
    Door,
    FIXED,
    Fachalum,
    FixedFix,
    HINGED,
    MONORAIL,
    MONORANILLA,
    MP41,
    MP42,
    MP61,
    MainDoor,
    Mirror,
    OtherDoor,
    Overhead,
    PETS,
    RECTO_PUERTAS,
    REINFORCEMENT,
    Railing,
    RegularWindow,
    Reinforcing,
    RenovationReinforcing,
    SLIDING,
    Saturn,
    ShowerStall,
    SlidingDoor,
    SlidingWindow,
    Terrace,
    VentanaAcuario,
    Ventilation,
    Window
}
