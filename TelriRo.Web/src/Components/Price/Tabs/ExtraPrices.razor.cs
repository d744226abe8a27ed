/*
 * Renders a price tab as two image cards, and each card's button opens a large modal that holds an
 * editable grid of ExtraPrice rows. BuildRenderTree lays out the cards and both modals. Each modal
 * receives a column-building fragment, for drilling or minimum prices, and passes its component
 * reference back through a callback into _modal1 or _modal2, which Redirect later shows. Both
 * grids share the inherited ModelItem, data provider, page size, grid state and settings, so
 * selecting a row turns that row's price cells into number inputs. The card buttons depend on the
 * modal references captured during rendering.
 */
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Web.Support.Components.Base;
using TelriRo.Core.Support.Extensions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Havit.Blazor.Components.Web.Bootstrap;
using System.Linq.Expressions;
using TelriRo.Web.Shared.GridTemplates;
using Havit.Collections;
using FluentValidation;

namespace TelriRo.Web.Components.Price.Tabs
{
    public class ExtraPrices : GridComponent<ExtraPrice, ExtraPrice>
    {
        /// <summary>
        /// _modal1 ends up holding the drilling-price modal and _modal2 the minimum-price modal, as
        /// wired in BuildRenderTree; both stay null until rendering captures them.
        /// </summary>
        private HxModal _modal1;
        private HxModal _modal2;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row row-cols-6 row-cols-md-2 row-cols-lg-2 row-cols-xl-2 ");
            // The minimum-price card passes option 0, which Redirect maps to _modal2, while the
            // drilling card's option 1 maps to _modal1, so card order and modal field order are
            // crossed.
            BuildCard(builder, 2, "img/pzamin.png", "Precios en pzas mínimas", 0);
            BuildCard(builder, 3, "img/drilling.png", "Saques", 1);
            builder.CloseElement();

            // Each modal sits in its own region numbered 4 or 5, so both calls can reuse the same
            // inner sequence numbers without the diff mixing them up.
            BuildPriceModal(builder, 4, BuildDrillingColumns, modal => _modal1 = modal);
            BuildPriceModal(builder, 5, BuildMinimumPriceColumns, modal => _modal2 = modal);
        }

        private void BuildCard(RenderTreeBuilder builder, int sequence, string imageSrc, string title, int option)
        {
            // The region lets inner sequence numbers restart at 0, while the caller's 2 or 3 keeps
            // the two cards apart during diffing.
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col d-flex justify-content-center h-100");
            builder.OpenComponent<HxCard>(2);
            builder.AddAttribute(3, "ImageAlt", "...");
            builder.AddAttribute(4, "ImageSrc", imageSrc);
            builder.AddAttribute(5, "ImageHeight", (int?)220);
            builder.AddAttribute(6, "CssClass", "w-100");
            builder.AddAttribute(7, "BodyTemplate", (RenderFragment)(body =>
            {
                body.OpenComponent<HxCardTitle>(0);
                body.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder => titleBuilder.AddContent(0, title)));
                body.CloseComponent();
                body.OpenComponent<HxButton>(2);
                body.AddAttribute(3, "Color", (ThemeColor?)ThemeColor.Primary);
                // option is captured per card, so the click calls Redirect with 0 or 1; because
                // the callback targets this component, it re-renders once the handler finishes.
                body.AddAttribute(4, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Redirect(option)));
                body.AddAttribute(5, "ChildContent", (RenderFragment)(buttonBuilder => buttonBuilder.AddContent(0, "Abrir Tabla De Precios")));
                body.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseRegion();
        }

