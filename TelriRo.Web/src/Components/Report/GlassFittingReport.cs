/*
 * Builds the render tree for a report page of GlassFittingReportView rows: a GridHeader toolbar,
 * an HxGrid with ten sortable columns, a GridFooter showing TotalReport, and a PrintDialog.
 * Paging, search query, grid state and settings are members the class uses without declaring, so
 * they come from GridComponent, and the header and grid both read and update them. The header's
 * callbacks change Query and ItemsPerPage. ItemsPerPage also sets the grid's PageSize, and the
 * grid fetches rows through ViewDataProvider. Rendering captures references to the header, grid
 * and dialog into the fields GridHeader, Grid and PrintDialog so the base class can reach those
 * child components later.
 */
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.CompilerServices;
using Microsoft.AspNetCore.Components.Rendering;
using TelriRo.Core.Models.Virtual;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Shared.DialogTemplates;
using TelriRo.Web.Shared.GridTemplates;
using TelriRo.Web.Support.Components.Base;

namespace TelriRo.Web.Components.Report
{
    /// <summary>
    /// Declares only the render tree; the data provider, callbacks, print logic and state fields it
    /// binds to all come through GridComponent, with Core.Models.Virtual.Report as its second type
    /// argument.
    /// </summary>
    public class GlassFittingReport : GridComponent<GlassFittingReportView, Core.Models.Virtual.Report> 
    {
        /// <summary>
        /// Every sequence number passed to the builder is a fixed literal, and Blazor diffs renders
        /// by matching these numbers. Any element or attribute you add needs its own constant
        /// number that is not already used in this method.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder) {
            {
                // The header sits first in the output and gets the same Settings object as the
                // grid and the empty-data template, so all three read one configuration.
                __builder.OpenComponent<GridHeader>(0);
                __builder.AddAttribute(1, "Settings", RuntimeHelpers.TypeCheck(Settings));
                __builder.AddAttribute(2, "ShouldCall", RuntimeHelpers.TypeCheck(ShouldCall));
                // The search is passed around as a (string, string) tuple. OnQueryChanged receives
                // both parts, but only Item1 reaches GridEmpty further down. Because the callback
                // is created with this as receiver, the component re-renders after the handler
                // runs.
                __builder.AddAttribute(3, "Query", RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<(string, string)>((object) this, OnQueryChanged)));
                __builder.AddAttribute(4, "ItemsPerPage", RuntimeHelpers.TypeCheck(ItemsPerPage));
                // When the user picks a page size, OnItemsPerPageChanged updates ItemsPerPage. The
                // next render then passes that value to the grid's PageSize, so the header and
                // grid stay in step only through this component re-rendering.
                __builder.AddAttribute(5, "ItemsPerPageChanged", RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<int>((object) this, OnItemsPerPageChanged)));
                // The lambda awaits PrintPdf, so the callback's task does not finish until the
                // print routine has completed.
                __builder.AddAttribute(6, "PrintClicked", RuntimeHelpers.TypeCheck(EventCallback.Factory.Create((object)this, async () => {
               await PrintPdf();
            })));
                // The reference is assigned after the header component is created, so the
                // GridHeader field is still null during the first BuildRenderTree pass. Code that
                // runs before the first render completes must not use it.
                __builder.AddComponentReferenceCapture(7, (__value) => { 
                    GridHeader = (GridHeader)__value; 
                    ;
                }
             );
                __builder.CloseComponent();
            }
            // Whitespace-only markup between components; it affects layout only.
            __builder.AddMarkupContent(8, "\n\n");
            {
                __builder.OpenComponent<HxGrid<GlassFittingReportView>>(9);
                // Rows are pulled on demand through ViewDataProvider, which gets the grid's paging
                // and sorting request. This component never holds the row list itself.
                __builder.AddAttribute(10, "DataProvider", new GridDataProviderDelegate<GlassFittingReportView>(ViewDataProvider));
                // HxGrid takes a nullable page size, hence the cast. For example, ItemsPerPage 25
                // shows 25 rows per page.
                __builder.AddAttribute(11, "PageSize", RuntimeHelpers.TypeCheck((int?)ItemsPerPage));
                __builder.AddAttribute(12, "CurrentUserState", RuntimeHelpers.TypeCheck(GridState));
                // GridState goes in and OnGridStateChanged comes back, a two-way binding. The
                // grid's user state, such as the current page and sort, lives in this component
                // and survives re-renders.
                __builder.AddAttribute(13, "CurrentUserStateChanged", RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<GridUserState>((object) this, OnGridStateChanged)));
                // With row selection off, rows cannot be selected.
                __builder.AddAttribute(14, "SelectionEnabled", RuntimeHelpers.TypeCheck<bool>(false));
                // Columns appear in the order they are opened here. Each column repeats one name
                // in four places: Id, SortString, the key passed to Extensions.Selector, and the
                // Property given to GridItem. Renaming a column means changing all four together.
                __builder.AddAttribute(15, "Columns", (RenderFragment) ((__builder2) => {
                    __builder2.OpenComponent<HxGridColumn<GlassFittingReportView>>(16);
                    __builder2.AddAttribute(17, "Id", RuntimeHelpers.TypeCheck("Id"));
                    __builder2.AddAttribute(18, "HeaderText", RuntimeHelpers.TypeCheck((string) Loc.Grid["Header_Id"]));
                    __builder2.AddAttribute(19, "SortString", RuntimeHelpers.TypeCheck("Id"));
                    // Sorting goes through one shared helper. It gets the row, the column name and
                    // Loc, and the comparable value it returns sets the order of this column.
                    __builder2.AddAttribute(20, "SortKeySelector", RuntimeHelpers.TypeCheck((System.Linq.Expressions.Expression<System.Func<GlassFittingReportView, System.IComparable>>) (i => Extensions.Selector(i, "Id", Loc))));
                    // Together with the Date column's !Settings.Grid.SortById, exactly one of Id
                    // and Date is the default sort. SortById true sorts by Id at first; false
                    // sorts by Date.
                    __builder2.AddAttribute(21, "IsDefaultSortColumn", RuntimeHelpers.TypeCheck<bool>(Settings.Grid.SortById));
                    // Only the Id column is shown or hidden by a setting, Settings.Grid.Id.
                    // Default sorting is set separately, so SortById true with Id false gives a
                    // default sort on a column that is not displayed.
                    __builder2.AddAttribute(22, "Visible", RuntimeHelpers.TypeCheck<bool>(Settings.Grid.Id));
                    // Each cell is a GridItem given the whole row and a property name as a string.
                    // A name that does not match what GridItem can read will not be caught when
                    // the code is built.
                    __builder2.AddAttribute(23, "ItemTemplate", (RenderFragment<GlassFittingReportView>) ((i) => (__builder3) => {
                        __builder3.OpenComponent<GridItem<GlassFittingReportView>>(24);
                        __builder3.AddAttribute(25, "Item", RuntimeHelpers.TypeCheck(i));
                        __builder3.AddAttribute(26, "Property", RuntimeHelpers.TypeCheck("Id"));
                        __builder3.CloseComponent();
                    }
                ));
                    __builder2.CloseComponent();
                    // Only whitespace between column components; it changes no grid behaviour.
                    __builder2.AddMarkupContent(27, "\n        ");
                    __builder2.OpenComponent<HxGridColumn<GlassFittingReportView>>(28);
                    __builder2.AddAttribute(29, "Id", RuntimeHelpers.TypeCheck("Date"));
                    __builder2.AddAttribute(30, "HeaderText", RuntimeHelpers.TypeCheck((string) Loc.Grid["Header_Date"]));
                    __builder2.AddAttribute(31, "SortString", RuntimeHelpers.TypeCheck("Date"));
                    __builder2.AddAttribute(32, "SortKeySelector", RuntimeHelpers.TypeCheck((System.Linq.Expressions.Expression<System.Func<GlassFittingReportView, System.IComparable>>) (i => Extensions.Selector(i, "Date", Loc))));
                    // This is the inverse of the Id column's flag, so changing one condition
                    // without the other can leave no default sort column or two of them.
                    __builder2.AddAttribute(33, "IsDefaultSortColumn", RuntimeHelpers.TypeCheck<bool>(!Settings.Grid.SortById));
                    __builder2.AddAttribute(34, "ItemTemplate", (RenderFragment<GlassFittingReportView>) ((i) => (__builder3) => {
                        __builder3.OpenComponent<GridItem<GlassFittingReportView>>(35);
                        __builder3.AddAttribute(36, "Item", RuntimeHelpers.TypeCheck(i));
                        __builder3.AddAttribute(37, "Property", RuntimeHelpers.TypeCheck("Date"));
                        __builder3.CloseComponent();
                    }
                ));
                    __builder2.CloseComponent();
                    __builder2.AddMarkupContent(38, "\n        ");
                    // Customer, and every column after it, sets no Visible attribute, so no
                    // setting in this method hides them.
                    __builder2.OpenComponent<HxGridColumn<GlassFittingReportView>>(39);
                    __builder2.AddAttribute(40, "Id", RuntimeHelpers.TypeCheck("Customer"));
                    __builder2.AddAttribute(41, "HeaderText", RuntimeHelpers.TypeCheck((string) Loc.Grid["Header_Customer"]));
                    __builder2.AddAttribute(42, "SortString", RuntimeHelpers.TypeCheck("Customer"));
                    __builder2.AddAttribute(43, "SortKeySelector", RuntimeHelpers.TypeCheck((System.Linq.Expressions.Expression<System.Func<GlassFittingReportView, System.IComparable>>) (i => Extensions.Selector(i, "Customer", Loc))));
                    __builder2.AddAttribute(44, "ItemTemplate", (RenderFragment<GlassFittingReportView>) ((i) => (__builder3) => {
                        __builder3.OpenComponent<GridItem<GlassFittingReportView>>(45);
                        __builder3.AddAttribute(46, "Item", RuntimeHelpers.TypeCheck(i));
                        __builder3.AddAttribute(47, "Property", RuntimeHelpers.TypeCheck("Customer"));
                        __builder3.CloseComponent();
                    }
                ));
                    __builder2.CloseComponent();
                    __builder2.AddMarkupContent(48, "\n        ");
                    __builder2.OpenComponent<HxGridColumn<GlassFittingReportView>>(49);
                    __builder2.AddAttribute(50, "Id", RuntimeHelpers.TypeCheck("Key"));
                    __builder2.AddAttribute(51, "HeaderText", RuntimeHelpers.TypeCheck((string) Loc.Grid["Header_Key"]));
                    __builder2.AddAttribute(52, "SortString", RuntimeHelpers.TypeCheck("Key"));
                    __builder2.AddAttribute(53, "SortKeySelector", RuntimeHelpers.TypeCheck((System.Linq.Expressions.Expression<System.Func<GlassFittingReportView, System.IComparable>>) (i => Extensions.Selector(i, "Key", Loc))));
                    __builder2.AddAttribute(54, "ItemTemplate", (RenderFragment<GlassFittingReportView>) ((i) => (__builder3) => {
                        __builder3.OpenComponent<GridItem<GlassFittingReportView>>(55);
                        __builder3.AddAttribute(56, "Item", RuntimeHelpers.TypeCheck(i));
                        __builder3.AddAttribute(57, "Property", RuntimeHelpers.TypeCheck("Key"));
                        __builder3.CloseComponent();
                    }
                ));
                    __builder2.CloseComponent();
                    __builder2.AddMarkupContent(58, "\n        ");
                    __builder2.OpenComponent<HxGridColumn<GlassFittingReportView>>(59);
                    __builder2.AddAttribute(60, "Id", RuntimeHelpers.TypeCheck("Name"));
                    __builder2.AddAttribute(61, "HeaderText", RuntimeHelpers.TypeCheck((string) Loc.Grid["Header_Name"]));
                    __builder2.AddAttribute(62, "SortString", RuntimeHelpers.TypeCheck("Name"));
                    __builder2.AddAttribute(63, "SortKeySelector", RuntimeHelpers.TypeCheck((System.Linq.Expressions.Expression<System.Func<GlassFittingReportView, System.IComparable>>) (i => Extensions.Selector(i, "Name", Loc))));
                    __builder2.AddAttribute(64, "ItemTemplate", (RenderFragment<GlassFittingReportView>) ((i) => (__builder3) => {
                        __builder3.OpenComponent<GridItem<GlassFittingReportView>>(65);
                        __builder3.AddAttribute(66, "Item", RuntimeHelpers.TypeCheck(i));
                        __builder3.AddAttribute(67, "Property", RuntimeHelpers.TypeCheck("Name"));
                        __builder3.CloseComponent();
                    }
                ));
                    __builder2.CloseComponent();
                    __builder2.AddMarkupContent(68, "\n        ");
                    __builder2.OpenComponent<HxGridColumn<GlassFittingReportView>>(69);
                    __builder2.AddAttribute(70, "Id", RuntimeHelpers.TypeCheck("Brand"));
                    __builder2.AddAttribute(71, "HeaderText", RuntimeHelpers.TypeCheck((string) Loc.Grid["Header_Brand"]));
                    __builder2.AddAttribute(72, "SortString", RuntimeHelpers.TypeCheck("Brand"));
                    __builder2.AddAttribute(73, "SortKeySelector", RuntimeHelpers.TypeCheck((System.Linq.Expressions.Expression<System.Func<GlassFittingReportView, System.IComparable>>) (i => Extensions.Selector(i, "Brand", Loc))));
                    __builder2.AddAttribute(74, "ItemTemplate", (RenderFragment<GlassFittingReportView>) ((i) => (__builder3) => {
                        __builder3.OpenComponent<GridItem<GlassFittingReportView>>(75);
                        __builder3.AddAttribute(76, "Item", RuntimeHelpers.TypeCheck(i));
                        __builder3.AddAttribute(77, "Property", RuntimeHelpers.TypeCheck("Brand"));
                        __builder3.CloseComponent();
                    }
                ));
                    __builder2.CloseComponent();
                    __builder2.AddMarkupContent(78, "\n        ");
                    __builder2.OpenComponent<HxGridColumn<GlassFittingReportView>>(79);
                    __builder2.AddAttribute(80, "Id", RuntimeHelpers.TypeCheck("PriceType"));
                    __builder2.AddAttribute(81, "HeaderText", RuntimeHelpers.TypeCheck((string) Loc.Grid["Header_PriceType"]));
                    __builder2.AddAttribute(82, "SortString", RuntimeHelpers.TypeCheck("PriceType"));
                    __builder2.AddAttribute(83, "SortKeySelector", RuntimeHelpers.TypeCheck((System.Linq.Expressions.Expression<System.Func<GlassFittingReportView, System.IComparable>>) (i => Extensions.Selector(i, "PriceType", Loc))));
                    __builder2.AddAttribute(84, "ItemTemplate", (RenderFragment<GlassFittingReportView>) ((i) => (__builder3) => {
                        __builder3.OpenComponent<GridItem<GlassFittingReportView>>(85);
                        __builder3.AddAttribute(86, "Item", RuntimeHelpers.TypeCheck(i));
                        __builder3.AddAttribute(87, "Property", RuntimeHelpers.TypeCheck("PriceType"));
                        __builder3.CloseComponent();
                    }
                ));
                    __builder2.CloseComponent();
                    __builder2.AddMarkupContent(88, "\n        ");
                    // Price, Quantity and Total are sorted through the same Selector call as the
                    // text columns. Their order therefore depends on whatever comparable value
                    // that helper returns for these names, not on this method.
                    __builder2.OpenComponent<HxGridColumn<GlassFittingReportView>>(89);
                    __builder2.AddAttribute(90, "Id", RuntimeHelpers.TypeCheck("Price"));
                    __builder2.AddAttribute(91, "HeaderText", RuntimeHelpers.TypeCheck((string) Loc.Grid["Header_Price"]));
                    __builder2.AddAttribute(92, "SortString", RuntimeHelpers.TypeCheck("Price"));
                    __builder2.AddAttribute(93, "SortKeySelector", RuntimeHelpers.TypeCheck((System.Linq.Expressions.Expression<System.Func<GlassFittingReportView, System.IComparable>>) (i => Extensions.Selector(i, "Price", Loc))));
                    __builder2.AddAttribute(94, "ItemTemplate", (RenderFragment<GlassFittingReportView>) ((i) => (__builder3) => {
                        __builder3.OpenComponent<GridItem<GlassFittingReportView>>(95);
                        __builder3.AddAttribute(96, "Item", RuntimeHelpers.TypeCheck(i));
                        __builder3.AddAttribute(97, "Property", RuntimeHelpers.TypeCheck("Price"));
                        __builder3.CloseComponent();
                    }
                ));
                    __builder2.CloseComponent();
                    __builder2.AddMarkupContent(98, "\n        ");
                    __builder2.OpenComponent<HxGridColumn<GlassFittingReportView>>(99);
                    __builder2.AddAttribute(100, "Id", RuntimeHelpers.TypeCheck("Quantity"));
                    __builder2.AddAttribute(101, "HeaderText", RuntimeHelpers.TypeCheck((string) Loc.Grid["Header_Quantity"]));
                    __builder2.AddAttribute(102, "SortString", RuntimeHelpers.TypeCheck("Quantity"));
                    __builder2.AddAttribute(103, "SortKeySelector", RuntimeHelpers.TypeCheck((System.Linq.Expressions.Expression<System.Func<GlassFittingReportView, System.IComparable>>) (i => Extensions.Selector(i, "Quantity", Loc))));
                    __builder2.AddAttribute(104, "ItemTemplate", (RenderFragment<GlassFittingReportView>) ((i) => (__builder3) => {
                        __builder3.OpenComponent<GridItem<GlassFittingReportView>>(105);
                        __builder3.AddAttribute(106, "Item", RuntimeHelpers.TypeCheck(i));
                        __builder3.AddAttribute(107, "Property", RuntimeHelpers.TypeCheck("Quantity"));
                        __builder3.CloseComponent();
                    }
                ));
                    __builder2.CloseComponent();
                    __builder2.AddMarkupContent(108, "\n        ");
                    // Total is the last column. Its cells show a value per row, while the
                    // report-wide total is passed separately to GridFooter below.
                    __builder2.OpenComponent<HxGridColumn<GlassFittingReportView>>(109);
                    __builder2.AddAttribute(110, "Id", RuntimeHelpers.TypeCheck("Total"));
                    __builder2.AddAttribute(111, "HeaderText", RuntimeHelpers.TypeCheck((string) Loc.Grid["Header_Total"]));
                    __builder2.AddAttribute(112, "SortString", RuntimeHelpers.TypeCheck("Total"));
                    __builder2.AddAttribute(113, "SortKeySelector", RuntimeHelpers.TypeCheck((System.Linq.Expressions.Expression<System.Func<GlassFittingReportView, System.IComparable>>) (i => Extensions.Selector(i, "Total", Loc))));
                    __builder2.AddAttribute(114, "ItemTemplate", (RenderFragment<GlassFittingReportView>) ((i) => (__builder3) => {
                        __builder3.OpenComponent<GridItem<GlassFittingReportView>>(115);
                        __builder3.AddAttribute(116, "Item", RuntimeHelpers.TypeCheck(i));
                        __builder3.AddAttribute(117, "Property", RuntimeHelpers.TypeCheck("Total"));
                        __builder3.CloseComponent();
                    }
                ));
                    __builder2.CloseComponent();
                }));
                // Shown instead of rows when the data provider returns none. It gets the settings
                // and the first part of the query tuple, so it can depend on the current search
                // text.
                __builder.AddAttribute(118, "EmptyDataTemplate", (RenderFragment) ((__builder2) => {
                    __builder2.OpenComponent<GridEmpty>(119);
                    __builder2.AddAttribute(120, "Settings", RuntimeHelpers.TypeCheck(Settings));
                    // Only Item1 of the query is forwarded. The second tuple element has no effect
                    // on the empty-data view.
                    __builder2.AddAttribute(121, "SearchQuery", RuntimeHelpers.TypeCheck(Query.Item1));
                    __builder2.CloseComponent();
                }
            ));
                // Fills the Grid field once the HxGrid instance exists. Before the first render
                // completes, Grid is null, and anything in the base class that works on the grid
                // depends on this capture.
                __builder.AddComponentReferenceCapture(122, (__value) => { 
                    Grid = (HxGrid<GlassFittingReportView>)__value; 
                    ;
                }
             );
                __builder.CloseComponent();
            }
            __builder.AddMarkupContent(123, "\n\n");
            // The footer renders below the grid and is given TotalReport, which this method only
            // reads. The footer shows whatever total value was last assigned.
            __builder.OpenComponent<GridFooter>(124);
            __builder.AddAttribute(125, "Total", RuntimeHelpers.TypeCheck(TotalReport));
            __builder.CloseComponent();
            __builder.AddMarkupContent(126, "\n\n");
            // The dialog is placed in the tree with no parameters, so it gets no data through
            // rendering. It exists so that the captured reference can be used from code.
            __builder.OpenComponent<PrintDialog>(127);
            // The PrintDialog field points to this instance only after rendering. A PrintClicked
            // call that reaches PrintPdf before then would find the field still null.
            __builder.AddComponentReferenceCapture(128, (__value) => { 
                PrintDialog = (PrintDialog)__value; 
                ;
            }
         );
            __builder.CloseComponent();
        }
    }
}
