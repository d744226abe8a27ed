// Stand-in for Havit.Blazor.Components.Web.Bootstrap (not served here): the data grid TelriRo builds
// its lists on. The grid asks its DataProvider for each page and sort, renders the rows, pages by
// PageSize, sorts by the clicked column, keeps CurrentUserState two-way and selects rows.
using System.Linq.Expressions;
using Havit.Collections;
using Havit.Blazor.Components.Web;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Havit.Blazor.Components.Web.Bootstrap;

public delegate Task<GridDataProviderResult<TItem>> GridDataProviderDelegate<TItem>(GridDataProviderRequest<TItem> request);

/// <summary>
/// Carries no cancellation token, unlike the library's request, so a provider cannot learn that a
/// newer request has replaced this one.
/// </summary>
public class GridDataProviderRequest<TItem>
{
    /// <summary>
    /// Index of the first row of the page: page index times page size.
    /// </summary>
    public int StartIndex { get; init; }

    /// <summary>
    /// Rows of the page, or null when the grid does not page.
    /// </summary>
    public int? Count { get; init; }

    public IReadOnlyList<SortingItem<TItem>> Sorting { get; set; } = [];

    public IReadOnlyList<SortingItem<TItem>> SortDefinitions { get => Sorting; set => Sorting = value; }

    /// <summary>
    /// Sorts the rows in memory by the sorting items' key selectors, then takes the requested page.
    /// </summary>
    public GridDataProviderResult<TItem> ApplyTo(IEnumerable<TItem> data)
    {
        List<TItem> all = data.ToList();
        IEnumerable<TItem> rows = all;
        IOrderedEnumerable<TItem>? ordered = null;

        foreach (SortingItem<TItem> item in Sorting.Where(i => i.SortKeySelector != null))
        {
            Func<TItem, IComparable> key = item.SortKeySelector!.Compile();
            bool ascending = item.SortDirection == SortDirection.Ascending;
            ordered = ordered == null
                ? (ascending ? rows.OrderBy(key) : rows.OrderByDescending(key))
                : (ascending ? ordered.ThenBy(key) : ordered.ThenByDescending(key));
        }

        rows = (ordered ?? rows).Skip(StartIndex);
        if (Count != null)
        {
            rows = rows.Take(Count.Value);
        }

        return new GridDataProviderResult<TItem> { Data = rows.ToList(), TotalCount = all.Count };
    }
}

public class GridDataProviderResult<TItem>
{
    public IEnumerable<TItem>? Data { get; set; }
    public int? TotalCount { get; set; }
}

public class SortingItem<TItem>
{
    public string? SortString { get; init; }
    public Expression<Func<TItem, IComparable>>? SortKeySelector { get; init; }
    public SortDirection SortDirection { get; init; }
}

/// <summary>
/// The page and sorting a user chose; plain data so that it round-trips through JSON storage.
/// </summary>
public class GridUserState
{
    public int PageIndex { get; set; }
    public List<GridUserStateSortingItem> Sorting { get; set; } = [];
}

public class GridUserStateSortingItem
{
    public string? ColumnId { get; set; }
    public SortDirection SortDirection { get; set; }
}

public class GridHeaderCellContext
{
}

public static class HxGrid
{
    public static GridSettings Defaults { get; } = new();
}

[CascadingTypeParameter(nameof(TItem))]
public class HxGrid<TItem> : ComponentBase
{
    [Parameter] public GridDataProviderDelegate<TItem>? DataProvider { get; set; }
    [Parameter] public RenderFragment? Columns { get; set; }
    [Parameter] public RenderFragment? EmptyDataTemplate { get; set; }
    [Parameter] public int? PageSize { get; set; }
    [Parameter] public GridUserState? CurrentUserState { get; set; }
    [Parameter] public EventCallback<GridUserState> CurrentUserStateChanged { get; set; }
    [Parameter] public bool SelectionEnabled { get; set; } = true;
    [Parameter] public TItem? SelectedDataItem { get; set; }
    [Parameter] public EventCallback<TItem> SelectedDataItemChanged { get; set; }
    [Parameter] public string? HeaderRowCssClass { get; set; }
    [Parameter] public string? ItemRowCssClass { get; set; }
    [Parameter] public string? TableCssClass { get; set; }
    [Parameter] public GridSettings? Settings { get; set; }

    private readonly List<HxGridColumn<TItem>> _columns = [];
    private GridUserState _state = new();
    private GridUserState? _appliedState;
    private List<TItem>? _rows;
    private int _totalCount;
    private bool _rendered;

