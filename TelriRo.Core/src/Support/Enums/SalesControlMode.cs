/*
 * Two uncaptioned modes, implicitly CreationMode 0 and EditingMode 1.
 */
namespace TelriRo.Core.Support.Enums
{
    public enum SalesControlMode
    {
        CreationMode,
        EditingMode
    }
}
