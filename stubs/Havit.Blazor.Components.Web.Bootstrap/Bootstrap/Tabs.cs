// Stand-in for Havit.Blazor.Components.Web.Bootstrap (not served here): the tab panel and its tabs.
// The panel renders every tab's content, the inactive ones hidden, so they keep their state.
using Havit.Blazor.Components.Web;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Havit.Blazor.Components.Web.Bootstrap;

public class HxTabPanel : ComponentBase
{
    [Parameter] public string? ActiveTabId { get; set; }
    [Parameter] public EventCallback<string> ActiveTabIdChanged { get; set; }
    [Parameter] public CardSettings? CardSettings { get; set; }
    [Parameter] public TabPanelVariant Variant { get; set; }
    /// <summary>
    /// RenderMode is never read. Every visible tab's content is always rendered, as Havit does for
    /// AllTabs, while Havit's ActiveTabOnly renders only the active tab's content.
    /// </summary>
    [Parameter] public TabPanelRenderMode RenderMode { get; set; }
    [Parameter] public RenderFragment? ChildContent { get; set; }

    private readonly List<HxTab> _tabs = [];
    private string? _lastActiveTabId;

    internal void Register(HxTab tab) => _tabs.Add(tab);

    internal void Unregister(HxTab tab) => _tabs.Remove(tab);

    protected override async Task OnParametersSetAsync()
    {
        // A tab chosen from outside is activated as a click would.
        if (_lastActiveTabId != null && ActiveTabId != _lastActiveTabId)
        {
            _lastActiveTabId = ActiveTabId;
            HxTab? tab = _tabs.FirstOrDefault(i => i.Id == ActiveTabId);
            if (tab != null)
            {
                await tab.OnTabActivated.InvokeAsync();
            }
        }
    }

    protected override void OnAfterRender(bool firstRender)
    {
        if (firstRender)
        {
            _lastActiveTabId = ActiveTab?.Id;
        }
    }

    private HxTab? ActiveTab => _tabs.FirstOrDefault(i => i.Visible && i.Id == ActiveTabId) ?? _tabs.FirstOrDefault(i => i.Visible);

    private async Task ActivateAsync(HxTab tab)
    {
        ActiveTabId = _lastActiveTabId = tab.Id;
        await ActiveTabIdChanged.InvokeAsync(tab.Id);
        await tab.OnTabActivated.InvokeAsync();
        StateHasChanged();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<CascadingValue<HxTabPanel>>(0);
        builder.AddAttribute(1, "Value", this);
        builder.AddAttribute(2, "IsFixed", true);
        builder.AddAttribute(3, "ChildContent", ChildContent);
        builder.CloseComponent();

        // The tabs render after they have taken their parameters.
        builder.OpenComponent<Deferred>(4);
        builder.AddAttribute(5, "ChildContent", (RenderFragment)RenderTabs);
        builder.CloseComponent();
    }

    private void RenderTabs(RenderTreeBuilder builder)
    {
        HxTab? active = ActiveTab;
        bool card = Variant == TabPanelVariant.Card;

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", card ? Css.Join("card", CardSettings?.CssClass) : null);

        builder.OpenElement(2, "ul");
        builder.AddAttribute(3, "class", card ? "nav nav-tabs card-header-tabs card-header" : "nav nav-pills");
        builder.AddAttribute(4, "role", "tablist");
        foreach (HxTab tab in _tabs.Where(i => i.Visible))
        {
            bool enabled = tab.Enabled ?? true;
            builder.OpenElement(5, "li");
            builder.SetKey(tab);
            builder.AddAttribute(6, "class", "nav-item");
            builder.OpenElement(7, "button");
            builder.AddAttribute(8, "type", "button");
            builder.AddAttribute(9, "role", "tab");
            builder.AddAttribute(10, "class", Css.Join("nav-link", tab == active ? "active" : null, enabled ? null : "disabled", tab.TitleCssClass));
            builder.AddAttribute(11, "disabled", !enabled);
            builder.AddAttribute(12, "onclick", EventCallback.Factory.Create(this, () => ActivateAsync(tab)));
            if (tab.TitleTemplate != null)
            {
                builder.AddContent(13, tab.TitleTemplate);
            }
            else
            {
                builder.AddContent(14, tab.Title);
            }
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.OpenElement(15, "div");
        builder.AddAttribute(16, "class", card ? Css.Join("card-body tab-content", CardSettings?.BodyCssClass) : "tab-content");
        // A tab that is not visible renders neither its title nor its content.
        foreach (HxTab tab in _tabs.Where(i => i.Visible))
        {
            builder.OpenElement(17, "div");
            builder.SetKey(tab);
            builder.AddAttribute(18, "class", tab == active ? "tab-pane active show" : "tab-pane");
            builder.AddAttribute(19, "role", "tabpanel");
            builder.AddAttribute(20, "hidden", tab != active);
            builder.AddContent(21, tab.Content);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
    }
}

public class HxTab : ComponentBase, IDisposable
{
    [CascadingParameter] public HxTabPanel? Panel { get; set; }

    [Parameter] public string? Id { get; set; }
    [Parameter] public string? Title { get; set; }
    [Parameter] public RenderFragment? TitleTemplate { get; set; }
    [Parameter] public string? TitleCssClass { get; set; }
    [Parameter] public RenderFragment? Content { get; set; }
    [Parameter] public bool Visible { get; set; } = true;
    [Parameter] public bool? Enabled { get; set; }
    [Parameter] public EventCallback OnTabActivated { get; set; }

    protected override void OnInitialized() => Panel?.Register(this);

    public void Dispose() => Panel?.Unregister(this);
}
