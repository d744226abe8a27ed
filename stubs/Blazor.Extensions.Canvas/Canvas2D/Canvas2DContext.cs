// Stand-in for Blazor.Extensions.Canvas (not served here): the 2D context that sends drawing calls to the browser canvas.
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace Blazor.Extensions.Canvas.Canvas2D;

/// <summary>
/// Draws on one canvas element. Each call is applied in the order it is made: outside a batch it is sent to
/// the browser at once; between <see cref="BeginBatchAsync"/> and <see cref="EndBatchAsync"/> it is queued and
/// the whole queue is sent as one interop call when the batch ends.
/// </summary>
public sealed class Canvas2DContext
{
    private readonly IJSRuntime _jsRuntime;
    private readonly string _canvasId;
    private List<CanvasCall>? _batch;

    internal Canvas2DContext(IJSRuntime jsRuntime, string canvasId)
    {
        _jsRuntime = jsRuntime;
        _canvasId = canvasId;
    }

    public Task BeginBatchAsync()
    {
        _batch ??= new List<CanvasCall>();
        return Task.CompletedTask;
    }

    /// <summary>Sends the queued calls; with no batch open there is nothing to send.</summary>
    public async Task EndBatchAsync()
    {
        var calls = _batch;
        _batch = null;
        if (calls is { Count: > 0 })
        {
            await SendAsync(calls.ToArray());
        }
    }

    public Task SetFillStyleAsync(string value) => SetAsync("fillStyle", value);

    public Task SetStrokeStyleAsync(string value) => SetAsync("strokeStyle", value);

    public Task SetFontAsync(string value) => SetAsync("font", value);

    public Task SetTextAlignAsync(TextAlign value) => SetAsync("textAlign", value.ToString().ToLowerInvariant());

    public Task SetTextBaselineAsync(TextBaseline value) => SetAsync("textBaseline", value.ToString().ToLowerInvariant());

    public Task BeginPathAsync() => CallAsync("beginPath");

    public Task MoveToAsync(double x, double y) => CallAsync("moveTo", x, y);

    public Task LineToAsync(double x, double y) => CallAsync("lineTo", x, y);

    public Task BezierCurveToAsync(double cp1x, double cp1y, double cp2x, double cp2y, double x, double y)
        => CallAsync("bezierCurveTo", cp1x, cp1y, cp2x, cp2y, x, y);

    public Task ArcAsync(double x, double y, double radius, double startAngle, double endAngle, bool anticlockwise)
        => CallAsync("arc", x, y, radius, startAngle, endAngle, anticlockwise);

    public Task RectAsync(double x, double y, double width, double height) => CallAsync("rect", x, y, width, height);

    public Task FillAsync() => CallAsync("fill");

    public Task FillRectAsync(double x, double y, double width, double height)
        => CallAsync("fillRect", x, y, width, height);

    public Task FillTextAsync(string text, double x, double y) => CallAsync("fillText", text, x, y);

    public Task SaveAsync() => CallAsync("save");

    public Task RestoreAsync() => CallAsync("restore");

    public Task TranslateAsync(double x, double y) => CallAsync("translate", x, y);

    public Task RotateAsync(float angle) => CallAsync("rotate", angle);

    public Task ScaleAsync(double x, double y) => CallAsync("scale", x, y);

    public Task TransformAsync(double m11, double m12, double m21, double m22, double dx, double dy)
        => CallAsync("transform", m11, m12, m21, m22, dx, dy);

    public Task SetTransformAsync(double m11, double m12, double m21, double m22, double dx, double dy)
        => CallAsync("setTransform", m11, m12, m21, m22, dx, dy);

    /// <summary>Draws another rendered canvas element (the image) with its top-left corner at (x, y).</summary>
    public Task DrawImageAsync(ElementReference image, double x, double y)
    {
        if (string.IsNullOrEmpty(image.Id))
        {
            throw new ArgumentException("The image canvas has not been rendered, so there is nothing to draw.", nameof(image));
        }

        // canvas.js replaces the id in the first argument with the element it names.
        return CallAsync("drawImage", image.Id, x, y);
    }

    private Task CallAsync(string method, params object[] args) => Enqueue(new CanvasCall(method, args, null, null));

    private Task SetAsync(string property, string value) => Enqueue(new CanvasCall(null, null, property, value));

    private Task Enqueue(CanvasCall call)
    {
        if (_batch is not null)
        {
            _batch.Add(call);
            return Task.CompletedTask;
        }

        return SendAsync([call]);
    }

    private Task SendAsync(CanvasCall[] calls)
        => _jsRuntime.InvokeVoidAsync("blazorExtensionsCanvas.apply", _canvasId, calls).AsTask();

    /// <summary>One call as canvas.js reads it: a method with arguments, or a property with its new value.</summary>
    private sealed record CanvasCall(
        [property: JsonPropertyName("m"), JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)] string? Method,
        [property: JsonPropertyName("a"), JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)] object[]? Args,
        [property: JsonPropertyName("p"), JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)] string? Property,
        [property: JsonPropertyName("v"), JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)] string? Value);
}
