// Stand-in for Blazor.Extensions.Canvas (not served here): the canvas component base that callers hold and draw through.
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace Blazor.Extensions;

/// <summary>
/// Base of <see cref="Canvas.BECanvas"/>. A plain <c>new BECanvasComponent()</c> renders nothing and only
/// holds a slot until the rendered <c>BECanvas</c> replaces it through a reference capture.
/// </summary>
public class BECanvasComponent : ComponentBase
{
    [Parameter]
    public long Width { get; set; }

    [Parameter]
    public long Height { get; set; }

    /// <summary>The rendered <c>&lt;canvas&gt;</c> element; its <c>Id</c> is the <c>_bl_</c> attribute suffix.</summary>
    public ElementReference CanvasReference { get; protected set; }

    [Inject]
    internal IJSRuntime? JSRuntime { get; set; }
}
