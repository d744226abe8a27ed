// Stand-in for Havit.Blazor.Components.Web.Bootstrap (not served here): cards, badges, tooltips,
// spinners, accordion, collapse, context menu, list group, nav, pager, progress bar and the sidebar
// template contexts TelriRo uses, as plain HTML with Bootstrap class names.
using Havit.Blazor.Components.Web;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Havit.Blazor.Components.Web.Bootstrap;

/// <summary>
/// A component that renders one element with a class around its child content.
/// </summary>
public abstract class HxElement : ComponentBase
{
    [Parameter] public RenderFragment? ChildContent { get; set; }

    protected abstract string Element { get; }
    protected abstract string? Class { get; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, Element);
        builder.AddAttribute(1, "class", Class);
        builder.AddContent(2, ChildContent);
        builder.CloseElement();
    }
}

public class HxCard : ComponentBase
{
    public static CardSettings Defaults { get; } = new();

    [Parameter] public RenderFragment? HeaderTemplate { get; set; }
    [Parameter] public RenderFragment? BodyTemplate { get; set; }
    [Parameter] public RenderFragment? FooterTemplate { get; set; }
    [Parameter] public string? CssClass { get; set; }
    [Parameter] public string? HeaderCssClass { get; set; }
    [Parameter] public string? BodyCssClass { get; set; }
    [Parameter] public string? FooterCssClass { get; set; }
    [Parameter] public string? ImageSrc { get; set; }
    [Parameter] public string? ImageAlt { get; set; }
    [Parameter] public int? ImageHeight { get; set; }
    [Parameter] public CardImagePlacement ImagePlacement { get; set; }
    [Parameter(CaptureUnmatchedValues = true)] public Dictionary<string, object>? AdditionalAttributes { get; set; }

    private void RenderImage(RenderTreeBuilder builder, CardImagePlacement placement)
    {
        if (ImageSrc != null && ImagePlacement == placement)
        {
            builder.OpenElement(0, "img");
            builder.AddAttribute(1, "src", ImageSrc);
            builder.AddAttribute(2, "alt", ImageAlt);
            builder.AddAttribute(3, "height", ImageHeight);
            builder.AddAttribute(4, "class", placement == CardImagePlacement.Bottom ? "card-img-bottom" : placement == CardImagePlacement.Top ? "card-img-top" : "img-fluid rounded-start");
            builder.CloseElement();
        }
    }

    private static void RenderPart(RenderTreeBuilder builder, string css, string? cssClass, RenderFragment? content)
    {
        if (content != null)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", Css.Join(css, cssClass));
            builder.AddContent(2, content);
            builder.CloseElement();
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddMultipleAttributes(1, AdditionalAttributes);
        builder.AddAttribute(2, "class", Css.Join("card", ImagePlacement == CardImagePlacement.Left && ImageSrc != null ? "flex-row" : null, CssClass ?? Defaults.CssClass));
        builder.AddContent(3, b => RenderImage(b, CardImagePlacement.Left));
        builder.AddContent(4, b => RenderImage(b, CardImagePlacement.Top));
        builder.AddContent(5, b => RenderPart(b, "card-header", HeaderCssClass, HeaderTemplate));
        builder.AddContent(6, b => RenderPart(b, "card-body", BodyCssClass, BodyTemplate));
        builder.AddContent(7, b => RenderPart(b, "card-footer", FooterCssClass, FooterTemplate));
        builder.AddContent(8, b => RenderImage(b, CardImagePlacement.Bottom));
        builder.CloseElement();
    }
}

public class HxCardTitle : HxElement
{
    protected override string Element => "h5";
    protected override string? Class => "card-title";
}

public class HxBadge : ComponentBase
{
    [Parameter] public BadgeType? Type { get; set; }
    [Parameter] public ThemeColor? Color { get; set; }
    [Parameter] public ThemeColor? TextColor { get; set; }
    [Parameter] public RenderFragment? ChildContent { get; set; }
    [Parameter(CaptureUnmatchedValues = true)] public Dictionary<string, object>? AdditionalAttributes { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "span");
        builder.AddMultipleAttributes(1, AdditionalAttributes);
        builder.AddAttribute(2, "class", Css.Join("badge", Color is null or ThemeColor.None ? null : $"bg-{Color.Value.Name()}",
            TextColor is null ? null : $"text-{TextColor.Value.Name()}", Type == BadgeType.RoundedPill ? "rounded-pill" : null));
        builder.AddContent(3, ChildContent);
        builder.CloseElement();
    }
}

/// <summary>
/// Shows its text as the title of what it wraps.
/// </summary>
public class HxTooltip : ComponentBase
{
    [Parameter] public string? Text { get; set; }
    [Parameter] public RenderFragment? ChildContent { get; set; }
    [Parameter] public string? WrapperCssClass { get; set; }

    /// <summary>
    /// Havit's HxTooltip shows a Bootstrap tooltip through its JavaScript. This stub only sets the
    /// native title attribute, so the browser's plain tooltip appears instead.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "span");
        builder.AddAttribute(1, "class", Css.Join("d-inline-block", WrapperCssClass));
        builder.AddAttribute(2, "title", Text);
        builder.AddContent(3, ChildContent);
        builder.CloseElement();
    }
}

