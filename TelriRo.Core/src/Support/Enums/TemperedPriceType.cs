namespace TelriRo.Core.Support.Enums;

/// <summary>
/// The tempered price row a measured system is priced from; TemperedPrice.Type holds its number.
/// </summary>
public enum TemperedPriceType
{
    Restricted
}
