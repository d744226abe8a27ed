/*
 * Base for tabbed Blazor pages. It picks the opening tab from the page's Component setting, then
 * keeps ActiveTab, LastTab and the shared selection state (SaleConcept, OrderMeasure, SystemModel,
 * SystemType) in step as tabs change. Each tuple overload of OnTabChanged sets part of that state
 * and ends in the single-tab overload, which records the tab and re-renders. Visibility lets
 * markup show a panel only while its tab is active. OnSelectedItemChanged and GoBack move a
 * glass-fitting page between its list and its details tab.
 */
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components.Authorization;
using TelriRo.Core.Models;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Core.Support.Systems;

namespace TelriRo.Web.Support.Components.Base
{
    public abstract class TabComponent<TView, TModel> : BaseComponent<TView, TModel>
    {
        protected const TabPanelVariant Variant = TabPanelVariant.Pills;
        protected const TabPanelRenderMode RenderMode = TabPanelRenderMode.AllTabs;
        protected readonly CardSettings CardSettings = new() { BodyCssClass = "my-2" };
        
        /// <summary>
        /// Holds the tab's name string, not the enum. Visibility and the Note check in OnTabChanged
        /// compare against GetName() output.
        /// </summary>
        protected string ActiveTab = string.Empty;
        /// <summary>
        /// The previous tab, read by OnTabChanged before it is overwritten. GlassType is only the
        /// starting value.
        /// </summary>
        protected TabType LastTab = TabType.GlassType;
        protected bool TabVisible;
        protected bool TabEnabled = true;
        
        protected SaleConcept SaleConcept;
        protected OrderMeasure? OrderMeasure;
        protected SystemModel SystemModel;
        protected SystemType? SystemType;

        protected override async Task OnInitializedAsync()
        {
            var authState = await AuthenticationState;
            Initialize(authState.User.GetUserRole());
            // Every page built on this base must be mapped here, and a Component missing from the
            // switch throws ArgumentOutOfRangeException at initialization. For example, Quotation
            // opens on Quotations, and both OrderGlassPlate and SpecialItem open on Inputs.
            ActiveTab = Settings.Component switch
            {
                Core.Support.Enums.Component.OrderGlassFitting => TabType.GlassFitting.GetName(),
                Core.Support.Enums.Component.GlassFittingOrders => TabType.All.GetName(),
                Core.Support.Enums.Component.OrderProcessing => TabType.Order.GetName(),
                Core.Support.Enums.Component.ProcessingCost => TabType.Lineal.GetName(),
                Core.Support.Enums.Component.GlassType => TabType.GlassType.GetName(),
                Core.Support.Enums.Component.Quotation => TabType.Quotations.GetName(),
                Core.Support.Enums.Component.Order => TabType.ProductionNotes.GetName(),
                Core.Support.Enums.Component.OrderGlassFittingDetails => TabType.GlassFittingNotes.GetName(),
                Core.Support.Enums.Component.OrderSpecialItems => TabType.SpecialItemNotes.GetName(),
                Core.Support.Enums.Component.OrderOutsourcing => TabType.OutsourcingNotes.GetName(),
                Core.Support.Enums.Component.OrderQuotation => TabType.Productions.GetName(),
                Core.Support.Enums.Component.OrderGlassPlate => TabType.Inputs.GetName(),
                Core.Support.Enums.Component.SpecialItem => TabType.Inputs.GetName(),
                Core.Support.Enums.Component.FinishesPrices => TabType.MaquilaPrices.GetName(),
                Core.Support.Enums.Component.SalesControl => TabType.Note.GetName(),
                Core.Support.Enums.Component.Payrolls => TabType.List.GetName(),
                Core.Support.Enums.Component.Statements => TabType.Summary.GetName(),
                Core.Support.Enums.Component.GeneralTableChanges => TabType.OrdersChanged.GetName(),
                Core.Support.Enums.Component.ChangeReport => TabType.Changes.GetName(),
                Core.Support.Enums.Component.GlassFittingOrdersLegacy => TabType.Overview.GetName(),
                Core.Support.Enums.Component.SalesControlLegacy => TabType.NoteInfoLegacy.GetName(),
                _ => throw new ArgumentOutOfRangeException(nameof(Core.Support.Enums.Component), Settings.Component, null)
            };
        }

