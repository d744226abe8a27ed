/*
 * Renders the bodies of the tempered, glass, cut-to-size, mirror, measure and measure-table tabs
 * of the sales control by writing component frames into a RenderTreeBuilder. Four of these tabs
 * render the same CutToSize component and differ only in the SaleConcept they pass. All four read
 * and write the single ViewItem.CutToSizeOrders list, so an edit made in one of them is seen by
 * the others. The measure tabs bind OrderMeasure, ViewItem.MeasureOrders and _index instead. Child
 * components report tab switches, deletions, restores and additions through callbacks to this
 * control's handlers, and return edited values through the ...Changed callbacks, which store them
 * back into this control's state.
 */
using Havit.Core.Filters.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.CompilerServices;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Core.Support.Helpers;
using TelriRo.Core.Support.Services.Authorization;
using TelriRo.Core.Support.Systems;
using TelriRo.Shared;
using TelriRo.Shared.Extensions;
using TelriRo.Web.Shared.DialogTemplates;
using TelriRo.Web.Support.Components.Base;
using IComponent = Microsoft.AspNetCore.Components.IComponent;

namespace TelriRo.Web.Components.Sales.Control;

public partial class SalesControl : TabComponent<Note, Note>
{
    /// <summary>
    /// Renders the tempered-glass tab as a CutToSize editor with the concept fixed to Tempered.
    /// </summary>
    private void RenderTemperedTab(RenderTreeBuilder __builder2)
    {
        // The theme's tab template is added before the null check, so the tab frame still appears
        // while ViewItem is null and only the editor is left out.
        __builder2.AddContent(118, Theme.TabTemplate());
        // ViewItem is dereferenced for CutToSizeOrders below, so the editor is rendered only once
        // a note is loaded.
        if (ViewItem != null)
        {
            // The numbers passed to the builder are Blazor sequence numbers used when diffing
            // renders. Each must stay unique and constant for its position, so a new attribute
            // needs a number that no other frame uses.
            __builder2.OpenComponent<TelriRo.Web.Components.Sales.Control.Tabs.CutToSize>(119);
            __builder2.AddAttribute(120, "TabTypeChanged", RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<TabType>(this, OnTabChanged)));
            // The concept is hard-coded here, unlike the cut-to-size tab, which forwards the
            // control's current SaleConcept.
            __builder2.AddAttribute(121, "SaleConcept", RuntimeHelpers.TypeCheck(SaleConcept.Tempered));
            __builder2.AddAttribute(122, "DisplayMode", RuntimeHelpers.TypeCheck(DisplayMode));
            __builder2.AddAttribute(123, "OrderDeleted", RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<IOrderModel>(this, OnOrderDeleted)));
            __builder2.AddAttribute(124, "OrderRestored", RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<IOrderModel>(this, OnOrderRestored)));
            __builder2.AddAttribute(125, "CutToSizeModels", RuntimeHelpers.TypeCheck(ViewItem.CutToSizeOrders));
            // Two-way binding: the current list is passed in as CutToSizeModels, and when the
            // child raises CutToSizeModelsChanged the lambda stores the list it reports. The
            // trailing argument lets the callback type be inferred from that value.
            __builder2.AddAttribute(126, "CutToSizeModelsChanged", RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<List<OrderCutToSize>>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value =>
            {
                // Replaces the reference held by the note rather than copying items, so the same
                // list object is shared with the other CutToSize tabs.
                ViewItem.CutToSizeOrders = __value;
            }, ViewItem.CutToSizeOrders))));
            __builder2.CloseComponent();
        }
    }

    /// <summary>
    /// Same layout as the tempered tab, with the concept fixed to Glass.
    /// </summary>
    private void RenderGlassTab(RenderTreeBuilder __builder2)
    {
        __builder2.AddContent(133, Theme.TabTemplate());
        if (ViewItem != null)
        {
            __builder2.OpenComponent<TelriRo.Web.Components.Sales.Control.Tabs.CutToSize>(134);
            __builder2.AddAttribute(135, "TabTypeChanged", RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<TabType>(this, OnTabChanged)));
            __builder2.AddAttribute(136, "SaleConcept", RuntimeHelpers.TypeCheck(SaleConcept.Glass));
            __builder2.AddAttribute(137, "DisplayMode", RuntimeHelpers.TypeCheck(DisplayMode));
            __builder2.AddAttribute(138, "OrderDeleted", RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<IOrderModel>(this, OnOrderDeleted)));
            __builder2.AddAttribute(139, "OrderRestored", RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<IOrderModel>(this, OnOrderRestored)));
            __builder2.AddAttribute(140, "CutToSizeModels", RuntimeHelpers.TypeCheck(ViewItem.CutToSizeOrders));
            __builder2.AddAttribute(141, "CutToSizeModelsChanged", RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<List<OrderCutToSize>>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value =>
            {
                ViewItem.CutToSizeOrders = __value;
            }, ViewItem.CutToSizeOrders))));
            __builder2.CloseComponent();
        }
    }

    /// <summary>
    /// Unlike the glass, tempered and mirror tabs, this tab takes its concept from the control's
    /// SaleConcept property, so the editor follows whatever concept the control currently holds.
    /// </summary>
    private void RenderCutToSizeTab(RenderTreeBuilder __builder2)
    {
        __builder2.AddContent(148, Theme.TabTemplate());
        if (ViewItem != null)
        {
            __builder2.OpenComponent<TelriRo.Web.Components.Sales.Control.Tabs.CutToSize>(149);
            __builder2.AddAttribute(150, "TabTypeChanged", RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<TabType>(this, OnTabChanged)));
            __builder2.AddAttribute(151, "SaleConcept", RuntimeHelpers.TypeCheck(SaleConcept));
            __builder2.AddAttribute(152, "DisplayMode", RuntimeHelpers.TypeCheck(DisplayMode));
            __builder2.AddAttribute(153, "OrderDeleted", RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<IOrderModel>(this, OnOrderDeleted)));
            __builder2.AddAttribute(154, "OrderRestored", RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<IOrderModel>(this, OnOrderRestored)));
            __builder2.AddAttribute(155, "CutToSizeModels", RuntimeHelpers.TypeCheck(ViewItem.CutToSizeOrders));
            __builder2.AddAttribute(156, "CutToSizeModelsChanged", RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<List<OrderCutToSize>>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value =>
            {
                ViewItem.CutToSizeOrders = __value;
            }, ViewItem.CutToSizeOrders))));
            __builder2.CloseComponent();
        }
    }

    /// <summary>
    /// Same layout as the tempered tab, with the concept fixed to Mirror.
    /// </summary>
    private void RenderMirrorTab(RenderTreeBuilder __builder2)
    {
        __builder2.AddContent(163, Theme.TabTemplate());
        if (ViewItem != null)
        {
            __builder2.OpenComponent<TelriRo.Web.Components.Sales.Control.Tabs.CutToSize>(164);
            __builder2.AddAttribute(165, "TabTypeChanged", RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<TabType>(this, OnTabChanged)));
            __builder2.AddAttribute(166, "SaleConcept", RuntimeHelpers.TypeCheck(SaleConcept.Mirror));
            __builder2.AddAttribute(167, "DisplayMode", RuntimeHelpers.TypeCheck(DisplayMode));
            __builder2.AddAttribute(168, "OrderDeleted", RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<IOrderModel>(this, OnOrderDeleted)));
            __builder2.AddAttribute(169, "OrderRestored", RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<IOrderModel>(this, OnOrderRestored)));
            __builder2.AddAttribute(170, "CutToSizeModels", RuntimeHelpers.TypeCheck(ViewItem.CutToSizeOrders));
            __builder2.AddAttribute(171, "CutToSizeModelsChanged", RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<List<OrderCutToSize>>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value =>
            {
                ViewItem.CutToSizeOrders = __value;
            }, ViewItem.CutToSizeOrders))));
            __builder2.CloseComponent();
        }
    }

    /// <summary>
    /// Writes through ViewItem, so calling it while ViewItem is null throws a
    /// NullReferenceException.
    /// </summary>
    private void SetMeasureOrders(List<OrderMeasure> __value)
    {
        ViewItem.MeasureOrders = __value;
    }

    /// <summary>
    /// Stores the index that RenderMeasureTableTab passes to MeasureTable as Index.
    /// </summary>
    private void SetIndex(int __value)
    {
        _index = __value;
    }

    /// <summary>
    /// Renders the single-measure editor. There is no ViewItem check here because it binds only to
    /// the control's own SystemModel, SaleConcept and OrderMeasure.
    /// </summary>
    private void RenderMeasureTab(RenderTreeBuilder __builder2)
    {
        __builder2.AddContent(178, Theme.TabTemplate());
        // Adds whitespace-only markup between the template and the editor.
        __builder2.AddMarkupContent(179, "\n            ");
        __builder2.OpenComponent<TelriRo.Web.Components.Sales.Control.Tabs.Measure>(180);
        __builder2.AddAttribute(181, "TabTypeChanged", RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<TabType>(this, OnTabChanged)));
        __builder2.AddAttribute(182, "SystemModel", RuntimeHelpers.TypeCheck(SystemModel));
        __builder2.AddAttribute(183, "DisplayMode", RuntimeHelpers.TypeCheck(DisplayMode));
        __builder2.AddAttribute(184, "SaleConcept", RuntimeHelpers.TypeCheck(SaleConcept));
        // The child reports an addition as a tuple of two order models and a flag, which is
        // forwarded unchanged to OnOrderAdded.
        __builder2.AddAttribute(185, "OrderAdded", RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<(IOrderModel, IOrderModel, bool)>(this, OnOrderAdded)));
        __builder2.AddAttribute(186, "OrderDeleted", RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<IOrderModel>(this, OnOrderDeleted)));
        __builder2.AddAttribute(187, "OrderMeasure", RuntimeHelpers.TypeCheck(OrderMeasure));
        // Two-way binding of the measure being edited: the child's OrderMeasureChanged value
        // replaces this control's OrderMeasure.
        __builder2.AddAttribute(188, "OrderMeasureChanged", RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<OrderMeasure>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value =>
        {
            OrderMeasure = __value;
        }, OrderMeasure))));
        __builder2.CloseComponent();
    }

    /// <summary>
    /// The glass, cut-to-size, mirror and tempered setters all write the same
    /// ViewItem.CutToSizeOrders property, so whichever runs last determines the list all four tabs
    /// show.
    /// </summary>
    private void SetGlassOrders(List<OrderCutToSize> __value)
    {
        ViewItem.CutToSizeOrders = __value;
    }

    private void SetCutToSizeOrders(List<OrderCutToSize> __value)
    {
        ViewItem.CutToSizeOrders = __value;
    }

    private void SetMirrorOrders(List<OrderCutToSize> __value)
    {
        ViewItem.CutToSizeOrders = __value;
    }

    private void SetTemperedOrders(List<OrderCutToSize> __value)
    {
        ViewItem.CutToSizeOrders = __value;
    }

    /// <summary>
    /// Renders the measurement list. It adds no tab template and has no null guard, and it reads
    /// ViewItem.MeasureOrders directly, so ViewItem must already be set when this runs.
    /// </summary>
    private void RenderMeasureTableTab(RenderTreeBuilder __builder2)
    {
        __builder2.OpenComponent<TelriRo.Web.Components.Sales.Control.Tabs.MeasureTable>(195);
        __builder2.AddAttribute(196, "TabTypeChanged", RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<TabType>(this, OnTabChanged)));
        __builder2.AddAttribute(197, "DisplayMode", RuntimeHelpers.TypeCheck(DisplayMode));
        __builder2.AddAttribute(198, "SystemModel", RuntimeHelpers.TypeCheck(SystemModel));
        __builder2.AddAttribute(199, "OrderDeleted", RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<IOrderModel>(this, OnOrderDeleted)));
        // MeasureAdd is wrapped without a type argument, so the child receives a plain
        // EventCallback that carries no payload.
        __builder2.AddAttribute(200, "OrderAdd", RuntimeHelpers.TypeCheck(EventCallback.Factory.Create(this, MeasureAdd)));
        __builder2.AddAttribute(201, "MeasureModels", RuntimeHelpers.TypeCheck(ViewItem.MeasureOrders));
        __builder2.AddAttribute(202, "MeasureModelsChanged", RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<List<OrderMeasure>>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value =>
        {
            ViewItem.MeasureOrders = __value;
        }, ViewItem.MeasureOrders))));
        // The index is bound two-way next to the list, so a selection change inside MeasureTable
        // is written back to _index and passed in again on the next render.
        __builder2.AddAttribute(203, "Index", RuntimeHelpers.TypeCheck(_index));
        __builder2.AddAttribute(204, "IndexChanged", RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<int>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value =>
        {
            _index = __value;
        }, _index))));
        __builder2.CloseComponent();
    }

    /// <summary>
    /// Assigns the same property that the measure tab's OrderMeasureChanged callback updates.
    /// </summary>
    private void SetOrderMeasure(OrderMeasure __value)
    {
        OrderMeasure = __value;
    }

    /// <summary>
    /// Accepts an untyped reference and casts it to GridDialog&lt;Note&gt;. A null value is stored
    /// as null, and an object of any other type throws an InvalidCastException.
    /// </summary>
    private void SetGridDialog(object __value)
    {
        GridDialog = (GridDialog<Note>)__value;
    }
}
