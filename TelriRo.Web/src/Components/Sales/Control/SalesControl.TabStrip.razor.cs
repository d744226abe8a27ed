/*
 * Builds the sales control's tab strip in code with RenderTreeBuilder instead of Razor markup. The
 * tabs are, in order: a note tab, a tempered tab, a systems tab, eight tabs made by a shared
 * helper for cut-to-size style concepts, and two measure tabs. Each tab is an HxTab whose Id is
 * the TabType name and whose visibility comes from Visibility, except the note tab, which uses
 * Enabled. Child tab components get the parent's ViewItem, DisplayMode, SystemModel or SaleConcept
 * and report back through EventCallbacks bound to this component's handlers, so the shared state
 * stays in the parent. AddCutToSizeTab wraps each shared tab in a region so that its sequence
 * numbers can start again at zero.
 */
using BlazorDownloadFile;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Serialization;
using TelriRo.Core.Functions;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Support.Exceptions;
using TelriRo.Core.Support.Extensions;
using TelriRo.Core.Support.Resources;
using TelriRo.Core.Support.Users;
using TelriRo.Web.Support.Components.Localization;
using TelriRo.Web.Support.Components.Partials;
using TelriRo.Web.Support.Extensions.Web;
using TelriRo.Web.Support.Services.JavaScript;
using TelriRo.Web.Support.Validations.FluentCore;
using TelriRo.Web.Shared.TabTemplates;
using TelriRo.Core.Support.Systems;
using TelriRo.Web.Support.Functions;
using TelriRo.Web.Components.Sales.Templates.Pdf;
using FluentValidation.Internal;
using FluentValidation;
using TelriRo.Shared.Support.Errors;
using TelriRo.Core.Support.Extensions.Other;
using TelriRo.Web.Support.Components.Base;
using TelriRo.Core.Static.Login;
using static TelriRo.Core.Support.Enums;
using TelriRo.Web.Components.Sales.Control.Tabs;
using Google.Rpc;
using Google.Protobuf;
using TelriRo.Core.Support.Permissions.Enums;
using TelriRo.Core.Support.Permissions.Support;
using TelriRo.Core.Support.Permissions.Interfaces;
using TelriRo.Core.Support.Systems.Interfaces;
using TelriRo.Core.Support.Errors;

namespace TelriRo.Web.Components.Sales.Control;

