/*
 * Three uncaptioned price kinds: Factory 0, Public 1, Foreign 2.
 */
namespace TelriRo.Core.Support.Enums
{
    public enum PriceTypeNoProcess
    {
        Factory,
        Public,
        Foreign
    }
}
