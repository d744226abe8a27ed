/*
 * Renders a paged, sortable, selectable grid of NoteChanged records with a GridHeader above it,
 * both driven by members inherited from GridComponent. The header gets the settings, page size and
 * query, and reports query and page-size changes through OnQueryChanged and OnItemsPerPageChanged.
 * The HxGrid pulls its rows through ModelDataProvider and reports user state and row selection
 * through OnGridStateChanged and ItemSelected. BuildColumns defines four columns, each keyed by
 * one property path string.
 */
using System;
using System.Linq.Expressions;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using TelriRo.Core.Models;
using TelriRo.Web.Support.Components.Base;
using TelriRo.Web.Shared.GridTemplates;
using CoreExtensions = TelriRo.Core.Support.Extensions.Extensions;

namespace TelriRo.Web.Components.Report.Tabs
{
    public class ChangesTable : GridComponent<NoteChanged, NoteChanged>
    {
        /// <summary>
        /// Sequence numbers are fixed literals so Blazor's diff can match frames between renders.
        /// They stay unique across this method and BuildColumns: the columns use 17 to 54, and the
        /// empty template continues at 55.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<GridHeader>(0);
            builder.AddAttribute(1, "Settings", Settings);
            builder.AddAttribute(2, "ShouldCall", ShouldCall);
            builder.AddAttribute(3, "Query", EventCallback.Factory.Create<(string, string)>(this, OnQueryChanged));
            builder.AddAttribute(4, "ItemsPerPage", ItemsPerPage);
            builder.AddAttribute(5, "ItemsPerPageChanged", EventCallback.Factory.Create<int>(this, OnItemsPerPageChanged));
            // Blazor assigns the captured reference while it applies this render, so GridHeader is
            // not yet set during the first BuildRenderTree call.
            builder.AddComponentReferenceCapture(6, value => GridHeader = (GridHeader)value);
            builder.CloseComponent();
            builder.AddMarkupContent(7, "\n\n");

            builder.OpenComponent<HxGrid<NoteChanged>>(8);
            builder.AddAttribute(9, "DataProvider", new GridDataProviderDelegate<NoteChanged>(ModelDataProvider));
            // The cast boxes the value as a nullable int so that it matches the grid's PageSize
            // parameter type.
            builder.AddAttribute(10, "PageSize", (int?)ItemsPerPage);
            builder.AddAttribute(11, "CurrentUserState", GridState);
            builder.AddAttribute(12, "CurrentUserStateChanged", EventCallback.Factory.Create<GridUserState>(this, OnGridStateChanged));
            // The selection callback and the SelectedDataItem value below form a two-way binding,
            // so the grid highlights ViewItem and a click on a row reaches ItemSelected.
            builder.AddAttribute(13, "SelectedDataItemChanged", EventCallback.Factory.Create<NoteChanged>(this, ItemSelected));
            builder.AddAttribute(14, "SelectedDataItem", ViewItem);
            builder.AddAttribute(15, "SelectionEnabled", true);
            // The method group becomes a RenderFragment, and the grid invokes it with its own
            // builder to register the columns.
            builder.AddAttribute(16, "Columns", (RenderFragment)BuildColumns);
            builder.AddAttribute(55, "EmptyDataTemplate", (RenderFragment)(emptyBuilder =>
            {
                emptyBuilder.OpenComponent<GridEmpty>(56);
                emptyBuilder.AddAttribute(57, "Settings", Settings);
                // Only the first element of the Query tuple is passed on as the search text shown
                // when the grid has no rows.
                emptyBuilder.AddAttribute(58, "SearchQuery", Query.Item1);
                emptyBuilder.CloseComponent();
            }));
            builder.AddComponentReferenceCapture(59, value => Grid = (HxGrid<NoteChanged>)value);
            builder.CloseComponent();
        }

