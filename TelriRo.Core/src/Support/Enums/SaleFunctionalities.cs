namespace TelriRo.Core.Support.Enums;

/// <summary>
/// The options of the legacy note's sale menu, in the order of its buttons (0 to 4), each named
/// after what its button opens; the last two have no button.
/// </summary>
public enum SaleFunctionalities
{
    CutToSize,
    Tempered,
    AccessoriesSale,
    LaminateSale,
    Systems,
    Tax,
    Extras
}
