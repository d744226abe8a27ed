// Stand-in for Blazor.Extensions.Canvas (not served here): the text alignment values the callers set.
namespace Blazor.Extensions.Canvas.Canvas2D;

/// <summary>Values of the canvas <c>textAlign</c> property; each is sent as its lower-case name.</summary>
public enum TextAlign
{
    Center,
}
