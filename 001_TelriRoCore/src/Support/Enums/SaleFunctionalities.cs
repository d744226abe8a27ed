namespace TelriRo.Core.Support.Enums;

/// <summary>
/// The options of the legacy note's sale menu, in the order of its buttons (0 to 4); the last two
/// have no button.
/// </summary>
public enum SaleFunctionalities
{
    Client,
    Employee,
    AccessoriesSale,
    LaminateSale,
    Designs,
    Tax,
    Extras
}
