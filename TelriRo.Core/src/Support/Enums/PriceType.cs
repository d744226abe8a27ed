/*
 * Five uncaptioned price kinds, implicitly Glazier 0 through M2 4.
 */
namespace TelriRo.Core.Support.Enums
{
    public enum PriceType
    {
        Glazier,
        Public,
        PriceDouble,
        AutomaticAlpha,
        M2
    }
}
