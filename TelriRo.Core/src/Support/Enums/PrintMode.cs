/*
 * Six uncaptioned print modes, implicitly Component 0 through Notes 5.
 */
namespace TelriRo.Core.Support.Enums
{
    public enum PrintMode
    {
        Component,
        SalesControl,
        SaleViewer,
        Quote,
        Work,
        Notes
    }
}