public class HxSpinner : ComponentBase
{
    [Parameter] public ThemeColor Color { get; set; }
    [Parameter] public SpinnerType Type { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", Css.Join(Type == SpinnerType.Grow ? "spinner-grow" : "spinner-border", Color == ThemeColor.None ? null : $"text-{Color.Name()}"));
        builder.AddAttribute(2, "role", "status");
        builder.CloseElement();
    }
}

public class HxAccordion : HxElement
{
    protected override string Element => "div";
    protected override string? Class => "accordion";
}

public class HxAccordionItem : ComponentBase
{
    [Parameter] public RenderFragment? HeaderTemplate { get; set; }
    [Parameter] public RenderFragment? BodyTemplate { get; set; }

    private bool _expanded;

    public Task ExpandAsync()
    {
        _expanded = true;
        StateHasChanged();
        return Task.CompletedTask;
    }

    /// <summary>
    /// Havit's accordion item opens and closes through Bootstrap's collapse script, with an
    /// animation, and closes its sibling items unless the accordion keeps them open. Here a click
    /// only flips _expanded and hides or shows the body, with no animation and no effect on other
    /// items.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "accordion-item");
        builder.OpenElement(2, "h2");
        builder.AddAttribute(3, "class", "accordion-header");
        builder.OpenElement(4, "button");
        builder.AddAttribute(5, "type", "button");
        builder.AddAttribute(6, "class", Css.Join("accordion-button", _expanded ? null : "collapsed"));
        builder.AddAttribute(7, "onclick", EventCallback.Factory.Create(this, () => _expanded = !_expanded));
        builder.AddContent(8, HeaderTemplate);
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "accordion-collapse");
        builder.AddAttribute(11, "hidden", !_expanded);
        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "accordion-body");
        builder.AddContent(14, BodyTemplate);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }
}

/// <summary>
/// Content that an HxCollapseToggleButton aiming at its Id shows and hides.
/// </summary>
public class HxCollapse : ComponentBase, IDisposable
{
    /// <summary>
    /// Havit's HxCollapse is shown and hidden by Bootstrap's collapse script. This stub instead
    /// keeps a static map from Id to component, shared by every render in the process. When two
    /// collapses share an Id, the one that took its parameters last wins. Dispose removes an entry
    /// only while it still points at this instance.
    /// </summary>
    private static readonly Dictionary<string, HxCollapse> Registry = [];

    [Parameter] public string? Id { get; set; }
    [Parameter] public RenderFragment? ChildContent { get; set; }

    private bool _shown;

    internal static HxCollapse? Find(string id) => Registry.GetValueOrDefault(id);

    protected override void OnParametersSet()
    {
        if (Id != null)
        {
            Registry[Id] = this;
        }
    }

    internal Task ToggleAsync()
    {
        _shown = !_shown;
        return InvokeAsync(StateHasChanged);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "id", Id);
        builder.AddAttribute(2, "class", _shown ? "collapse show" : "collapse");
        builder.AddAttribute(3, "hidden", !_shown);
        builder.AddContent(4, ChildContent);
        builder.CloseElement();
    }

    public void Dispose()
    {
        if (Id != null && Registry.GetValueOrDefault(Id) == this)
        {
            Registry.Remove(Id);
        }
    }
}

/// <summary>
/// A button that opens a menu of HxContextMenuItem.
/// </summary>
public class HxContextMenu : ComponentBase
{
    [Parameter] public RenderFragment? ChildContent { get; set; }

    private bool _opened;

    internal void Close() => _opened = false;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "dropdown hx-context-menu");
        builder.OpenElement(2, "button");
        builder.AddAttribute(3, "type", "button");
        builder.AddAttribute(4, "class", "btn btn-link");
        builder.AddAttribute(5, "onclick", EventCallback.Factory.Create(this, () => _opened = !_opened));
        builder.AddContent(6, "⋮");
        builder.CloseElement();
        builder.OpenElement(7, "ul");
        builder.AddAttribute(8, "class", _opened ? "dropdown-menu show" : "dropdown-menu");
        builder.AddAttribute(9, "hidden", !_opened);
        builder.OpenComponent<CascadingValue<HxContextMenu>>(10);
        builder.AddAttribute(11, "Value", this);
        builder.AddAttribute(12, "IsFixed", true);
        builder.AddAttribute(13, "ChildContent", ChildContent);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
    }
}

public class HxContextMenuItem : ComponentBase
{
    [CascadingParameter] public HxContextMenu? Menu { get; set; }

    [Parameter] public string? Text { get; set; }
    [Parameter] public IconBase? Icon { get; set; }
    [Parameter] public EventCallback OnClick { get; set; }