    internal void Register(HxGridColumn<TItem> column) => _columns.Add(column);

    internal void Unregister(HxGridColumn<TItem> column) => _columns.Remove(column);

    protected override async Task OnParametersSetAsync()
    {
        // A state handed in from outside (restored from storage, or reset) replaces the grid's own.
        if (CurrentUserState != null && !ReferenceEquals(CurrentUserState, _appliedState))
        {
            _appliedState = _state = CurrentUserState;
            if (_rendered)
            {
                await RefreshDataAsync();
            }
        }
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // The columns register while the first render runs, so the default sort is known only now.
        if (firstRender)
        {
            _rendered = true;
            await RefreshDataAsync();
        }
    }

    public async Task RefreshDataAsync()
    {
        if (DataProvider == null)
        {
            return;
        }

        GridDataProviderResult<TItem> result = await DataProvider(new GridDataProviderRequest<TItem>
        {
            StartIndex = PageSize > 0 ? _state.PageIndex * PageSize.Value : 0,
            Count = PageSize > 0 ? PageSize : null,
            Sorting = GetAllSortDefinitions()
        });

        _rows = result.Data?.ToList() ?? [];
        _totalCount = result.TotalCount ?? _rows.Count;
        StateHasChanged();
    }

    /// <summary>
    /// The sorting in force: the user's choice, else the default sort column.
    /// </summary>
    public IReadOnlyList<SortingItem<TItem>> GetAllSortDefinitions()
    {
        IEnumerable<(HxGridColumn<TItem> Column, SortDirection Direction)> sorting = _state.Sorting
            .Select(i => (Column: _columns.FirstOrDefault(c => c.Key == i.ColumnId), Direction: i.SortDirection))
            .Where(i => i.Column is { IsSortable: true })!;

        if (!sorting.Any())
        {
            sorting = _columns.Where(i => i.IsDefaultSortColumn && i.IsSortable).Take(1).Select(i => (i, SortDirection.Ascending));
        }

        return sorting.Select(i => new SortingItem<TItem>
        {
            SortString = i.Column.SortString,
            SortKeySelector = i.Column.SortKeySelector,
            SortDirection = i.Direction
        }).ToList();
    }

    private async Task ChangeStateAsync(GridUserState state)
    {
        _appliedState = _state = state;
        await CurrentUserStateChanged.InvokeAsync(state);
        await RefreshDataAsync();
    }

    private Task SortByAsync(HxGridColumn<TItem> column)
    {
        SortingItem<TItem>? current = GetAllSortDefinitions().FirstOrDefault();
        bool sameColumn = current != null && current.SortString == column.SortString && current.SortKeySelector == column.SortKeySelector;
        SortDirection direction = sameColumn && current!.SortDirection == SortDirection.Ascending ? SortDirection.Descending : SortDirection.Ascending;

        return ChangeStateAsync(new GridUserState
        {
            PageIndex = 0,
            Sorting = [new GridUserStateSortingItem { ColumnId = column.Key, SortDirection = direction }]
        });
    }

    private Task ChangePageAsync(int pageIndex) => ChangeStateAsync(new GridUserState { PageIndex = pageIndex, Sorting = _state.Sorting });

    private async Task SelectAsync(TItem item)
    {
        SelectedDataItem = item;
        await SelectedDataItemChanged.InvokeAsync(item);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<CascadingValue<HxGrid<TItem>>>(0);
        builder.AddAttribute(1, "Value", this);
        builder.AddAttribute(2, "IsFixed", true);
        builder.AddAttribute(3, "ChildContent", Columns);
        builder.CloseComponent();

        // The table renders after the columns have taken their parameters.
        builder.OpenComponent<Deferred>(4);
        builder.AddAttribute(5, "ChildContent", (RenderFragment)RenderTable);
        builder.CloseComponent();
    }

