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
        // The drawing's names below stand for the palette above, except the three clip and hinge
        // colours, which have their own values.
        Complete = TuftsBlue, /* Base and clip outlines */
        Partial = DarkGray, /* Clip strip under the outline */
        Guide = TuftsBlue, /* Guides; black in black-and-white mode like Complete */
        Pink = 4, /* Clip outlines */
        DarkRed = 5, /* Clip bodies */
        Gray = 6, /* Hinge leaves */
        Fill = DarkGray, /* Bars */
        BorderFill = DarkGray, /* Pivot, perforation and trolleys */
        Outlined = DarkGray, /* Double, triple, quadruple and rotated bars */
        Background = White, /* Container background */
        Dark = Black, /* Container labels in black-and-white mode */
        Light = DarkGray, /* Container labels in color mode */
    }

}
