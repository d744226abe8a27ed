/*
 * Shows an editable price list for frosted glass types: a GridHeader for search, page size and
 * adding, above an HxGrid with Id, Name, Price and Options columns. Rows come from the inherited
 * ModelDataProvider. ItemsPerPage, Query and GridState are shared between the header and the grid,
 * so changes made in the header reach the grid. Selecting a row stores it in ModelItem, which
 * turns that row's Price cell into a number input bound to the item. The Options cell's save
 * button then passes the edited item to SavePriceItem.
 */
using Havit.Blazor.Components.Web.Bootstrap;
using TelriRo.Core.Models;
using TelriRo.Core.Support.Extensions;
using TelriRo.Core.Support.Enums;
using TelriRo.Web.Support.Components.Base;

namespace TelriRo.Web.Components.Price
{
    public class FrostedGlassPrices : GridComponent<FrostedGlass, FrostedGlass>
    {
        /// <summary>
        /// The markup for the component.
        /// </summary>
        /// <param name="__builder"></param>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<TelriRo.Web.Shared.GridTemplates.GridHeader>(0);
            __builder.AddAttribute(1, "Settings", Settings);
            __builder.AddAttribute(2, "ShouldCall", ShouldCall);
            // The header reports a pair of strings. The first one is also shown by the empty-data
            // template as the search text.
            __builder.AddAttribute(3, "Query", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.ValueTuple<string, string>>(this, new System.Func<System.ValueTuple<string, string>, System.Threading.Tasks.Task>(OnQueryChanged)));
            __builder.AddAttribute(4, "ItemsPerPage", ItemsPerPage);
            // The same ItemsPerPage value is passed to the grid as PageSize, so a page size chosen
            // here changes how many rows the grid shows.
            __builder.AddAttribute(5, "ItemsPerPageChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, new System.Action<int>(OnItemsPerPageChanged)));
            // The Add button opens the inherited modal in Add mode, and the lambda awaits it.
            __builder.AddAttribute(6, "AddClicked", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, async () => await OpenModal(ModalType.Add)));
            // The header instance is stored in the inherited GridHeader member for code outside
            // this render method.
            __builder.AddComponentReferenceCapture(7, __value => { GridHeader = (TelriRo.Web.Shared.GridTemplates.GridHeader)__value; });
            __builder.CloseComponent();
            __builder.AddMarkupContent(8, "\n");
            __builder.OpenComponent<HxGrid<FrostedGlass>>(9);
            // Selection is two-way: the grid highlights ModelItem, and a click goes through
            // OnSelectedDataItemChanged, which sets ModelItem again.
            __builder.AddAttribute(10, "SelectedDataItem", ModelItem);
            __builder.AddAttribute(11, "SelectedDataItemChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<FrostedGlass>(this, new System.Action<FrostedGlass>(OnSelectedDataItemChanged)));
            __builder.AddAttribute(12, "DataProvider", new Havit.Blazor.Components.Web.Bootstrap.GridDataProviderDelegate<FrostedGlass>(ModelDataProvider));
            __builder.AddAttribute(13, "PageSize", ItemsPerPage);
            __builder.AddAttribute(14, "CurrentUserState", GridState);
            // Sorting and paging changes from the grid are handed to the inherited
            // OnGridStateChanged, with GridState feeding them back on the next render.
            __builder.AddAttribute(15, "CurrentUserStateChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Havit.Blazor.Components.Web.Bootstrap.GridUserState>(this, new System.Action<Havit.Blazor.Components.Web.Bootstrap.GridUserState>(OnGridStateChanged)));
            __builder.AddAttribute(16, "Columns", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<HxGridColumn<FrostedGlass>>(17);
                __builder2.AddAttribute(18, "Id", "Id");
                __builder2.AddAttribute(19, "HeaderText", (string)Loc.Grid["Header_Id"]);
                // The cell text comes from Selector with Loc, but sorting uses the raw Id below.
                __builder2.AddAttribute(20, "ItemTextSelector", (System.Func<FrostedGlass, string>)((i) => i.Selector("Id", Loc)));
                // Sorting uses the raw Id, so 10 comes after 9 rather than after 1.
                __builder2.AddAttribute(21, "SortKeySelector", (System.Linq.Expressions.Expression<System.Func<FrostedGlass, System.IComparable>>)((i) => i.Id));
                __builder2.AddAttribute(22, "SortString", "Id");
                // Exactly one of the Id and Name columns is the default sort. When SortById is
                // true, Id is the default; when it is false, the Name column at the matching line
                // is.
                __builder2.AddAttribute(23, "IsDefaultSortColumn", Settings.Grid.SortById);
                __builder2.AddAttribute(24, "Visible", Settings.Grid.Id);
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(25, "\n        ");
                __builder2.OpenComponent<HxGridColumn<FrostedGlass>>(26);
                __builder2.AddAttribute(27, "Id", "Name");
                __builder2.AddAttribute(28, "HeaderText", (string)Loc.Grid["Header_FrostedType"]);
                __builder2.AddAttribute(29, "SortString", "Name");
                // Name sorts by the localized text that Selector returns for "Name".
                __builder2.AddAttribute(30, "SortKeySelector", (System.Linq.Expressions.Expression<System.Func<FrostedGlass, System.IComparable>>)((i) => i.Selector("Name", Loc)));
                __builder2.AddAttribute(31, "IsDefaultSortColumn", !Settings.Grid.SortById);
                __builder2.AddAttribute(32, "ItemTemplate", (Microsoft.AspNetCore.Components.RenderFragment<FrostedGlass>)((i) => (__builder3) => {
                    __builder3.OpenComponent<TelriRo.Web.Shared.GridTemplates.GridItem<FrostedGlass>>(33);
                    __builder3.AddAttribute(34, "Item", i);
                    __builder3.AddAttribute(35, "Property", "Name");
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(36, "\n        ");
                __builder2.OpenComponent<HxGridColumn<FrostedGlass>>(37);
                __builder2.AddAttribute(38, "Id", "Price");
                __builder2.AddAttribute(39, "HeaderText", (string)Loc.Grid["Header_Price"]);
                __builder2.AddAttribute(40, "SortKeySelector", (System.Linq.Expressions.Expression<System.Func<FrostedGlass, System.IComparable>>)((i) => i.Price));
                __builder2.AddAttribute(41, "SortString", "Price");
                __builder2.AddAttribute(42, "ItemTemplate", (Microsoft.AspNetCore.Components.RenderFragment<FrostedGlass>)((i) => (__builder3) => {
                    // Only the row equal to ModelItem gets an input. For example, clicking row A
                    // makes A's price editable, and clicking row B turns A back into plain text.
                    if (ModelItem == i)
                    {
                        __builder3.OpenComponent<HxInputNumber<float?>>(43);
                        __builder3.AddAttribute(44, "Value", i.Price);
                        // Typed values go straight into i.Price on the row object, so the edit
                        // stays on that item until it is saved through the Options column.
                        __builder3.AddAttribute(45, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<float?>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => i.Price = __value, i.Price)));
                        // HxInputNumber uses this expression to find which property it is editing.
                        __builder3.AddAttribute(46, "ValueExpression", (System.Linq.Expressions.Expression<System.Func<float?>>)(() => i.Price));
                        __builder3.CloseComponent();
                    }
                    else
                    {
                        __builder3.OpenElement(47, "div");
                        __builder3.AddContent(48, i.Price);
                        __builder3.CloseElement();
                    }
                }
                ));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(49, "\n        ");
                __builder2.OpenComponent<HxGridColumn<FrostedGlass>>(50);
                __builder2.AddAttribute(51, "Id", "Options");
                __builder2.AddAttribute(52, "HeaderText", (string)Loc.Grid["Header_Options"]);
                // The whole Options column, including the save button, is hidden when
                // Settings.Grid.Options.Visible is false.
                __builder2.AddAttribute(53, "Visible", Settings.Grid.Options.Visible);
                __builder2.AddAttribute(54, "ItemTemplate", (Microsoft.AspNetCore.Components.RenderFragment<FrostedGlass>)((context) => (__builder3) => {
                    __builder3.OpenComponent<TelriRo.Web.Shared.GridTemplates.GridOptions<FrostedGlass>>(55);
                    __builder3.AddAttribute(56, "Item", context);
                    __builder3.AddAttribute(57, "Settings", Settings);
                    __builder3.AddAttribute(58, "ShouldCall", ShouldCall);
                    // The row object is passed as is, so any price typed into it is included when
                    // SavePriceItem runs.
                    __builder3.AddAttribute(59, "SavePriceButtonClicked", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, async () => await SavePriceItem(context)));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
            }
            ));
            __builder.AddAttribute(60, "EmptyDataTemplate", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<TelriRo.Web.Shared.GridTemplates.GridEmpty>(61);
                __builder2.AddAttribute(62, "Settings", Settings);
                // Query.Item1 is the search text the header last reported, which GridEmpty shows
                // with the no-results message.
                __builder2.AddAttribute(63, "SearchQuery", Query.Item1);
                __builder2.CloseComponent();
            }
            ));
            // The grid instance is stored in the inherited Grid member for use outside this render
            // method.
            __builder.AddComponentReferenceCapture(64, __value => { Grid = (Havit.Blazor.Components.Web.Bootstrap.HxGrid<TelriRo.Core.Models.FrostedGlass>)__value; });
            __builder.CloseComponent();
        }

        /// <summary>
        /// Any value the grid reports, including a different row, replaces ModelItem, which moves
        /// the editable price cell to that row on the next render.
        /// </summary>
        private void OnSelectedDataItemChanged(FrostedGlass frostedGlass)
        {
            ModelItem = frostedGlass;
        }
    }
}
