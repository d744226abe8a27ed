/*
 * Renders a glass-fitting inventory page with six parts: a header bar, a paged and sortable grid
 * of GlassFittingView rows, an add/edit modal whose form edits the GlassFitting held in ModelItem,
 * a picture preview modal, a confirmation dialog and a print dialog. The header's search,
 * page-size, add and print events, and each row's restore, update and delete buttons, are routed
 * to handlers inherited from GridComponent. The grid pulls its rows through ViewDataProvider and
 * reports selection and sort/paging state back through SelectedDataItemChanged and
 * OnGridStateChanged. ViewItem is shared by the grid selection, the preview modal and the
 * confirmation dialog. References to the header, grid, both modals and both dialogs stay null
 * until this component has rendered once. A valid form submission calls Save.
 */
using ObjectsComparer;
using TelriRo.Core.Models;
using Havit.Blazor.Components.Web;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Support.Extensions;
using Microsoft.AspNetCore.Components.Forms;
using TelriRo.Web.Shared.DialogTemplates;
using TelriRo.Web.Shared.GridTemplates;
using TelriRo.Web.Shared.ModalTemplates;
using TelriRo.Web.Support.Validation;
using TelriRo.Web.Support.Components.Base;
using Microsoft.AspNetCore.Components.Rendering;
using System.Diagnostics.CodeAnalysis;
using TelriRo.Core.Support.Components.Settings;
using Microsoft.Extensions.Localization;

