/*
 * Shows a selectable, sortable, paged grid of per-item changes read from the NoteChanged report
 * that is currently selected outside this grid. The data provider deserializes four JSON strings
 * on that report. Each string holds pairs of an integer key and a list of Difference objects. Each
 * pair becomes one row, and its previous and changed columns hold HTML fragments built by
 * SerializedList. Page size, grid state and the selected row are passed in from the GridComponent
 * base. Changes to state and selection go back through OnGridStateChanged and ItemSelected.
 * Sorting and paging run in memory once all rows are built.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Havit.Blazor.Components.Web.Bootstrap;
using Newtonsoft.Json;
using ObjectsComparer;
using System.Text;
using System.Threading.Tasks;
using TelriRo.Core.Models;
using TelriRo.Web.Shared.GridTemplates;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Support.Components.Base;

namespace TelriRo.Web.Components.Report.Tabs;

public class OrdersChangedC : GridComponent<OrdersChangedView, NoteChanged>
{
    /// <summary>
    /// Sequence numbers are literal constants. Blazor's diffing matches frames by them between
    /// renders, so each call site must keep its number when the tree is edited.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<HxGrid<OrdersChangedView>>(0);
        builder.AddAttribute(1, "DataProvider", new GridDataProviderDelegate<OrdersChangedView>(OrdersChangedDataProvider));
        builder.AddAttribute(2, "PageSize", ItemsPerPage);
        builder.AddAttribute(3, "CurrentUserState", GridState);
        builder.AddAttribute(4, "CurrentUserStateChanged", EventCallback.Factory.Create<GridUserState>(this, OnGridStateChanged));
        builder.AddAttribute(5, "SelectedDataItemChanged", EventCallback.Factory.Create<OrdersChangedView>(this, ItemSelected));
        builder.AddAttribute(6, "SelectedDataItem", ViewItem);
        builder.AddAttribute(7, "SelectionEnabled", true);
        builder.AddAttribute(8, "Columns", new RenderFragment(BuildColumns));
        // With no rows, GridEmpty is shown with the settings and the first element of the Query
        // tuple as the search text.
        builder.AddAttribute(40, "EmptyDataTemplate", new RenderFragment(emptyBuilder =>
        {
            emptyBuilder.OpenComponent<GridEmpty>(41);
            emptyBuilder.AddAttribute(42, "Settings", Settings);
            emptyBuilder.AddAttribute(43, "SearchQuery", Query.Item1);
            emptyBuilder.CloseComponent();
        }));
        // After render, this stores the HxGrid instance in Grid.
        builder.AddComponentReferenceCapture(44, value => Grid = (HxGrid<OrdersChangedView>)value);
        builder.CloseComponent();
    }

    /// <summary>
    /// Each column passes the same name as its Id, its SortString, its Selector key and its
    /// GridItem Property. Renaming a column means changing all four places.
    /// </summary>
    private void BuildColumns(RenderTreeBuilder columns)
    {
        columns.OpenComponent<HxGridColumn<OrdersChangedView>>(9);
        columns.AddAttribute(10, "Id", "Id");
        columns.AddAttribute(11, "HeaderText", Loc.Extra["Header_Id"].Value);
        columns.AddAttribute(12, "SortString", "Id");
        columns.AddAttribute(13, "SortKeySelector", (Expression<Func<OrdersChangedView, IComparable>>)(i => i.Selector("Id", Loc)));
        // Only the Id column can be the default sort, and only when Settings.Grid.SortById is
        // true.
        columns.AddAttribute(14, "IsDefaultSortColumn", Settings.Grid.SortById);
        columns.AddAttribute(15, "Visible", true);
        columns.AddAttribute(16, "ItemTemplate", new RenderFragment<OrdersChangedView>(item => itemBuilder =>
        {
            itemBuilder.OpenComponent<GridItem<OrdersChangedView>>(17);
            itemBuilder.AddAttribute(18, "Item", item);
            itemBuilder.AddAttribute(19, "Property", "Id");
            itemBuilder.CloseComponent();
        }));
        columns.CloseComponent();
        // This is whitespace markup between column components and does not affect the grid.
        columns.AddMarkupContent(20, "\n        ");

        columns.OpenComponent<HxGridColumn<OrdersChangedView>>(21);
        columns.AddAttribute(22, "Id", "PreviousOrder");
        columns.AddAttribute(23, "HeaderText", Loc.Grid["Header_Serialization"].Value);
        columns.AddAttribute(24, "SortString", "PreviousOrder");
        columns.AddAttribute(25, "SortKeySelector", (Expression<Func<OrdersChangedView, IComparable>>)(i => i.Selector("PreviousOrder", Loc)));
        columns.AddAttribute(26, "ItemTemplate", new RenderFragment<OrdersChangedView>(item => itemBuilder =>
        {
            itemBuilder.OpenComponent<GridItem<OrdersChangedView>>(27);
            itemBuilder.AddAttribute(28, "Item", item);
            itemBuilder.AddAttribute(29, "Property", "PreviousOrder");
            itemBuilder.CloseComponent();
        }));
        columns.CloseComponent();
        columns.AddMarkupContent(30, "\n        ");

        columns.OpenComponent<HxGridColumn<OrdersChangedView>>(31);
        columns.AddAttribute(32, "Id", "OrderChanged");
        // This reads the same Header_Serialization key as the PreviousOrder column, so both
        // columns get the same header text.
        columns.AddAttribute(33, "HeaderText", Loc.Grid["Header_Serialization"].Value);
        columns.AddAttribute(34, "SortString", "OrderChanged");
        columns.AddAttribute(35, "SortKeySelector", (Expression<Func<OrdersChangedView, IComparable>>)(i => i.Selector("OrderChanged", Loc)));
        columns.AddAttribute(36, "ItemTemplate", new RenderFragment<OrdersChangedView>(item => itemBuilder =>
        {
            itemBuilder.OpenComponent<GridItem<OrdersChangedView>>(37);
            itemBuilder.AddAttribute(38, "Item", item);
            itemBuilder.AddAttribute(39, "Property", "OrderChanged");
            itemBuilder.CloseComponent();
        }));
        columns.CloseComponent();
    }

    protected async Task<GridDataProviderResult<OrdersChangedView>> OrdersChangedDataProvider(GridDataProviderRequest<OrdersChangedView> request)
    {
        // Throws unless the externally selected item is a NoteChanged, including when it is null.
        // The grid can only load after such a report has been set.
        var changingReport = ExternalItemSelected as NoteChanged ?? throw new InvalidOperationException();
        var result = new List<OrdersChangedView>();
        // Each JSON string is an array of pairs: an integer key and the list of Difference objects
        // recorded for it. A JSON "null" deserializes to null and is skipped below.
        var serializedOrderGlassFitting = JsonConvert.DeserializeObject<List<KeyValuePair<int, List<Difference>>>>(changingReport.SerializationOrderGlassFitting);
        var serializedOrderCutToSize = JsonConvert.DeserializeObject<List<KeyValuePair<int, List<Difference>>>>(changingReport.SerializationOrderCutToSize);
        var serializedOrderMeasure = JsonConvert.DeserializeObject<List<KeyValuePair<int, List<Difference>>>>(changingReport.SerializationOrderMeasure);
        var serializedOrderGlassSheet = JsonConvert.DeserializeObject<List<KeyValuePair<int, List<Difference>>>>(changingReport.SerializationOrderGlassSheet);

        // The four lists are appended in a fixed order: glass fitting, cut to size, measure, glass
        // sheet. Empty or null lists add nothing. The same key can appear in several lists and so
        // produce rows with equal Ids.
        if (serializedOrderGlassFitting != null && serializedOrderGlassFitting.Count > 0)
        {
            foreach (var v in serializedOrderGlassFitting)
            {
                // Example: key 12 with one Difference (MemberPath "Width", Value1 "100", Value2
                // "120") gives PreviousOrder "<list><div class="list-group list-group-flush"><p>->
                // Width: 100</p></div></list>". OrderChanged is the same string with 120.
                var viewModel = new OrdersChangedView
                {
                    Id = v.Key,
                    PreviousOrder = SerializedList(v.Value, isPrevious: true),
                    OrderChanged = SerializedList(v.Value, isPrevious: false),
                    IsActive = true
                };
                result.Add(viewModel);
            }
        }

        if (serializedOrderCutToSize != null && serializedOrderCutToSize.Count > 0)
        {
            foreach (KeyValuePair<int, List<Difference>> v in serializedOrderCutToSize)
            {
                var viewModel = new OrdersChangedView
                {
                    Id = v.Key,
                    PreviousOrder = SerializedList(v.Value, isPrevious: true),
                    OrderChanged = SerializedList(v.Value, isPrevious: false),
                    IsActive = true
                };
                result.Add(viewModel);
            }
        }

        if (serializedOrderMeasure != null && serializedOrderMeasure.Count > 0)
        {
            foreach (var v in serializedOrderMeasure)
            {
                var viewModel = new OrdersChangedView
                {
                    Id = v.Key,
                    PreviousOrder = SerializedList(v.Value, isPrevious: true),
                    OrderChanged = SerializedList(v.Value, isPrevious: false),
                    IsActive = true
                };
                result.Add(viewModel);
            }
        }

        if (serializedOrderGlassSheet != null && serializedOrderGlassSheet.Count > 0)
        {
            foreach (var v in serializedOrderGlassSheet)
            {
                var viewModel = new OrdersChangedView
                {
                    Id = v.Key,
                    PreviousOrder = SerializedList(v.Value, isPrevious: true),
                    OrderChanged = SerializedList(v.Value, isPrevious: false),
                    IsActive = true
                };
                result.Add(viewModel);
            }
        }

        // ApplyTo sorts and pages the full in-memory list for the request. Task.FromResult only
        // wraps this synchronous result for the async signature.
        return await Task.FromResult(request.ApplyTo(result));
    }

    /// <summary>
    /// Builds one HTML block for a row's differences, with one div and paragraph per Difference,
    /// inside a list wrapper. An empty sequence returns "&lt;list&gt;&lt;/list&gt;".
    /// </summary>
    public static string SerializedList(IEnumerable<Difference> differences, bool isPrevious)
    {
        var sb = new StringBuilder();
        sb.Append("<list>");

        foreach (var d in differences)
        {
            sb.Append(@"<div class=""list-group list-group-flush"">");
            sb.Append("<p>");
            sb.Append("-> " + d.MemberPath + ": ");
            // For the previous column each line shows Value1, and for the changed column Value2,
            // after the member path.
            sb.Append(isPrevious ? d.Value1 : d.Value2);

            sb.Append("</p>");
            sb.Append("</div>");
        }

        sb.Append("</list>");
        return sb.ToString();
    }
}