    private void RenderTable(RenderTreeBuilder builder)
    {
        List<HxGridColumn<TItem>> columns = _columns.Where(i => i.Visible).OrderBy(i => i.Order).ToList();
        SortingItem<TItem>? sorting = GetAllSortDefinitions().FirstOrDefault();

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", (Settings?.Responsive ?? HxGrid.Defaults.Responsive) == true ? "table-responsive" : null);
        builder.OpenElement(2, "table");
        builder.AddAttribute(3, "class", Css.Join("table", TableCssClass ?? Settings?.TableCssClass ?? HxGrid.Defaults.TableCssClass));

        builder.OpenElement(4, "thead");
        builder.OpenElement(5, "tr");
        builder.AddAttribute(6, "class", HeaderRowCssClass);
        foreach (HxGridColumn<TItem> column in columns)
        {
            builder.OpenElement(7, "th");
            builder.SetKey(column);
            builder.AddAttribute(8, "class", Css.Join(column.HeaderCssClass, column.IsSortable ? "hx-grid-sortable" : null));
            if (column.IsSortable)
            {
                builder.AddAttribute(9, "role", "button");
                builder.AddAttribute(10, "onclick", EventCallback.Factory.Create(this, () => SortByAsync(column)));
            }

            if (column.HeaderTemplate != null)
            {
                builder.AddContent(11, column.HeaderTemplate(new GridHeaderCellContext()));
            }
            else
            {
                builder.AddContent(12, column.HeaderText);
            }

            if (sorting != null && column.IsSortable && sorting.SortString == column.SortString && sorting.SortKeySelector == column.SortKeySelector)
            {
                builder.AddContent(13, sorting.SortDirection == SortDirection.Ascending ? " ▲" : " ▼");
            }
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(14, "tbody");
        if (_rows is { Count: > 0 })
        {
            foreach (TItem item in _rows)
            {
                bool selected = SelectionEnabled && SelectedDataItem != null && EqualityComparer<TItem>.Default.Equals(item, SelectedDataItem);
                builder.OpenElement(15, "tr");
                builder.AddAttribute(16, "class", Css.Join(ItemRowCssClass, selected ? "table-active" : null));
                if (SelectionEnabled)
                {
                    builder.AddAttribute(17, "role", "button");
                    builder.AddAttribute(18, "onclick", EventCallback.Factory.Create(this, () => SelectAsync(item)));
                }

                foreach (HxGridColumn<TItem> column in columns)
                {
                    builder.OpenElement(19, "td");
                    builder.AddAttribute(20, "class", column.ItemCssClass);
                    if (column.ItemTemplate != null)
                    {
                        builder.AddContent(21, column.ItemTemplate(item));
                    }
                    else
                    {
                        builder.AddContent(22, column.ItemTextSelector?.Invoke(item));
                    }
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
        }
        else if (_rows != null)
        {
            builder.OpenElement(23, "tr");
            builder.OpenElement(24, "td");
            builder.AddAttribute(25, "colspan", Math.Max(columns.Count, 1));
            // With no EmptyDataTemplate the row stays blank here, while the library's grid then
            // shows its own default message that there is no data.
            builder.AddContent(26, EmptyDataTemplate);
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        int totalPages = PageSize > 0 ? (_totalCount + PageSize.Value - 1) / PageSize.Value : 1;
        if (totalPages > 1)
        {
            builder.OpenComponent<HxPager>(27);
            builder.AddAttribute(28, "TotalPages", totalPages);
            builder.AddAttribute(29, "CurrentPageIndex", _state.PageIndex);
            builder.AddAttribute(30, "CurrentPageIndexChanged", EventCallback.Factory.Create<int>(this, ChangePageAsync));
            builder.CloseComponent();
        }
    }
}

public class HxGridColumn<TItem> : ComponentBase, IDisposable
{
    [CascadingParameter] public HxGrid<TItem>? Grid { get; set; }

    [Parameter] public string? Id { get; set; }
    [Parameter] public string? HeaderText { get; set; }
    [Parameter] public RenderFragment<GridHeaderCellContext>? HeaderTemplate { get; set; }
    [Parameter] public string? HeaderCssClass { get; set; }
    [Parameter] public RenderFragment<TItem>? ItemTemplate { get; set; }
    [Parameter] public Func<TItem, string>? ItemTextSelector { get; set; }
    [Parameter] public string? ItemCssClass { get; set; }
    [Parameter] public Expression<Func<TItem, IComparable>>? SortKeySelector { get; set; }
    [Parameter] public string? SortString { get; set; }
    [Parameter] public bool IsDefaultSortColumn { get; set; }
    [Parameter] public bool Visible { get; set; } = true;
    [Parameter] public int Order { get; set; }

    /// <summary>
    /// A column with neither a sort string nor a key selector cannot be sorted.
    /// </summary>
    internal bool IsSortable => SortString != null || SortKeySelector != null;

    internal string? Key => Id ?? SortString ?? HeaderText;

    protected override void OnInitialized() => Grid?.Register(this);

    public void Dispose() => Grid?.Unregister(this);
}

/// <summary>
/// Renders its content in a render of its own, after the siblings before it have taken their
/// parameters.
/// </summary>
internal class Deferred : ComponentBase
{
    [Parameter] public RenderFragment? ChildContent { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder) => builder.AddContent(0, ChildContent);
}
