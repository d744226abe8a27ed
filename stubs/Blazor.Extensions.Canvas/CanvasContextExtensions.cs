// Stand-in for Blazor.Extensions.Canvas (not served here): creation of the 2D drawing context of a rendered canvas.
using Blazor.Extensions.Canvas.Canvas2D;
using Microsoft.JSInterop;

namespace Blazor.Extensions;

public static class CanvasContextExtensions
{
    /// <summary>
    /// Checks in the browser that the component's element is a canvas with a 2D context and returns a
    /// context that draws on it. Call it after the component has rendered (e.g. in OnAfterRenderAsync).
    /// </summary>
    public static async Task<Canvas2DContext> CreateCanvas2DAsync(this BECanvasComponent canvas)
    {
        var id = canvas.CanvasReference.Id;
        if (canvas.JSRuntime is null || string.IsNullOrEmpty(id))
        {
            throw new InvalidOperationException(
                "The canvas component has not been rendered yet, so it has no canvas element to draw on.");
        }

        await canvas.JSRuntime.InvokeVoidAsync("blazorExtensionsCanvas.create", id);
        return new Canvas2DContext(canvas.JSRuntime, id);
    }
}
