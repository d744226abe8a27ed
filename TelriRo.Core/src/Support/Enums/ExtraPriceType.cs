namespace TelriRo.Core.Support.Enums;

/// <summary>
/// The extra-price rows the extra prices grid lists, by their Id.
/// </summary>
public enum ExtraPriceType
{
    ProdCostPerm = 1,
    ProdCostIva = 2
}
