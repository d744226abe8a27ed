// Stand-in for Havit.Blazor.Components.Web.Bootstrap (not served here): the filter form with its chips,
// the chip list and the search box TelriRo uses.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Havit.Blazor.Components.Web;

namespace Havit.Blazor.Components.Web.Bootstrap;

/// <summary>
/// A chip for one filled-in filter field; removing it empties that field.
/// </summary>
public class ChipItem
{
    internal ChipItem(RenderFragment chipTemplate, Func<Task> removeAsync)
    {
        ChipTemplate = chipTemplate;
        RemoveAsync = removeAsync;
    }

    internal RenderFragment ChipTemplate { get; }
    internal Func<Task> RemoveAsync { get; }
}

internal interface IChipSource
{
    ChipItem? GetChip();
}

/// <summary>
/// The inputs of a filter form, cascaded to them so that each can give its chip.
/// </summary>
public sealed class ChipRegistry
{
    private readonly List<IChipSource> _sources = [];

    internal void Register(IChipSource source)
    {
        if (!_sources.Contains(source))
        {
            _sources.Add(source);
        }
    }

    internal void Unregister(IChipSource source) => _sources.Remove(source);

    internal ChipItem[] GetChips() => _sources.Select(i => i.GetChip()).OfType<ChipItem>().ToArray();
}

/// <summary>
/// An edit form over the filter model; submitting it, or removing a chip, hands on the model and the
/// chips of the fields that hold a value.
/// </summary>
public class HxFilterForm<TModel> : ComponentBase
{
    [Parameter] public TModel Model { get; set; } = default!;
    [Parameter] public EventCallback<TModel> ModelChanged { get; set; }
    [Parameter] public EventCallback<ChipItem[]> OnChipsUpdated { get; set; }
    [Parameter] public RenderFragment<TModel>? ChildContent { get; set; }

    private readonly ChipRegistry _chips = new();

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            await OnChipsUpdated.InvokeAsync(_chips.GetChips());
        }
    }

    private async Task SubmitAsync()
    {
        await ModelChanged.InvokeAsync(Model);
        await OnChipsUpdated.InvokeAsync(_chips.GetChips());
    }

    public async Task RemoveChipAsync(ChipItem chipItem)
    {
        await chipItem.RemoveAsync();
        await SubmitAsync();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<CascadingValue<ChipRegistry>>(0);
        builder.AddAttribute(1, "Value", _chips);
        builder.AddAttribute(2, "IsFixed", true);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<EditForm>(0);
            content.AddAttribute(1, "Model", (object)Model!);
            content.AddAttribute(2, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, SubmitAsync));
            content.AddAttribute(3, "ChildContent", (RenderFragment<EditContext>)(_ => inner => inner.AddContent(0, ChildContent, Model)));
            content.CloseComponent();
        }));
        builder.CloseComponent();
    }
}

public class HxChipList : ComponentBase
{
    [Parameter] public IEnumerable<ChipItem>? Chips { get; set; }
    [Parameter] public string? CssClass { get; set; }
    [Parameter] public EventCallback<ChipItem> OnChipRemoveClick { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", Css.Join("hx-chip-list", CssClass));
        foreach (ChipItem chip in Chips ?? [])
        {
            builder.OpenElement(2, "span");
            builder.AddAttribute(3, "class", "badge rounded-pill bg-secondary me-1");
            builder.AddContent(4, chip.ChipTemplate);
            builder.OpenElement(5, "button");
            builder.AddAttribute(6, "type", "button");
            builder.AddAttribute(7, "class", "btn-close btn-close-white ms-1");
            builder.AddAttribute(8, "aria-label", "Remove");
            builder.AddAttribute(9, "onclick", EventCallback.Factory.Create(this, () => OnChipRemoveClick.InvokeAsync(chip)));
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}

public delegate Task<SearchBoxDataProviderResult<TItem>> SearchBoxDataProviderDelegate<TItem>(SearchBoxDataProviderRequest request);

/// <summary>
/// Empty here, unlike the library's request, which carries the user's input and a cancellation
/// token.
/// </summary>
public class SearchBoxDataProviderRequest
{
}

public class SearchBoxDataProviderResult<TItem>
{
}

/// <summary>
/// A search box that raises its text query as the user types, once it is MinimumLength long or
/// emptied, after Delay milliseconds.
/// </summary>
public class HxSearchBox<TItem> : ComponentBase
{
    /// <summary>
    /// Never called in this stub: the box only raises OnTextQueryTriggered, whereas the library's
    /// box asks the provider for suggestions and lists them under the input.
    /// </summary>
    [Parameter] public SearchBoxDataProviderDelegate<TItem>? DataProvider { get; set; }
    [Parameter] public string? TextQuery { get; set; }
    [Parameter] public EventCallback<string> OnTextQueryTriggered { get; set; }
    [Parameter] public int? MinimumLength { get; set; }
    [Parameter] public int? Delay { get; set; }
    [Parameter] public string? Placeholder { get; set; }
    [Parameter] public SearchBoxSettings? Settings { get; set; }

    private string _text = string.Empty;

    protected override void OnParametersSet() => _text = TextQuery ?? string.Empty;

    private async Task InputAsync(ChangeEventArgs args)
    {
        string text = _text = args.Value as string ?? string.Empty;
        if (Delay > 0)
        {
            await Task.Delay(Delay.Value);
            if (text != _text)
            {
                return;
            }
        }

        if (text.Length == 0 || text.Length >= (MinimumLength ?? 2))
        {
            await OnTextQueryTriggered.InvokeAsync(text);
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", Css.Join("hx-search-box", Settings?.CssClass));
        builder.OpenElement(2, "input");
        builder.AddAttribute(3, "type", "search");
        builder.AddAttribute(4, "class", Css.Join("form-control", Settings?.InputCssClass));
        builder.AddAttribute(5, "placeholder", Placeholder);
        builder.AddAttribute(6, "value", _text);
        builder.AddAttribute(7, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, InputAsync));
        builder.CloseElement();
        builder.CloseElement();
    }
}
