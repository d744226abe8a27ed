/*
 * Builds the sales control's UI in code: a card-style HxTabPanel whose HxTab children each show
 * one part of a note, then a GridDialog for the note. Values go down as parameters read from this
 * component's state, such as ViewItem, SaleConcept, SystemType, SystemModel, OrderMeasure and
 * _index. They come back through event callbacks into its handlers, or through two-way bindings
 * that write that state directly. Tabs are keyed by the string GetName returns for each TabType.
 * The tab list and each tab body are nested render fragments, run when the panel and tab render
 * them, so they read state at that moment.
 */
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using TelriRo.Core.Models;
using TelriRo.Core.Support.Enums;
using TelriRo.Web.Shared;
using TelriRo.Web.Shared.DialogTemplates;
using TelriRo.Web.Shared.TabTemplates;
using TelriRo.Web.Support.Components.Base;

namespace TelriRo.Web.Components.Sales.Control
{
    public partial class SalesControl : TabComponent<Note, Note>
    { 
        /// <summary>
        /// Builds the sales screen: one tab panel whose tabs each host a step of the note, followed
        /// by the grid dialog for the note's items. Sequence numbers in the builder calls are fixed
        /// per call site, and the renderer diffs by them. Reordering or reusing a number would make
        /// it treat different elements as the same one.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Opens the tab panel. Its AddAttribute calls must follow straight after this call and
            // before any content, because a render tree accepts attributes only directly after a
            // component or element frame and throws InvalidOperationException otherwise. The
            // matching CloseComponent is the one near the end of the method, after the
            // ChildContent fragment. Each TypeCheck<T> returns its argument unchanged and only
            // pins its type, so a value whose type no longer fits the parameter fails the build
            // rather than at run time.
            __builder.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxTabPanel>(0);
            // Every tab's content is rendered on each pass, not only the active one. Child tabs
            // therefore keep their state when the user switches away. It also means every tab body
            // must render without error, even while hidden.
            __builder.AddAttribute(1, "RenderMode", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Havit.Blazor.Components.Web.Bootstrap.TabPanelRenderMode>(Havit.Blazor.Components.Web.Bootstrap.TabPanelRenderMode.AllTabs));
            // With the card variant the panel is drawn as a card, and the attribute on the next
            // line supplies that card's settings.
            __builder.AddAttribute(2, "Variant", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Havit.Blazor.Components.Web.Bootstrap.TabPanelVariant>(Havit.Blazor.Components.Web.Bootstrap.TabPanelVariant.Card));
            // CardSettings is this component's own property passed unchanged, so card styling is
            // changed where that property is set, not in this call.
            __builder.AddAttribute(3, "CardSettings", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Havit.Blazor.Components.Web.Bootstrap.CardSettings>(CardSettings));
            // The active tab is identified by the string name from GetName, not by the enum value.
            // Any code that sets ActiveTab must use the same GetName form or no tab will match.
            __builder.AddAttribute(4, "ActiveTabId", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(ActiveTab));
            // Two-way binding: when the panel switches tabs itself, ActiveTab is updated here.
            // Later renders and the arrow check below then see the new value.
            __builder.AddAttribute(5, "ActiveTabIdChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<string>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>((object)this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback<string>((object)this, new System.Action<string>((string __value) => {
                // The setter only stores the new id. It runs no OnTabChanged handler and no
                // validation, so a tab picked from the headers reaches this component only as a
                // new ActiveTab value, plus ValidateModels when it is the note tab. For example,
                // picking the Tempered header stores GetName(TabType.Tempered), and the note tab's
                // UseArrow test, ActiveTab != GetName(TabType.Note), turns true, so its arrow
                // appears on the next render. The trailing ActiveTab argument to
                // CreateInferredEventCallback only infers the callback's type; the value written
                // is always __value.
                ActiveTab = __value;
                return;
            } ), ActiveTab))));
            // The panel's child content declares thirteen tabs in this order: Note, Tempered,
            // Systems, eight cut-to-size tabs from CutToSize to DuoventTempered, Measure and
            // MeasureTable. The fragment runs when the panel renders it, so ViewItem, SaleConcept
            // and the other properties are read then, not when BuildRenderTree starts. It writes
            // to its own builder, __builder2, and each tab body to a further one, __builder3.
            // Sequence numbers therefore need to be unique and in order only within each fragment.
            __builder.AddAttribute(6, "ChildContent", (System.MulticastDelegate)new Microsoft.AspNetCore.Components.RenderFragment((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) => {
                // Note tab, the first declared. It is the only tab with no Visible attribute and
                // the only one with a TitleTemplate instead of a plain Title string. ShouldCall is
                // wrapped in a nullable that always has a value, so Enabled is never left unset:
                // false disables the tab and true enables it. ValidateModels is bound as a plain
                // Action, so OnTabActivated waits on nothing asynchronous.
                __builder2.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxTab>(7);
                // The same GetName call is repeated in the arrow check further down. Both must
                // stay identical or the arrow logic will stop matching this tab.
                __builder2.AddAttribute(8, "Id", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(TelriRo.Core.Support.Extensions.Extensions.GetName<TelriRo.Core.Support.Enums.TabType>(TelriRo.Core.Support.Enums.TabType.Note, false, false)));
                // Bootstrap utility classes on the title: d-flex lays the title out as a flex row,
                // gap-2 spaces its children, and p-0 removes the padding, so the ArrowTitle
                // template below sets its own spacing.
                __builder2.AddAttribute(9, "TitleCssClass", (object)"d-flex gap-2 p-0");
                // Only the first tab can be disabled. The other tabs are controlled through
                // Visible instead.
                __builder2.AddAttribute(10, "Enabled", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<bool>>(new System.Nullable<bool>(ShouldCall)));
                // Validation runs each time this tab is activated, so returning to the note
                // re-checks the models.
                __builder2.AddAttribute(11, "OnTabActivated", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create((object)this, new System.Action(ValidateModels))));
                // The title template is a fragment of its own, run when the tab renders its
                // header. Because it reads ActiveTab only when it runs, the arrow follows
                // whichever tab is active at each render of the panel.
                __builder2.AddAttribute(12, "TitleTemplate", (System.MulticastDelegate)new Microsoft.AspNetCore.Components.RenderFragment((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
                    // ArrowTitle lives inside the title template's builder, so its sequence
                    // numbers belong to that fragment and do not collide with those of the tab
                    // that holds it.
                    __builder3.OpenComponent<TelriRo.Web.Shared.TabTemplates.ArrowTitle>(13);
                    // The title text is TabType.Note passed through the ToString extension with
                    // Loc. This call and the other TabType titles pass false for the flag that the
                    // measure tabs set to true for their sale-concept titles. The empty array
                    // stands for no further arguments.
                    __builder3.AddAttribute(14, "Title", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(TelriRo.Core.Support.Extensions.Extensions.ToString<TelriRo.Core.Support.Enums.TabType>(TelriRo.Core.Support.Enums.TabType.Note, Loc, false, System.Array.Empty<object>())));
                    // The arrow is drawn only while this tab is not the active one. It compares
                    // ActiveTab against the tab's own Id string.
                    __builder3.AddAttribute(15, "UseArrow", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(ActiveTab != TelriRo.Core.Support.Extensions.Extensions.GetName<TelriRo.Core.Support.Enums.TabType>(TelriRo.Core.Support.Enums.TabType.Note, false, false)));
                    // Closes ArrowTitle. Every OpenComponent in this method has exactly one
                    // matching CloseComponent in the same fragment; a missing or extra one would
                    // misplace every frame after it.
                    __builder3.CloseComponent();
                    return;
                } ));
                // The note tab's body, a fragment the tab runs when it renders its content. It
                // holds the theme template, then the SaleNote component with all of its parameters
                // and events.
                __builder2.AddAttribute(16, "Content", (System.MulticastDelegate)new Microsoft.AspNetCore.Components.RenderFragment((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
                    // Each tab body starts with the shared theme template before its own
                    // component.
                    __builder3.AddContent(17, Theme.TabTemplate());
                    // Whitespace-only markup between the theme template and the component; it adds
                    // a text frame and carries no behaviour.
                    __builder3.AddMarkupContent(18, "\n            ");
                    // SaleNote is the only child given the note itself (ViewItem) and the
                    // note-level events NoteCleaned and NoteUpdated. The other tabs receive only
                    // lists taken from ViewItem or single models held by this component.
                    __builder3.OpenComponent<TelriRo.Web.Components.Sales.Control.Tabs.SaleNote>(19);
                    // Parameter names such as TabChanged are plain strings matched to the child's
                    // parameters when they are set. Renaming the child's parameter without
                    // changing this string throws at that point, unless the child captures
                    // unmatched values. SaleNote and Tempered call this event TabChanged, while
                    // the other tabs use TabTypeChanged.
                    __builder3.AddAttribute(20, "TabChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<TelriRo.Core.Support.Enums.TabType>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TelriRo.Core.Support.Enums.TabType>((object)this, new System.Action<TelriRo.Core.Support.Enums.TabType>(OnTabChanged))));
                    // ViewItem is passed even when null. Unlike the cut-to-size tabs, this child
                    // is rendered without a null guard, so it must handle a missing note itself.
                    __builder3.AddAttribute(21, "Note", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<TelriRo.Core.Models.Note>(ViewItem));
                    // DisplayMode is handed unchanged to every tab body that takes it, so all tabs
                    // switch display mode together once this component's DisplayMode changes and
                    // it re-renders.
                    __builder3.AddAttribute(22, "DisplayMode", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<TelriRo.Core.Support.Enums.ComponentDisplayMode>(DisplayMode));
                    // An added order arrives as a pair of order models plus a flag, all handled by
                    // OnOrderAdded. The measure tab reports additions through the same handler.
                    __builder3.AddAttribute(23, "OrderAdded", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.ValueTuple<TelriRo.Core.Models.Base.IOrderModel, TelriRo.Core.Models.Base.IOrderModel, bool>>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.ValueTuple<TelriRo.Core.Models.Base.IOrderModel, TelriRo.Core.Models.Base.IOrderModel, bool>>((object)this, new System.Action<System.ValueTuple<TelriRo.Core.Models.Base.IOrderModel, TelriRo.Core.Models.Base.IOrderModel, bool>>(OnOrderAdded))));
                    // The async lambda only awaits OnOrderSelected. Because it returns a Task, the
                    // callback completes when the selection handling does, and an exception from
                    // OnOrderSelected comes out of the awaited callback instead of being lost.
                    __builder3.AddAttribute(24, "OrderSelected", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<TelriRo.Core.Models.Base.IOrderModel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TelriRo.Core.Models.Base.IOrderModel>((object)this, new System.Func<TelriRo.Core.Models.Base.IOrderModel, System.Threading.Tasks.Task>(async (TelriRo.Core.Models.Base.IOrderModel i) => {
                        await OnOrderSelected(i);
                        return;
                    } ))));
                    // Deletion is bound to OnOrderDeleted as a Task-returning function, so the
                    // callback awaits it. Every tab that exposes OrderDeleted binds this same
                    // handler, so a deletion from any tab runs one code path.
                    __builder3.AddAttribute(25, "OrderDeleted", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<TelriRo.Core.Models.Base.IOrderModel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TelriRo.Core.Models.Base.IOrderModel>((object)this, new System.Func<TelriRo.Core.Models.Base.IOrderModel, System.Threading.Tasks.Task>(OnOrderDeleted))));
                    // Restoration is bound as a plain Action and finishes synchronously. Changing
                    // OnOrderRestored to return a Task means changing the delegate type here and
                    // in every other OrderRestored binding, since each names System.Action
                    // explicitly.
                    __builder3.AddAttribute(26, "OrderRestored", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<TelriRo.Core.Models.Base.IOrderModel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TelriRo.Core.Models.Base.IOrderModel>((object)this, new System.Action<TelriRo.Core.Models.Base.IOrderModel>(OnOrderRestored))));
                    // Clearing the note re-runs initialization with the flag set to true, rather
                    // than resetting fields here.
                    __builder3.AddAttribute(27, "NoteCleaned", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create((object)this, new System.Func<System.Threading.Tasks.Task>(async () => {
                        // InitializeNote is awaited, so the NoteCleaned callback completes only
                        // after re-initialization has finished.
                        await InitializeNote(true);
                        return;
                    } ))));
                    // The note-updated event carries an int, which is forwarded as is to
                    // OnNoteUpdated.
                    __builder3.AddAttribute(28, "NoteUpdated", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<int>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>((object)this, new System.Func<int, System.Threading.Tasks.Task>(async (int i) => {
                        // Awaiting OnNoteUpdated keeps the callback pending until the update
                        // handling finishes, and any exception it throws surfaces from the
                        // callback.
                        await OnNoteUpdated(i);
                        return;
                    } ))));
                    __builder3.CloseComponent();
                    return;
                } ));
                __builder2.CloseComponent();
                // Whitespace-only markup between tabs; it carries no tab of its own.
                __builder2.AddMarkupContent(29, "\n    ");
                // Tempered tab. Its body does not read ViewItem, so it has no null guard and
                // renders the Tempered component whether or not a note is loaded.
                __builder2.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxTab>(30);
                // This Id is the string ActiveTab must equal for the panel to show this tab. Every
                // tab Id comes from GetName with both flags false, so all Ids share one form and
                // can be compared directly.
                __builder2.AddAttribute(31, "Id", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(TelriRo.Core.Support.Extensions.Extensions.GetName<TelriRo.Core.Support.Enums.TabType>(TelriRo.Core.Support.Enums.TabType.Tempered, false, false)));
                // Unlike the note tab, the title is a plain string rather than a template, so no
                // arrow is drawn for this tab or for any tab after it.
                __builder2.AddAttribute(32, "Title", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(TelriRo.Core.Support.Extensions.Extensions.ToString<TelriRo.Core.Support.Enums.TabType>(TelriRo.Core.Support.Enums.TabType.Tempered, Loc, false, System.Array.Empty<object>())));
                // Visibility is decided per tab type, so a hidden tab is still rendered under the
                // all-tabs mode. It is simply not shown.
                __builder2.AddAttribute(33, "Visible", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(Visibility(TelriRo.Core.Support.Enums.TabType.Tempered)));
                // Like the note tab's body, this one opens with Theme.TabTemplate(); among all tab
                // bodies, only MeasureTable's leaves it out.
                __builder2.AddAttribute(34, "Content", (System.MulticastDelegate)new Microsoft.AspNetCore.Components.RenderFragment((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
                    __builder3.AddContent(35, Theme.TabTemplate());
                    __builder3.AddMarkupContent(36, "\n            ");
                    // Tempered receives no note, DisplayMode or order events; it reports back only
                    // through the tab-change event below.
                    __builder3.OpenComponent<TelriRo.Web.Components.Sales.Control.Tabs.Tempered>(37);
                    // This tab's change event carries both a tab type and a system type. It
                    // resolves to a different OnTabChanged overload than the plain tab-type
                    // callbacks.
                    __builder3.AddAttribute(38, "TabChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.ValueTuple<TelriRo.Core.Support.Enums.TabType, TelriRo.Core.Support.Enums.SystemType>>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.ValueTuple<TelriRo.Core.Support.Enums.TabType, TelriRo.Core.Support.Enums.SystemType>>((object)this, new System.Action<System.ValueTuple<TelriRo.Core.Support.Enums.TabType, TelriRo.Core.Support.Enums.SystemType>>(OnTabChanged))));
                    __builder3.CloseComponent();
                    return;
                } ));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(39, "\n    ");
                // Systems tab. Its title tests the SystemType property for null but shows the
                // _systemType field. The header therefore matches the selected system only while
                // whatever changes SystemType also updates _systemType.
                __builder2.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxTab>(40);
                // Same GetName form as every other tab Id; code that moves to this tab after a
                // system event must set ActiveTab to this exact string.
                __builder2.AddAttribute(41, "Id", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(TelriRo.Core.Support.Extensions.Extensions.GetName<TelriRo.Core.Support.Enums.TabType>(TelriRo.Core.Support.Enums.TabType.Systems, false, false)));
                // The title comes from the _systemType string field, the plural name of the card's
                // system; with no system picked (every model) it is the plural of Unknown.
                __builder2.AddAttribute(42, "Title", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(SystemType is null ? Loc.Enum["Unknown-Plural"] : _systemType));
                __builder2.AddAttribute(43, "Visible", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(Visibility(TelriRo.Core.Support.Enums.TabType.Systems)));
                // The body reads no part of ViewItem, so, like the Tempered body, it needs no null
                // guard.
                __builder2.AddAttribute(44, "Content", (System.MulticastDelegate)new Microsoft.AspNetCore.Components.RenderFragment((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
                    __builder3.AddContent(45, Theme.TabTemplate());
                    __builder3.AddMarkupContent(46, "\n            ");
                    // Systems is the only child given SystemType, and it reports three separate
                    // events back. Its two tab-change events carry different payloads and go to
                    // different handlers.
                    __builder3.OpenComponent<TelriRo.Web.Components.Sales.Control.Tabs.Systems>(47);
                    // systemsBuilder is __builder3 under another name, and the sequence and
                    // attributeName locals hold the values the call below passes. The SystemType
                    // attribute is therefore still added straight after OpenComponent, with
                    // sequence 48, keeping 47, 48 and 49 in order.
                    Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder systemsBuilder = __builder3;
                    int sequence = 48;
                    string attributeName = "SystemType";
                    // SystemType is read once into a local, so the HasValue test and the value
                    // passed come from the same read. The conditional then passes that value
                    // unchanged whenever it has one.
                    System.Nullable<TelriRo.Core.Support.Enums.SystemType> currentSystemType = SystemType;
                    // SystemType is nullable. When it has no value, the child receives SystemType
                    // member 11 instead, so Systems never sees null.
                    systemsBuilder.AddAttribute(sequence, attributeName, (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<TelriRo.Core.Support.Enums.SystemType>(currentSystemType.HasValue ? currentSystemType.GetValueOrDefault() : (TelriRo.Core.Support.Enums.SystemType)11));
                    // The systems tab reports tab changes with a sale concept and a system model.
                    // That routes through the three-part OnTabChanged overload.
                    __builder3.AddAttribute(49, "TabTypeChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.ValueTuple<TelriRo.Core.Support.Enums.TabType, TelriRo.Core.Support.Enums.SaleConcept, TelriRo.Core.Models.SystemModel>>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.ValueTuple<TelriRo.Core.Support.Enums.TabType, TelriRo.Core.Support.Enums.SaleConcept, TelriRo.Core.Models.SystemModel>>((object)this, new System.Action<System.ValueTuple<TelriRo.Core.Support.Enums.TabType, TelriRo.Core.Support.Enums.SaleConcept, TelriRo.Core.Models.SystemModel>>(OnTabChanged))));
                    // Called once the systems component has loaded its data, so the parent can
                    // react before the user picks one.
                    __builder3.AddAttribute(50, "SystemsLoaded", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create((object)this, new System.Action(OnSystemsLoaded))));
                    // A second change event with only a tab type and system model, handled by the
                    // separate OnTabChanged1.
                    __builder3.AddAttribute(51, "TabTypeChanged1", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.ValueTuple<TelriRo.Core.Support.Enums.TabType, TelriRo.Core.Models.SystemModel>>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.ValueTuple<TelriRo.Core.Support.Enums.TabType, TelriRo.Core.Models.SystemModel>>((object)this, new System.Action<System.ValueTuple<TelriRo.Core.Support.Enums.TabType, TelriRo.Core.Models.SystemModel>>(OnTabChanged1))));
                    __builder3.CloseComponent();
                    return;
                } ));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(52, "\n    ");
                // First of eight cut-to-size tabs, from CutToSize to DuoventTempered. All are
                // built from one pattern: Id, Title and Visible from the tab's TabType, and a body
                // that renders a CutToSize component only while ViewItem is set. A new parameter
                // or event meant for all of them must be added to all eight blocks, and a new tab
                // is a copy of one block with its own TabType, concept and sequence numbers.
                __builder2.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxTab>(53);
                __builder2.AddAttribute(54, "Id", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(TelriRo.Core.Support.Extensions.Extensions.GetName<TelriRo.Core.Support.Enums.TabType>(TelriRo.Core.Support.Enums.TabType.CutToSize, false, false)));
                // The title comes from the TabType, not from the SaleConcept the body passes, so
                // the header stays the same whatever concept the component works with.
                __builder2.AddAttribute(55, "Title", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(TelriRo.Core.Support.Extensions.Extensions.ToString<TelriRo.Core.Support.Enums.TabType>(TelriRo.Core.Support.Enums.TabType.CutToSize, Loc, false, System.Array.Empty<object>())));
                // Visibility is asked for each cut-to-size TabType separately, so each of the
                // eight can be shown or hidden on its own.
                __builder2.AddAttribute(56, "Visible", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(Visibility(TelriRo.Core.Support.Enums.TabType.CutToSize)));
                // The body fragment runs when this tab renders its content, so the ViewItem check
                // inside it is made at that moment, on every render, not once when the panel is
                // built.
                __builder2.AddAttribute(57, "Content", (System.MulticastDelegate)new Microsoft.AspNetCore.Components.RenderFragment((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
                    __builder3.AddContent(58, Theme.TabTemplate());
                    // Guard: without a note there is no CutToSizeOrders list to bind, so the tab
                    // body shows only the theme template.
                    if ((object)ViewItem != null) {
                        // Because the component sits inside the if, Blazor creates a new CutToSize
                        // instance when ViewItem becomes non-null and removes it when ViewItem
                        // becomes null, disposing it if it is disposable. Anything that instance
                        // holds is lost across such a change.
                        __builder3.OpenComponent<TelriRo.Web.Components.Sales.Control.Tabs.CutToSize>(59);
                        // The cut-to-size tabs name this event TabTypeChanged rather than
                        // TabChanged, yet bind the same single-TabType OnTabChanged overload that
                        // SaleNote uses.
                        __builder3.AddAttribute(60, "TabTypeChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<TelriRo.Core.Support.Enums.TabType>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TelriRo.Core.Support.Enums.TabType>((object)this, new System.Action<TelriRo.Core.Support.Enums.TabType>(OnTabChanged))));
                        // Each cut-to-size tab uses the same component with a fixed sale concept.
                        // This one is fixed to concept 0. The tabs differ only in this value and
                        // their tab Id.
                        __builder3.AddAttribute(61, "SaleConcept", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<TelriRo.Core.Support.Enums.SaleConcept>((TelriRo.Core.Support.Enums.SaleConcept)0));
                        __builder3.AddAttribute(62, "DisplayMode", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<TelriRo.Core.Support.Enums.ComponentDisplayMode>(DisplayMode));
                        // Deletion and restoration use the same two handlers as the note tab, so
                        // an order removed or restored here goes through the same code as one
                        // removed from the note.
                        __builder3.AddAttribute(63, "OrderDeleted", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<TelriRo.Core.Models.Base.IOrderModel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TelriRo.Core.Models.Base.IOrderModel>((object)this, new System.Func<TelriRo.Core.Models.Base.IOrderModel, System.Threading.Tasks.Task>(OnOrderDeleted))));
                        __builder3.AddAttribute(64, "OrderRestored", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<TelriRo.Core.Models.Base.IOrderModel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TelriRo.Core.Models.Base.IOrderModel>((object)this, new System.Action<TelriRo.Core.Models.Base.IOrderModel>(OnOrderRestored))));
                        // All cut-to-size tabs bind the same ViewItem.CutToSizeOrders list. A
                        // change made in one tab is the list every other cut-to-size tab renders.
                        __builder3.AddAttribute(65, "CutToSizeModels", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>(ViewItem.CutToSizeOrders));
                        // If the child replaces the list, the new list is written back onto the
                        // note, so the note always holds the current instance.
                        __builder3.AddAttribute(66, "CutToSizeModelsChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>((object)this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>((object)this, new System.Action<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>((System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize> __value) => {
                            // The setter reads ViewItem when the child raises the event, not when
                            // this tab rendered, so the list is stored on whatever note ViewItem
                            // holds at that moment. The trailing ViewItem.CutToSizeOrders argument
                            // to CreateInferredEventCallback only infers the callback's type.
                            ViewItem.CutToSizeOrders = __value;
                            return;
                        } ), ViewItem.CutToSizeOrders))));
                        // CloseComponent stays inside the if so that it pairs with the
                        // OpenComponent there; with no note, nothing is opened and nothing is
                        // closed.
                        __builder3.CloseComponent();
                    }
                    return;
                } ));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(67, "\n    ");
                // FlatEdge tab, second of the cut-to-size group, built like the CutToSize tab with
                // its own TabType and concept.
                __builder2.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxTab>(68);
                __builder2.AddAttribute(69, "Id", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(TelriRo.Core.Support.Extensions.Extensions.GetName<TelriRo.Core.Support.Enums.TabType>(TelriRo.Core.Support.Enums.TabType.FlatEdge, false, false)));
                __builder2.AddAttribute(70, "Title", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(TelriRo.Core.Support.Extensions.Extensions.ToString<TelriRo.Core.Support.Enums.TabType>(TelriRo.Core.Support.Enums.TabType.FlatEdge, Loc, false, System.Array.Empty<object>())));
                __builder2.AddAttribute(71, "Visible", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(Visibility(TelriRo.Core.Support.Enums.TabType.FlatEdge)));
                __builder2.AddAttribute(72, "Content", (System.MulticastDelegate)new Microsoft.AspNetCore.Components.RenderFragment((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
                    __builder3.AddContent(73, Theme.TabTemplate());
                    if ((object)ViewItem != null) {
                        // Under AllTabs mode this tab's CutToSize instance exists alongside the
                        // others whenever a note is loaded. Each receives its parameters again
                        // whenever this component re-renders, because lists and callbacks are
                        // never treated as unchanged.
                        __builder3.OpenComponent<TelriRo.Web.Components.Sales.Control.Tabs.CutToSize>(74);
                        __builder3.AddAttribute(75, "TabTypeChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<TelriRo.Core.Support.Enums.TabType>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TelriRo.Core.Support.Enums.TabType>((object)this, new System.Action<TelriRo.Core.Support.Enums.TabType>(OnTabChanged))));
                        // Same component as above, fixed to concept 1.
                        __builder3.AddAttribute(76, "SaleConcept", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<TelriRo.Core.Support.Enums.SaleConcept>((TelriRo.Core.Support.Enums.SaleConcept)1));
                        __builder3.AddAttribute(77, "DisplayMode", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<TelriRo.Core.Support.Enums.ComponentDisplayMode>(DisplayMode));
                        __builder3.AddAttribute(78, "OrderDeleted", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<TelriRo.Core.Models.Base.IOrderModel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TelriRo.Core.Models.Base.IOrderModel>((object)this, new System.Func<TelriRo.Core.Models.Base.IOrderModel, System.Threading.Tasks.Task>(OnOrderDeleted))));
                        __builder3.AddAttribute(79, "OrderRestored", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<TelriRo.Core.Models.Base.IOrderModel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TelriRo.Core.Models.Base.IOrderModel>((object)this, new System.Action<TelriRo.Core.Models.Base.IOrderModel>(OnOrderRestored))));
                        __builder3.AddAttribute(80, "CutToSizeModels", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>(ViewItem.CutToSizeOrders));
                        __builder3.AddAttribute(81, "CutToSizeModelsChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>((object)this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>((object)this, new System.Action<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>((System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize> __value) => {
                            // For example, if this tab's component replaces the list with a new
                            // one holding three items, the setter stores it on ViewItem. On the
                            // next render all eight cut-to-size tabs, this one included, receive
                            // that three-item list.
                            ViewItem.CutToSizeOrders = __value;
                            return;
                        } ), ViewItem.CutToSizeOrders))));
                        __builder3.CloseComponent();
                    }
                    return;
                } ));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(82, "\n    ");
                // SeamedEdge tab, third of the group, built the same way with its own TabType and
                // concept.
                __builder2.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxTab>(83);
                __builder2.AddAttribute(84, "Id", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(TelriRo.Core.Support.Extensions.Extensions.GetName<TelriRo.Core.Support.Enums.TabType>(TelriRo.Core.Support.Enums.TabType.SeamedEdge, false, false)));
                __builder2.AddAttribute(85, "Title", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(TelriRo.Core.Support.Extensions.Extensions.ToString<TelriRo.Core.Support.Enums.TabType>(TelriRo.Core.Support.Enums.TabType.SeamedEdge, Loc, false, System.Array.Empty<object>())));
                __builder2.AddAttribute(86, "Visible", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(Visibility(TelriRo.Core.Support.Enums.TabType.SeamedEdge)));
                __builder2.AddAttribute(87, "Content", (System.MulticastDelegate)new Microsoft.AspNetCore.Components.RenderFragment((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
                    __builder3.AddContent(88, Theme.TabTemplate());
                    if ((object)ViewItem != null) {
                        __builder3.OpenComponent<TelriRo.Web.Components.Sales.Control.Tabs.CutToSize>(89);
                        __builder3.AddAttribute(90, "TabTypeChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<TelriRo.Core.Support.Enums.TabType>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TelriRo.Core.Support.Enums.TabType>((object)this, new System.Action<TelriRo.Core.Support.Enums.TabType>(OnTabChanged))));
                        // Fixed to concept 2.
                        __builder3.AddAttribute(91, "SaleConcept", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<TelriRo.Core.Support.Enums.SaleConcept>((TelriRo.Core.Support.Enums.SaleConcept)2));
                        __builder3.AddAttribute(92, "DisplayMode", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<TelriRo.Core.Support.Enums.ComponentDisplayMode>(DisplayMode));
                        __builder3.AddAttribute(93, "OrderDeleted", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<TelriRo.Core.Models.Base.IOrderModel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TelriRo.Core.Models.Base.IOrderModel>((object)this, new System.Func<TelriRo.Core.Models.Base.IOrderModel, System.Threading.Tasks.Task>(OnOrderDeleted))));
                        __builder3.AddAttribute(94, "OrderRestored", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<TelriRo.Core.Models.Base.IOrderModel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TelriRo.Core.Models.Base.IOrderModel>((object)this, new System.Action<TelriRo.Core.Models.Base.IOrderModel>(OnOrderRestored))));
                        __builder3.AddAttribute(95, "CutToSizeModels", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>(ViewItem.CutToSizeOrders));
                        __builder3.AddAttribute(96, "CutToSizeModelsChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>((object)this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>((object)this, new System.Action<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>((System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize> __value) => {
                            ViewItem.CutToSizeOrders = __value;
                            return;
                        } ), ViewItem.CutToSizeOrders))));
                        __builder3.CloseComponent();
                    }
                    return;
                } ));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(97, "\n    ");
                // TemperedTemplates tab, fourth of the group. Like every cut-to-size body it binds
                // OrderDeleted and OrderRestored but not OrderAdded; only the note and Measure
                // tabs report additions.
                __builder2.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxTab>(98);
                __builder2.AddAttribute(99, "Id", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(TelriRo.Core.Support.Extensions.Extensions.GetName<TelriRo.Core.Support.Enums.TabType>(TelriRo.Core.Support.Enums.TabType.TemperedTemplates, false, false)));
                __builder2.AddAttribute(100, "Title", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(TelriRo.Core.Support.Extensions.Extensions.ToString<TelriRo.Core.Support.Enums.TabType>(TelriRo.Core.Support.Enums.TabType.TemperedTemplates, Loc, false, System.Array.Empty<object>())));
                __builder2.AddAttribute(101, "Visible", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(Visibility(TelriRo.Core.Support.Enums.TabType.TemperedTemplates)));
                __builder2.AddAttribute(102, "Content", (System.MulticastDelegate)new Microsoft.AspNetCore.Components.RenderFragment((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
                    __builder3.AddContent(103, Theme.TabTemplate());
                    if ((object)ViewItem != null) {
                        __builder3.OpenComponent<TelriRo.Web.Components.Sales.Control.Tabs.CutToSize>(104);
                        __builder3.AddAttribute(105, "TabTypeChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<TelriRo.Core.Support.Enums.TabType>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TelriRo.Core.Support.Enums.TabType>((object)this, new System.Action<TelriRo.Core.Support.Enums.TabType>(OnTabChanged))));
                        // Fixed to concept 3.
                        __builder3.AddAttribute(106, "SaleConcept", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<TelriRo.Core.Support.Enums.SaleConcept>((TelriRo.Core.Support.Enums.SaleConcept)3));
                        __builder3.AddAttribute(107, "DisplayMode", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<TelriRo.Core.Support.Enums.ComponentDisplayMode>(DisplayMode));
                        __builder3.AddAttribute(108, "OrderDeleted", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<TelriRo.Core.Models.Base.IOrderModel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TelriRo.Core.Models.Base.IOrderModel>((object)this, new System.Func<TelriRo.Core.Models.Base.IOrderModel, System.Threading.Tasks.Task>(OnOrderDeleted))));
                        __builder3.AddAttribute(109, "OrderRestored", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<TelriRo.Core.Models.Base.IOrderModel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TelriRo.Core.Models.Base.IOrderModel>((object)this, new System.Action<TelriRo.Core.Models.Base.IOrderModel>(OnOrderRestored))));
                        __builder3.AddAttribute(110, "CutToSizeModels", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>(ViewItem.CutToSizeOrders));
                        __builder3.AddAttribute(111, "CutToSizeModelsChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>((object)this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>((object)this, new System.Action<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>((System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize> __value) => {
                            ViewItem.CutToSizeOrders = __value;
                            return;
                        } ), ViewItem.CutToSizeOrders))));
                        __builder3.CloseComponent();
                    }
                    return;
                } ));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(112, "\n    ");
                // ProcessTempered tab. It passes concept 14 while its neighbours pass 3 and 4, so
                // the concept numbers do not follow the order of the tabs; match each concept to
                // its tab by TabType, not by position.
                __builder2.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxTab>(113);
                __builder2.AddAttribute(114, "Id", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(TelriRo.Core.Support.Extensions.Extensions.GetName<TelriRo.Core.Support.Enums.TabType>(TelriRo.Core.Support.Enums.TabType.ProcessTempered, false, false)));
                __builder2.AddAttribute(115, "Title", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(TelriRo.Core.Support.Extensions.Extensions.ToString<TelriRo.Core.Support.Enums.TabType>(TelriRo.Core.Support.Enums.TabType.ProcessTempered, Loc, false, System.Array.Empty<object>())));
                __builder2.AddAttribute(116, "Visible", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(Visibility(TelriRo.Core.Support.Enums.TabType.ProcessTempered)));
                __builder2.AddAttribute(117, "Content", (System.MulticastDelegate)new Microsoft.AspNetCore.Components.RenderFragment((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
                    __builder3.AddContent(118, Theme.TabTemplate());
                    if ((object)ViewItem != null) {
                        __builder3.OpenComponent<TelriRo.Web.Components.Sales.Control.Tabs.CutToSize>(119);
                        __builder3.AddAttribute(120, "TabTypeChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<TelriRo.Core.Support.Enums.TabType>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TelriRo.Core.Support.Enums.TabType>((object)this, new System.Action<TelriRo.Core.Support.Enums.TabType>(OnTabChanged))));
                        // Fixed to concept 14.
                        __builder3.AddAttribute(121, "SaleConcept", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<TelriRo.Core.Support.Enums.SaleConcept>((TelriRo.Core.Support.Enums.SaleConcept)14));
                        __builder3.AddAttribute(122, "DisplayMode", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<TelriRo.Core.Support.Enums.ComponentDisplayMode>(DisplayMode));
                        __builder3.AddAttribute(123, "OrderDeleted", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<TelriRo.Core.Models.Base.IOrderModel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TelriRo.Core.Models.Base.IOrderModel>((object)this, new System.Func<TelriRo.Core.Models.Base.IOrderModel, System.Threading.Tasks.Task>(OnOrderDeleted))));
                        __builder3.AddAttribute(124, "OrderRestored", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<TelriRo.Core.Models.Base.IOrderModel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TelriRo.Core.Models.Base.IOrderModel>((object)this, new System.Action<TelriRo.Core.Models.Base.IOrderModel>(OnOrderRestored))));
                        __builder3.AddAttribute(125, "CutToSizeModels", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>(ViewItem.CutToSizeOrders));
                        __builder3.AddAttribute(126, "CutToSizeModelsChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>((object)this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>((object)this, new System.Action<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>((System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize> __value) => {
                            ViewItem.CutToSizeOrders = __value;
                            return;
                        } ), ViewItem.CutToSizeOrders))));
                        __builder3.CloseComponent();
                    }
                    return;
                } ));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(127, "\n    ");
                // TemplateWithoutTempered tab, sixth of the group, built like the others.
                __builder2.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxTab>(128);
                __builder2.AddAttribute(129, "Id", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(TelriRo.Core.Support.Extensions.Extensions.GetName<TelriRo.Core.Support.Enums.TabType>(TelriRo.Core.Support.Enums.TabType.TemplateWithoutTempered, false, false)));
                __builder2.AddAttribute(130, "Title", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(TelriRo.Core.Support.Extensions.Extensions.ToString<TelriRo.Core.Support.Enums.TabType>(TelriRo.Core.Support.Enums.TabType.TemplateWithoutTempered, Loc, false, System.Array.Empty<object>())));
                __builder2.AddAttribute(131, "Visible", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(Visibility(TelriRo.Core.Support.Enums.TabType.TemplateWithoutTempered)));
                __builder2.AddAttribute(132, "Content", (System.MulticastDelegate)new Microsoft.AspNetCore.Components.RenderFragment((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
                    __builder3.AddContent(133, Theme.TabTemplate());
                    if ((object)ViewItem != null) {
                        __builder3.OpenComponent<TelriRo.Web.Components.Sales.Control.Tabs.CutToSize>(134);
                        __builder3.AddAttribute(135, "TabTypeChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<TelriRo.Core.Support.Enums.TabType>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TelriRo.Core.Support.Enums.TabType>((object)this, new System.Action<TelriRo.Core.Support.Enums.TabType>(OnTabChanged))));
                        // Fixed to concept 4.
                        __builder3.AddAttribute(136, "SaleConcept", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<TelriRo.Core.Support.Enums.SaleConcept>((TelriRo.Core.Support.Enums.SaleConcept)4));
                        __builder3.AddAttribute(137, "DisplayMode", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<TelriRo.Core.Support.Enums.ComponentDisplayMode>(DisplayMode));
                        __builder3.AddAttribute(138, "OrderDeleted", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<TelriRo.Core.Models.Base.IOrderModel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TelriRo.Core.Models.Base.IOrderModel>((object)this, new System.Func<TelriRo.Core.Models.Base.IOrderModel, System.Threading.Tasks.Task>(OnOrderDeleted))));
                        __builder3.AddAttribute(139, "OrderRestored", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<TelriRo.Core.Models.Base.IOrderModel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TelriRo.Core.Models.Base.IOrderModel>((object)this, new System.Action<TelriRo.Core.Models.Base.IOrderModel>(OnOrderRestored))));
                        __builder3.AddAttribute(140, "CutToSizeModels", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>(ViewItem.CutToSizeOrders));
                        __builder3.AddAttribute(141, "CutToSizeModelsChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>((object)this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>((object)this, new System.Action<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>((System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize> __value) => {
                            ViewItem.CutToSizeOrders = __value;
                            return;
                        } ), ViewItem.CutToSizeOrders))));
                        __builder3.CloseComponent();
                    }
                    return;
                } ));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(142, "\n    ");
                // Laminates tab. Its header comes from TabType.Laminates, so it stays the same
                // even when the SaleConcept passed in its body changes. The measure tabs, which
                // also use SaleConcept, take their header from it instead.
                __builder2.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxTab>(143);
                __builder2.AddAttribute(144, "Id", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(TelriRo.Core.Support.Extensions.Extensions.GetName<TelriRo.Core.Support.Enums.TabType>(TelriRo.Core.Support.Enums.TabType.Laminates, false, false)));
                __builder2.AddAttribute(145, "Title", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(TelriRo.Core.Support.Extensions.Extensions.ToString<TelriRo.Core.Support.Enums.TabType>(TelriRo.Core.Support.Enums.TabType.Laminates, Loc, false, System.Array.Empty<object>())));
                __builder2.AddAttribute(146, "Visible", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(Visibility(TelriRo.Core.Support.Enums.TabType.Laminates)));
                __builder2.AddAttribute(147, "Content", (System.MulticastDelegate)new Microsoft.AspNetCore.Components.RenderFragment((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
                    __builder3.AddContent(148, Theme.TabTemplate());
                    if ((object)ViewItem != null) {
                        __builder3.OpenComponent<TelriRo.Web.Components.Sales.Control.Tabs.CutToSize>(149);
                        __builder3.AddAttribute(150, "TabTypeChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<TelriRo.Core.Support.Enums.TabType>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TelriRo.Core.Support.Enums.TabType>((object)this, new System.Action<TelriRo.Core.Support.Enums.TabType>(OnTabChanged))));
                        // Unlike the sibling tabs, this one passes the current SaleConcept
                        // property. Its behaviour follows whichever concept is selected at render
                        // time.
                        __builder3.AddAttribute(151, "SaleConcept", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<TelriRo.Core.Support.Enums.SaleConcept>(SaleConcept));
                        __builder3.AddAttribute(152, "DisplayMode", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<TelriRo.Core.Support.Enums.ComponentDisplayMode>(DisplayMode));
                        __builder3.AddAttribute(153, "OrderDeleted", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<TelriRo.Core.Models.Base.IOrderModel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TelriRo.Core.Models.Base.IOrderModel>((object)this, new System.Func<TelriRo.Core.Models.Base.IOrderModel, System.Threading.Tasks.Task>(OnOrderDeleted))));
                        __builder3.AddAttribute(154, "OrderRestored", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<TelriRo.Core.Models.Base.IOrderModel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TelriRo.Core.Models.Base.IOrderModel>((object)this, new System.Action<TelriRo.Core.Models.Base.IOrderModel>(OnOrderRestored))));
                        __builder3.AddAttribute(155, "CutToSizeModels", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>(ViewItem.CutToSizeOrders));
                        __builder3.AddAttribute(156, "CutToSizeModelsChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>((object)this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>((object)this, new System.Action<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>((System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize> __value) => {
                            ViewItem.CutToSizeOrders = __value;
                            return;
                        } ), ViewItem.CutToSizeOrders))));
                        __builder3.CloseComponent();
                    }
                    return;
                } ));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(157, "\n    ");
                // DuoventTempered tab, the last of the eight cut-to-size tabs.
                __builder2.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxTab>(158);
                __builder2.AddAttribute(159, "Id", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(TelriRo.Core.Support.Extensions.Extensions.GetName<TelriRo.Core.Support.Enums.TabType>(TelriRo.Core.Support.Enums.TabType.DuoventTempered, false, false)));
                __builder2.AddAttribute(160, "Title", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(TelriRo.Core.Support.Extensions.Extensions.ToString<TelriRo.Core.Support.Enums.TabType>(TelriRo.Core.Support.Enums.TabType.DuoventTempered, Loc, false, System.Array.Empty<object>())));
                __builder2.AddAttribute(161, "Visible", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(Visibility(TelriRo.Core.Support.Enums.TabType.DuoventTempered)));
                __builder2.AddAttribute(162, "Content", (System.MulticastDelegate)new Microsoft.AspNetCore.Components.RenderFragment((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
                    __builder3.AddContent(163, Theme.TabTemplate());
                    if ((object)ViewItem != null) {
                        __builder3.OpenComponent<TelriRo.Web.Components.Sales.Control.Tabs.CutToSize>(164);
                        __builder3.AddAttribute(165, "TabTypeChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<TelriRo.Core.Support.Enums.TabType>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TelriRo.Core.Support.Enums.TabType>((object)this, new System.Action<TelriRo.Core.Support.Enums.TabType>(OnTabChanged))));
                        // Fixed to concept 8.
                        __builder3.AddAttribute(166, "SaleConcept", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<TelriRo.Core.Support.Enums.SaleConcept>((TelriRo.Core.Support.Enums.SaleConcept)8));
                        __builder3.AddAttribute(167, "DisplayMode", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<TelriRo.Core.Support.Enums.ComponentDisplayMode>(DisplayMode));
                        __builder3.AddAttribute(168, "OrderDeleted", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<TelriRo.Core.Models.Base.IOrderModel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TelriRo.Core.Models.Base.IOrderModel>((object)this, new System.Func<TelriRo.Core.Models.Base.IOrderModel, System.Threading.Tasks.Task>(OnOrderDeleted))));
                        __builder3.AddAttribute(169, "OrderRestored", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<TelriRo.Core.Models.Base.IOrderModel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TelriRo.Core.Models.Base.IOrderModel>((object)this, new System.Action<TelriRo.Core.Models.Base.IOrderModel>(OnOrderRestored))));
                        __builder3.AddAttribute(170, "CutToSizeModels", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>(ViewItem.CutToSizeOrders));
                        __builder3.AddAttribute(171, "CutToSizeModelsChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>((object)this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>((object)this, new System.Action<System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize>>((System.Collections.Generic.List<TelriRo.Core.Models.OrderCutToSize> __value) => {
                            ViewItem.CutToSizeOrders = __value;
                            return;
                        } ), ViewItem.CutToSizeOrders))));
                        __builder3.CloseComponent();
                    }
                    return;
                } ));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(172, "\n    ");
                // Measure tab. Its body uses no member of ViewItem, so it has no null guard: the
                // Measure component is always created and receives OrderMeasure and SystemModel
                // even with no note loaded.
                __builder2.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxTab>(173);
                __builder2.AddAttribute(174, "Id", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(TelriRo.Core.Support.Extensions.Extensions.GetName<TelriRo.Core.Support.Enums.TabType>(TelriRo.Core.Support.Enums.TabType.Measure, false, false)));
                // Titled by the selected sale concept, with the flag set to true, rather than by
                // the tab type. The measure-table tab below uses the same title.
                __builder2.AddAttribute(175, "Title", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(TelriRo.Core.Support.Extensions.Extensions.ToString<TelriRo.Core.Support.Enums.SaleConcept>(SaleConcept, Loc, true, System.Array.Empty<object>())));
                __builder2.AddAttribute(176, "Visible", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(Visibility(TelriRo.Core.Support.Enums.TabType.Measure)));
                __builder2.AddAttribute(177, "Content", (System.MulticastDelegate)new Microsoft.AspNetCore.Components.RenderFragment((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
                    __builder3.AddContent(178, Theme.TabTemplate());
                    __builder3.AddMarkupContent(179, "\n            ");
                    // Measure is the only child given both SaleConcept and the single OrderMeasure
                    // being edited, besides the tab-change and order events.
                    __builder3.OpenComponent<TelriRo.Web.Components.Sales.Control.Tabs.Measure>(180);
                    __builder3.AddAttribute(181, "TabTypeChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<TelriRo.Core.Support.Enums.TabType>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TelriRo.Core.Support.Enums.TabType>((object)this, new System.Action<TelriRo.Core.Support.Enums.TabType>(OnTabChanged))));
                    // The system model chosen in the systems tab is passed down here. It may still
                    // be unset if no system has been selected yet.
                    __builder3.AddAttribute(182, "SystemModel", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<TelriRo.Core.Models.SystemModel>(SystemModel));
                    __builder3.AddAttribute(183, "DisplayMode", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<TelriRo.Core.Support.Enums.ComponentDisplayMode>(DisplayMode));
                    // The live SaleConcept is passed, the same value that titles this tab and the
                    // measure-table tab, so the header and the component change together when
                    // SaleConcept changes.
                    __builder3.AddAttribute(184, "SaleConcept", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<TelriRo.Core.Support.Enums.SaleConcept>(SaleConcept));
                    __builder3.AddAttribute(185, "OrderAdded", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.ValueTuple<TelriRo.Core.Models.Base.IOrderModel, TelriRo.Core.Models.Base.IOrderModel, bool>>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.ValueTuple<TelriRo.Core.Models.Base.IOrderModel, TelriRo.Core.Models.Base.IOrderModel, bool>>((object)this, new System.Action<System.ValueTuple<TelriRo.Core.Models.Base.IOrderModel, TelriRo.Core.Models.Base.IOrderModel, bool>>(OnOrderAdded))));
                    __builder3.AddAttribute(186, "OrderDeleted", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<TelriRo.Core.Models.Base.IOrderModel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TelriRo.Core.Models.Base.IOrderModel>((object)this, new System.Func<TelriRo.Core.Models.Base.IOrderModel, System.Threading.Tasks.Task>(OnOrderDeleted))));
                    // Two-way binding of the single measurement being edited. When the child
                    // replaces it, OrderMeasure on this component is updated.
                    __builder3.AddAttribute(187, "OrderMeasure", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<TelriRo.Core.Models.OrderMeasure>(OrderMeasure));
                    // OrderMeasure is the only single order model bound two-way; the measurement
                    // list is ViewItem.MeasureOrders, bound in the measure-table tab below.
                    __builder3.AddAttribute(188, "OrderMeasureChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<TelriRo.Core.Models.OrderMeasure>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TelriRo.Core.Models.OrderMeasure>((object)this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback<TelriRo.Core.Models.OrderMeasure>((object)this, new System.Action<TelriRo.Core.Models.OrderMeasure>((TelriRo.Core.Models.OrderMeasure __value) => {
                        // The setter stores the new measurement as given; the trailing
                        // OrderMeasure argument to CreateInferredEventCallback only infers the
                        // callback's type.
                        OrderMeasure = __value;
                        return;
                    } ), OrderMeasure))));
                    __builder3.CloseComponent();
                    return;
                } ));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(189, "\n    ");
                // MeasureTable tab, the last declared. It reuses the Measure tab's title, so the
                // two are told apart by Id, not by header.
                __builder2.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxTab>(190);
                __builder2.AddAttribute(191, "Id", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(TelriRo.Core.Support.Extensions.Extensions.GetName<TelriRo.Core.Support.Enums.TabType>(TelriRo.Core.Support.Enums.TabType.MeasureTable, false, false)));
                // Shares the sale-concept title with the measurement tab above, so both tabs show
                // the same heading.
                __builder2.AddAttribute(192, "Title", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(TelriRo.Core.Support.Extensions.Extensions.ToString<TelriRo.Core.Support.Enums.SaleConcept>(SaleConcept, Loc, true, System.Array.Empty<object>())));
                __builder2.AddAttribute(193, "Visible", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(Visibility(TelriRo.Core.Support.Enums.TabType.MeasureTable)));
                __builder2.AddAttribute(194, "Content", (System.MulticastDelegate)new Microsoft.AspNetCore.Components.RenderFragment((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
                    // This tab body has no ViewItem null check and no theme template. ViewItem
                    // must be non-null whenever the panel renders, because all tabs render at
                    // once.
                    __builder3.OpenComponent<TelriRo.Web.Components.Sales.Control.Tabs.MeasureTable>(195);
                    // MeasureTable reports tab changes with a bare TabType, through the same
                    // OnTabChanged overload as the note, cut-to-size and Measure tabs.
                    __builder3.AddAttribute(196, "TabTypeChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<TelriRo.Core.Support.Enums.TabType>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TelriRo.Core.Support.Enums.TabType>((object)this, new System.Action<TelriRo.Core.Support.Enums.TabType>(OnTabChanged))));
                    __builder3.AddAttribute(197, "DisplayMode", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<TelriRo.Core.Support.Enums.ComponentDisplayMode>(DisplayMode));
                    // SystemModel is the same value Measure receives, so both measure tabs work
                    // from one selected system.
                    __builder3.AddAttribute(198, "SystemModel", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<TelriRo.Core.Models.SystemModel>(SystemModel));
                    __builder3.AddAttribute(199, "OrderDeleted", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<TelriRo.Core.Models.Base.IOrderModel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<TelriRo.Core.Models.Base.IOrderModel>((object)this, new System.Func<TelriRo.Core.Models.Base.IOrderModel, System.Threading.Tasks.Task>(OnOrderDeleted))));
                    // The add action carries no payload. MeasureAdd works from this component's
                    // own state, such as OrderMeasure.
                    __builder3.AddAttribute(200, "OrderAdd", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create((object)this, new System.Func<System.Threading.Tasks.Task>(MeasureAdd))));
                    // Binds the note's measurement list. A replacement list from the child is
                    // written back onto ViewItem.
                    __builder3.AddAttribute(201, "MeasureModels", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.List<TelriRo.Core.Models.OrderMeasure>>(ViewItem.MeasureOrders));
                    __builder3.AddAttribute(202, "MeasureModelsChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.Collections.Generic.List<TelriRo.Core.Models.OrderMeasure>>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Collections.Generic.List<TelriRo.Core.Models.OrderMeasure>>((object)this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback<System.Collections.Generic.List<TelriRo.Core.Models.OrderMeasure>>((object)this, new System.Action<System.Collections.Generic.List<TelriRo.Core.Models.OrderMeasure>>((System.Collections.Generic.List<TelriRo.Core.Models.OrderMeasure> __value) => {
                        // Like the cut-to-size setters, this reads ViewItem when the event fires,
                        // so the replacement list lands on whichever note ViewItem holds then.
                        ViewItem.MeasureOrders = __value;
                        return;
                    } ), ViewItem.MeasureOrders))));
                    // _index is shared two-way with the table. When a row is selected in the
                    // table, the parent's _index follows it.
                    __builder3.AddAttribute(203, "Index", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(_index));
                    __builder3.AddAttribute(204, "IndexChanged", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<int>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>((object)this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback<int>((object)this, new System.Action<int>((int __value) => {
                        // _index is a field, not a parameter, so the value stored here is what the
                        // next render hands back to the table. It is stored exactly as the table
                        // sends it.
                        _index = __value;
                        return;
                    } ), _index))));
                    __builder3.CloseComponent();
                    return;
                } ));
                __builder2.CloseComponent();
                return;
            } ));
            // Closes the HxTabPanel opened with sequence 0. Every attribute and tab above belongs
            // to it, and the dialog below is its sibling, not a tab.
            __builder.CloseComponent();
            // Whitespace-only markup separating the panel from the dialog.
            __builder.AddMarkupContent(205, "\n\n");
            // The dialog is bound to ModelItem, not ViewItem. What it shows and edits is whatever
            // ModelItem holds at render time.
            __builder.OpenComponent<TelriRo.Web.Shared.DialogTemplates.GridDialog<TelriRo.Core.Models.Note>>(206);
            // ModelItem and ViewItem are both Note values but separate properties. The tabs read
            // ViewItem and the dialog reads ModelItem, so they show the same note only when both
            // hold it.
            __builder.AddAttribute(207, "Item", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<TelriRo.Core.Models.Note>(ModelItem));
            // Type and Settings come from this component's GridDialogType and Settings properties,
            // so the kind of dialog and its settings are chosen by changing those before the next
            // render.
            __builder.AddAttribute(208, "Type", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<TelriRo.Core.Support.Enums.GridDialogType>(GridDialogType));
            __builder.AddAttribute(209, "Settings", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<TelriRo.Core.Support.Components.Settings.ComponentSettings>(Settings));
            // The component reference is assigned only after the dialog has rendered. GridDialog
            // is null until the first render completes, and calls made before then have nothing to
            // act on.
            __builder.AddComponentReferenceCapture(210, new System.Action<object>((object __value) => {
                // The cast matches the GridDialog<Note> opened with sequence 206; changing the
                // dialog's type argument means changing both, or the cast throws
                // InvalidCastException. The action runs again whenever a new instance is created,
                // so GridDialog refers to the current one.
                GridDialog = (TelriRo.Web.Shared.DialogTemplates.GridDialog<TelriRo.Core.Models.Note>)__value;
                return;
            } ));
            __builder.CloseComponent();
        }
    }
}
