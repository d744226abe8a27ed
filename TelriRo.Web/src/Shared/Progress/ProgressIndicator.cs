/*
 * Keeps a private _visible flag that OnParametersSetAsync sets from InProgress and that
 * BuildRenderTree reads to add or omit the overlay after the child content. Because the delay is
 * awaited inside OnParametersSetAsync, ComponentBase renders once before it with the old flag and
 * once after it.
 */
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Web.Shared.Progress;

/// <summary>
/// Wraps the layout's content and, while InProgress, covers it with a spinner so nothing can be
/// clicked. A positive Delay (milliseconds) keeps short operations from flashing the overlay.
/// </summary>
public class ProgressIndicator : ComponentBase
{
    [Parameter] public bool InProgress { get; set; }

    [Parameter] public ProgressReason ProgressReason { get; set; }

    [Parameter] public int Delay { get; set; }

    [Parameter] public RenderFragment? ChildContent { get; set; }

    private bool _visible;

    protected override async Task OnParametersSetAsync()
    {
        // The delay applies only when the overlay is turning on. Hiding it, or a repeat call while
        // it is already shown, takes effect at once.
        if (InProgress && !_visible && Delay > 0)
        {
            await Task.Delay(Delay);
        }
        // InProgress is read after the wait, so if a newer parameter set turned it false during
        // the delay, the overlay is never shown.
        _visible = InProgress;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.AddContent(0, ChildContent);
        if (_visible)
        {
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "class", "progress-indicator position-fixed top-0 start-0 w-100 h-100 d-flex justify-content-center align-items-center bg-body bg-opacity-50");
            builder.AddAttribute(3, "style", "z-index: 2000");
            builder.AddAttribute(4, "data-reason", ProgressReason.ToString());
            builder.OpenComponent<HxSpinner>(5);
            builder.AddAttribute(6, "Color", ThemeColor.Primary);
            builder.CloseComponent();
            builder.CloseElement();
        }
    }
}
