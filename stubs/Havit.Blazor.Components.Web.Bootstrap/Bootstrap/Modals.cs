// Stand-in for Havit.Blazor.Components.Web.Bootstrap (not served here): the modal, the dialog base that
// awaits a modal's result, and the offcanvas panel TelriRo uses.
using Havit.Blazor.Components.Web;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Havit.Blazor.Components.Web.Bootstrap;

public class HxModal : ComponentBase
{
    [Parameter] public string? Title { get; set; }
    [Parameter] public RenderFragment? HeaderTemplate { get; set; }
    [Parameter] public RenderFragment? BodyTemplate { get; set; }
    [Parameter] public RenderFragment? FooterTemplate { get; set; }
    [Parameter] public bool? ShowCloseButton { get; set; }
    [Parameter] public ModalSize? Size { get; set; }
    [Parameter] public ModalFullscreen? Fullscreen { get; set; }
    [Parameter] public string? CssClass { get; set; }
    [Parameter] public string? DialogCssClass { get; set; }
    [Parameter] public string? ContentCssClass { get; set; }
    [Parameter] public string? HeaderCssClass { get; set; }
    [Parameter] public string? BodyCssClass { get; set; }
    [Parameter] public string? FooterCssClass { get; set; }
    [Parameter] public EventCallback OnClosed { get; set; }
    [Parameter] public ModalSettings? Settings { get; set; }

    private bool _opened;

    /// <summary>
    /// As with Havit's modal, a closed modal's content stays in the page, hidden and as it was, while
    /// the hide transition runs (a form's file input can still be read by the code that closed it).
    /// </summary>
    private bool _closing;

    protected override bool ShouldRender() => !_closing;

    /// <summary>
    /// Raised after every close, before OnClosed; the dialog base completes its result with it.
    /// </summary>
    internal Func<Task>? Closed { get; set; }

    /// <summary>
    /// Havit's modal is opened by Bootstrap's modal script. This stub renders the modal shown at
    /// once and handles Escape and backdrop clicks in its own handlers.
    /// </summary>
    public Task ShowAsync()
    {
        _opened = true;
        _closing = false;
        StateHasChanged();
        return Task.CompletedTask;
    }

    public async Task HideAsync()
    {
        if (!_opened)
        {
            return;
        }

        _opened = false;
        StateHasChanged();
        _closing = true;
        if (Closed != null)
        {
            await Closed();
        }
        _ = EndTransitionAsync();
    }

    /// <summary>
    /// As with Havit's modal, OnClosed is raised once the hide transition has ended and the content is gone.
    /// </summary>
    private async Task EndTransitionAsync()
    {
        // A fixed 300 ms delay stands for the hide transition. Havit waits instead for Bootstrap's
        // event that the modal has been hidden.
        await Task.Delay(300);
        _closing = false;
        await InvokeAsync(StateHasChanged);
        await InvokeAsync(() => OnClosed.InvokeAsync());
    }

    private Task OnKeyDownAsync(KeyboardEventArgs args) => args.Key == "Escape" && Settings?.Backdrop != ModalBackdrop.Static ? HideAsync() : Task.CompletedTask;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (!_opened && !_closing)
        {
            return;
        }

        string? size = Size switch
        {
            ModalSize.Small => "modal-sm",
            ModalSize.Large => "modal-lg",
            ModalSize.ExtraLarge => "modal-xl",
            _ => null
        };
        // Every non-null Fullscreen value gives the extra-large-down class here, whatever the
        // value. Havit maps each ModalFullscreen value to its own class.
        string? fullscreen = Fullscreen != null ? "modal-fullscreen-xl-down" : null;

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", Css.Join(_opened ? "modal d-block show" : "modal d-none", CssClass));
        builder.AddAttribute(2, "tabindex", "-1");
        builder.AddAttribute(3, "role", "dialog");
        builder.AddAttribute(4, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, OnKeyDownAsync));
        if (Settings?.Backdrop != ModalBackdrop.Static)
        {
            builder.AddAttribute(5, "onclick", EventCallback.Factory.Create(this, HideAsync));
        }

        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", Css.Join("modal-dialog", size, fullscreen, DialogCssClass ?? Settings?.DialogCssClass));
        builder.AddEventStopPropagationAttribute(8, "onclick", true);
        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", Css.Join("modal-content", ContentCssClass ?? Settings?.ContentCssClass));

        builder.OpenElement(11, "div");
        builder.AddAttribute(12, "class", Css.Join("modal-header", HeaderCssClass));
        builder.OpenElement(13, "h5");
        builder.AddAttribute(14, "class", "modal-title");
        builder.AddContent(15, Title);
        builder.AddContent(16, HeaderTemplate);
        builder.CloseElement();
        if (ShowCloseButton ?? Settings?.ShowCloseButton ?? true)
        {
            builder.OpenElement(17, "button");
            builder.AddAttribute(18, "type", "button");
            builder.AddAttribute(19, "class", "btn-close");
            builder.AddAttribute(20, "aria-label", "Close");
            builder.AddAttribute(21, "onclick", EventCallback.Factory.Create(this, HideAsync));
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.OpenElement(22, "div");
        builder.AddAttribute(23, "class", Css.Join("modal-body", BodyCssClass));
        builder.AddContent(24, BodyTemplate);
        builder.CloseElement();

        if (FooterTemplate != null)
        {
            builder.OpenElement(25, "div");
            builder.AddAttribute(26, "class", Css.Join("modal-footer", FooterCssClass));
            builder.AddContent(27, FooterTemplate);
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(28, "div");
        builder.AddAttribute(29, "class", _opened ? "modal-backdrop show" : "d-none");
        builder.CloseElement();
    }
}

