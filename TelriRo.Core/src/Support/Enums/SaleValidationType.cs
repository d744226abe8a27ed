/*
 * Three uncaptioned results, implicitly EmptyList 0, Valid 1, Invalid 2.
 */
namespace TelriRo.Core.Support.Enums
{
    public enum SaleValidationType
    {
        EmptyList,
        Valid,
        Invalid
    }
}
