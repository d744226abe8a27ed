namespace TelriRo.Core.Support.Enums
{
    /// <summary>
    /// Grid and Simple are single-part components, while Tab combines a grid and a form and TabPanel
    /// holds the Tx templates' tabs.
    /// </summary>
    public enum ComponentType
    {
        Grid = 0, /* Contains a grid. (Primitive) */
        Simple = 1, /* Contains a form. (Primitive) */
        Tab = 2, /* Contains a grid & form. (Complex) */
        TabPanel = 3, /* Contains tabs of the Tx templates. */
    }
}