        /// <summary>
        /// Each column uses one path string for its Id, its sort key and its displayed value, so
        /// what a column shows is also what it sorts by.
        /// </summary>
        private void BuildColumns(RenderTreeBuilder builder)
        {
            builder.OpenComponent<HxGridColumn<NoteChanged>>(17);
            builder.AddAttribute(18, "Id", "NoteId");
            builder.AddAttribute(19, "HeaderText", (string)Loc.Extra["Header_Id"]);
            // Only this column shows plain text through ItemTextSelector. The other columns render
            // a GridItem component through an ItemTemplate.
            builder.AddAttribute(20, "ItemTextSelector", new Func<NoteChanged, string>(i => CoreExtensions.Selector(i, "NoteId")));
            builder.AddAttribute(21, "SortKeySelector", (Expression<Func<NoteChanged, IComparable>>)(i => CoreExtensions.Selector(i, "NoteId")));
            builder.AddAttribute(22, "SortString", "NoteId");
            // This column is the initial sort only when Settings.Grid.SortById is true. No other
            // column sets IsDefaultSortColumn.
            builder.AddAttribute(23, "IsDefaultSortColumn", Settings.Grid.SortById);
            builder.AddAttribute(24, "Visible", true);
            builder.CloseComponent();
            builder.AddMarkupContent(25, "\n        ");

            builder.OpenComponent<HxGridColumn<NoteChanged>>(26);
            builder.AddAttribute(27, "Id", "DateOfChange");
            builder.AddAttribute(28, "HeaderText", (string)Loc.Grid["Header_Date"]);
            builder.AddAttribute(29, "SortKeySelector", (Expression<Func<NoteChanged, IComparable>>)(i => CoreExtensions.Selector(i, "DateOfChange")));
            builder.AddAttribute(30, "SortString", "DateOfChange");
            // GridItem receives the whole row plus a property path rather than a precomputed
            // string, so it resolves and formats the value itself.
            builder.AddAttribute(31, "ItemTemplate", (RenderFragment<NoteChanged>)(i => itemBuilder =>
            {
                itemBuilder.OpenComponent<GridItem<NoteChanged>>(32);
                itemBuilder.AddAttribute(33, "Item", i);
                itemBuilder.AddAttribute(34, "Property", "DateOfChange");
                itemBuilder.CloseComponent();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(35, "\n        ");

            builder.OpenComponent<HxGridColumn<NoteChanged>>(36);
            // The dotted path reaches the Name of the nested Customer object, both for sorting via
            // CoreExtensions.Selector and for display via GridItem.
            builder.AddAttribute(37, "Id", "Customer.Name");
            builder.AddAttribute(38, "HeaderText", (string)Loc.Grid["Header_Customer"]);
            builder.AddAttribute(39, "SortKeySelector", (Expression<Func<NoteChanged, IComparable>>)(i => CoreExtensions.Selector(i, "Customer.Name")));
            builder.AddAttribute(40, "SortString", "Customer.Name");
            builder.AddAttribute(41, "ItemTemplate", (RenderFragment<NoteChanged>)(i => itemBuilder =>
            {
                itemBuilder.OpenComponent<GridItem<NoteChanged>>(42);
                itemBuilder.AddAttribute(43, "Item", i);
                itemBuilder.AddAttribute(44, "Property", "Customer.Name");
                itemBuilder.CloseComponent();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(45, "\n        ");

            builder.OpenComponent<HxGridColumn<NoteChanged>>(46);
            builder.AddAttribute(47, "Id", "Employee.Name");
            builder.AddAttribute(48, "HeaderText", (string)Loc.Grid["Header_Employee"]);
            builder.AddAttribute(49, "SortKeySelector", (Expression<Func<NoteChanged, IComparable>>)(i => CoreExtensions.Selector(i, "Employee.Name")));
            builder.AddAttribute(50, "SortString", "Employee.Name");
            // The same path string, "Employee.Name", feeds the template, so this column's sorting
            // and display stay consistent.
            builder.AddAttribute(51, "ItemTemplate", (RenderFragment<NoteChanged>)(i => itemBuilder =>
            {
                itemBuilder.OpenComponent<GridItem<NoteChanged>>(52);
                itemBuilder.AddAttribute(53, "Item", i);
                itemBuilder.AddAttribute(54, "Property", "Employee.Name");
                itemBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
