/*
 * Builds the render content for the sales control's tabs: the Note tab title, the sale note tab,
 * the tempered and systems tabs, and four cut-to-size tabs. Each tab builder writes the theme's
 * tab template first. It then opens one child component and passes it the current note (ViewItem),
 * the display mode and callbacks that send the child's events back to this component's handlers,
 * such as OnTabChanged, OnOrderDeleted and InitializeNote. The four cut-to-size tabs differ only
 * in the SaleConcept they pass and their sequence numbers. All four bind the same
 * ViewItem.CutToSizeOrders list, so a change made in one is seen by the others.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Support.Extensions;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Systems;
using TelriRo.Web.Support.Components.Base;

namespace TelriRo.Web.Components.Sales.Control;

public partial class SalesControl : TabComponent<Note, Note>
{
	/// <summary>
	/// Renders the Note tab header as an ArrowTitle. The title text is TabType.Note turned into a
	/// localized string through Loc. The arrow shows only while the Note tab is not active:
	/// ActiveTab is compared with the name GetName gives for TabType.Note, so when Note is the
	/// active tab UseArrow is false, and for any other active tab it is true.
	/// </summary>
	private void BuildNoteTabTitle(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3)
	{
		// The integer in each Open/Add call is the render-tree sequence number. Blazor's diff
		// matches frames by it, so each call site keeps a fixed value of its own; reordering or
		// reusing these values can make the diff pair up the wrong frames.
		__builder3.OpenComponent<global::TelriRo.Web.Shared.TabTemplates.ArrowTitle>(13);
		__builder3.AddAttribute(14, "Title", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>((global::TelriRo.Core.Support.Extensions.Extensions.ToString<global::TelriRo.Core.Support.Enums.TabType>(global::TelriRo.Core.Support.Enums.TabType.Note, Loc, false))));
		__builder3.AddAttribute(15, "UseArrow", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>((this.ActiveTab != TelriRo.Core.Support.Extensions.Extensions.GetName<global::TelriRo.Core.Support.Enums.TabType>(global::TelriRo.Core.Support.Enums.TabType.Note, false, false))));
		__builder3.CloseComponent();
	}
	/// <summary>
	/// Renders the sale note tab body. It writes the themed template, then a SaleNote component
	/// that gets the current ViewItem as its Note plus DisplayMode. The callbacks are the only way
	/// the child reports work back: orders added, selected, deleted or restored, the note cleaned
	/// and the note updated.
	/// </summary>
	private void BuildSaleNoteTab(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3)
	{
		// Theme.TabTemplate() is added ahead of the child, so each tab body here starts with the
		// same themed content.
		__builder3.AddContent(17, Theme.TabTemplate());
		// Literal whitespace markup, kept so the rendered output has the same spacing as the
		// markup.
		__builder3.AddMarkupContent(18, "\n            ");
		__builder3.OpenComponent<global::TelriRo.Web.Components.Sales.Control.Tabs.SaleNote>(19);
		// The payload is a single TabType, so this binds the OnTabChanged overload for that type;
		// the tempered and systems tabs bind other overloads by their tuple payloads.
		__builder3.AddAttribute(20, "TabChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<global::TelriRo.Core.Support.Enums.TabType>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::TelriRo.Core.Support.Enums.TabType>(this, OnTabChanged)));
		__builder3.AddAttribute(21, "Note", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::TelriRo.Core.Models.Note>(ViewItem));
		__builder3.AddAttribute(22, "DisplayMode", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::TelriRo.Core.Support.Enums.ComponentDisplayMode>(DisplayMode));
		// OrderAdded carries a tuple of two order models and a boolean, passed unchanged to
		// OnOrderAdded.
		__builder3.AddAttribute(23, "OrderAdded", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<(global::TelriRo.Core.Models.Base.IOrderModel, global::TelriRo.Core.Models.Base.IOrderModel, System.Boolean)>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<(global::TelriRo.Core.Models.Base.IOrderModel, global::TelriRo.Core.Models.Base.IOrderModel, System.Boolean)>(this, OnOrderAdded)));
		// The async lambda awaits the Task from OnOrderSelected, so the callback finishes only
		// after selection handling completes and Blazor re-renders after that.
		__builder3.AddAttribute(24, "OrderSelected", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<global::TelriRo.Core.Models.Base.IOrderModel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::TelriRo.Core.Models.Base.IOrderModel>(this, async (i) => { await OnOrderSelected(i); })));
		// Deletion and restoration go to the same OnOrderDeleted and OnOrderRestored handlers used
		// by every cut-to-size tab, so orders removed or restored from any tab take one path.
		__builder3.AddAttribute(25, "OrderDeleted", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<global::TelriRo.Core.Models.Base.IOrderModel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::TelriRo.Core.Models.Base.IOrderModel>(this, OnOrderDeleted)));
		__builder3.AddAttribute(26, "OrderRestored", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<global::TelriRo.Core.Models.Base.IOrderModel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::TelriRo.Core.Models.Base.IOrderModel>(this, OnOrderRestored)));
		// Cleaning the note sends no payload and reruns InitializeNote with true, so the note
		// state is rebuilt through the same call used to initialize it.
		__builder3.AddAttribute(27, "NoteCleaned", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, async () => { await InitializeNote(true); })));
		// The integer the child reports is passed straight to OnNoteUpdated and awaited.
		__builder3.AddAttribute(28, "NoteUpdated", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.Int32>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Int32>(this, async (i) => { await OnNoteUpdated(i); })));
		__builder3.CloseComponent();
	}
	/// <summary>
	/// Named handlers that do the same work as the inline lambdas in the sale note tab: each one
	/// awaits the matching handler and returns its Task.
	/// </summary>
	private async System.Threading.Tasks.Task HandleOrderSelected(global::TelriRo.Core.Models.Base.IOrderModel i)
	{
		await OnOrderSelected(i);
	}
	/// <summary>
	/// Calls InitializeNote(true), the same call the NoteCleaned lambda makes.
	/// </summary>
	private async System.Threading.Tasks.Task HandleNoteCleaned()
	{
		await InitializeNote(true);
	}
	/// <summary>
	/// Passes the integer through to OnNoteUpdated.
	/// </summary>
	private async System.Threading.Tasks.Task HandleNoteUpdated(System.Int32 i)
	{
		await OnNoteUpdated(i);
	}
	/// <summary>
	/// Renders the tempered tab: the themed template, then a Tempered component whose TabChanged
	/// reports a tab together with a SystemType.
	/// </summary>
	private void BuildTemperedTab(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3)
	{
		__builder3.AddContent(35, Theme.TabTemplate());
		__builder3.AddMarkupContent(36, "\n            ");
		__builder3.OpenComponent<global::TelriRo.Web.Components.Sales.Control.Tabs.Tempered>(37);
		// The (TabType, SystemType) tuple type picks the OnTabChanged overload that takes that
		// pair.
		__builder3.AddAttribute(38, "TabChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<(global::TelriRo.Core.Support.Enums.TabType, global::TelriRo.Core.Support.Enums.SystemType)>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<(global::TelriRo.Core.Support.Enums.TabType, global::TelriRo.Core.Support.Enums.SystemType)>(this, OnTabChanged)));
		__builder3.CloseComponent();
	}
	/// <summary>
	/// Renders the systems tab. The Systems component gets a SystemType and three callbacks.
	/// TabTypeChanged sends a tab, a sale concept and a system model to OnTabChanged, SystemsLoaded
	/// has no payload, and TabTypeChanged1 sends a tab and a system model to OnTabChanged1.
	/// </summary>
	private void BuildSystemsTab(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3)
	{
		__builder3.AddContent(45, Theme.TabTemplate());
		__builder3.AddMarkupContent(46, "\n            ");
		__builder3.OpenComponent<global::TelriRo.Web.Components.Sales.Control.Tabs.Systems>(47);
		// The nullable SystemType is read into a local before the attribute is written. The alias
		// points to the same builder, so the frame still lands inside the open Systems component.
		global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4 = __builder3;
		int __seq0 = 48;
		string __field0 = "SystemType";
		global::System.Nullable<global::TelriRo.Core.Support.Enums.SystemType> __value0 = SystemType;
		// Systems takes a non-nullable SystemType, so a null field falls back to
		// SystemType.Sistemas. For example, a null SystemType sends Sistemas, while a set value is
		// sent as it is.
		__builder4.AddAttribute(__seq0, __field0, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::TelriRo.Core.Support.Enums.SystemType>(__value0.HasValue ? __value0.GetValueOrDefault() : global::TelriRo.Core.Support.Enums.SystemType.Sistemas));
		__builder3.AddAttribute(49, "TabTypeChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<(global::TelriRo.Core.Support.Enums.TabType, global::TelriRo.Core.Support.Enums.SaleConcept, global::TelriRo.Core.Support.Systems.SystemModelC)>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<(global::TelriRo.Core.Support.Enums.TabType, global::TelriRo.Core.Support.Enums.SaleConcept, global::TelriRo.Core.Support.Systems.SystemModelC)>(this, OnTabChanged)));
		__builder3.AddAttribute(50, "SystemsLoaded", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, OnSystemsLoaded)));
		// Bound to OnTabChanged1, not to an OnTabChanged overload; its payload is a tab and a
		// system model with no sale concept.
		__builder3.AddAttribute(51, "TabTypeChanged1", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<(global::TelriRo.Core.Support.Enums.TabType, global::TelriRo.Core.Support.Systems.SystemModelC)>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<(global::TelriRo.Core.Support.Enums.TabType, global::TelriRo.Core.Support.Systems.SystemModelC)>(this, OnTabChanged1)));
		__builder3.CloseComponent();
	}
	/// <summary>
	/// Renders the cut-to-size tab for SaleConcept.VentaInsumos. The template is always written,
	/// but the CutToSize component opens only when ViewItem exists, so a null note shows an empty
	/// themed tab.
	/// </summary>
	private void BuildSuppliesCutToSizeTab(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3)
	{
		__builder3.AddContent(58, Theme.TabTemplate());
        // The attributes below read ViewItem.CutToSizeOrders, which would throw a
        // NullReferenceException while ViewItem is null.
        if(ViewItem != null)
        {
		__builder3.OpenComponent<global::TelriRo.Web.Components.Sales.Control.Tabs.CutToSize>(59);
		__builder3.AddAttribute(60, "TabTypeChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<global::TelriRo.Core.Support.Enums.TabType>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::TelriRo.Core.Support.Enums.TabType>(this, OnTabChanged)));
		__builder3.AddAttribute(61, "SaleConcept", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::TelriRo.Core.Support.Enums.SaleConcept>(global::TelriRo.Core.Support.Enums.SaleConcept.VentaInsumos));
		__builder3.AddAttribute(62, "DisplayMode", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::TelriRo.Core.Support.Enums.ComponentDisplayMode>(DisplayMode));
		__builder3.AddAttribute(63, "OrderDeleted", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<global::TelriRo.Core.Models.Base.IOrderModel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::TelriRo.Core.Models.Base.IOrderModel>(this, OnOrderDeleted)));
		__builder3.AddAttribute(64, "OrderRestored", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<global::TelriRo.Core.Models.Base.IOrderModel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::TelriRo.Core.Models.Base.IOrderModel>(this, OnOrderRestored)));
		// The value half of a two-way binding: the child gets the note's current cut-to-size list.
		__builder3.AddAttribute(65, "CutToSizeModels", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<List<global::TelriRo.Core.Models.OrderCutToSize>>(ViewItem.CutToSizeOrders));
		// The other half of the binding. When the child raises CutToSizeModelsChanged with a list,
		// the lambda assigns it to ViewItem.CutToSizeOrders, reading ViewItem at that moment. The
		// callback then re-renders this component, so every cut-to-size tab is rebuilt with the
		// new list.
		__builder3.AddAttribute(66, "CutToSizeModelsChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<List<global::TelriRo.Core.Models.OrderCutToSize>>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<List<global::TelriRo.Core.Models.OrderCutToSize>>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => ViewItem.CutToSizeOrders = __value, ViewItem.CutToSizeOrders))));
		__builder3.CloseComponent();
        }
	}
	/// <summary>
	/// Does the same assignment as the binding lambda. There is no null check here, so ViewItem
	/// must be set before this is called.
	/// </summary>
	private void SetSuppliesCutToSizeOrders(global::System.Collections.Generic.List<global::TelriRo.Core.Models.OrderCutToSize> __value) => ViewItem.CutToSizeOrders = __value;
	/// <summary>
	/// Same layout as the supplies tab but passes SaleConcept.VentaIndividual. The one CutToSize
	/// component type learns its concept from this value while editing the shared list.
	/// </summary>
	private void BuildIndividualCutToSizeTab(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3)
	{
		__builder3.AddContent(73, Theme.TabTemplate());
        // Same guard as the supplies tab: only the template renders while ViewItem is null.
        if(ViewItem != null)
        {
		__builder3.OpenComponent<global::TelriRo.Web.Components.Sales.Control.Tabs.CutToSize>(74);
		__builder3.AddAttribute(75, "TabTypeChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<global::TelriRo.Core.Support.Enums.TabType>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::TelriRo.Core.Support.Enums.TabType>(this, OnTabChanged)));
		__builder3.AddAttribute(76, "SaleConcept", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::TelriRo.Core.Support.Enums.SaleConcept>(global::TelriRo.Core.Support.Enums.SaleConcept.VentaIndividual));
		__builder3.AddAttribute(77, "DisplayMode", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::TelriRo.Core.Support.Enums.ComponentDisplayMode>(DisplayMode));
		__builder3.AddAttribute(78, "OrderDeleted", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<global::TelriRo.Core.Models.Base.IOrderModel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::TelriRo.Core.Models.Base.IOrderModel>(this, OnOrderDeleted)));
		__builder3.AddAttribute(79, "OrderRestored", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<global::TelriRo.Core.Models.Base.IOrderModel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::TelriRo.Core.Models.Base.IOrderModel>(this, OnOrderRestored)));
		__builder3.AddAttribute(80, "CutToSizeModels", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<List<global::TelriRo.Core.Models.OrderCutToSize>>(ViewItem.CutToSizeOrders));
		// Writes to the same ViewItem.CutToSizeOrders property as the other cut-to-size tabs; the
		// concept does not pick a separate list.
		__builder3.AddAttribute(81, "CutToSizeModelsChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<List<global::TelriRo.Core.Models.OrderCutToSize>>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<List<global::TelriRo.Core.Models.OrderCutToSize>>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => ViewItem.CutToSizeOrders = __value, ViewItem.CutToSizeOrders))));
		__builder3.CloseComponent();
        }
	}
	/// <summary>
	/// Writes the same shared property as the other three setters and, like them, needs a non-null
	/// ViewItem.
	/// </summary>
	private void SetIndividualCutToSizeOrders(global::System.Collections.Generic.List<global::TelriRo.Core.Models.OrderCutToSize> __value) => ViewItem.CutToSizeOrders = __value;
	/// <summary>
	/// Cut-to-size tab for SaleConcept.ReesInsumos, with the same null guard and shared list
	/// binding as the other three.
	/// </summary>
	private void BuildResaleSuppliesCutToSizeTab(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3)
	{
		__builder3.AddContent(88, Theme.TabTemplate());
        if(ViewItem != null)
        {
		__builder3.OpenComponent<global::TelriRo.Web.Components.Sales.Control.Tabs.CutToSize>(89);
		__builder3.AddAttribute(90, "TabTypeChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<global::TelriRo.Core.Support.Enums.TabType>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::TelriRo.Core.Support.Enums.TabType>(this, OnTabChanged)));
		__builder3.AddAttribute(91, "SaleConcept", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::TelriRo.Core.Support.Enums.SaleConcept>(global::TelriRo.Core.Support.Enums.SaleConcept.ReesInsumos));
		__builder3.AddAttribute(92, "DisplayMode", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::TelriRo.Core.Support.Enums.ComponentDisplayMode>(DisplayMode));
		__builder3.AddAttribute(93, "OrderDeleted", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<global::TelriRo.Core.Models.Base.IOrderModel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::TelriRo.Core.Models.Base.IOrderModel>(this, OnOrderDeleted)));
		__builder3.AddAttribute(94, "OrderRestored", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<global::TelriRo.Core.Models.Base.IOrderModel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::TelriRo.Core.Models.Base.IOrderModel>(this, OnOrderRestored)));
		__builder3.AddAttribute(95, "CutToSizeModels", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<List<global::TelriRo.Core.Models.OrderCutToSize>>(ViewItem.CutToSizeOrders));
		__builder3.AddAttribute(96, "CutToSizeModelsChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<List<global::TelriRo.Core.Models.OrderCutToSize>>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<List<global::TelriRo.Core.Models.OrderCutToSize>>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => ViewItem.CutToSizeOrders = __value, ViewItem.CutToSizeOrders))));
		__builder3.CloseComponent();
        }
	}
	/// <summary>
	/// Same shared assignment; the tab name does not change which list is written.
	/// </summary>
	private void SetResaleSuppliesCutToSizeOrders(global::System.Collections.Generic.List<global::TelriRo.Core.Models.OrderCutToSize> __value) => ViewItem.CutToSizeOrders = __value;
	/// <summary>
	/// Cut-to-size tab for SaleConcept.OtroProvedor, built the same way as the other three with its
	/// own sequence numbers.
	/// </summary>
	private void BuildOtherSupplierCutToSizeTab(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3)
	{
		__builder3.AddContent(103, Theme.TabTemplate());
        // Only the template renders while ViewItem is null.
        if(ViewItem != null)
        {
		__builder3.OpenComponent<global::TelriRo.Web.Components.Sales.Control.Tabs.CutToSize>(104);
		__builder3.AddAttribute(105, "TabTypeChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<global::TelriRo.Core.Support.Enums.TabType>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::TelriRo.Core.Support.Enums.TabType>(this, OnTabChanged)));
		__builder3.AddAttribute(106, "SaleConcept", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::TelriRo.Core.Support.Enums.SaleConcept>(global::TelriRo.Core.Support.Enums.SaleConcept.OtroProvedor));
		__builder3.AddAttribute(107, "DisplayMode", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::TelriRo.Core.Support.Enums.ComponentDisplayMode>(DisplayMode));
		__builder3.AddAttribute(108, "OrderDeleted", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<global::TelriRo.Core.Models.Base.IOrderModel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::TelriRo.Core.Models.Base.IOrderModel>(this, OnOrderDeleted)));
		__builder3.AddAttribute(109, "OrderRestored", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<global::TelriRo.Core.Models.Base.IOrderModel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::TelriRo.Core.Models.Base.IOrderModel>(this, OnOrderRestored)));
		__builder3.AddAttribute(110, "CutToSizeModels", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<List<global::TelriRo.Core.Models.OrderCutToSize>>(ViewItem.CutToSizeOrders));
		__builder3.AddAttribute(111, "CutToSizeModelsChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<List<global::TelriRo.Core.Models.OrderCutToSize>>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<List<global::TelriRo.Core.Models.OrderCutToSize>>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => ViewItem.CutToSizeOrders = __value, ViewItem.CutToSizeOrders))));
		__builder3.CloseComponent();
        }
	}
	/// <summary>
	/// Replaces the note's shared cut-to-size list; a null ViewItem would throw here.
	/// </summary>
	private void SetOtherSupplierCutToSizeOrders(global::System.Collections.Generic.List<global::TelriRo.Core.Models.OrderCutToSize> __value) => ViewItem.CutToSizeOrders = __value;
}
