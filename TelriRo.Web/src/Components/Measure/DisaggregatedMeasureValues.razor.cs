/*
 * Shows a pageable, sortable grid of Disaggregated records beneath a header that supplies search
 * text, page size and a system sub type. When the header reports a sub type, the value is stored
 * in _systemSubType, copied into ExternalItemSelected and followed by RefreshGrid. The same value
 * decides which dimension columns render on the next pass. Clicking a row makes it ModelItem, and
 * that row's numeric cells become number inputs that write straight back to the item, provided
 * MeasureType is 1 and the value is already present. Edits stay on the in-memory item until the
 * Options column's save button passes that row to SavePriceItem.
 */
using System.Linq.Expressions;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using TelriRo.Core.Models;
using TelriRo.Core.Support.Components.Settings;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Shared.GridTemplates;
using TelriRo.Web.Support.Components.Base;

namespace TelriRo.Web.Components.Measure;

/// <summary>
/// Both type arguments are Disaggregated, so the rows loaded by ModelDataProvider and the item held
/// in ModelItem share one type, and the grid's selected row can be assigned to ModelItem as is.
/// </summary>
public class DisaggregatedMeasureValues : GridComponent<Disaggregated, Disaggregated>
{
    /// <summary>
    /// Null until the header first reports a sub type. While it is null, none of the visibility
    /// patterns below match, so every dimension column is shown.
    /// </summary>
    private int? _systemSubType;
    /// <summary>
    /// Runs when the header's SystemSubTypeChanged fires. The field is written before RefreshGrid
    /// is awaited, so the reload and the re-render that recomputes column visibility both see the
    /// new value.
    /// </summary>
    private async Task OnSystemSubTypeChanged(int? value)
    {
        _systemSubType = value;
        // Assigned before RefreshGrid, so anything the refresh reads from ExternalItemSelected
        // already holds the new sub type rather than the previous one.
        ExternalItemSelected = value;
        await RefreshGrid();
    }
    /// <summary>
    /// Two-way partner of SelectedDataItem. The grid reports the clicked row, or null when the
    /// selection clears, and ModelItem decides which single row renders editable inputs.
    /// </summary>
    private void OnSelectedDataItemChanged(Disaggregated? disaggregated)
    {
        // A null selection clears ModelItem, so no row satisfies ModelItem == i and every numeric
        // cell falls back to read-only text.
        if (disaggregated == null)
        {
            ModelItem = null;
            return;
        }
        // The grid's own row instance is stored, which is what the ModelItem == i checks in the
        // item templates compare against.
        ModelItem = disaggregated;
    }

