// Stand-in for Havit.Blazor.Components.Web.Bootstrap (not served here): the buttons TelriRo uses. A
// button raises OnClick only when it is enabled; HxSubmit submits the form named by FormId.
using Havit.Blazor.Components.Web;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Havit.Blazor.Components.Web.Bootstrap;

public class HxButton : ComponentBase
{
    [Parameter] public string? Text { get; set; }
    [Parameter] public string? Tooltip { get; set; }
    [Parameter] public IconBase? Icon { get; set; }
    [Parameter] public ThemeColor? Color { get; set; }
    [Parameter] public ButtonSize? Size { get; set; }
    [Parameter] public bool? Outline { get; set; }
    [Parameter] public bool? Enabled { get; set; }
    [Parameter] public string? CssClass { get; set; }
    [Parameter] public ButtonSettings? Settings { get; set; }
    [Parameter] public EventCallback<MouseEventArgs> OnClick { get; set; }
    [Parameter] public RenderFragment? ChildContent { get; set; }
    [Parameter(CaptureUnmatchedValues = true)] public Dictionary<string, object>? AdditionalAttributes { get; set; }

    protected virtual string ButtonType => "button";

    protected virtual void AddButtonAttributes(RenderTreeBuilder builder)
    {
    }

    protected virtual void RenderSpinner(RenderTreeBuilder builder)
    {
    }

    protected virtual Task OnClickAsync(MouseEventArgs args) => OnClick.InvokeAsync(args);

    /// <summary>
    /// Every click on an enabled button reaches OnClick, even one that comes while an earlier
    /// handler is still running; Havit's button ignores such clicks by default until the running
    /// one ends.
    /// </summary>
    private async Task ClickedAsync(MouseEventArgs args)
    {
        if (Enabled ?? true)
        {
            await OnClickAsync(args);
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        ThemeColor? color = Color ?? Settings?.Color;
        bool outline = Outline ?? Settings?.Outline ?? false;
        string? colorCss = color is null or ThemeColor.None ? null : $"btn-{(outline ? "outline-" : null)}{color.Value.Name()}";
        IconBase? icon = Icon ?? Settings?.Icon;

        builder.OpenElement(0, "button");
        builder.AddMultipleAttributes(1, AdditionalAttributes);
        builder.AddAttribute(2, "type", ButtonType);
        builder.AddAttribute(3, "class", Css.Join("btn", colorCss, Size == ButtonSize.Small ? "btn-sm" : Size == ButtonSize.Large ? "btn-lg" : null, CssClass ?? Settings?.CssClass));
        // The tooltip here is only a plain title attribute, whereas Havit's button wraps itself in
        // its Bootstrap tooltip component.
        builder.AddAttribute(4, "title", Tooltip);
        builder.AddAttribute(5, "disabled", !(Enabled ?? true));
        builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ClickedAsync));
        // As Havit's button does by default, a click stays with the button (a grid row around it is not clicked).
        builder.AddEventStopPropagationAttribute(12, "onclick", true);
        AddButtonAttributes(builder);
        RenderSpinner(builder);
        if (icon != null)
        {
            builder.OpenComponent<HxIcon>(7);
            builder.AddAttribute(8, "Icon", icon);
            builder.AddAttribute(9, "CssClass", Text != null ? "me-1" : null);
            builder.CloseComponent();
        }
        builder.AddContent(10, Text);
        builder.AddContent(11, ChildContent);
        builder.CloseElement();
    }
}

public class HxSubmit : HxButton
{
    /// <summary>
    /// The id of the form to submit, for a button that stands outside it (a modal's footer).
    /// </summary>
    [Parameter] public string? FormId { get; set; }
    [Parameter] public bool? Spinner { get; set; }

    protected override string ButtonType => "submit";

    protected override void AddButtonAttributes(RenderTreeBuilder builder) => builder.AddAttribute(100, "form", FormId);

    protected override void RenderSpinner(RenderTreeBuilder builder)
    {
        // Only HxSubmit can show a spinner here, and only when Spinner is true; Havit's buttons
        // all take Spinner and, when it is left null, show one by themselves while OnClick runs.
        if (Spinner == true)
        {
            builder.OpenElement(101, "span");
            builder.AddAttribute(102, "class", "spinner-border spinner-border-sm me-1");
            builder.AddAttribute(103, "role", "status");
            builder.CloseElement();
        }
    }
}

public class HxButtonGroup : ComponentBase
{
    [Parameter] public RenderFragment? ChildContent { get; set; }
    [Parameter] public string? CssClass { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", Css.Join("btn-group", CssClass));
        builder.AddAttribute(2, "role", "group");
        builder.AddContent(3, ChildContent);
        builder.CloseElement();
    }
}

/// <summary>
/// Shows and hides the HxCollapse whose Id CollapseTarget names ("#id").
/// </summary>
public class HxCollapseToggleButton : HxButton
{
    [Parameter] public string? CollapseTarget { get; set; }

    protected override async Task OnClickAsync(MouseEventArgs args)
    {
        if (CollapseTarget != null && HxCollapse.Find(CollapseTarget.TrimStart('#')) is HxCollapse collapse)
        {
            await collapse.ToggleAsync();
        }
        await base.OnClickAsync(args);
    }
}