    private async Task ClickedAsync()
    {
        Menu?.Close();
        await OnClick.InvokeAsync();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "li");
        builder.OpenElement(1, "button");
        builder.AddAttribute(2, "type", "button");
        builder.AddAttribute(3, "class", "dropdown-item");
        builder.AddAttribute(4, "onclick", EventCallback.Factory.Create(this, ClickedAsync));
        builder.OpenComponent<HxIcon>(5);
        builder.AddAttribute(6, "Icon", Icon);
        builder.AddAttribute(7, "CssClass", "me-2");
        builder.CloseComponent();
        builder.AddContent(8, Text);
        builder.CloseElement();
        builder.CloseElement();
    }
}

public class HxListGroup : HxElement
{
    [Parameter] public bool Flush { get; set; }
    [Parameter] public string? CssClass { get; set; }

    protected override string Element => "ul";
    protected override string? Class => Css.Join("list-group", Flush ? "list-group-flush" : null, CssClass);
}

public class HxListGroupItem : HxElement
{
    [Parameter] public ThemeColor? Color { get; set; }

    protected override string Element => "li";
    protected override string? Class => Css.Join("list-group-item", Color is null or ThemeColor.None ? null : $"list-group-item-{Color.Value.Name()}");
}

public class HxNav : HxElement
{
    [Parameter] public string? Id { get; set; }
    [Parameter] public NavOrientation Orientation { get; set; }
    [Parameter] public string? CssClass { get; set; }

    protected override string Element => "nav";
    protected override string? Class => Css.Join("nav", Orientation == NavOrientation.Vertical ? "flex-column" : null, CssClass);

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "nav");
        builder.AddAttribute(1, "id", Id);
        builder.AddAttribute(2, "class", Class);
        builder.AddContent(3, ChildContent);
        builder.CloseElement();
    }
}

/// <summary>
/// Page links with a zero-based current page.
/// </summary>
public class HxPager : ComponentBase
{
    public static PagerSettings Defaults { get; } = new();

    [Parameter] public int TotalPages { get; set; }
    [Parameter] public int CurrentPageIndex { get; set; }
    [Parameter] public EventCallback<int> CurrentPageIndexChanged { get; set; }
    [Parameter] public string? CssClass { get; set; }

    private async Task GoToAsync(int pageIndex)
    {
        CurrentPageIndex = pageIndex;
        await CurrentPageIndexChanged.InvokeAsync(pageIndex);
    }

    private void RenderLink(RenderTreeBuilder builder, int pageIndex, string text, bool enabled, bool active)
    {
        builder.OpenElement(0, "li");
        builder.AddAttribute(1, "class", Css.Join("page-item", active ? "active" : null, enabled ? null : "disabled"));
        builder.OpenElement(2, "button");
        builder.AddAttribute(3, "type", "button");
        builder.AddAttribute(4, "class", "page-link");
        builder.AddAttribute(5, "disabled", !enabled);
        builder.AddAttribute(6, "onclick", EventCallback.Factory.Create(this, () => GoToAsync(pageIndex)));
        builder.AddContent(7, text);
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Havit's pager shows a limited window of page numbers, with first and last buttons. This stub
    /// lists every page plus previous and next, so TotalPages 50 gives 52 links. Previous is
    /// disabled on page 0, and next is disabled on page TotalPages - 1.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "nav");
        builder.AddAttribute(1, "class", CssClass ?? Defaults.CssClass);
        builder.OpenElement(2, "ul");
        builder.AddAttribute(3, "class", "pagination");
        builder.AddContent(4, b => RenderLink(b, CurrentPageIndex - 1, "‹", CurrentPageIndex > 0, false));
        for (int i = 0; i < TotalPages; i++)
        {
            int pageIndex = i;
            builder.AddContent(5, b => RenderLink(b, pageIndex, (pageIndex + 1).ToString(), true, pageIndex == CurrentPageIndex));
        }
        builder.AddContent(6, b => RenderLink(b, CurrentPageIndex + 1, "›", CurrentPageIndex < TotalPages - 1, false));
        builder.CloseElement();
        builder.CloseElement();
    }
}

public class HxProgress : HxElement
{
    [Parameter] public int Height { get; set; }
    [Parameter] public string? CssClass { get; set; }

    protected override string Element => "div";
    protected override string? Class => Css.Join("progress", CssClass);

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", Class);
        builder.AddAttribute(2, "style", Height > 0 ? $"height: {Height}px" : null);
        builder.AddContent(3, ChildContent);
        builder.CloseElement();
    }
}

public class HxProgressBar : ComponentBase
{
    [Parameter] public float Value { get; set; }
    [Parameter] public ThemeColor? Color { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", Css.Join("progress-bar", Color is null or ThemeColor.None ? null : $"bg-{Color.Value.Name()}"));
        builder.AddAttribute(2, "role", "progressbar");
        builder.AddAttribute(3, "style", FormattableString.Invariant($"width: {Value}%"));
        builder.AddAttribute(4, "aria-valuenow", Value);
        builder.CloseElement();
    }
}

/// <summary>
/// Only its Defaults are used: the delay before a progress indicator shows.
/// </summary>
public static class HxProgressIndicator
{
    public static ProgressIndicatorSettings Defaults { get; } = new();
}

public class SidebarFooterTemplateContext
{
    public bool SidebarCollapsed { get; set; }
}

public class SidebarBrandLogoTemplateContext
{
}