    /// <summary>
    /// Hand-built render tree. The integer passed to each Open/Add call is a sequence number that
    /// Blazor's diff uses to match frames between renders, so each number must stay unique and
    /// fixed to its position. A new column needs new numbers rather than reused ones.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // The header comes first. It owns search text, page size and sub type, and its callbacks
        // feed OnQueryChanged, OnItemsPerPageChanged and OnSystemSubTypeChanged.
        __builder.OpenComponent<GridHeader>(0);
        __builder.AddAttribute(1, "Settings", (object)(ComponentSettings)Settings);
        __builder.AddAttribute(2, "ShouldCall", (object)(bool)ShouldCall);
        // The query is a (string, string) pair. Its first item later reaches GridEmpty as the
        // search text when no rows come back.
        __builder.AddAttribute(3, "Query", (object)EventCallback.Factory.Create<(string, string)>(this, OnQueryChanged));
        __builder.AddAttribute(4, "ItemsPerPage", (object)(int)ItemsPerPage);
        __builder.AddAttribute(5, "ItemsPerPageChanged", (object)EventCallback.Factory.Create<int>(this, OnItemsPerPageChanged));
        __builder.AddAttribute(6, "SystemSubType", (object)(int?)_systemSubType);
        // The header reports a plain int, which the lambda widens to int? for
        // OnSystemSubTypeChanged. Through this path _systemSubType only ever receives a number and
        // never returns to null.
        __builder.AddAttribute(7, "SystemSubTypeChanged", (object)EventCallback.Factory.Create<int>(this, async i => await OnSystemSubTypeChanged(i)));
        // Keeps the rendered header instance in the inherited GridHeader member, refreshed on each
        // render, so other code can reach it directly.
        __builder.AddComponentReferenceCapture(8, (__value) =>
        {
            GridHeader = (GridHeader)__value;
        });
        __builder.CloseComponent();
        __builder.AddMarkupContent(9, "\n\n");
        // Rows are fetched on demand by ModelDataProvider. Page size and the grid user state (page
        // and sort) are bound two-way to ItemsPerPage and GridState, so header page-size changes
        // and grid paging meet in the same values.
        __builder.OpenComponent<HxGrid<Disaggregated>>(10);
        __builder.AddAttribute(11, "DataProvider", (object)new GridDataProviderDelegate<Disaggregated>(ModelDataProvider));
        __builder.AddAttribute(12, "PageSize", (object)(int?)ItemsPerPage);
        __builder.AddAttribute(13, "CurrentUserState", (object)(GridUserState)GridState);
        __builder.AddAttribute(14, "CurrentUserStateChanged", (object)EventCallback.Factory.Create<GridUserState>(this, OnGridStateChanged));
        // Row selection drives editing: the clicked row becomes ModelItem through
        // OnSelectedDataItemChanged and is then the only row shown with inputs.
        __builder.AddAttribute(15, "SelectedDataItem", (object)(Disaggregated)ModelItem);
        __builder.AddAttribute(16, "SelectedDataItemChanged", (object)EventCallback.Factory.Create<Disaggregated>(this, OnSelectedDataItemChanged));
        __builder.AddAttribute(17, "Columns", (RenderFragment)((__builder2) =>
        {
            // In each column, the Id and SortString use the same property name string that is
            // passed to Selector for that column.
            __builder2.OpenComponent<HxGridColumn<Disaggregated>>(18);
            __builder2.AddAttribute(19, "Id", (object)(string)"Id");
            __builder2.AddAttribute(20, "HeaderText", (object)(string)Loc.Extra["Header_Id"]);
            // Text and sort keys go through the same Selector extension, keyed by column name (the
            // Id sorts by its number). The key strings must match what Selector recognises.
            __builder2.AddAttribute(21, "ItemTextSelector", (Func<Disaggregated, string>)((i) => i.Selector("Id", Loc)));
            __builder2.AddAttribute(22, "SortKeySelector", (object)(Expression<Func<Disaggregated, IComparable>>)(i => i.Id));
            __builder2.AddAttribute(23, "SortString", (object)(string)"Id");
            // Whether the grid starts sorted by Id comes from Settings.Grid.SortById rather than
            // being fixed here.
            __builder2.AddAttribute(24, "IsDefaultSortColumn", (object)(bool)Settings.Grid.SortById);
            // Kept in the grid but hidden, so it can still serve as the numeric default sort
            // column without being displayed.
            __builder2.AddAttribute(25, "Visible", (object)(bool)false);
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(26, "\n        ");
            __builder2.OpenComponent<HxGridColumn<Disaggregated>>(27);
            __builder2.AddAttribute(28, "Id", (object)(string)"SystemId");
            __builder2.AddAttribute(29, "HeaderText", (object)(string)Loc.Extra["Header_SystemId"]);
            __builder2.AddAttribute(30, "ItemTextSelector", (Func<Disaggregated, string>)((i) => i.Selector("SystemId", Loc)));
            // Sort keys from here on are the Selector strings. Where the grid orders by such a key
            // the comparison is textual, e.g. "10" sorts before "9".
            __builder2.AddAttribute(31, "SortKeySelector", (object)(Expression<Func<Disaggregated, IComparable>>)(i => i.Selector("SystemId", Loc)));
            __builder2.AddAttribute(32, "SortString", (object)(string)"SystemId");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(33, "\n        ");
            __builder2.OpenComponent<HxGridColumn<Disaggregated>>(34);
            __builder2.AddAttribute(35, "Id", (object)(string)"MeasureType");
            __builder2.AddAttribute(36, "HeaderText", (object)(string)Loc.Extra["Header_MeasureType"]);
            __builder2.AddAttribute(37, "ItemTextSelector", (Func<Disaggregated, string>)((i) => i.Selector("MeasureType", Loc)));
            __builder2.AddAttribute(38, "SortKeySelector", (object)(Expression<Func<Disaggregated, IComparable>>)(i => i.Selector("MeasureType", Loc)));
            __builder2.AddAttribute(39, "SortString", (object)(string)"MeasureType");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(40, "\n        ");
            __builder2.OpenComponent<HxGridColumn<Disaggregated>>(41);
            __builder2.AddAttribute(42, "Id", (object)(string)"HeightType");
            __builder2.AddAttribute(43, "HeaderText", (object)(string)Loc.Extra["Header_HeightType"]);
            __builder2.AddAttribute(44, "ItemTextSelector", (Func<Disaggregated, string>)((i) => i.Selector("HeightType", Loc)));
            __builder2.AddAttribute(45, "SortKeySelector", (object)(Expression<Func<Disaggregated, IComparable>>)(i => i.Selector("HeightType", Loc)));
            __builder2.AddAttribute(46, "SortString", (object)(string)"HeightType");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(47, "\n        ");
            __builder2.OpenComponent<HxGridColumn<Disaggregated>>(48);
            __builder2.AddAttribute(49, "Id", (object)(string)"Overlap");
            __builder2.AddAttribute(50, "HeaderText", (object)(string)Loc.Extra["Header_Overlap"]);
            __builder2.AddAttribute(51, "ItemTextSelector", (Func<Disaggregated, string>)((i) => i.Selector("Overlap", Loc)));
            __builder2.AddAttribute(52, "SortKeySelector", (object)(Expression<Func<Disaggregated, IComparable>>)(i => i.Selector("Overlap", Loc)));
            __builder2.AddAttribute(53, "SortString", (object)(string)"Overlap");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(54, "\n        ");
            __builder2.OpenComponent<HxGridColumn<Disaggregated>>(55);
            __builder2.AddAttribute(56, "Id", (object)(string)"FixedWidth");
            __builder2.AddAttribute(57, "HeaderText", (object)(string)Loc.Extra["Header_FixedWidth"]);
            // Unlike the columns above, this one has no ItemTextSelector. The ItemTemplate below
            // renders the cell, while sorting still uses the Selector text.
            __builder2.AddAttribute(58, "SortKeySelector", (object)(Expression<Func<Disaggregated, IComparable>>)(i => i.Selector("FixedWidth", Loc)));
            __builder2.AddAttribute(59, "SortString", (object)(string)"FixedWidth");
            // Hidden when the sub type is 0, 10 or 11. A null sub type matches none of these, so
            // the column shows. Visibility is re-evaluated on every render, which
            // OnSystemSubTypeChanged causes through RefreshGrid.
            __builder2.AddAttribute(60, "Visible", (object)(bool)!(_systemSubType is 0 or 10 or 11));
            __builder2.AddAttribute(61, "ItemTemplate", (RenderFragment<Disaggregated>)((i) => (__builder3) =>
            {
                // Edit mode needs all three conditions: this row is the selected ModelItem,
                // FixedWidth already has a value, and MeasureType is 1. A selected row with a null
                // value, or with any other MeasureType, shows the plain div, so a blank cell
                // cannot be filled in from the grid.
                if (ModelItem == i && i.FixedWidth != null && i.MeasureType == 1)
                {
                    __builder3.OpenComponent<HxInputNumber<float?>>(62);
                    __builder3.AddAttribute(63, "Value", (object)i.FixedWidth);
                    // The callback assigns the new value straight onto the row object. Because the
                    // receiver is this component, it re-renders after each change. Nothing is
                    // persisted at this point.
                    __builder3.AddAttribute(64, "ValueChanged", EventCallback.Factory.Create<float?>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => i.FixedWidth = __value, i.FixedWidth)));
                    // ValueExpression tells the input which property it is bound to, giving it a
                    // field identity for validation messages.
                    __builder3.AddAttribute(65, "ValueExpression", (object)(Expression<Func<float?>>)(() => i.FixedWidth));
                    __builder3.CloseComponent();
                }
                else
                {
                    __builder3.OpenElement(66, "div");
                    // AddContent writes the nullable float as text; a null value yields an empty
                    // div.
                    __builder3.AddContent(67, i.FixedWidth);
                    __builder3.CloseElement();
                }
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(68, "\n        ");
            __builder2.OpenComponent<HxGridColumn<Disaggregated>>(69);
            __builder2.AddAttribute(70, "Id", (object)(string)"FixedHeight");
            __builder2.AddAttribute(71, "HeaderText", (object)(string)Loc.Extra["Header_FixedHeight"]);
            __builder2.AddAttribute(72, "SortKeySelector", (object)(Expression<Func<Disaggregated, IComparable>>)(i => i.Selector("FixedHeight", Loc)));
            __builder2.AddAttribute(73, "SortString", (object)(string)"FixedHeight");
            // Same rule as FixedWidth: hidden for sub types 0, 10 and 11, visible otherwise and
            // while no sub type is set.
            __builder2.AddAttribute(74, "Visible", (object)(bool)!(_systemSubType is 0 or 10 or 11));
            __builder2.AddAttribute(75, "ItemTemplate", (RenderFragment<Disaggregated>)((i) => (__builder3) =>
            {
                // Same three-part edit condition as FixedWidth, applied to FixedHeight.
                if (ModelItem == i && i.FixedHeight != null && i.MeasureType == 1)
                {
                    __builder3.OpenComponent<HxInputNumber<float?>>(76);
                    __builder3.AddAttribute(77, "Value", (object)i.FixedHeight);
                    // Writes typed values directly into FixedHeight on the selected row object.
                    __builder3.AddAttribute(78, "ValueChanged", EventCallback.Factory.Create<float?>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => i.FixedHeight = __value, i.FixedHeight)));
                    __builder3.AddAttribute(79, "ValueExpression", (object)(Expression<Func<float?>>)(() => i.FixedHeight));
                    __builder3.CloseComponent();
                }
                else
                {
                    __builder3.OpenElement(80, "div");
                    __builder3.AddContent(81, i.FixedHeight);
                    __builder3.CloseElement();
                }
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(82, "\n        ");
            __builder2.OpenComponent<HxGridColumn<Disaggregated>>(83);
            __builder2.AddAttribute(84, "Id", (object)(string)"DoorWidth");
            __builder2.AddAttribute(85, "HeaderText", (object)(string)Loc.Extra["Header_DoorWidth"]);
            __builder2.AddAttribute(86, "SortKeySelector", (object)(Expression<Func<Disaggregated, IComparable>>)(i => i.Selector("DoorWidth", Loc)));
            __builder2.AddAttribute(87, "SortString", (object)(string)"DoorWidth");
            // The door columns are hidden only for sub type 14. Every other value, including null,
            // shows them.
            __builder2.AddAttribute(88, "Visible", (object)(bool)!(_systemSubType is 14));
            __builder2.AddAttribute(89, "ItemTemplate", (RenderFragment<Disaggregated>)((i) => (__builder3) =>
            {
                // Editable only when this row is selected, DoorWidth is non-null and MeasureType
                // is 1; otherwise the div below renders.
                if (ModelItem == i && i.DoorWidth != null && i.MeasureType == 1)
                {
                    __builder3.OpenComponent<HxInputNumber<float?>>(90);
                    __builder3.AddAttribute(91, "Value", (object)i.DoorWidth);
                    __builder3.AddAttribute(92, "ValueChanged", EventCallback.Factory.Create<float?>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => i.DoorWidth = __value, i.DoorWidth)));
                    __builder3.AddAttribute(93, "ValueExpression", (object)(Expression<Func<float?>>)(() => i.DoorWidth));
                    __builder3.CloseComponent();
                }
                else
                {
                    __builder3.OpenElement(94, "div");
                    __builder3.AddContent(95, i.DoorWidth);
                    __builder3.CloseElement();
                }
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(96, "\n        ");
            __builder2.OpenComponent<HxGridColumn<Disaggregated>>(97);
            __builder2.AddAttribute(98, "Id", (object)(string)"DoorHeight");
            __builder2.AddAttribute(99, "HeaderText", (object)(string)Loc.Extra["Header_DoorHeight"]);
            __builder2.AddAttribute(100, "SortKeySelector", (object)(Expression<Func<Disaggregated, IComparable>>)(i => i.Selector("DoorHeight", Loc)));
            __builder2.AddAttribute(101, "SortString", (object)(string)"DoorHeight");
            __builder2.AddAttribute(102, "Visible", (object)(bool)!(_systemSubType is 14));
            __builder2.AddAttribute(103, "ItemTemplate", (RenderFragment<Disaggregated>)((i) => (__builder3) =>
            {
                // Same condition for DoorHeight. Selecting a row whose MeasureType differs from 1
                // leaves all its cells read-only.
                if (ModelItem == i && i.DoorHeight != null && i.MeasureType == 1)
                {
                    __builder3.OpenComponent<HxInputNumber<float?>>(104);
                    __builder3.AddAttribute(105, "Value", (object)i.DoorHeight);
                    __builder3.AddAttribute(106, "ValueChanged", EventCallback.Factory.Create<float?>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => i.DoorHeight = __value, i.DoorHeight)));
                    __builder3.AddAttribute(107, "ValueExpression", (object)(Expression<Func<float?>>)(() => i.DoorHeight));
                    __builder3.CloseComponent();
                }
                else
                {
                    __builder3.OpenElement(108, "div");
                    __builder3.AddContent(109, i.DoorHeight);
                    __builder3.CloseElement();
                }
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(110, "\n        ");
            __builder2.OpenComponent<HxGridColumn<Disaggregated>>(111);
            __builder2.AddAttribute(112, "Id", (object)(string)"Width");
            __builder2.AddAttribute(113, "HeaderText", (object)(string)Loc.Extra["Header_Width"]);
            __builder2.AddAttribute(114, "SortKeySelector", (object)(Expression<Func<Disaggregated, IComparable>>)(i => i.Selector("Width", Loc)));
            __builder2.AddAttribute(115, "SortString", (object)(string)"Width");
            // Hidden for sub types 0, 1, 2, 3, 13 and 14. For example 2 falls in the >= 1 and <= 3
            // range, while 4 or 12 keep the column visible.
            __builder2.AddAttribute(116, "Visible", (object)(bool)!(_systemSubType is 0 or (>= 1 and <= 3) or 13 or 14));
            __builder2.AddAttribute(117, "ItemTemplate", (RenderFragment<Disaggregated>)((i) => (__builder3) =>
            {
                // Edit condition for Width, matching the other numeric columns.
                if (ModelItem == i && i.Width != null && i.MeasureType == 1)
                {
                    __builder3.OpenComponent<HxInputNumber<float?>>(118);
                    __builder3.AddAttribute(119, "Value", (object)i.Width);
                    __builder3.AddAttribute(120, "ValueChanged", EventCallback.Factory.Create<float?>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => i.Width = __value, i.Width)));
                    __builder3.AddAttribute(121, "ValueExpression", (object)(Expression<Func<float?>>)(() => i.Width));
                    __builder3.CloseComponent();
                }
                else
                {
                    __builder3.OpenElement(122, "div");
                    __builder3.AddContent(123, i.Width);
                    __builder3.CloseElement();
                }
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(124, "\n        ");
            __builder2.OpenComponent<HxGridColumn<Disaggregated>>(125);
            __builder2.AddAttribute(126, "Id", (object)(string)"Height");
            __builder2.AddAttribute(127, "HeaderText", (object)(string)Loc.Extra["Header_Height"]);
            __builder2.AddAttribute(128, "SortKeySelector", (object)(Expression<Func<Disaggregated, IComparable>>)(i => i.Selector("Height", Loc)));
            __builder2.AddAttribute(129, "SortString", (object)(string)"Height");
            // Same hidden set as Width, so the two always appear or disappear together.
            __builder2.AddAttribute(130, "Visible", (object)(bool)!(_systemSubType is 0 or (>= 1 and <= 3) or 13 or 14));
            __builder2.AddAttribute(131, "ItemTemplate", (RenderFragment<Disaggregated>)((i) => (__builder3) =>
            {
                // Edit condition for Height, matching Width.
                if (ModelItem == i && i.Height != null && i.MeasureType == 1)
                {
                    __builder3.OpenComponent<HxInputNumber<float?>>(132);
                    __builder3.AddAttribute(133, "Value", (object)i.Height);
                    __builder3.AddAttribute(134, "ValueChanged", EventCallback.Factory.Create<float?>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => i.Height = __value, i.Height)));
                    __builder3.AddAttribute(135, "ValueExpression", (object)(Expression<Func<float?>>)(() => i.Height));
                    __builder3.CloseComponent();
                }
                else
                {
                    __builder3.OpenElement(136, "div");
                    __builder3.AddContent(137, i.Height);
                    __builder3.CloseElement();
                }
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(138, "\n        ");
            __builder2.OpenComponent<HxGridColumn<Disaggregated>>(139);
            __builder2.AddAttribute(140, "Id", (object)(string)"ExtraWidth");
            __builder2.AddAttribute(141, "HeaderText", (object)(string)Loc.Extra["Header_ExtraWidth"]);
            __builder2.AddAttribute(142, "SortKeySelector", (object)(Expression<Func<Disaggregated, IComparable>>)(i => i.Selector("ExtraWidth", Loc)));
            __builder2.AddAttribute(143, "SortString", (object)(string)"ExtraWidth");
            // Hidden for 1, 4 and 10 through 13. Traced across all columns: sub type 10 hides the
            // Fixed and Extra pairs; 14 hides Door, Width and Height but leaves Fixed and Extra; 0
            // hides Fixed, Width and Height and keeps Door and Extra.
            __builder2.AddAttribute(144, "Visible", (object)(bool)!(_systemSubType is 1 or 4 or (>= 10 and <= 13)));
            __builder2.AddAttribute(145, "ItemTemplate", (RenderFragment<Disaggregated>)((i) => (__builder3) =>
            {
                // Edit condition for ExtraWidth: selected row, non-null value, MeasureType 1.
                if (ModelItem == i && i.ExtraWidth != null && i.MeasureType == 1)
                {
                    __builder3.OpenComponent<HxInputNumber<float?>>(146);
                    __builder3.AddAttribute(147, "Value", (object)i.ExtraWidth);
                    __builder3.AddAttribute(148, "ValueChanged", EventCallback.Factory.Create<float?>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => i.ExtraWidth = __value, i.ExtraWidth)));
                    __builder3.AddAttribute(149, "ValueExpression", (object)(Expression<Func<float?>>)(() => i.ExtraWidth));
                    __builder3.CloseComponent();
                }
                else
                {
                    __builder3.OpenElement(150, "div");
                    __builder3.AddContent(151, i.ExtraWidth);
                    __builder3.CloseElement();
                }
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(152, "\n        ");
            __builder2.OpenComponent<HxGridColumn<Disaggregated>>(153);
            __builder2.AddAttribute(154, "Id", (object)(string)"ExtraHeight");
            __builder2.AddAttribute(155, "HeaderText", (object)(string)Loc.Extra["Header_ExtraHeight"]);
            __builder2.AddAttribute(156, "SortKeySelector", (object)(Expression<Func<Disaggregated, IComparable>>)(i => i.Selector("ExtraHeight", Loc)));
            __builder2.AddAttribute(157, "SortString", (object)(string)"ExtraHeight");
            // Same hidden set as ExtraWidth.
            __builder2.AddAttribute(158, "Visible", (object)(bool)!(_systemSubType is 1 or 4 or (>= 10 and <= 13)));
            __builder2.AddAttribute(159, "ItemTemplate", (RenderFragment<Disaggregated>)((i) => (__builder3) =>
            {
                // Edit condition for ExtraHeight, matching ExtraWidth.
                if (ModelItem == i && i.ExtraHeight != null && i.MeasureType == 1)
                {
                    __builder3.OpenComponent<HxInputNumber<float?>>(160);
                    __builder3.AddAttribute(161, "Value", (object)i.ExtraHeight);
                    __builder3.AddAttribute(162, "ValueChanged", EventCallback.Factory.Create<float?>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => i.ExtraHeight = __value, i.ExtraHeight)));
                    __builder3.AddAttribute(163, "ValueExpression", (object)(Expression<Func<float?>>)(() => i.ExtraHeight));
                    __builder3.CloseComponent();
                }
                else
                {
                    __builder3.OpenElement(164, "div");
                    __builder3.AddContent(165, i.ExtraHeight);
                    __builder3.CloseElement();
                }
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(166, "\n        ");
            __builder2.OpenComponent<HxGridColumn<Disaggregated>>(167);
            __builder2.AddAttribute(168, "Id", (object)"Options");
            __builder2.AddAttribute(169, "HeaderText", (object)(string)Loc.Extra["Header_Options"]);
            // Per-row actions come from GridOptions. Its SavePriceButtonClicked is the one place
            // here that hands a row to SavePriceItem, so values typed into the inputs above stay
            // on the in-memory item until that button is used.
            __builder2.AddAttribute(170, "ItemTemplate", (RenderFragment<Disaggregated>)((context) => (__builder3) =>
            {
                __builder3.OpenComponent<GridOptions<Disaggregated>>(171);
                __builder3.AddAttribute(172, "Item", (object)(Disaggregated)context);
                __builder3.AddAttribute(173, "Settings", (object)(ComponentSettings)Settings);
                __builder3.AddAttribute(174, "ShouldCall", (object)(bool)ShouldCall);
                // The lambda captures context, so each row's button saves its own item rather than
                // ModelItem, even when a different row is selected.
                __builder3.AddAttribute(175, "SavePriceButtonClicked", (object)EventCallback.Factory.Create(this, async () => await SavePriceItem(context)));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        // Rendered when the data provider yields no rows. It passes the current search text,
        // Query.Item1, so GridEmpty can reflect the search that produced the empty result.
        __builder.AddAttribute(176, "EmptyDataTemplate", (RenderFragment)((__builder2) =>
        {
            __builder2.OpenComponent<GridEmpty>(177);
            __builder2.AddAttribute(178, "Settings", (object)(ComponentSettings)Settings);
            __builder2.AddAttribute(179, "SearchQuery", (object)(string)Query.Item1);
            __builder2.CloseComponent();
        }));
        // Keeps the grid instance in the inherited Grid member, updated on each render, alongside
        // the GridHeader capture above.
        __builder.AddComponentReferenceCapture(180, (__value) =>
        {
            Grid = (HxGrid<Disaggregated>)__value;
        });
        __builder.CloseComponent();
    }
}
