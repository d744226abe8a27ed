namespace TelriRo.Core.Support.Enums;

/// <summary>
/// The system line a disaggregated row belongs to. Implicit values from PVC at 0 to
/// AluminioSupertecXtreme at 13.
/// </summary>
public enum DisaggregatedType
{
    PVC,
    AluminioCakePlus,
    AluminioCakeStandard,
    AluminioGGPlus,
    AluminioGGStandard,
    AluminioPivotPlus,
    AluminioPivotStandard,
    AluminioSausanoStandard,
    LitroPVC,
    AluminioLusStandard,
    AluminioLusPlus,
    AluminioSupertecFuerte,
    AluminioSupertecSuper,
    AluminioSupertecXtreme
}
