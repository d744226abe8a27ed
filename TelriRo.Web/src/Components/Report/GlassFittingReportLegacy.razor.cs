/*
 * Renders a report as a paged, sortable grid of GlassFittingReportView rows, with a header toolbar
 * above it, a totals footer below it and a print dialog. The header sends search, page-size and
 * print actions into handlers inherited from GridComponent: OnQueryChanged, OnItemsPerPageChanged
 * and PrintPdf. The grid fetches rows through ViewDataProvider and reports sorting and paging
 * changes through OnGridStateChanged. ItemsPerPage feeds both the header and the grid's PageSize,
 * so one value drives both. References to the header, the grid and the dialog are stored in
 * inherited members, which stay null until the first render completes.
 */
using FluentValidation;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System;
using System.Linq.Expressions;
using System.Security.Claims;
using TelriRo.Core.Localization;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Models.Virtual;
using TelriRo.Core.Support.Components.Settings;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Support.Components.Base;
using TelriRo.Web.Shared.GridTemplates;

namespace TelriRo.Web.Components.Report
{
    /// <summary>
    /// The class is not partial, so every member used below (Settings, Loc, GridState, TotalReport,
    /// the handlers and the captured references) must come from GridComponent.
    /// </summary>
    public class GlassFittingReportLegacy : GridComponent<GlassFittingReportView, TelriRo.Core.Models.Virtual.Report>
    {
        /// <summary>
        /// Each sequence number is a fixed literal, and Blazor matches frames between renders by
        /// these numbers. New frames need fresh numbers, and existing numbers must not be reordered
        /// or reused, or the diff will mismatch components and attributes.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            #region GridHeader
            __builder.OpenComponent<GridHeader>(0);
            // The same Settings instance also goes to GridEmpty below, so header and empty-state
            // rendering read one configuration.
            __builder.AddAttribute(1, "Settings", 
      Settings
            );
            __builder.AddAttribute(2, "ShouldCall", 
                          ShouldCall
            );
            // The query arrives as a two-string tuple. Only Item1 is read in this file, as the
            // search text handed to GridEmpty.
            __builder.AddAttribute(3, "Query", 
                     EventCallback.Factory.Create<(string, string)>(this, OnQueryChanged)
            );
            __builder.AddAttribute(4, "ItemsPerPage", 
                             ItemsPerPage
            );
            // The header reports page-size changes here. The new value reaches the grid only after
            // the handler updates ItemsPerPage and this component re-renders.
            __builder.AddAttribute(5, "ItemsPerPageChanged", 
                                      EventCallback.Factory.Create<int>(this, OnItemsPerPageChanged)
            );
            // The lambda awaits PrintPdf, so the callback's task, and the re-render EventCallback
            // triggers afterwards, finishes only when printing work completes.
            __builder.AddAttribute(6, "PrintClicked", 
                               EventCallback.Factory.Create(this, async () => await PrintPdf())
            );
            // The capture runs after the header instance exists. GridHeader is null during the
            // first BuildRenderTree pass and must not be relied on before the first render.
            __builder.AddComponentReferenceCapture(7, (__value) => {
                   GridHeader = (GridHeader)__value;
            }
            );
            __builder.CloseComponent();
            __builder.AddMarkupContent(8, "\n\n");
            #endregion
            #region Grid
            __builder.OpenComponent<HxGrid<GlassFittingReportView>>(9);
            // HxGrid calls this delegate itself whenever it needs a page. The request carries
            // paging and sorting, so this component never loads rows directly.
            __builder.AddAttribute(10, "DataProvider", new GridDataProviderDelegate<GlassFittingReportView>(ViewDataProvider));
            // The value matches the header's ItemsPerPage, so the page size shown in the toolbar
            // matches what the grid requests.
            __builder.AddAttribute(11, "PageSize", 
                                                           ItemsPerPage
            );
            // Together with the next attribute, this is two-way binding. GridState is passed in,
            // and any change the user makes, such as a new page or sort, comes back through
            // OnGridStateChanged.
            __builder.AddAttribute(12, "CurrentUserState", 
                                                                  GridState
            );
            __builder.AddAttribute(13, "CurrentUserStateChanged", 
                                     EventCallback.Factory.Create<GridUserState>(this, OnGridStateChanged)
            );
            __builder.AddAttribute(14, "SelectionEnabled", 
                                                    false
            );
            // Every column follows one pattern, with its name repeated in four places: Id,
            // SortString, the Selector argument and the GridItem Property. Renaming a column means
            // changing all four. A mismatch breaks only the part with the wrong name, such as
            // sorting while the cell still displays.
            __builder.AddAttribute(15, "Columns", (RenderFragment)((__builder2) => {
    __builder2.OpenComponent<HxGridColumn<GlassFittingReportView>>(16);
    __builder2.AddAttribute(17, "Id", "Id");
    // The header text is looked up in the Grid localization resources by a Header_ key, so each
    // new column needs a matching resource entry.
    __builder2.AddAttribute(18, "HeaderText", (string)(Loc.Grid["Header_Id"]));
    __builder2.AddAttribute(19, "SortString", "Id");
    // The sort key is an expression tree wrapping a call to Selector with the column name and Loc.
    // It is handed to the grid as a sort definition and is not invoked here.
    __builder2.AddAttribute(20, "SortKeySelector", (Expression<Func<GlassFittingReportView, IComparable>>)(i => TelriRo.Core.Support.Extensions.Extensions.Selector(i, "Id", Loc)));
    // This flag and the Date column's negated copy make exactly one default sort column. If
    // SortById is true, Id sorts by default; if false, Date does.
    __builder2.AddAttribute(21, "IsDefaultSortColumn",  Settings.Grid.SortById );
    // Only the Id column has a visibility switch; every other column is always rendered.
    __builder2.AddAttribute(22, "Visible", Settings.Grid.Id);
    // The template is invoked once per row. It renders a GridItem with the row and the property
    // name, leaving the cell formatting to GridItem.
    __builder2.AddAttribute(23, "ItemTemplate", (RenderFragment<GlassFittingReportView>)((i) => (__builder3) => {
        __builder3.OpenComponent<GridItem<GlassFittingReportView>>(24);
        __builder3.AddAttribute(25, "Item",i);
        __builder3.AddAttribute(26, "Property", "Id");
        __builder3.CloseComponent();
}));
    __builder2.CloseComponent();
    __builder2.AddMarkupContent(27, "\n        ");
    __builder2.OpenComponent<HxGridColumn<GlassFittingReportView>>(28);
    __builder2.AddAttribute(29, "Id", "Date");
    __builder2.AddAttribute(30, "HeaderText", (string)(Loc.Grid["Header_Date"]));
    __builder2.AddAttribute(31, "SortString", "Date");
    __builder2.AddAttribute(32, "SortKeySelector", (Expression<Func<GlassFittingReportView, IComparable>>)(i => TelriRo.Core.Support.Extensions.Extensions.Selector(i, "Date", Loc)));
    // This is the negation of the Id flag above. Changing one of the two conditions without the
    // other could leave zero or two default sort columns.
    __builder2.AddAttribute(33, "IsDefaultSortColumn", Settings.Grid.SortById == false);
    __builder2.AddAttribute(34, "ItemTemplate", (RenderFragment<GlassFittingReportView>)((i) => (__builder3) => {
        __builder3.OpenComponent<GridItem<GlassFittingReportView>>(35);
        __builder3.AddAttribute(36, "Item",i);
        __builder3.AddAttribute(37, "Property", "Date");
        __builder3.CloseComponent();
}));
    __builder2.CloseComponent();
    __builder2.AddMarkupContent(38, "\n        ");
    __builder2.OpenComponent<HxGridColumn<GlassFittingReportView>>(39);
    __builder2.AddAttribute(40, "Id", "Customer");
    __builder2.AddAttribute(41, "HeaderText", (string)(Loc.Grid["Header_Customer"]));
    __builder2.AddAttribute(42, "SortString", "Customer");
    __builder2.AddAttribute(43, "SortKeySelector", (Expression<Func<GlassFittingReportView, IComparable>>)(i => TelriRo.Core.Support.Extensions.Extensions.Selector(i, "Customer", Loc)));
    // Customer and the columns after it set no IsDefaultSortColumn or Visible. They keep
    // HxGridColumn's defaults for both.
    __builder2.AddAttribute(44, "ItemTemplate", (RenderFragment<GlassFittingReportView>)((i) => (__builder3) => {
        __builder3.OpenComponent<GridItem<GlassFittingReportView>>(45);
        __builder3.AddAttribute(46, "Item",i);
        __builder3.AddAttribute(47, "Property", "Customer");
        __builder3.CloseComponent();
}));
    __builder2.CloseComponent();
    __builder2.AddMarkupContent(48, "\n        ");
    __builder2.OpenComponent<HxGridColumn<GlassFittingReportView>>(49);
    __builder2.AddAttribute(50, "Id", "Key");
    __builder2.AddAttribute(51, "HeaderText", (string)(Loc.Grid["Header_Key"]));
    __builder2.AddAttribute(52, "SortString", "Key");
    __builder2.AddAttribute(53, "SortKeySelector", (Expression<Func<GlassFittingReportView, IComparable>>)(i => TelriRo.Core.Support.Extensions.Extensions.Selector(i, "Key", Loc)));
    __builder2.AddAttribute(54, "ItemTemplate", (RenderFragment<GlassFittingReportView>)((i) => (__builder3) => {
        __builder3.OpenComponent<GridItem<GlassFittingReportView>>(55);
        __builder3.AddAttribute(56, "Item",i);
        __builder3.AddAttribute(57, "Property", "Key");
        __builder3.CloseComponent();
}));
    __builder2.CloseComponent();
    __builder2.AddMarkupContent(58, "\n        ");
    __builder2.OpenComponent<HxGridColumn<GlassFittingReportView>>(59);
    __builder2.AddAttribute(60, "Id", "Name");
    __builder2.AddAttribute(61, "HeaderText", (string)(Loc.Grid["Header_Name"]));
    __builder2.AddAttribute(62, "SortString", "Name");
    __builder2.AddAttribute(63, "SortKeySelector", (Expression<Func<GlassFittingReportView, IComparable>>)(i => TelriRo.Core.Support.Extensions.Extensions.Selector(i, "Name", Loc)));
    __builder2.AddAttribute(64, "ItemTemplate", (RenderFragment<GlassFittingReportView>)((i) => (__builder3) => {
        __builder3.OpenComponent<GridItem<GlassFittingReportView>>(65);
        __builder3.AddAttribute(66, "Item",i);
        __builder3.AddAttribute(67, "Property", "Name");
        __builder3.CloseComponent();
}));
    __builder2.CloseComponent();
    __builder2.AddMarkupContent(68, "\n        ");
    __builder2.OpenComponent<HxGridColumn<GlassFittingReportView>>(69);
    __builder2.AddAttribute(70, "Id", "Brand");
    __builder2.AddAttribute(71, "HeaderText", (string)(Loc.Grid["Header_Brand"]));
    __builder2.AddAttribute(72, "SortString", "Brand");
    __builder2.AddAttribute(73, "SortKeySelector", (Expression<Func<GlassFittingReportView, IComparable>>)(i => TelriRo.Core.Support.Extensions.Extensions.Selector(i, "Brand", Loc)));
    __builder2.AddAttribute(74, "ItemTemplate", (RenderFragment<GlassFittingReportView>)((i) => (__builder3) => {
        __builder3.OpenComponent<GridItem<GlassFittingReportView>>(75);
        __builder3.AddAttribute(76, "Item",i);
        __builder3.AddAttribute(77, "Property", "Brand");
        __builder3.CloseComponent();
}));
    __builder2.CloseComponent();
    __builder2.AddMarkupContent(78, "\n        ");
    __builder2.OpenComponent<HxGridColumn<GlassFittingReportView>>(79);
    __builder2.AddAttribute(80, "Id", "PriceType");
    __builder2.AddAttribute(81, "HeaderText", (string)(Loc.Grid["Header_PriceType"]));
    __builder2.AddAttribute(82, "SortString", "PriceType");
    __builder2.AddAttribute(83, "SortKeySelector", (Expression<Func<GlassFittingReportView, IComparable>>)(i => TelriRo.Core.Support.Extensions.Extensions.Selector(i, "PriceType", Loc)));
    __builder2.AddAttribute(84, "ItemTemplate", (RenderFragment<GlassFittingReportView>)((i) => (__builder3) => {
        __builder3.OpenComponent<GridItem<GlassFittingReportView>>(85);
        __builder3.AddAttribute(86, "Item",i);
        __builder3.AddAttribute(87, "Property", "PriceType");
        __builder3.CloseComponent();
}));
    __builder2.CloseComponent();
    __builder2.AddMarkupContent(88, "\n        ");
    __builder2.OpenComponent<HxGridColumn<GlassFittingReportView>>(89);
    __builder2.AddAttribute(90, "Id", "Price");
    __builder2.AddAttribute(91, "HeaderText", (string)(Loc.Grid["Header_Price"]));
    __builder2.AddAttribute(92, "SortString", "Price");
    __builder2.AddAttribute(93, "SortKeySelector", (Expression<Func<GlassFittingReportView, IComparable>>)(i => TelriRo.Core.Support.Extensions.Extensions.Selector(i, "Price", Loc)));
    __builder2.AddAttribute(94, "ItemTemplate", (RenderFragment<GlassFittingReportView>)((i) => (__builder3) => {
        __builder3.OpenComponent<GridItem<GlassFittingReportView>>(95);
        __builder3.AddAttribute(96, "Item",i);
        __builder3.AddAttribute(97, "Property", "Price");
        __builder3.CloseComponent();
}));
    __builder2.CloseComponent();
    __builder2.AddMarkupContent(98, "\n        ");
    __builder2.OpenComponent<HxGridColumn<GlassFittingReportView>>(99);
    __builder2.AddAttribute(100, "Id", "Quantity");
    __builder2.AddAttribute(101, "HeaderText", (string)(Loc.Grid["Header_Quantity"]));
    __builder2.AddAttribute(102, "SortString", "Quantity");
    __builder2.AddAttribute(103, "SortKeySelector", (Expression<Func<GlassFittingReportView, IComparable>>)(i => TelriRo.Core.Support.Extensions.Extensions.Selector(i, "Quantity", Loc)));
    __builder2.AddAttribute(104, "ItemTemplate", (RenderFragment<GlassFittingReportView>)((i) => (__builder3) => {
        __builder3.OpenComponent<GridItem<GlassFittingReportView>>(105);
        __builder3.AddAttribute(106, "Item",i);
        __builder3.AddAttribute(107, "Property", "Quantity");
        __builder3.CloseComponent();
}));
    __builder2.CloseComponent();
    __builder2.AddMarkupContent(108, "\n        ");
    __builder2.OpenComponent<HxGridColumn<GlassFittingReportView>>(109);
    __builder2.AddAttribute(110, "Id", "Total");
    __builder2.AddAttribute(111, "HeaderText", (string)(Loc.Grid["Header_Total"]));
    __builder2.AddAttribute(112, "SortString", "Total");
    __builder2.AddAttribute(113, "SortKeySelector", (Expression<Func<GlassFittingReportView, IComparable>>)(i => TelriRo.Core.Support.Extensions.Extensions.Selector(i, "Total", Loc)));
    __builder2.AddAttribute(114, "ItemTemplate", (RenderFragment<GlassFittingReportView>)((i) => (__builder3) => {
        __builder3.OpenComponent<GridItem<GlassFittingReportView>>(115);
        __builder3.AddAttribute(116, "Item",i);
        __builder3.AddAttribute(117, "Property", "Total");
        __builder3.CloseComponent();
}));
    // Columns appear in the grid in the order they are opened here, from Id through Total.
    __builder2.CloseComponent();
}
));
            // This is shown when the data provider returns no rows. GridEmpty receives the
            // settings and the current search text, so an empty result can be tied to the active
            // query.
            __builder.AddAttribute(118, "EmptyDataTemplate", (RenderFragment)((__builder2) => {
    __builder2.OpenComponent<GridEmpty>(119);
    __builder2.AddAttribute(120, "Settings", Settings);
    // Query is read at each render of this component. If Query has not been updated, the template
    // shows the previous search text.
    __builder2.AddAttribute(121, "SearchQuery", Query.Item1);
    __builder2.CloseComponent();
}
));
            // Grid remains null until the grid first renders, so any code calling into it has to
            // run after the first render.
            __builder.AddComponentReferenceCapture(122, (__value) => {
                 Grid = (HxGrid<GlassFittingReportView>)__value;
            }
            );
            __builder.CloseComponent();
            __builder.AddMarkupContent(123, "\n\n");
            #endregion
            #region GridFooter
            // The footer is outside the grid, so it gets a new TotalReport only when this
            // component re-renders, not when the grid reloads its rows on its own.
            __builder.OpenComponent<GridFooter>(124);
            __builder.AddAttribute(125, "Total", 
                 TotalReport
            );
            __builder.CloseComponent();
            __builder.AddMarkupContent(126, "\n\n");
            #endregion
            #region Dialogue
            // The dialog takes no parameters. It is driven only through the captured PrintDialog
            // reference, which is null until it has rendered.
            __builder.OpenComponent<TelriRo.Web.Shared.DialogTemplates.PrintDialog>(127);
            __builder.AddComponentReferenceCapture(128, (__value) => {
                 PrintDialog = (TelriRo.Web.Shared.DialogTemplates.PrintDialog)__value;
            }
            );
            __builder.CloseComponent();
            #endregion
        }
    }
}
