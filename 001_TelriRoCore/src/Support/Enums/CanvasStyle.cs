namespace TelriRo.Core.Support.Enums
{
    /// <summary>
    /// The numbers do not follow the declaration order: Black is 0, so default(CanvasStyle) is
    /// Black, not White.
    /// </summary>
    public enum CanvasStyle
    {
        White = 2, /* White background with black colored edges */
        DarkGray = 1, /* Dark gray background with white colored edges */
        Black = 0, /* Black background with white colored edges */
        TuftsBlue = 3, /* Alternative blue background with white colored edges */
        Complete = 4, /* Base and clip outlines */
        Partial = 5, /* Clip strip under the outline */
        Guide = 6, /* Guides; black in black-and-white mode like Complete */
        Pink = 7, /* Clip outlines */
        DarkRed = 8, /* Clip bodies */
        Gray = 9, /* Hinge leaves */
        Fill = 10, /* Bars */
        BorderFill = 11, /* Pivot, perforation and trolleys */
        Outlined = 12, /* Double, triple, quadruple and rotated bars */
        Background = 13, /* Container background */
        Dark = 14, /* Container labels in black-and-white mode */
        Light = 15, /* Container labels in color mode */
    }

}