namespace TelriRo.Web.Components.Inventory
{
    /// <summary>
    /// Inventory grid for glass fittings. Rows are GlassFittingView items; the add/edit form edits
    /// a GlassFitting. The markup is built by hand, so every column, form field and modal below is
    /// declared here.
    /// </summary>
    public class GlassFittings : GridComponent<GlassFittingView, GlassFitting>
    {
        /// <summary>
        /// The integer passed to each Open/Add call is a sequence number that the renderer uses to
        /// match frames between renders. Each number must stay unique and fixed for its place in
        /// the tree. Reusing or reordering them when adding a column or field makes the diff patch
        /// the wrong elements.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // The header receives the current Settings, DisplayMode, ShouldCall and ItemsPerPage
            // as inputs, and reports user actions back through the callbacks below. Each callback
            // is created with this component as receiver, so this component re-renders after its
            // handler finishes.
            __builder.OpenComponent<GridHeader>(0);
            __builder.AddAttribute(1, "Settings", Settings);
            __builder.AddAttribute(2, "DisplayMode", DisplayMode);
            __builder.AddAttribute(3, "ShouldCall", ShouldCall);
            // The search callback carries a pair of strings that OnQueryChanged receives. The
            // empty-data template further down reads the first string of Query back as the search
            // text to display.
            __builder.AddAttribute(4, "Query", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.ValueTuple<System.String, System.String>>(this, OnQueryChanged));
            __builder.AddAttribute(5, "ItemsPerPage", ItemsPerPage);
            // A new page size from the header reaches OnItemsPerPageChanged. The grid's PageSize
            // attribute reads ItemsPerPage again on the next render, which this callback's
            // receiver triggers.
            __builder.AddAttribute(6, "ItemsPerPageChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Int32>(this, OnItemsPerPageChanged));
            // The lambda awaits OpenModal, so an exception thrown while opening the add dialog
            // surfaces through the event callback and is not lost. The same ModalType value later
            // drives the edit modal's title.
            __builder.AddAttribute(7, "AddClicked", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, async () => { await OpenModal(ModalType.Add); }));
            // Printing goes through PrintPdf. The PrintDialog reference captured at the end of
            // this method is the only link from this markup to the print dialog, which takes no
            // parameters here.
            __builder.AddAttribute(8, "PrintClicked", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, async () => { await PrintPdf(); }));
            // GridHeader is assigned only once the component has rendered, so it is null before
            // the first render completes.
            __builder.AddComponentReferenceCapture(9, (__value) => { GridHeader = (TelriRo.Web.Shared.GridTemplates.GridHeader)__value; });
            __builder.CloseComponent();
            __builder.AddMarkupContent(10, "\n        \n");
            // This is the negation of the Id column's flag, so Key is the default sort whenever
            // SortById is off.
            __builder.OpenComponent<HxGrid<GlassFittingView>>(11);
            // The grid calls this provider whenever it needs a page of rows, passing its current
            // sort and paging request. The explicit delegate cast lets the method group bind to
            // the grid's generic parameter type.
            __builder.AddAttribute(12, "DataProvider", (GridDataProviderDelegate<GlassFittingView>)ViewDataProvider);
            // ViewItem is the grid's selected row. The preview modal and the confirmation dialog
            // below read the same field.
            __builder.AddAttribute(13, "SelectedDataItem", ViewItem);
            // When the user selects a row, the grid raises this callback with the clicked
            // GlassFittingView. The selection comes back into this component only through
            // SelectedDataItemChanged.
            __builder.AddAttribute(14, "SelectedDataItemChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TelriRo.Core.Models.Views.GlassFittingView>(this, SelectedDataItemChanged));
            // Page size follows ItemsPerPage, which the header changes through
            // OnItemsPerPageChanged.
            __builder.AddAttribute(15, "PageSize", new System.Nullable<System.Int32>(ItemsPerPage));
            // Feeding GridState back in as CurrentUserState restores the grid's sort and page on
            // each render instead of resetting them.
            __builder.AddAttribute(16, "CurrentUserState", GridState);
            // Grid sort and paging state is kept in GridState and updated through
            // OnGridStateChanged, so it stays with the component across re-renders.
            __builder.AddAttribute(17, "CurrentUserStateChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Havit.Blazor.Components.Web.Bootstrap.GridUserState>(this, OnGridStateChanged));
            // Each column below follows one pattern: an Id, a localized header, and for sortable
            // columns a SortString plus a SortKeySelector. The same property-name string is used
            // for the Id, the sort key, the Selector call and the GridItem Property.
            __builder.AddAttribute(18, "Columns", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<HxGridColumn<GlassFittingView>>(19);
                __builder2.AddAttribute(20, "Id", "Id");
                // The localizer indexer returns a LocalizedString, and the cast to string takes
                // its text.
                __builder2.AddAttribute(21, "HeaderText", (string)Loc.Grid["Header_Id"]);
                // Sorting goes through the same Selector call that is used for display, so the
                // sort order follows the displayed value for the property named "Id".
                __builder2.AddAttribute(22, "SortKeySelector", ((System.Linq.Expressions.Expression<System.Func<TelriRo.Core.Models.Views.GlassFittingView, System.IComparable>>)((TelriRo.Core.Models.Views.GlassFittingView i) => (System.IComparable)TelriRo.Core.Support.Extensions.Extensions.Selector(i, "Id", this.Loc))));
                __builder2.AddAttribute(23, "SortString", "Id");
                // With this flag set to true, Id becomes the default sort column and Key's negated
                // flag is false, so the two columns never both claim the default. Visibility comes
                // from a separate flag, so the default sort can fall on a column that is hidden.
                __builder2.AddAttribute(24, "IsDefaultSortColumn", Settings.Grid.SortById);
                __builder2.AddAttribute(25, "Visible", Settings.Grid.Id);
                // GridItem gets the whole row plus the property name "Id" and renders that single
                // value. Changing the string here without also changing Id, SortString and the
                // selector key makes the column show a different value from the one it sorts on.
                __builder2.AddAttribute(26, "ItemTemplate", (RenderFragment<TelriRo.Core.Models.Views.GlassFittingView>)((TelriRo.Core.Models.Views.GlassFittingView i) => (__builder3) => {
                    __builder3.OpenComponent<GridItem<TelriRo.Core.Models.Views.GlassFittingView>>(27);
                    __builder3.AddAttribute(28, "Item", i);
                    __builder3.AddAttribute(29, "Property", "Id");
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(30, "\n        ");
                __builder2.OpenComponent<HxGridColumn<GlassFittingView>>(31);
                __builder2.AddAttribute(32, "Id", "Picture");
                __builder2.AddAttribute(33, "HeaderText", (string)Loc.Grid["Header_Preview"]);
                // The Picture column sets neither SortKeySelector nor SortString, so these
                // settings give it no sort. Its template shows a thumbnail instead of text.
                __builder2.AddAttribute(34, "ItemTemplate", (RenderFragment<TelriRo.Core.Models.Views.GlassFittingView>)((TelriRo.Core.Models.Views.GlassFittingView context) => (__builder3) => {
                    __builder3.OpenElement(35, "div");
                    __builder3.AddAttribute(36, "class", "d-flex justify-content-center");
                    __builder3.AddAttribute(37, "style", "background-color: #f6f6f6");
                    __builder3.OpenElement(38, "img");
                    __builder3.AddAttribute(39, "style", "width: auto; height: 71px;");
                    // The image source is the row's Picture value as returned by Selector. The
                    // fixed 71px height with width auto keeps each thumbnail's aspect ratio and
                    // gives the rows an even height.
                    __builder3.AddAttribute(40, "src", context.Selector("Picture", Loc));
                    __builder3.AddAttribute(41, "alt", "...");
                    __builder3.CloseElement();
                    __builder3.CloseElement();
                }));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(42, "\n        ");
                __builder2.OpenComponent<HxGridColumn<GlassFittingView>>(43);
                __builder2.AddAttribute(44, "Id", "Key");
                __builder2.AddAttribute(45, "HeaderText", (string)Loc.Grid["Header_Key"]);
                // Key sorts through Selector on the "Key" property, in the same way as the Id
                // column.
                __builder2.AddAttribute(46, "SortKeySelector", ((System.Linq.Expressions.Expression<System.Func<TelriRo.Core.Models.Views.GlassFittingView, System.IComparable>>)((TelriRo.Core.Models.Views.GlassFittingView i) => (System.IComparable)TelriRo.Core.Support.Extensions.Extensions.Selector(i, "Key", this.Loc))));
                __builder2.AddAttribute(47, "SortString", "Key");
                // Worked case: with SortById false, Id's flag is false and this column's flag is
                // true, so the grid opens sorted by Key.
                __builder2.AddAttribute(48, "IsDefaultSortColumn", !Settings.Grid.SortById);
                __builder2.AddAttribute(49, "ItemTemplate", (RenderFragment<TelriRo.Core.Models.Views.GlassFittingView>)((TelriRo.Core.Models.Views.GlassFittingView i) => (__builder3) => {
                    __builder3.OpenComponent<GridItem<TelriRo.Core.Models.Views.GlassFittingView>>(50);
                    __builder3.AddAttribute(51, "Item", i);
                    __builder3.AddAttribute(52, "Property", "Key");
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(53, "\n        ");
                __builder2.OpenComponent<HxGridColumn<GlassFittingView>>(54);
                __builder2.AddAttribute(55, "Id", "Name");
                __builder2.AddAttribute(56, "HeaderText", (string)Loc.Grid["Header_Name"]);
                // Name has no Visible attribute, so no setting shown here can hide it, unlike Id,
                // Minimum, Status and Options.
                __builder2.AddAttribute(57, "SortKeySelector", ((System.Linq.Expressions.Expression<System.Func<TelriRo.Core.Models.Views.GlassFittingView, System.IComparable>>)((TelriRo.Core.Models.Views.GlassFittingView i) => (System.IComparable)TelriRo.Core.Support.Extensions.Extensions.Selector(i, "Name", this.Loc))));
                __builder2.AddAttribute(58, "SortString", "Name");
                __builder2.AddAttribute(59, "ItemTemplate", (RenderFragment<TelriRo.Core.Models.Views.GlassFittingView>)((TelriRo.Core.Models.Views.GlassFittingView i) => (__builder3) => {
                    __builder3.OpenComponent<GridItem<TelriRo.Core.Models.Views.GlassFittingView>>(60);
                    __builder3.AddAttribute(61, "Item", i);
                    __builder3.AddAttribute(62, "Property", "Name");
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(63, "\n        ");
                __builder2.OpenComponent<HxGridColumn<GlassFittingView>>(64);
                __builder2.AddAttribute(65, "Id", "Color");
                __builder2.AddAttribute(66, "HeaderText", (string)Loc.Grid["Header_Color"]);
                __builder2.AddAttribute(67, "SortString", "Color");
                // Color shows and sorts on the view's Color property, while the form below edits
                // GlassFittingColorId chosen from a list. The grid therefore displays whatever
                // text the view carries for that id.
                __builder2.AddAttribute(68, "SortKeySelector", ((System.Linq.Expressions.Expression<System.Func<TelriRo.Core.Models.Views.GlassFittingView, System.IComparable>>)((TelriRo.Core.Models.Views.GlassFittingView i) => (System.IComparable)TelriRo.Core.Support.Extensions.Extensions.Selector(i, "Color", this.Loc))));
                __builder2.AddAttribute(69, "ItemTemplate", (RenderFragment<TelriRo.Core.Models.Views.GlassFittingView>)((TelriRo.Core.Models.Views.GlassFittingView i) => (__builder3) => {
                    __builder3.OpenComponent<GridItem<TelriRo.Core.Models.Views.GlassFittingView>>(70);
                    __builder3.AddAttribute(71, "Item", i);
                    __builder3.AddAttribute(72, "Property", "Color");
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(73, "\n        ");
                __builder2.OpenComponent<HxGridColumn<GlassFittingView>>(74);
                __builder2.AddAttribute(75, "Id", "Brand");
                __builder2.AddAttribute(76, "HeaderText", (string)Loc.Grid["Header_Brand"]);
                __builder2.AddAttribute(77, "SortString", "Brand");
                // Brand follows the same pattern as Color: text on the view here, and an id picked
                // from ListService.GlassFittingBrands in the form.
                __builder2.AddAttribute(78, "SortKeySelector", ((System.Linq.Expressions.Expression<System.Func<TelriRo.Core.Models.Views.GlassFittingView, System.IComparable>>)((TelriRo.Core.Models.Views.GlassFittingView i) => (System.IComparable)TelriRo.Core.Support.Extensions.Extensions.Selector(i, "Brand", this.Loc))));
                __builder2.AddAttribute(79, "ItemTemplate", (RenderFragment<TelriRo.Core.Models.Views.GlassFittingView>)((TelriRo.Core.Models.Views.GlassFittingView i) => (__builder3) => {
                    __builder3.OpenComponent<GridItem<TelriRo.Core.Models.Views.GlassFittingView>>(80);
                    __builder3.AddAttribute(81, "Item", i);
                    __builder3.AddAttribute(82, "Property", "Brand");
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(83, "\n        ");
                __builder2.OpenComponent<HxGridColumn<GlassFittingView>>(84);
                __builder2.AddAttribute(85, "Id", "PriceWithGlass");
                __builder2.AddAttribute(86, "HeaderText", (string)Loc.Grid["Header_PriceWithGlass"]);
                // Both price columns sort by the value Selector returns, cast to IComparable. If
                // that value is text, the comparison is textual rather than numeric.
                __builder2.AddAttribute(87, "SortKeySelector", ((System.Linq.Expressions.Expression<System.Func<TelriRo.Core.Models.Views.GlassFittingView, System.IComparable>>)((TelriRo.Core.Models.Views.GlassFittingView i) => (System.IComparable)TelriRo.Core.Support.Extensions.Extensions.Selector(i, "PriceWithGlass", this.Loc))));
                __builder2.AddAttribute(88, "SortString", "PriceWithGlass");
                __builder2.AddAttribute(89, "ItemTemplate", (RenderFragment<TelriRo.Core.Models.Views.GlassFittingView>)((TelriRo.Core.Models.Views.GlassFittingView i) => (__builder3) => {
                    __builder3.OpenComponent<GridItem<TelriRo.Core.Models.Views.GlassFittingView>>(90);
                    __builder3.AddAttribute(91, "Item", i);
                    __builder3.AddAttribute(92, "Property", "PriceWithGlass");
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(93, "\n        ");
                __builder2.OpenComponent<HxGridColumn<GlassFittingView>>(94);
                __builder2.AddAttribute(95, "Id", "PriceWithoutGlass");
                __builder2.AddAttribute(96, "HeaderText", (string)Loc.Grid["Header_PriceWithoutGlass"]);
                __builder2.AddAttribute(97, "SortKeySelector", ((System.Linq.Expressions.Expression<System.Func<TelriRo.Core.Models.Views.GlassFittingView, System.IComparable>>)((TelriRo.Core.Models.Views.GlassFittingView i) => (System.IComparable)TelriRo.Core.Support.Extensions.Extensions.Selector(i, "PriceWithoutGlass", this.Loc))));
                __builder2.AddAttribute(98, "SortString", "PriceWithoutGlass");
                __builder2.AddAttribute(99, "ItemTemplate", (RenderFragment<TelriRo.Core.Models.Views.GlassFittingView>)((TelriRo.Core.Models.Views.GlassFittingView i) => (__builder3) => {
                    __builder3.OpenComponent<GridItem<TelriRo.Core.Models.Views.GlassFittingView>>(100);
                    __builder3.AddAttribute(101, "Item", i);
                    __builder3.AddAttribute(102, "Property", "PriceWithoutGlass");
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(103, "\n        ");
                __builder2.OpenComponent<HxGridColumn<GlassFittingView>>(104);
                __builder2.AddAttribute(105, "Id", "Stock");
                __builder2.AddAttribute(106, "HeaderText", (string)Loc.Grid["Header_Stock"]);
                __builder2.AddAttribute(107, "SortString", "Stock");
                // Stock sorts through Selector like the other data columns, but its template
                // styles the value instead of delegating to GridItem.
                __builder2.AddAttribute(108, "SortKeySelector", ((System.Linq.Expressions.Expression<System.Func<TelriRo.Core.Models.Views.GlassFittingView, System.IComparable>>)((TelriRo.Core.Models.Views.GlassFittingView i) => (System.IComparable)TelriRo.Core.Support.Extensions.Extensions.Selector(i, "Stock", this.Loc))));
                __builder2.AddAttribute(109, "ItemTemplate", (RenderFragment<TelriRo.Core.Models.Views.GlassFittingView>)((TelriRo.Core.Models.Views.GlassFittingView context) => (__builder3) => {
                    // A row is flagged when Stock is below Minimum. At or above the minimum the
                    // value is shown as plain text. For example, stock 5 with minimum 3 is plain,
                    // while stock 2 with minimum 3 gets a badge.
                    if (context.Stock >= context.Minimum)
                    {
                        // Stock is rendered as raw content from Selector here, without GridItem.
                        __builder3.AddContent(110, context.Selector("Stock", Loc));
                    }
                    else
                    {
                        __builder3.OpenComponent<HxBadge>(111);
                        // RoundedPill gives the below-minimum value a pill-shaped badge, so it
                        // stands out from the plain values in the same column.
                        __builder3.AddAttribute(112, "Type", new System.Nullable<Havit.Blazor.Components.Web.Bootstrap.BadgeType>(Havit.Blazor.Components.Web.Bootstrap.BadgeType.RoundedPill));
                        // Inside the flagged branch, a stock of exactly 0 gets the Danger colour
                        // and any other value below the minimum gets Warning. For example, stock 0
                        // with minimum 3 is red, and stock 1 with minimum 3 is yellow.
                        __builder3.AddAttribute(113, "Color", new System.Nullable<Havit.Blazor.Components.Web.Bootstrap.ThemeColor>(context.Stock == 0 ? Havit.Blazor.Components.Web.Bootstrap.ThemeColor.Danger : Havit.Blazor.Components.Web.Bootstrap.ThemeColor.Warning));
                        __builder3.AddAttribute(114, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                            // The badge's text is the same Selector value as in the plain branch.
                            // Only the styling differs between the two cases.
                            __builder4.AddContent(115, context.Selector("Stock", Loc));
                        }));
                        __builder3.CloseComponent();
                    }
                }));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(116, "\n        ");
                __builder2.OpenComponent<HxGridColumn<GlassFittingView>>(117);
                __builder2.AddAttribute(118, "Id", "Minimum");
                __builder2.AddAttribute(119, "HeaderText", (string)Loc.Grid["Header_Minimum"]);
                __builder2.AddAttribute(120, "SortString", "Minimum");
                // Minimum sorts through Selector like the other data columns.
                __builder2.AddAttribute(121, "SortKeySelector", ((System.Linq.Expressions.Expression<System.Func<TelriRo.Core.Models.Views.GlassFittingView, System.IComparable>>)((TelriRo.Core.Models.Views.GlassFittingView i) => (System.IComparable)TelriRo.Core.Support.Extensions.Extensions.Selector(i, "Minimum", this.Loc))));
                // The minimum column is shown only to Administration. Other users still see the
                // stock badge, which is computed from Minimum regardless of this setting.
                __builder2.AddAttribute(122, "Visible", Settings.UserRole == UserRole.Administration);
                __builder2.AddAttribute(123, "ItemTemplate", (RenderFragment<TelriRo.Core.Models.Views.GlassFittingView>)((TelriRo.Core.Models.Views.GlassFittingView i) => (__builder3) => {
                    __builder3.OpenComponent<GridItem<TelriRo.Core.Models.Views.GlassFittingView>>(124);
                    __builder3.AddAttribute(125, "Item", i);
                    __builder3.AddAttribute(126, "Property", "Minimum");
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(127, "\n        ");
                __builder2.OpenComponent<HxGridColumn<GlassFittingView>>(128);
                __builder2.AddAttribute(129, "Id", "IsActive");
                __builder2.AddAttribute(130, "HeaderText", (string)Loc.Grid["Header_Status"]);
                // The SortString is the raw property name "IsActive", matching the raw-boolean
                // SortKeySelector below.
                __builder2.AddAttribute(131, "SortString", "IsActive");
                // Status sorts on the raw IsActive boolean instead of going through Selector like
                // the other columns, so the sort order does not depend on localized text.
                __builder2.AddAttribute(132, "SortKeySelector", ((System.Linq.Expressions.Expression<System.Func<TelriRo.Core.Models.Views.GlassFittingView, System.IComparable>>)((TelriRo.Core.Models.Views.GlassFittingView i) => (System.IComparable)i.IsActive)));
                // Status visibility comes from its own grid setting, separate from the Id flag and
                // the role check used for Minimum.
                __builder2.AddAttribute(133, "Visible", Settings.Grid.Status);
                __builder2.AddAttribute(134, "ItemTemplate", (RenderFragment<TelriRo.Core.Models.Views.GlassFittingView>)((TelriRo.Core.Models.Views.GlassFittingView context) => (__builder3) => {
                    // GridStatus receives only the boolean and renders the row's active or
                    // inactive state.
                    __builder3.OpenComponent<GridStatus>(135);
                    __builder3.AddAttribute(136, "IsActive", context.IsActive);
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(137, "\n        ");
                __builder2.OpenComponent<HxGridColumn<GlassFittingView>>(138);
                // The Options column has no sort settings, so it never takes part in sorting.
                __builder2.AddAttribute(139, "Id", "Options");
                __builder2.AddAttribute(140, "HeaderText", (string)Loc.Grid["Header_Options"]);
                // Unlike the other columns, visibility here is read from a nested Options setting
                // object.
                __builder2.AddAttribute(141, "Visible", Settings.Grid.Options.Visible);
                __builder2.AddAttribute(142, "ItemTemplate", (RenderFragment<TelriRo.Core.Models.Views.GlassFittingView>)((TelriRo.Core.Models.Views.GlassFittingView context) => (__builder3) => {
                    // GridOptions gets the row, Settings and ShouldCall, so it can decide which
                    // buttons to offer. It then raises one of the three callbacks below.
                    __builder3.OpenComponent<GridOptions<TelriRo.Core.Models.Views.GlassFittingView>>(143);
                    __builder3.AddAttribute(144, "Item", context);
                    __builder3.AddAttribute(145, "Settings", Settings);
                    __builder3.AddAttribute(146, "ShouldCall", ShouldCall);
                    // Each option button passes the row it was rendered for, not the selected row.
                    __builder3.AddAttribute(147, "RestoreButtonClicked", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, async () => { await RestoreItem(context); }));
                    // Each lambda captures this row's context, so every row's update and delete
                    // handlers act on their own row even though the callbacks are rebuilt on each
                    // render.
                    __builder3.AddAttribute(148, "UpdateButtonClicked", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, async () => { await UpdateItem(context); }));
                    __builder3.AddAttribute(149, "DeleteButtonClicked", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, async () => { await DeleteItem(context); }));
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
            }));
            // The grid shows this template in place of rows when the data provider returns none.
            __builder.AddAttribute(150, "EmptyDataTemplate", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<GridEmpty>(151);
                // GridEmpty receives Settings and the current search text, so it can describe why
                // no rows matched.
                __builder2.AddAttribute(152, "Settings", Settings);
                // Item1 of Query is passed to the empty-data template as the search text.
                __builder2.AddAttribute(153, "SearchQuery", Query.Item1);
                __builder2.CloseComponent();
            }));
            // Grid is assigned after render. Code that refreshes the grid needs this reference to
            // be set first.
            __builder.AddComponentReferenceCapture(154, (__value) => { Grid = (Havit.Blazor.Components.Web.Bootstrap.HxGrid<TelriRo.Core.Models.Views.GlassFittingView>)__value; });
            __builder.CloseComponent();
            __builder.AddMarkupContent(155, "\n\n");
            // This is the add/edit modal. Its body holds the EditForm and its footer holds the
            // modal buttons.
            __builder.OpenComponent<HxModal>(156);
            // The title is computed from the component setting, the current ModalType and the
            // localizer, so it follows whichever mode OpenModal last set, for example
            // ModalType.Add from the header's add button.
            __builder.AddAttribute(157, "Title", TelriRo.Core.Support.Extensions.Extensions.ModalTitle(Settings.Component, ModalType, Loc));
            // ModalCss supplies the dialog's CSS class, and it is read again on every render.
            __builder.AddAttribute(158, "DialogCssClass", ModalCss);
            // The close button is shown only while ShouldCall is true.
            __builder.AddAttribute(159, "ShowCloseButton", new System.Nullable<System.Boolean>(ShouldCall));
            __builder.AddAttribute(160, "BodyTemplate", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<EditForm>(161);
                // EditForm builds its EditContext from ModelItem. When ModelItem is replaced by a
                // different instance, EditForm creates a new EditContext, so validation messages
                // from the previous item do not carry over.
                __builder2.AddAttribute(162, "Model", ModelItem);
                // OnValidSubmit fires only after the FluentValidation validator above reports no
                // errors, so Save never runs on an invalid model.
                __builder2.AddAttribute(163, "OnValidSubmit", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Forms.EditContext>(this, async () => { await Save(); }));
                // EditFormAttributes are added as extra attributes on the rendered form element.
                __builder2.AddAttribute(164, "AdditionalAttributes", EditFormAttributes);
                __builder2.AddAttribute(165, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<Microsoft.AspNetCore.Components.Forms.EditContext>)((Microsoft.AspNetCore.Components.Forms.EditContext context) => (__builder3) => {
                    // The validator sits inside EditForm's child content so it can attach to the
                    // EditContext that EditForm cascades to it.
                    __builder3.OpenComponent<Blazored.FluentValidation.FluentValidationValidator>(166);
                    // DisableAssemblyScanning makes the form use only this explicitly created
                    // validator, which is built with the current localizer and component settings.
                    // A new validator instance is created each time the form content renders.
                    __builder3.AddAttribute(167, "Validator", (FluentValidation.IValidator)new GlassFittingValidator(Loc, Settings.Component));
                    __builder3.AddAttribute(168, "DisableAssemblyScanning", true);
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(169, "\n            ");
                    // On sm and wider screens the fields fill 12-unit rows: Id 3 + Key 9. Name 9
                    // sits alone because adding Color's 8 would reach 17. Then Color 8 + Brand 4,
                    // the two prices 6 + 6, and stock and minimum 6 + 6. Below sm, Id, Key and
                    // Name take the full width and the rest pair up at 6 + 6.
                    __builder3.OpenElement(170, "div");
                    __builder3.AddAttribute(171, "class", "row");
                    __builder3.OpenElement(172, "div");
                    __builder3.AddAttribute(173, "class", "col-12 col-sm-3 mb-3");
                    // The Id input is read-only, so the user cannot change the id from this form.
                    __builder3.OpenComponent<HxInputNumber<int>>(174);
                    __builder3.AddAttribute(175, "Label", (string)Loc.Form["Label_Id"]);
                    __builder3.AddAttribute(176, "ReadOnly", new System.Nullable<System.Boolean>(true));
                    __builder3.AddAttribute(177, "Value", ModelItem.Id);
                    // The binding is still complete: ValueChanged writes into ModelItem.Id, and
                    // CreateInferredEventCallback takes its int type from the current value
                    // argument.
                    __builder3.AddAttribute(178, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Int32>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => ModelItem.Id = __value, ModelItem.Id)));
                    // ValueExpression lets the input build a FieldIdentifier for ModelItem.Id.
                    // That identifier is how EditContext validation messages are matched to this
                    // field.
                    __builder3.AddAttribute(179, "ValueExpression", (System.Linq.Expressions.Expression<System.Func<System.Int32>>)(() => ModelItem.Id));
                    __builder3.CloseComponent();
                    __builder3.CloseElement();
                    __builder3.AddMarkupContent(180, "\n                ");
                    __builder3.OpenElement(181, "div");
                    __builder3.AddAttribute(182, "class", "col-12 col-sm-9 mb-3");
                    // Key is a free-text field bound two-way to ModelItem.Key, and its validation
                    // messages come from GlassFittingValidator.
                    __builder3.OpenComponent<HxInputText>(183);
                    __builder3.AddAttribute(184, "Label", (string)Loc.Form["Label_Key"]);
                    __builder3.AddAttribute(185, "Value", ModelItem.Key);
                    __builder3.AddAttribute(186, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => ModelItem.Key = __value, ModelItem.Key)));
                    __builder3.AddAttribute(187, "ValueExpression", (System.Linq.Expressions.Expression<System.Func<System.String>>)(() => ModelItem.Key));
                    __builder3.CloseComponent();
                    __builder3.CloseElement();
                    __builder3.AddMarkupContent(188, "\n                ");
                    __builder3.OpenElement(189, "div");
                    __builder3.AddAttribute(190, "class", "col-12 col-sm-9 mb-3");
                    // Name is bound the same way, to ModelItem.Name.
                    __builder3.OpenComponent<HxInputText>(191);
                    __builder3.AddAttribute(192, "Label", (string)Loc.Form["Label_Name"]);
                    __builder3.AddAttribute(193, "Value", ModelItem.Name);
                    __builder3.AddAttribute(194, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => ModelItem.Name = __value, ModelItem.Name)));
                    __builder3.AddAttribute(195, "ValueExpression", (System.Linq.Expressions.Expression<System.Func<System.String>>)(() => ModelItem.Name));
                    __builder3.CloseComponent();
                    __builder3.CloseElement();
                    __builder3.AddMarkupContent(196, "\n                ");
                    __builder3.OpenElement(197, "div");
                    __builder3.AddAttribute(198, "class", " col-6 col-sm-8 mb-3");
                    // The options come from ListService.GlassFittingColor. Each option shows its
                    // Name and stores its Id into ModelItem.GlassFittingColorId, which is why the
                    // value type is int? while the data type is GlassFittingColor.
                    __builder3.OpenComponent<HxSelect<int?, GlassFittingColor>>(199);
                    __builder3.AddAttribute(200, "Label", (string)Loc.Form["Label_GlassFittingColor"]);
                    __builder3.AddAttribute(201, "Data", ListService.GlassFittingColor);
                    __builder3.AddAttribute(202, "TextSelector", (System.Func<GlassFittingColor, System.String>)((GlassFittingColor i) => i.Name));
                    __builder3.AddAttribute(203, "ValueSelector", (System.Func<GlassFittingColor, System.Nullable<System.Int32>>)((GlassFittingColor i) => i.Id));
                    // Nullable lets the user clear the colour back to null. NullDataText is shown
                    // when the colour list has no entries.
                    __builder3.AddAttribute(204, "Nullable", new System.Nullable<System.Boolean>(true));
                    // NullText is the label of the empty choice that sets the colour back to null.
                    __builder3.AddAttribute(205, "NullText", (string)Loc.Form["Select_NullItem"]);
                    __builder3.AddAttribute(206, "NullDataText", (string)Loc.Form["Select_NullData"]);
                    __builder3.AddAttribute(207, "Value", ModelItem.GlassFittingColorId);
                    __builder3.AddAttribute(208, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Nullable<System.Int32>>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => ModelItem.GlassFittingColorId = __value, ModelItem.GlassFittingColorId)));
                    __builder3.AddAttribute(209, "ValueExpression", (System.Linq.Expressions.Expression<System.Func<System.Nullable<System.Int32>>>)(() => ModelItem.GlassFittingColorId));
                    __builder3.CloseComponent();
                    __builder3.CloseElement();
                    __builder3.AddMarkupContent(210, "\n                ");
                    __builder3.OpenElement(211, "div");
                    __builder3.AddAttribute(212, "class", "col-6 col-sm-4 mb-3");
                    // The brand select mirrors the colour select, but reads its options from
                    // ListService.GlassFittingBrands and writes ModelItem.GlassFittingBrandId.
                    __builder3.OpenComponent<HxSelect<int?, GlassFittingBrand>>(213);
                    __builder3.AddAttribute(214, "Label", (string)Loc.Form["Label_GlassFittingBrand"]);
                    __builder3.AddAttribute(215, "Data", ListService.GlassFittingBrands);
                    __builder3.AddAttribute(216, "TextSelector", (System.Func<GlassFittingBrand, System.String>)((GlassFittingBrand i) => i.Name));
                    __builder3.AddAttribute(217, "ValueSelector", (System.Func<GlassFittingBrand, System.Nullable<System.Int32>>)((GlassFittingBrand i) => i.Id));
                    // Same nullable behaviour as the colour select: the brand can be cleared to
                    // null.
                    __builder3.AddAttribute(218, "Nullable", new System.Nullable<System.Boolean>(true));
                    __builder3.AddAttribute(219, "NullText", (string)Loc.Form["Select_NullItem"]);
                    __builder3.AddAttribute(220, "NullDataText", (string)Loc.Form["Select_NullData"]);
                    __builder3.AddAttribute(221, "Value", ModelItem.GlassFittingBrandId);
                    __builder3.AddAttribute(222, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Nullable<System.Int32>>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => ModelItem.GlassFittingBrandId = __value, ModelItem.GlassFittingBrandId)));
                    __builder3.AddAttribute(223, "ValueExpression", (System.Linq.Expressions.Expression<System.Func<System.Nullable<System.Int32>>>)(() => ModelItem.GlassFittingBrandId));
                    __builder3.CloseComponent();
                    __builder3.CloseElement();
                    __builder3.AddMarkupContent(224, "\n                ");
                    __builder3.OpenElement(225, "div");
                    __builder3.AddAttribute(226, "class", "col-6 col-sm-6 mb-3 ");
                    // The prices are nullable floats, so a cleared input binds null rather than 0.
                    __builder3.OpenComponent<HxInputNumber<float?>>(227);
                    __builder3.AddAttribute(228, "Label", (string)Loc.Form["Label_PriceWithGlass"]);
                    // The tooltip is the fixed text "$" and is not localized, unlike the labels.
                    __builder3.AddAttribute(229, "Tooltip", "$");
                    __builder3.AddAttribute(230, "Value", ModelItem.PriceWithGlass);
                    __builder3.AddAttribute(231, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Nullable<System.Single>>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => ModelItem.PriceWithGlass = __value, ModelItem.PriceWithGlass)));
                    __builder3.AddAttribute(232, "ValueExpression", (System.Linq.Expressions.Expression<System.Func<System.Nullable<System.Single>>>)(() => ModelItem.PriceWithGlass));
                    __builder3.CloseComponent();
                    __builder3.CloseElement();
                    __builder3.AddMarkupContent(233, "\n                ");
                    __builder3.OpenElement(234, "div");
                    __builder3.AddAttribute(235, "class", "col-6 col-sm-6 mb-3");
                    __builder3.OpenComponent<HxInputNumber<float?>>(236);
                    __builder3.AddAttribute(237, "Label", (string)Loc.Form["Label_PriceWithoutGlass"]);
                    __builder3.AddAttribute(238, "Tooltip", "$");
                    __builder3.AddAttribute(239, "Value", ModelItem.PriceWithoutGlass);
                    __builder3.AddAttribute(240, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Nullable<System.Single>>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => ModelItem.PriceWithoutGlass = __value, ModelItem.PriceWithoutGlass)));
                    __builder3.AddAttribute(241, "ValueExpression", (System.Linq.Expressions.Expression<System.Func<System.Nullable<System.Single>>>)(() => ModelItem.PriceWithoutGlass));
                    __builder3.CloseComponent();
                    __builder3.CloseElement();
                    __builder3.AddMarkupContent(242, "\n                ");
                    __builder3.OpenElement(243, "div");
                    __builder3.AddAttribute(244, "class", "col-6 col-sm-6 mb-3");
                    // Stock is a nullable int, so a blank input stores null in the model.
                    __builder3.OpenComponent<HxInputNumber<int?>>(245);
                    __builder3.AddAttribute(246, "Label", (string)Loc.Form["Label_Stock"]);
                    __builder3.AddAttribute(247, "Value", ModelItem.Stock);
                    __builder3.AddAttribute(248, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Nullable<System.Int32>>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => ModelItem.Stock = __value, ModelItem.Stock)));
                    __builder3.AddAttribute(249, "ValueExpression", (System.Linq.Expressions.Expression<System.Func<System.Nullable<System.Int32>>>)(() => ModelItem.Stock));
                    __builder3.CloseComponent();
                    __builder3.CloseElement();
                    __builder3.AddMarkupContent(250, "\n                ");
                    __builder3.OpenElement(251, "div");
                    __builder3.AddAttribute(252, "class", "col-6 col-sm-6 mb-3");
                    // Minimum is always editable in this form, although the grid shows the Minimum
                    // column only to the Administration role.
                    __builder3.OpenComponent<HxInputNumber<int?>>(253);
                    __builder3.AddAttribute(254, "Label", (string)Loc.Form["Label_Minimum"]);
                    __builder3.AddAttribute(255, "Value", ModelItem.Minimum);
                    __builder3.AddAttribute(256, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Nullable<System.Int32>>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => ModelItem.Minimum = __value, ModelItem.Minimum)));
                    __builder3.AddAttribute(257, "ValueExpression", (System.Linq.Expressions.Expression<System.Func<System.Nullable<System.Int32>>>)(() => ModelItem.Minimum));
                    __builder3.CloseComponent();
                    __builder3.CloseElement();
                    __builder3.AddMarkupContent(258, "\n                ");
                    __builder3.OpenElement(259, "div");
                    __builder3.AddAttribute(260, "class", "flex-grow-1 w-100");
                    __builder3.OpenComponent<HxInputFile>(261);
                    __builder3.AddAttribute(262, "Label", (string)Loc.Form["Label_Picture"]);
                    // Accept only hints the browser's file picker toward image files. It does not
                    // restrict what the change event can deliver.
                    __builder3.AddAttribute(263, "Accept", "image/*");
                    // The change handler only stores the event arguments. No file content is read
                    // at this point.
                    __builder3.AddAttribute(264, "OnChange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Forms.InputFileChangeEventArgs>(this, ((Microsoft.AspNetCore.Components.Forms.InputFileChangeEventArgs i) => {FileChangeEventArgs = i;})));
                    __builder3.CloseComponent();
                    __builder3.CloseElement();
                    __builder3.AddMarkupContent(265, "\n                ");
                    __builder3.OpenElement(266, "div");
                    __builder3.AddAttribute(267, "class", "flex-fill ms-3 mt-auto");
                    // The eye toggle appears only once the model has a picture. Without a picture,
                    // a spinner shows while UploadingFile is true, and nothing shows otherwise.
                    if (string.IsNullOrEmpty(ModelItem.Picture))
                    {
                        // UploadingFile is read here only to show progress. Nothing in this markup
                        // sets it.
                        if (UploadingFile)
                        {
                            __builder3.OpenComponent<HxSpinner>(268);
                            __builder3.AddAttribute(269, "Color", Havit.Blazor.Components.Web.Bootstrap.ThemeColor.Primary);
                            __builder3.CloseComponent();
                        }
                    }
                    else
                    {
                        // The eye button toggles the collapsed preview card below, instead of
                        // opening a separate modal.
                        __builder3.OpenComponent<HxCollapseToggleButton>(270);
                        __builder3.AddAttribute(271, "Icon", (Havit.Blazor.Components.Web.IconBase)Havit.Blazor.Components.Web.Bootstrap.BootstrapIcon.Eye);
                        // This target must match the HxCollapse Id "picturePreview" further down.
                        // Renaming either one breaks the preview toggle.
                        __builder3.AddAttribute(272, "CollapseTarget", "#picturePreview");
                        __builder3.AddAttribute(273, "Color", new System.Nullable<Havit.Blazor.Components.Web.Bootstrap.ThemeColor>(Havit.Blazor.Components.Web.Bootstrap.ThemeColor.Primary));
                        __builder3.AddAttribute(274, "Outline", new System.Nullable<System.Boolean>(true));
                        __builder3.CloseComponent();
                    }
                    __builder3.CloseElement();
                    __builder3.AddMarkupContent(275, "\n                ");
                    __builder3.OpenElement(276, "div");
                    // The bottom margin applies only when Picture equals the empty string exactly.
                    // For example, "" gives "mb-3", while null gives no class, even though the
                    // IsNullOrEmpty check above treats null and "" the same.
                    __builder3.AddAttribute(277, "class", ModelItem.Picture == string.Empty ? "mb-3" : "");
                    // The collapse and its card are always rendered, including when Picture is
                    // empty. They stay hidden until the eye button toggles them.
                    __builder3.OpenComponent<HxCollapse>(278);
                    // This Id must stay equal to the CollapseTarget of the eye button above, minus
                    // the leading '#'.
                    __builder3.AddAttribute(279, "Id", "picturePreview");
                    __builder3.AddAttribute(280, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        __builder4.OpenComponent<HxCard>(281);
                        // The card previews ModelItem.Picture, the picture of the item being
                        // edited. The grid's selected row is not used here.
                        __builder4.AddAttribute(282, "ImageSrc", ModelItem.Picture);
                        __builder4.AddAttribute(283, "ImageAlt", (string)Loc.Form["Label_PictureAlt"]);
                        // Bottom placement puts the image at the card's bottom edge, and the card
                        // has no body content.
                        __builder4.AddAttribute(284, "ImagePlacement", Havit.Blazor.Components.Web.Bootstrap.CardImagePlacement.Bottom);
                        __builder4.CloseComponent();
                    }));
                    __builder3.CloseComponent();
                    __builder3.CloseElement();
                    __builder3.CloseElement();
                }));
                __builder2.CloseComponent();
            }));
            // ModalFooter is rendered in the modal's footer, outside the form element built in
            // BodyTemplate.
            __builder.AddAttribute(285, "FooterTemplate", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<ModalFooter>(286);
                __builder2.AddAttribute(287, "Settings", Settings);
                __builder2.AddAttribute(288, "ShouldCall", ShouldCall);
                // HasHelp is fixed to true for this component's footer and does not depend on any
                // setting.
                __builder2.AddAttribute(289, "HasHelp", true);
                __builder2.CloseComponent();
            }));
            // Modal is the add/edit dialog that OpenModal and the row option buttons work with.
            __builder.AddComponentReferenceCapture(290, (__value) => { Modal = (Havit.Blazor.Components.Web.Bootstrap.HxModal)__value; });
            __builder.CloseComponent();
            __builder.AddMarkupContent(291, "\n\n");
            // This second modal previews the selected row's picture at full size.
            __builder.OpenComponent<HxModal>(292);
            // The preview title and picture both read from ViewItem, the row currently selected in
            // the grid.
            __builder.AddAttribute(293, "Title", (string)Loc.Modal["GlassFittingPreview_Title", ViewItem.Selector("Name", Loc)]);
            // ExtraLargeDown makes the preview fullscreen below the xl breakpoint, and Size Small
            // applies at wider screens.
            __builder.AddAttribute(294, "Fullscreen", new System.Nullable<Havit.Blazor.Components.Web.Bootstrap.ModalFullscreen>(Havit.Blazor.Components.Web.Bootstrap.ModalFullscreen.ExtraLargeDown));
            __builder.AddAttribute(295, "Size", new System.Nullable<Havit.Blazor.Components.Web.Bootstrap.ModalSize>(Havit.Blazor.Components.Web.Bootstrap.ModalSize.Small));
            // Closing the preview modal clears ViewItem, which also resets SelectedDataItem on the
            // grid.
            __builder.AddAttribute(296, "OnClosed", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, (System.Action)(() => ViewItem = null)));
            __builder.AddAttribute(297, "BodyTemplate", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<HxCard>(298);
                // The image comes from ViewItem through Selector, the same path the grid's
                // thumbnail column uses.
                __builder2.AddAttribute(299, "ImageSrc", ViewItem.Selector("Picture", Loc));
                __builder2.AddAttribute(300, "ImageAlt", (string)Loc.Form["Label_PictureAlt"]);
                __builder2.AddAttribute(301, "ImagePlacement", Havit.Blazor.Components.Web.Bootstrap.CardImagePlacement.Bottom);
                __builder2.CloseComponent();
            }));
            // ModalPreview is the handle used to show this preview modal. The markup itself only
            // closes it, through OnClosed.
            __builder.AddComponentReferenceCapture(302, (__value) => { ModalPreview = (Havit.Blazor.Components.Web.Bootstrap.HxModal)__value; });
            __builder.CloseComponent();
            __builder.AddMarkupContent(303, "\n\n");
            // The confirmation dialog receives the same ViewItem as the preview, and
            // GridDialogType decides which action it confirms.
            __builder.OpenComponent<GridDialog<GlassFittingView>>(304);
            // The dialog reads the current ViewItem on every render. Which row it confirms for
            // depends on what ViewItem holds at the moment it is shown.
            __builder.AddAttribute(305, "Item", ViewItem);
            // GridDialogType is read at render time, so it must hold the intended action before
            // the dialog is shown.
            __builder.AddAttribute(306, "Type", GridDialogType);
            __builder.AddAttribute(307, "Settings", Settings);
            // GridDialog is the handle that inherited code uses to open the confirmation dialog.
            __builder.AddComponentReferenceCapture(308, (__value) => { GridDialog = (TelriRo.Web.Shared.DialogTemplates.GridDialog<TelriRo.Core.Models.Views.GlassFittingView>)__value; });
            __builder.CloseComponent();
            __builder.AddMarkupContent(309, "\n\n");
            // PrintDialog takes no parameters here. All interaction with it goes through the
            // PrintDialog reference captured on the next line.
            __builder.OpenComponent<PrintDialog>(310);
            __builder.AddComponentReferenceCapture(311, (__value) => { PrintDialog = (TelriRo.Web.Shared.DialogTemplates.PrintDialog)__value; });
            __builder.CloseComponent();
        }
    }
}