        private void BuildPriceModal(RenderTreeBuilder builder, int sequence, RenderFragment columns, Action<HxModal> captureModal)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<HxModal>(0);
            // Both modals use the same localized title key.
            builder.AddAttribute(1, "Title", (string)Loc.Modal["Modal1"]);
            builder.AddAttribute(2, "ShowCloseButton", (bool?)true);
            builder.AddAttribute(3, "FooterCssClass", "d-flex justify-content-end");
            builder.AddAttribute(4, "Size", (ModalSize?)ModalSize.Large);
            builder.AddAttribute(5, "BodyTemplate", (RenderFragment)(body =>
            {
                body.OpenComponent<HxGrid<ExtraPrice>>(0);
                // Selection is two-way: the grid reads ModelItem and reports clicks to
                // OnSelectedDataItemChanged, which writes ModelItem back.
                body.AddAttribute(1, "SelectedDataItem", ModelItem);
                body.AddAttribute(2, "SelectedDataItemChanged", EventCallback.Factory.Create<ExtraPrice>(this, OnSelectedDataItemChanged));
                body.AddAttribute(3, "DataProvider", new GridDataProviderDelegate<ExtraPrice>(ModelDataProvider));
                body.AddAttribute(4, "PageSize", (int?)ItemsPerPage);
                // Paging and sorting state round-trips through the shared GridState via
                // OnGridStateChanged.
                body.AddAttribute(5, "CurrentUserState", GridState);
                body.AddAttribute(6, "CurrentUserStateChanged", EventCallback.Factory.Create<GridUserState>(this, OnGridStateChanged));
                body.AddAttribute(7, "Columns", columns);
                body.AddAttribute(8, "EmptyDataTemplate", (RenderFragment)(empty =>
                {
                    empty.OpenComponent<GridEmpty>(0);
                    empty.AddAttribute(1, "Settings", Settings);
                    // The empty-data placeholder gets the first element of Query as its search
                    // text.
                    empty.AddAttribute(2, "SearchQuery", Query.Item1);
                    empty.CloseComponent();
                }));
                body.AddComponentReferenceCapture(9, grid => Grid = (HxGrid<ExtraPrice>)grid);
                body.CloseComponent();
            }));
            // The capture follows the last attribute, and the caller's callback decides which
            // modal field receives the reference.
            builder.AddComponentReferenceCapture(6, modal => captureModal((HxModal)modal));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        private void BuildDrillingColumns(RenderTreeBuilder builder)
        {
            BuildIdColumn(builder, 0);
            BuildItemColumn(builder, 1, "Thickness", "Header_Thickness");
            BuildItemColumn(builder, 2, "DrillingType", "Header_DrillinType");
            BuildEditableColumn(builder, 3, "DrillingPrice", "Header_DrillingPrice",
                i => i.DrillingPrice, (i, value) => i.DrillingPrice = value, i => () => i.DrillingPrice);
            BuildOptionsColumn(builder, 4);
        }

        private void BuildMinimumPriceColumns(RenderTreeBuilder builder)
        {
            BuildIdColumn(builder, 0);
            BuildItemColumn(builder, 1, "Thickness", "Header_Thickness");
            BuildEditableColumn(builder, 2, "MinimumBasePrice", "Header_MinimunBasePrice",
                i => i.MinimumBasePrice, (i, value) => i.MinimumBasePrice = value, i => () => i.MinimumBasePrice);
            BuildEditableColumn(builder, 3, "MinimumTemperedPrice", "Header_MinimunTemperesPrice",
                i => i.MinimumTemperedPrice, (i, value) => i.MinimumTemperedPrice = value, i => () => i.MinimumTemperedPrice);
            BuildEditableColumn(builder, 4, "MinimumFlatEdgePrice", "Header_MinimunFlatEdge",
                i => i.MinimumFlatEdgePrice, (i, value) => i.MinimumFlatEdgePrice = value, i => () => i.MinimumFlatEdgePrice);
            BuildEditableColumn(builder, 5, "MinimumSeamedEdgePrice", "Header_MinimunSeamedEdge",
                i => i.MinimumSeamedEdgePrice, (i, value) => i.MinimumSeamedEdgePrice = value, i => () => i.MinimumSeamedEdgePrice);
            BuildOptionsColumn(builder, 6);
        }

        /// <summary>
        /// Wraps Extensions.Selector in an expression tree so the grid gets a sort key for the
        /// named property; the hidden Id column also uses Selector for its text.
        /// </summary>
        private Expression<Func<ExtraPrice, IComparable>> SortKey(string property)
        {
            return i => Extensions.Selector(i, property, Loc);
        }