public class DialogResult<TValue>
{
    public bool Successful { get; init; }
    public TValue? Value { get; init; }
}

/// <summary>
/// A dialog whose ShowAsync completes when its modal closes: with the value given to HideAsync, or
/// as cancelled.
/// </summary>
public abstract class HxDialogBase<TResult> : ComponentBase
{
    protected HxModal modal = null!;

    private TaskCompletionSource<DialogResult<TResult>>? _result;

    public async Task<DialogResult<TResult>> ShowAsync()
    {
        TaskCompletionSource<DialogResult<TResult>> result = new();
        _result = result;
        modal.Closed = () =>
        {
            result.TrySetResult(new DialogResult<TResult> { Successful = false });
            return Task.CompletedTask;
        };
        await modal.ShowAsync();
        return await result.Task;
    }

    protected async Task HideAsync(TResult value)
    {
        _result?.TrySetResult(new DialogResult<TResult> { Successful = true, Value = value });
        await modal.HideAsync();
    }

    protected async Task HideAsCancelledAsync()
    {
        _result?.TrySetResult(new DialogResult<TResult> { Successful = false });
        await modal.HideAsync();
    }
}

public class HxOffcanvas : ComponentBase
{
    public static OffcanvasSettings Defaults { get; } = new();

    [Parameter] public string? Title { get; set; }
    [Parameter] public RenderFragment? HeaderTemplate { get; set; }
    [Parameter] public RenderFragment? BodyTemplate { get; set; }
    [Parameter] public string? BodyCssClass { get; set; }
    [Parameter] public OffcanvasSize? Size { get; set; }
    [Parameter] public OffcanvasPlacement? Placement { get; set; }
    [Parameter] public OffcanvasRenderMode RenderMode { get; set; }

    private bool _opened;

    public Task ShowAsync()
    {
        _opened = true;
        StateHasChanged();
        return Task.CompletedTask;
    }

    public Task HideAsync()
    {
        _opened = false;
        StateHasChanged();
        return Task.CompletedTask;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // With RenderMode Always the body stays in the page while hidden, so what it holds exists.
        if (!_opened && RenderMode != OffcanvasRenderMode.Always)
        {
            return;
        }

        builder.OpenElement(0, "div");
        // In this stub, every placement other than Start renders at the end, while Havit can also
        // place the panel at the top or the bottom. Of the sizes, only Small adds a class here.
        builder.AddAttribute(1, "class", Css.Join("offcanvas", Placement == OffcanvasPlacement.Start ? "offcanvas-start" : "offcanvas-end",
            Size == OffcanvasSize.Small ? "hx-offcanvas-sm" : null, _opened ? "show" : null, Defaults.CssClass));
        builder.AddAttribute(2, "hidden", !_opened);

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "offcanvas-header");
        builder.OpenElement(5, "h5");
        builder.AddAttribute(6, "class", "offcanvas-title");
        builder.AddContent(7, Title);
        builder.AddContent(8, HeaderTemplate);
        builder.CloseElement();
        builder.OpenElement(9, "button");
        builder.AddAttribute(10, "type", "button");
        builder.AddAttribute(11, "class", "btn-close");
        builder.AddAttribute(12, "aria-label", "Close");
        builder.AddAttribute(13, "onclick", EventCallback.Factory.Create(this, HideAsync));
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", Css.Join("offcanvas-body", BodyCssClass));
        builder.AddContent(16, BodyTemplate);
        builder.CloseElement();
        builder.CloseElement();
    }
}