public partial class SalesControl : TabComponent<Note, Note>
{
    /// <summary>
    /// Sequence numbers are fixed by call site because Blazor's diff matches frames by sequence, so
    /// each number must stay unique and constant within this builder; a new tab here needs fresh
    /// numbers or its own region, as AddCutToSizeTab does.
    /// </summary>
    private void RenderTabs(RenderTreeBuilder builder)
    {
        builder.OpenComponent<HxTab>(0);
        builder.AddAttribute(1, "Id", TabType.Note.GetName(false, false));
        builder.AddAttribute(2, "TitleCssClass", "d-flex gap-2 p-0");
        // The note tab is never hidden; when ShouldCall is false it is shown but cannot be
        // selected, unlike the other tabs, which toggle Visible.
        builder.AddAttribute(3, "Enabled", ShouldCall);
        // Activating the note tab runs ValidateModels before the user works with it.
        builder.AddAttribute(4, "OnTabActivated", EventCallback.Factory.Create(this, ValidateModels));
        builder.AddAttribute(5, "TitleTemplate", (RenderFragment)(title =>
        {
            title.OpenComponent<ArrowTitle>(6);
            title.AddAttribute(7, "Title", TabType.Note.ToString(Loc, false));
            // ActiveTab is compared with the same GetName(false, false) form used for the Id, so
            // the arrow shows only while some other tab is active; both forms must stay in step or
            // the arrow never hides.
            title.AddAttribute(8, "UseArrow", ActiveTab != TabType.Note.GetName(false, false));
            title.CloseComponent();
        }));
        builder.AddAttribute(9, "Content", (RenderFragment)(content =>
        {
            // Each tab body starts with the theme's tab template, and the child component is added
            // after it.
            content.AddContent(10, Theme.TabTemplate());
            content.AddMarkupContent(11, "\n            ");
            content.OpenComponent<Tabs.SaleNote>(12);
            // The generic argument picks which OnTabChanged overload is bound: here the one taking
            // a TabType, while the tempered and systems tabs bind overloads taking tuples.
            content.AddAttribute(13, "TabChanged", EventCallback.Factory.Create<TabType>(this, OnTabChanged));
            content.AddAttribute(14, "Note", ViewItem);
            content.AddAttribute(15, "DisplayMode", DisplayMode);
            content.AddAttribute(16, "OrderAdded", EventCallback.Factory.Create<(IOrderModel, IOrderModel, bool)>(this, OnOrderAdded));
            // Async handlers are wrapped in lambdas so the EventCallback awaits them, and the
            // component re-renders only after the handler completes.
            content.AddAttribute(17, "OrderSelected", EventCallback.Factory.Create<IOrderModel>(this, async order => await OnOrderSelected(order)));
            content.AddAttribute(18, "OrderDeleted", EventCallback.Factory.Create<IOrderModel>(this, OnOrderDeleted));
            content.AddAttribute(19, "OrderRestored", EventCallback.Factory.Create<IOrderModel>(this, OnOrderRestored));
            // Clearing the note in the child reinitialises it here with the flag set to true.
            content.AddAttribute(20, "NoteCleaned", EventCallback.Factory.Create(this, async () => await InitializeNote(true)));
            content.AddAttribute(21, "NoteUpdated", EventCallback.Factory.Create<int>(this, async value => await OnNoteUpdated(value)));
            content.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(22, "\n    ");

        builder.OpenComponent<HxTab>(23);
        builder.AddAttribute(24, "Id", TabType.Tempered.GetName(false, false));
        builder.AddAttribute(25, "Title", TabType.Tempered.ToString(Loc, false));
        builder.AddAttribute(26, "Visible", Visibility(TabType.Tempered));
        builder.AddAttribute(27, "Content", (RenderFragment)(content =>
        {
            content.AddContent(28, Theme.TabTemplate());
            content.AddMarkupContent(29, "\n            ");
            content.OpenComponent<Tabs.Tempered>(30);
            content.AddAttribute(31, "TabChanged", EventCallback.Factory.Create<(TabType, SystemType)>(this, OnTabChanged));
            content.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(32, "\n    ");

        builder.OpenComponent<HxTab>(33);
        builder.AddAttribute(34, "Id", TabType.Systems.GetName(false, false));
        // This tab is titled with the _systemType field instead of a localised TabType string, so
        // its caption follows the selected system.
        builder.AddAttribute(35, "Title", _systemType);
        builder.AddAttribute(36, "Visible", Visibility(TabType.Systems));
        builder.AddAttribute(37, "Content", (RenderFragment)(content =>
        {
            content.AddContent(38, Theme.TabTemplate());
            content.AddMarkupContent(39, "\n            ");
            content.OpenComponent<Tabs.Systems>(40);
            // A null SystemType is passed on as SystemType.None, so the child always gets a value.
            content.AddAttribute(41, "SystemType", SystemType ?? global::TelriRo.Core.Support.Enums.SystemType.None);
            // Two change callbacks with different payloads: TabTypeChanged carries a concept and a
            // system model to OnTabChanged, and TabTypeChanged1 carries only a system model to
            // OnTabChanged1.
            content.AddAttribute(42, "TabTypeChanged", EventCallback.Factory.Create<(TabType, SaleConcept, SystemModelC)>(this, OnTabChanged));
            content.AddAttribute(43, "SystemsLoaded", EventCallback.Factory.Create(this, OnSystemsLoaded));
            content.AddAttribute(44, "TabTypeChanged1", EventCallback.Factory.Create<(TabType, SystemModelC)>(this, OnTabChanged1));
            content.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(45, "\n    ");

        // Each helper call gets its own outer sequence (46, 48, 50 … 60); the markup between calls
        // uses the odd numbers in between.
        AddCutToSizeTab(builder, 46, TabType.CutToSize, SaleConcept.CutToSize);
        builder.AddMarkupContent(47, "\n    ");
        AddCutToSizeTab(builder, 48, TabType.Mirror, SaleConcept.Mirror);
        builder.AddMarkupContent(49, "\n    ");
        AddCutToSizeTab(builder, 50, TabType.Laminated, SaleConcept.Laminated);
        builder.AddMarkupContent(51, "\n    ");
        AddCutToSizeTab(builder, 52, TabType.Insulated, SaleConcept.Insulated);
        builder.AddMarkupContent(53, "\n    ");
        AddCutToSizeTab(builder, 54, TabType.Polycarbonate, SaleConcept.Polycarbonate);
        builder.AddMarkupContent(55, "\n    ");
        AddCutToSizeTab(builder, 56, TabType.Aluminum, SaleConcept.Aluminum);
        builder.AddMarkupContent(57, "\n    ");
        // The concept tab passes the component's current SaleConcept rather than a fixed enum
        // member, so its content follows whichever concept is selected.
        AddCutToSizeTab(builder, 58, TabType.Concept, SaleConcept);
        builder.AddMarkupContent(59, "\n    ");
        AddCutToSizeTab(builder, 60, TabType.Hardware, SaleConcept.Hardware);
        builder.AddMarkupContent(61, "\n    ");

        builder.OpenComponent<HxTab>(62);
        builder.AddAttribute(63, "Id", TabType.Measure.GetName(false, false));
        // The title is the current concept in its second localised form, the same title the
        // measure table tab uses.
        builder.AddAttribute(64, "Title", SaleConcept.ToString(Loc, true));
        builder.AddAttribute(65, "Visible", Visibility(TabType.Measure));
        builder.AddAttribute(66, "Content", (RenderFragment)(content =>
        {
            content.AddContent(67, Theme.TabTemplate());
            content.AddMarkupContent(68, "\n            ");
            content.OpenComponent<Tabs.Measure>(69);
            content.AddAttribute(70, "TabTypeChanged", EventCallback.Factory.Create<TabType>(this, OnTabChanged));
            content.AddAttribute(71, "SystemModel", SystemModel);
            content.AddAttribute(72, "DisplayMode", DisplayMode);
            content.AddAttribute(73, "SaleConcept", SaleConcept);
            content.AddAttribute(74, "OrderAdded", EventCallback.Factory.Create<(IOrderModel, IOrderModel, bool)>(this, OnOrderAdded));
            content.AddAttribute(75, "OrderDeleted", EventCallback.Factory.Create<IOrderModel>(this, OnOrderDeleted));
            content.AddAttribute(76, "OrderMeasure", OrderMeasure);
            // OrderMeasure is bound two ways: the child gets the current value and writes changes
            // back through this callback.
            content.AddAttribute(77, "OrderMeasureChanged", EventCallback.Factory.Create<OrderMeasure>(this, value => OrderMeasure = value));
            content.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(78, "\n    ");

        builder.OpenComponent<HxTab>(79);
        builder.AddAttribute(80, "Id", TabType.MeasureTable.GetName(false, false));
        builder.AddAttribute(81, "Title", SaleConcept.ToString(Loc, true));
        builder.AddAttribute(82, "Visible", Visibility(TabType.MeasureTable));
        builder.AddAttribute(83, "Content", (RenderFragment)(content =>
        {
            // This tab has no theme template before its child, unlike the other tabs.
            content.OpenComponent<Tabs.MeasureTable>(84);
            content.AddAttribute(85, "TabTypeChanged", EventCallback.Factory.Create<TabType>(this, OnTabChanged));
            content.AddAttribute(86, "DisplayMode", DisplayMode);
            content.AddAttribute(87, "SystemModel", SystemModel);
            content.AddAttribute(88, "OrderDeleted", EventCallback.Factory.Create<IOrderModel>(this, OnOrderDeleted));
            content.AddAttribute(89, "OrderAdd", EventCallback.Factory.Create(this, MeasureAdd));
            // The measure list and the selected index are both bound two ways, so the child
            // replaces ViewItem.MeasureOrders and _index when it changes them.
            content.AddAttribute(90, "MeasureModels", ViewItem.MeasureOrders);
            content.AddAttribute(91, "MeasureModelsChanged", EventCallback.Factory.Create<List<OrderMeasure>>(this, value => ViewItem.MeasureOrders = value));
            content.AddAttribute(92, "Index", _index);
            content.AddAttribute(93, "IndexChanged", EventCallback.Factory.Create<int>(this, value => _index = value));
            content.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Renders one HxTab hosting a CutToSize child for the given tab type and sale concept; the
    /// eight calls in RenderTabs differ only in these two arguments and the outer sequence.
    /// </summary>
    private void AddCutToSizeTab(RenderTreeBuilder builder, int sequence, TabType tabType, SaleConcept saleConcept)
    {
        // The region gives the inner frames their own sequence space, so numbers 0 to 13 can be
        // reused by every call without clashing with each other or with RenderTabs.
        builder.OpenRegion(sequence);
        builder.OpenComponent<HxTab>(0);
        builder.AddAttribute(1, "Id", tabType.GetName(false, false));
        builder.AddAttribute(2, "Title", tabType.ToString(Loc, false));
        builder.AddAttribute(3, "Visible", Visibility(tabType));
        builder.AddAttribute(4, "Content", (RenderFragment)(content =>
        {
            content.AddContent(5, Theme.TabTemplate());
            // With no ViewItem, only the theme template renders, because the child's list comes
            // from ViewItem.CutToSizeOrders.
            if (ViewItem is not null)
            {
                content.OpenComponent<Tabs.CutToSize>(6);
                content.AddAttribute(7, "TabTypeChanged", EventCallback.Factory.Create<TabType>(this, OnTabChanged));
                content.AddAttribute(8, "SaleConcept", saleConcept);
                content.AddAttribute(9, "DisplayMode", DisplayMode);
                content.AddAttribute(10, "OrderDeleted", EventCallback.Factory.Create<IOrderModel>(this, OnOrderDeleted));
                content.AddAttribute(11, "OrderRestored", EventCallback.Factory.Create<IOrderModel>(this, OnOrderRestored));
                content.AddAttribute(12, "CutToSizeModels", ViewItem.CutToSizeOrders);
                // Every tab built here reads and replaces the same ViewItem.CutToSizeOrders list,
                // and each child gets its SaleConcept alongside it.
                content.AddAttribute(13, "CutToSizeModelsChanged", EventCallback.Factory.Create<List<OrderCutToSize>>(this, value => ViewItem.CutToSizeOrders = value));
                content.CloseComponent();
            }
        }));
        builder.CloseComponent();
        // Closes the region opened at the start; OpenRegion and CloseRegion must pair up, or the
        // frames of the following tabs end up inside this region.
        builder.CloseRegion();
    }
}