        private void BuildIdColumn(RenderTreeBuilder builder, int sequence)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<HxGridColumn<ExtraPrice>>(0);
            builder.AddAttribute(1, "Id", "Id");
            builder.AddAttribute(2, "HeaderText", (string)Loc.Grid["Header_Id"]);
            builder.AddAttribute(3, "ItemTextSelector", new Func<ExtraPrice, string>(i => Extensions.Selector(i, "Id", Loc)));
            builder.AddAttribute(4, "SortKeySelector", SortKey("Id"));
            builder.AddAttribute(5, "SortString", "Id");
            // The Id column is hidden yet is the default sort, so rows come back ordered by Id
            // without that column showing.
            builder.AddAttribute(6, "IsDefaultSortColumn", true);
            builder.AddAttribute(7, "Visible", false);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        private void BuildItemColumn(RenderTreeBuilder builder, int sequence, string property, string headerKey)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<HxGridColumn<ExtraPrice>>(0);
            builder.AddAttribute(1, "Id", property);
            builder.AddAttribute(2, "HeaderText", (string)Loc.Grid[headerKey]);
            builder.AddAttribute(3, "SortString", property);
            builder.AddAttribute(4, "SortKeySelector", SortKey(property));
            builder.AddAttribute(5, "IsDefaultSortColumn", false);
            // Read-only cells hand the row and the property name to GridItem rather than a
            // computed value.
            builder.AddAttribute(6, "ItemTemplate", (RenderFragment<ExtraPrice>)(i => cell =>
            {
                cell.OpenComponent<GridItem<ExtraPrice>>(0);
                cell.AddAttribute(1, "Item", i);
                cell.AddAttribute(2, "Property", property);
                cell.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        private void BuildEditableColumn(RenderTreeBuilder builder, int sequence, string property, string headerKey,
            Func<ExtraPrice, float?> getValue, Action<ExtraPrice, float?> setValue, Func<ExtraPrice, Expression<Func<float?>>> valueExpression)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<HxGridColumn<ExtraPrice>>(0);
            builder.AddAttribute(1, "Id", property);
            builder.AddAttribute(2, "HeaderText", (string)Loc.Grid[headerKey]);
            builder.AddAttribute(3, "SortKeySelector", SortKey(property));
            builder.AddAttribute(4, "SortString", property);
            builder.AddAttribute(5, "ItemTemplate", (RenderFragment<ExtraPrice>)(i => cell =>
            {
                // Only the row equal to ModelItem renders an input; every other row shows plain
                // text. For example, selecting the second row turns its DrillingPrice cell into an
                // input while the first row stays a div.
                if (ModelItem == i)
                {
                    cell.OpenComponent<HxInputNumber<float?>>(0);
                    cell.AddAttribute(1, "Value", getValue(i));
                    // ValueChanged only assigns the new value to the row through setValue; saving
                    // is wired separately in the options column.
                    cell.AddAttribute(2, "ValueChanged", EventCallback.Factory.Create<float?>(this, value => setValue(i, value)));
                    cell.AddAttribute(3, "ValueExpression", valueExpression(i));
                    cell.CloseComponent();
                    // Returning early keeps the input branch and the text branch exclusive, and
                    // their distinct sequence numbers (0–3 versus 4–5) let the diff swap between
                    // them.
                    return;
                }
                cell.OpenElement(4, "div");
                // A price without a value renders as an empty div.
                cell.AddContent(5, getValue(i));
                cell.CloseElement();
            }));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        private void BuildOptionsColumn(RenderTreeBuilder builder, int sequence)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<HxGridColumn<ExtraPrice>>(0);
            builder.AddAttribute(1, "Id", "Options");
            builder.AddAttribute(2, "HeaderText", (string)Loc.Grid["Header_Options"]);
            builder.AddAttribute(3, "Visible", true);
            builder.AddAttribute(4, "ItemTemplate", (RenderFragment<ExtraPrice>)(context => cell =>
            {
                cell.OpenComponent<GridOptions<ExtraPrice>>(0);
                cell.AddAttribute(1, "Item", context);
                cell.AddAttribute(2, "Settings", Settings);
                cell.AddAttribute(3, "ShouldCall", ShouldCall);
                // context is captured per row, so each save button passes its own row to the
                // inherited SavePriceItem.
                cell.AddAttribute(4, "SavePriceButtonClicked", EventCallback.Factory.Create(this, () => SavePriceItem(context)));
                cell.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        private async Task Redirect(int option)
        {
            // Option 0 shows _modal2 and option 1 shows _modal1; any other value does nothing. The
            // fields are filled by reference capture during rendering, so this depends on the
            // modals having rendered first.
            switch (option)
            {
                case 0:
                    await _modal2.ShowAsync();
                    break;
                case 1:
                    await _modal1.ShowAsync();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Stores the grid's selection, null included, as ModelItem; the re-render that follows
        /// switches which row shows editable price inputs.
        /// </summary>
        void OnSelectedDataItemChanged(ExtraPrice extraPrice)
        {
            if(extraPrice == null)
                ModelItem = null;
            ModelItem = extraPrice;
        }
    }
}
