/*
 * Renders a four-card price menu in which each card's button records a pricing mode in
 * ExternalItemSelected and opens one shared modal. The modal body is a paged, sortable grid of
 * MaquilaProcess rows fed by the inherited data provider and grid state. The mode sets the modal
 * size, which columns are visible and which price headers they use, so one grid definition serves
 * all four tables. Selecting a row stores it in ModelItem, and price cells compare each row to
 * ModelItem by reference so that only that row shows number inputs. Saving goes through the
 * options column, which passes the row to SavePriceItem.
 */
using System.Linq.Expressions;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using TelriRo.Core.Models;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Shared.GridTemplates;
using TelriRo.Web.Support.Components.Base;
using CoreExtensions = TelriRo.Core.Support.Extensions.Extensions;

namespace TelriRo.Web.Components.Price.Tabs;

/// <summary>
/// Both generic arguments are MaquilaProcess; Grid, GridState, Loc, ModelItem, Settings and
/// ExternalItemSelected are inherited, since none is declared here.
/// </summary>
public class MaquilaPrices : GridComponent<MaquilaProcess, MaquilaProcess>
{
    /// <summary>
    /// Set by the reference capture when the modal renders in the same pass as the cards, so it is
    /// assigned before any card button can be clicked, which Redirect's null-forgiving use depends
    /// on.
    /// </summary>
    HxModal? _modal1;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "row row-cols-6 row-cols-md-2 row-cols-lg-2 row-cols-xl-2 ");

        // Each card gets its own region so BuildPriceCard can restart its sequence numbers at 0
        // without clashing with the other cards or with this method's numbers.
        builder.OpenRegion(2);
        // The last argument is the option Redirect receives, and Redirect stores it minus one, so
        // these four cards select modes 0 to 3 in order.
        BuildPriceCard(builder, "img/tempered/flatedge.png", "Canto Pulido", 1);
        builder.CloseRegion();

        builder.OpenRegion(3);
        BuildPriceCard(builder, "img/beveledge.png", "Bisel", 2);
        builder.CloseRegion();

        builder.OpenRegion(4);
        BuildPriceCard(builder, "img/tempered/seamededge.png", "Tumbado De Filo", 3);
        builder.CloseRegion();

        builder.OpenRegion(5);
        BuildPriceCard(builder, "img/prices.png", "Tipo de precios", 4);
        builder.CloseRegion();

        builder.CloseElement();

        builder.OpenComponent<HxModal>(6);
        builder.AddAttribute(7, "Title", (string)Loc.Modal["Modal1"]);
        builder.AddAttribute(8, "ShowCloseButton", (bool?)true);
        builder.AddAttribute(9, "FooterCssClass", "d-flex justify-content-end");
        // Computed from the current mode on each render: mode 2 gives Regular, mode 3 gives Small,
        // and modes 0, 1 or no mode give Large.
        builder.AddAttribute(10, "Size", (ModalSize?)GetModalSize());
        // The grid is built as the modal's body fragment, so its column visibility and headers are
        // read from the mode in effect when that fragment renders.
        builder.AddAttribute(11, "BodyTemplate", (RenderFragment)BuildGrid);
        builder.AddComponentReferenceCapture(12, value => _modal1 = (HxModal)value);
        builder.CloseComponent();
    }

    private void BuildPriceCard(RenderTreeBuilder builder, string imageSrc, string title, int option)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "col d-flex justify-content-center h-100");
        builder.OpenComponent<HxCard>(2);
        builder.AddAttribute(3, "ImageAlt", "...");
        builder.AddAttribute(4, "ImageSrc", imageSrc);
        builder.AddAttribute(5, "ImageHeight", (int?)220);
        builder.AddAttribute(6, "CssClass", "w-100");
        builder.AddAttribute(7, "BodyTemplate", (RenderFragment)(body =>
        {
            body.OpenComponent<HxCardTitle>(8);
            body.AddAttribute(9, "ChildContent", (RenderFragment)(content => content.AddContent(10, title)));
            body.CloseComponent();

            body.OpenComponent<HxButton>(11);
            body.AddAttribute(12, "Color", (ThemeColor?)ThemeColor.Primary);
            // option is captured per call, so each card's button calls Redirect with its own
            // value.
            body.AddAttribute(13, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Redirect(option)));
            body.AddAttribute(14, "ChildContent", (RenderFragment)(content => content.AddContent(15, "Abrir Tabla De Precios")));
            body.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
    }

    private ModalSize GetModalSize()
    {
        if (ExternalItemSelected is 2)
        {
            return ModalSize.Regular;
        }

        return ExternalItemSelected is 3 ? ModalSize.Small : ModalSize.Large;
    }

    /// <summary>
    /// True only when a mode is set and equals one of the given options; with no mode it is false,
    /// and for mode 0 IsSelected(2, 3) is also false.
    /// </summary>
    private bool IsSelected(params int[] options)
    {
        return ExternalItemSelected is int selected && options.Contains(selected);
    }

    /// <summary>
    /// Returns an expression, not a delegate, so the column sorts on whatever Selector returns for
    /// the named property with Loc, the same call the Id column uses for its text.
    /// </summary>
    private Expression<Func<MaquilaProcess, IComparable>> SortKey(string property)
    {
        return i => CoreExtensions.Selector(i, property, Loc);
    }

    private void BuildGrid(RenderTreeBuilder builder)
    {
        builder.OpenComponent<HxGrid<MaquilaProcess>>(0);
        // SelectedDataItem is bound two-way with OnSelectedDataItemChanged, so clicking a row
        // makes it ModelItem, which BuildPriceCell uses to decide which row is editable.
        builder.AddAttribute(1, "SelectedDataItem", ModelItem);
        builder.AddAttribute(2, "SelectedDataItemChanged", EventCallback.Factory.Create<MaquilaProcess>(this, new Action<MaquilaProcess>(OnSelectedDataItemChanged)));
        builder.AddAttribute(3, "DataProvider", new GridDataProviderDelegate<MaquilaProcess>(ModelDataProvider));
        builder.AddAttribute(4, "PageSize", (int?)ItemsPerPage);
        builder.AddAttribute(5, "CurrentUserState", GridState);
        builder.AddAttribute(6, "CurrentUserStateChanged", EventCallback.Factory.Create<GridUserState>(this, new Action<GridUserState>(OnGridStateChanged)));
        builder.AddAttribute(7, "Columns", (RenderFragment)BuildColumns);
        builder.AddAttribute(8, "EmptyDataTemplate", (RenderFragment)(empty =>
        {
            empty.OpenComponent<GridEmpty>(9);
            empty.AddAttribute(10, "Settings", Settings);
            // The first element of Query is passed to the empty-data template as the search text.
            empty.AddAttribute(11, "SearchQuery", Query.Item1);
            empty.CloseComponent();
        }));
        builder.AddComponentReferenceCapture(12, value => Grid = (HxGrid<MaquilaProcess>)value);
        builder.CloseComponent();
    }

    private void BuildColumns(RenderTreeBuilder builder)
    {
        // Hidden but the default sort column, so rows start ordered by Id even though no Id is
        // shown.
        builder.OpenComponent<HxGridColumn<MaquilaProcess>>(0);
        builder.AddAttribute(1, "Id", "Id");
        builder.AddAttribute(2, "HeaderText", (string)Loc.Grid["Header_Id"]);
        builder.AddAttribute(3, "ItemTextSelector", (Func<MaquilaProcess, string>)(i => CoreExtensions.Selector(i, "Id", Loc)));
        builder.AddAttribute(4, "SortKeySelector", SortKey("Id"));
        builder.AddAttribute(5, "SortString", "Id");
        builder.AddAttribute(6, "IsDefaultSortColumn", true);
        builder.AddAttribute(7, "Visible", false);
        builder.CloseComponent();

        builder.OpenRegion(8);
        // Thickness and Process are shown for modes 0 and 1 and when no mode is set, and hidden
        // for modes 2 and 3.
        BuildItemColumn(builder, "Thickness", "Header_Thickness", !IsSelected(2, 3));
        builder.CloseRegion();

        builder.OpenRegion(9);
        BuildItemColumn(builder, "Process", "Header_Process", !IsSelected(2, 3));
        builder.CloseRegion();

        builder.OpenRegion(10);
        // Worked visibility: mode 0 shows PriceOne only, mode 1 shows PriceTwo only, mode 2 shows
        // PriceOne only, and mode 3 shows both, labelled Header_Price1 and Header_Price2;
        // otherwise the visible price column uses Header_Price.
        BuildPriceColumn(builder, "PriceOne",
            ExternalItemSelected is 3 ? "Header_Price1" : "Header_Price",
            !IsSelected(1),
            i => BuildPriceCell(i, i.PriceOne, value => i.PriceOne = value, () => i.PriceOne));
        builder.CloseRegion();

        builder.OpenRegion(11);
        // Visible only for modes 1 and 3, the mirror of PriceOne's rule for mode 1.
        BuildPriceColumn(builder, "PriceTwo",
            ExternalItemSelected is 3 ? "Header_Price2" : "Header_Price",
            IsSelected(1, 3),
            i => BuildPriceCell(i, i.PriceTwo, value => i.PriceTwo = value, () => i.PriceTwo));
        builder.CloseRegion();

        builder.OpenComponent<HxGridColumn<MaquilaProcess>>(12);
        builder.AddAttribute(13, "Id", "Options");
        builder.AddAttribute(14, "HeaderText", (string)Loc.Grid["Header_Options"]);
        builder.AddAttribute(15, "Visible", true);
        builder.AddAttribute(16, "ItemTemplate", (RenderFragment<MaquilaProcess>)(context => options =>
        {
            options.OpenComponent<GridOptions<MaquilaProcess>>(17);
            options.AddAttribute(18, "Item", context);
            options.AddAttribute(19, "Settings", Settings);
            options.AddAttribute(20, "ShouldCall", ShouldCall);
            // The lambda captures this row's context, so each row's save button passes its own
            // item to SavePriceItem.
            options.AddAttribute(21, "SavePriceButtonClicked", EventCallback.Factory.Create(this, () => SavePriceItem(context)));
            options.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void BuildItemColumn(RenderTreeBuilder builder, string property, string headerKey, bool visible)
    {
        builder.OpenComponent<HxGridColumn<MaquilaProcess>>(0);
        builder.AddAttribute(1, "Id", property);
        builder.AddAttribute(2, "HeaderText", (string)Loc.Grid[headerKey]);
        builder.AddAttribute(3, "SortString", property);
        builder.AddAttribute(4, "SortKeySelector", SortKey(property));
        builder.AddAttribute(5, "IsDefaultSortColumn", false);
        builder.AddAttribute(6, "Visible", visible);
        builder.AddAttribute(7, "ItemTemplate", (RenderFragment<MaquilaProcess>)(i => item =>
        {
            item.OpenComponent<GridItem<MaquilaProcess>>(8);
            item.AddAttribute(9, "Item", i);
            item.AddAttribute(10, "Property", property);
            item.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void BuildPriceColumn(RenderTreeBuilder builder, string property, string headerKey, bool visible, Func<MaquilaProcess, RenderFragment> itemTemplate)
    {
        builder.OpenComponent<HxGridColumn<MaquilaProcess>>(0);
        builder.AddAttribute(1, "Id", property);
        builder.AddAttribute(2, "HeaderText", (string)Loc.Grid[headerKey]);
        builder.AddAttribute(3, "SortKeySelector", SortKey(property));
        builder.AddAttribute(4, "SortString", property);
        builder.AddAttribute(5, "Visible", visible);
        builder.AddAttribute(6, "ItemTemplate", new RenderFragment<MaquilaProcess>(itemTemplate));
        builder.CloseComponent();
    }

    /// <summary>
    /// value is read when the column template runs for a row, so the cell shows the price as of
    /// that render, while the input writes changes straight into the row object through setValue.
    /// </summary>
    private RenderFragment BuildPriceCell(MaquilaProcess item, float? value, Action<float?> setValue, Expression<Func<float?>> valueExpression)
    {
        return builder =>
        {
            // Reference equality, so only the exact instance the grid reported as selected turns
            // into inputs, and any other instance with equal data stays read-only.
            if (ReferenceEquals(ModelItem, item))
            {
                builder.OpenComponent<HxInputNumber<float?>>(0);
                builder.AddAttribute(1, "Value", value);
                builder.AddAttribute(2, "ValueChanged", EventCallback.Factory.Create<float?>(this, setValue));
                // Blazor inputs use ValueExpression to identify the bound field, so it must point
                // at the same property that setValue writes.
                builder.AddAttribute(3, "ValueExpression", valueExpression);
                builder.CloseComponent();
                return;
            }

            // Rows other than the selected one show the stored price as plain text in a div.
            builder.OpenElement(4, "div");
            builder.AddContent(5, value);
            builder.CloseElement();
        };
    }

    /// <summary>
    /// Maps card options 1 to 4 to modes 0 to 3 and then opens the modal; any other option changes
    /// nothing and leaves the modal closed.
    /// </summary>
    private async Task Redirect(int option)
    {
        switch (option)
        {
            case 1:
                ExternalItemSelected = 0;
                await _modal1!.ShowAsync();
                break;
            case 2:
                ExternalItemSelected = 1;
                await _modal1!.ShowAsync();
                break;
            case 3:
                ExternalItemSelected = 2;
                await _modal1!.ShowAsync();
                break;
            case 4:
                ExternalItemSelected = 3;
                await _modal1!.ShowAsync();
                break;
        }
    }

    /// <summary>
    /// Storing the grid's selection here is what lets BuildPriceCell swap this row's price cells to
    /// number inputs when the grid renders again.
    /// </summary>
    private void OnSelectedDataItemChanged(MaquilaProcess maquilaProcess)
    {
        ModelItem = maquilaProcess;
    }
}