        /// <summary>
        /// Order matters here. LastTab still holds the previous tab when it is checked, so
        /// OrderMeasure is cleared when the user leaves Sheets, not when they enter it. The Systems
        /// tab raised from the note ("Plantillas") shows every model, whichever card was picked before.
        /// </summary>
        protected void OnTabChanged(TabType tabType)
        {
            if (tabType == TabType.Sheets) ShouldCall = false;
            // Entering Orders resets SaleConcept to Inventory, replacing any value a tuple
            // overload set just before.
            if (tabType == TabType.Orders) SaleConcept = SaleConcept.Inventory;
            if (tabType == TabType.Systems && ActiveTab == TabType.Note.GetName()) SystemType = null;
            if (LastTab == TabType.Sheets)
            {
                OrderMeasure = null;
            }
            // ActiveTab and LastTab change only after the checks above, which read their old
            // values. StateHasChanged then re-renders with the new tab shown.
            ActiveTab = tabType.GetName();
            LastTab = tabType;
            StateHasChanged();
        }

        protected void OnTabChanged((TabType TabType, SystemType SystemType) tuple)
        {
            // Sheet-family tabs share the single Sheets tab: (Laminates, X) stores X in SystemType
            // and opens Sheets, which also clears ShouldCall. Any other tab paired with
            // SystemType.Unknown opens as requested and leaves SystemType unchanged.
            if (tuple.TabType is TabType.Sandblmast or TabType.Laminates or TabType.DesignTemperingHorconning or
                TabType.ToughenedTemperedLaminated or TabType.Threads or TabType.BendingSolidLaminate
                or TabType.Colors or TabType.ColorsSolidLaminate or TabType.Decorado)
            {
                SystemType = tuple.SystemType;
                OnTabChanged(TabType.Sheets);
            }
            // Likewise every product system shares the single Systems tab, which shows the models
            // of the picked SystemType.
            else if (tuple.SystemType is not Core.Support.Enums.SystemType.Unknown)
            {
                SystemType = tuple.SystemType;
                OnTabChanged(TabType.Systems);
            }
            else
                OnTabChanged(tuple.TabType);
        }
        
        /// <summary>
        /// Picks from a SystemModel card always pass SaleConcept.UntilQuote to the three-part
        /// overload.
        /// </summary>
        protected void OnTabChanged1((TabType TabType, SystemModel SystemModel) tuple) =>
            OnTabChanged((tuple.TabType, SaleConcept.UntilQuote, tuple.SystemModel));

        /// <summary>
        /// A model picked from the Systems tab opens on a new line, so no line is handed to it.
        /// </summary>
        protected void OnTabChanged((TabType TabType, SaleConcept SaleConcept, SystemModel SystemModel) tuple)
        {
            // SaleConcept is set before the single-tab call, so passing Orders here still ends
            // with Inventory.
            SaleConcept = tuple.SaleConcept;
            SystemModel = tuple.SystemModel;
            OrderMeasure = null;
            OnTabChanged(tuple.TabType);
        }

        protected async Task OnSelectedItemChanged(TView? value)
        {
            // Only an OrderGlassFittingView is handled here. Any other value, including null, only
            // shows and hides the progress indicator.
            ShowProgress(ProgressReason.Get);
            switch (value)
            {
                case Core.Models.Views.OrderGlassFittingView view:
                    // A null response throws InvalidOperationException. The cast below succeeds
                    // when TModel is exactly Note, since Convert.ChangeType returns a value that
                    // already has the target type.
                    var note = await DataService.Get<Note>(id: view.Id, query: "/glass-fitting-details") ?? throw new InvalidOperationException();
                    ModelItem = (TModel)Convert.ChangeType(note, typeof(TModel));
                    // TabVisible is set before the switch so the details tab exists when it
                    // becomes active.
                    TabVisible = true;
                    OnTabChanged(TabType.Details);
                    break;
            }
            HideProgress();
        }

        protected void GoBack()
        {
            // Only OrderGlassFitting has a way back; on other pages this call changes nothing.
            switch (Settings.Component)
            {
                case Core.Support.Enums.Component.OrderGlassFitting:
                    ModelItem = default;
                    TabVisible = false;
                    OnTabChanged(TabType.GlassFitting);
                    break;
            }
        }

        /// <summary>
        /// Compares names, so Visibility(TabType.Sheets) is true right after
        /// OnTabChanged(TabType.Sheets).
        /// </summary>
        protected bool Visibility(TabType tabType) => ActiveTab == tabType.GetName();
    }
}
