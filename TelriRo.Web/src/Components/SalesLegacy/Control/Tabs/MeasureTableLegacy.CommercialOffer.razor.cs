using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using System.Security.Claims;
using TelriRo.Core.Models;
using TelriRo.Shared.Support.Components;
using TelriRo.Shared.Support.Transports;
using TelriRo.Web.Services.Sales.Interfaces;
using TelriRo.Core.Support.Extensions;
using TelriRo.Shared.Attributes;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Extensions;
using TelriRo.Shared.Templates.Dialogs;
using TelriRo.Shared.Templates.DialogsLegacy;

namespace TelriRo.Web.Components.SalesLegacy.Control.Tabs;

public partial class MeasureTableLegacy : BaseComponent<OrderMeasure, OrderMeasure>
{
    #region Fields

    [Inject] private ICommercialOfferWebService OrderWebService { get; set; }
    [Parameter] public int? MeasureCount { get; set; }
    [Parameter] public OrderModel? OrderModel { get; set; }
    [Parameter] public SystemModel? SystemModel { get; set; }
    [Parameter] public List<SystemComponentModel>? ComponentMeasures { get; set; }
    [Parameter] public List<SystemComponentModel>? PartListings { get; set; }
    [Parameter] public EventCallback<List<SystemComponentModel>> ComponentSetup { get; set; }
    [Parameter] public List<SelectorView>? Profiles { get; set; }
    [Parameter] public List<SelectorView>? Colors { get; set; }
    [Parameter] public List<string> FrostedColors { get; set; }
    [Parameter] public List<string> BracketColors { get; set; }
    [Parameter] public Action<bool> State { get; set; }
    [Parameter] public bool ShowBrackets { get; set; }
    private readonly string _colorless = "68ece430-4239-44b3-be9d-c7df03951d41";
    private readonly MeasureTableLegacyValidator _validator = new();
    private bool _showMeasures = false;
    private bool _componentsLoaded = false;
    [Inject] public ICommercialOfferListService ListService { get; set; }
    /// <summary>
    /// Popup for glass fitting
    /// </summary>
    private HxModal _modalGlassFittings;
    /// <summary>
    /// Popup for quick preview on glass fitting
    /// </summary>
    private HxModal _modalGlassFittingQuickView;
    /// <summary>
    /// Popup for perforation config
    /// </summary>
    private HxModal _modalPerforation;
    /// <summary>
    /// Item from measures table
    /// </summary>
    private List<OrderMeasure>? _itemList = new();

    /// <summary>
    /// Item from glass fittings table
    /// </summary>
    private OrderGlassFitting? _orderGlassFitting = new();
    #endregion

    #region Methods

    /// <summary>
    /// Setup on start
    /// </summary>
    protected async override Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();

        AuthenticationState? authenticationState = await AuthenticationStateTask;
        UserIdentity = authenticationState?.User.Identity?.Name;
        // Only role claims are kept, as a list of their values; with no authentication state both
        // identity and roles stay null.
        UserRoles = authenticationState?.User.FindAll(x => x.Type == ClaimTypes.Role).Select(x => x.Value).ToList();
    }

    protected async override Task<MetaDataResponse> OnDataGridReadAsync(DataGridDataRequest Request)
    {
        MetaDataResponse response = new();
        return response;
    }

    /// <summary>
    /// Get data stored in state
    /// </summary>
    protected async override Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();
    }

    protected async override Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);
        // The dictionary is rebuilt after every render so it always holds the current parameter
        // values under their parameter names.
        Parameters = new Dictionary<string, object?>
        {
            { "MeasureCount", MeasureCount },
            { "OrderModel",OrderModel},
            { "SystemModel",SystemModel },
            { "ComponentMeasures",ComponentMeasures },
            { "PartListings",PartListings },
            { "ComponentSetup",ComponentSetup },
            { "Profiles",Profiles},
            { "Colors",Colors },
            { "FrostedColors",FrostedColors },
            { "BracketColors",BracketColors },
            { "State",State },
            { "ShowBrackets" ,ShowBrackets}
        };
    }

    private Model model = new()
    {
        ButtonText = "Hola",
        Text = "Como estas",
        Value = true,
        OnClick = EventCallback.Empty,
        OnClearClick = EventCallback.Empty
    };

    private async Task SetValuesMeasureTable(int value)
    {
        _showMeasures = true;
        // Index must be a valid position in MeasureModels; an out-of-range value throws, and a
        // null list leaves ModelItem null, which the next line dereferences.
        Index = value;
        ModelItem = MeasureModels?[Index];
        await ListService.GetThicknesses(true, ModelItem.GlassTypeId, false, SystemModel?.Type);
        SetSystemLabels();
        _showMeasures = true;
        StateHasChanged();
    }

    /// <summary> 
    /// Sums price for glass and components.
    /// </summary>
    protected async Task GetSummaryAsync()
    {
        // Validado del modelo
        if (ModelItem == null || !_validator.Validate(ModelItem).IsValid)
        {
            // An invalid model still clears both Subtotal and Total to their default so the table
            // never shows a price computed from data that no longer passes validation.
            if(ModelItem!=null)
                ModelItem.Subtotal = ModelItem.Total = default;
            return;
        }

        // Obtiene precio de tipo de vidrio
        if(ModelItem.FrostedGlassType != null && ModelItem.FrostedGlassSide != null)
            await ListService.GetFrostedGlasses(true,false);
        // Extra prices are only loaded when both drilling type and drilling number are set,
        // mirroring the frosted glass check above which needs both type and side.
        if (ModelItem.DrillingType != null && ModelItem.DrillingNumber != null)
            await ListService.GetExtraPrices(true, false);

        // GetPriceWithKit is only loaded for IU, Tilt and Railing systems; SystemModel is
        // dereferenced here without a null check, unlike GetColors and GetProfiles, so it must be
        // set before the summary runs.
        if (SystemModel.Type is SystemType.IU or SystemType.Tilt or SystemType.Railing)
            await ListService.GetPriceWithKit(true, false);
        // The price lists requested above are awaited first so that GetPrice runs after every list
        // it may read has been loaded.
        await PriceService.GetPrice(ModelItem);

        // The text fields are refreshed from the computed Subtotal and Total, so they must come
        // after GetPrice or they would show the previous values.
        ModelItem.SubtotalText = ModelItem.Selector(nameof(ModelItem.Subtotal), Loc);
        ModelItem.TotalText = ModelItem.Selector(nameof(ModelItem.Total), Loc);

        StateHasChanged();
    }

    private void OpenGlassFittingModal()
    {
        SetOrderFitting();
        _modalGlassFittings.ShowAsync();
    }

    /// <summary>
    /// Receives emmited information and join new glass fitting with already added.
    /// </summary>
    /// <param name="view">View from library of Glass fittings</param>
    /// <returns></returns>
    private async Task OnGlassFittingChanged(GlassFittingView view)
    {
        // A fitting whose Key is already attached to an item in the list is ignored, so the same
        // fitting is never added twice and no modal opens.
        if (_itemList.Any(i => i.GlassFitting != null && i.GlassFitting.Key == view.Key))
            return;

        _orderGlassFitting = view.Create();
        SetOrderFitting();

        // The quick view is shown before the library modal is hidden, so the user moves straight
        // to the quantity and price screen for the new fitting.
        await _modalGlassFittingQuickView.ShowAsync();

        await _modalGlassFittings.HideAsync();
    }

    /// <summary>
    /// Creates new glass fitting for measure selected
    /// </summary>
    private void SetOrderFitting()
    {
        // Both the foreign key and the navigation object's Id get the measure's Id, keeping the
        // two in step; ModelItem must already be selected or this throws.
        _orderGlassFitting.OrderMeasureId = _orderGlassFitting.OrderMeasure.Id = ModelItem.Id;
        _orderGlassFitting.OrderId = _orderGlassFitting.Order.Id = ModelItem.OrderId;
        // Quantity starts at its default each time the library opens, so a quantity from a
        // previously chosen fitting is not carried over.
        _orderGlassFitting.GlassFitting.Quantity = default;
    }

    /// <summary>
    /// Takes the list of measures, adds the glass fitting, quantity, and price.
    /// </summary>
    /// <returns></returns>
    private async Task SaveGlassFitting()
    {
        await _modalGlassFittingQuickView.HideAsync();
        GridDialog.Result = new DataGridDataResponse<OrderMeasure>();
        GridDialog.Result.Data.Add(ModelItem);
        StateHasChanged();
    }

    /// <summary>
    /// Prepares data and opens dialog to configure perforation
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    private async Task ConfigPerforation(int? value)
    {
        // Drilling type is cleared and depth and diameter reset to 50 and 7.3 on every open, so
        // the dialog starts from these values whatever was configured before; the hole count comes
        // from the caller.
        ModelItem.DrillingType = default;
        ModelItem.DrillingDepth = 50;
        ModelItem.DrillingDiameter = 7.3f;
        ModelItem.DrillingNumber = value;
        await _modalPerforation.ShowAsync();
    }

    /// <summary>
    /// Changes visibility of table measures.
    /// </summary>
    public void ShowMeasure() => _showMeasures = !_showMeasures;

    /// <summary>
    /// Returns color list from local library of sistems.
    /// </summary>
    /// <returns>List of Colors by system.</returns>
    private List<SelectorView>? GetColors()
    {
        // With no SystemModel parameter, the system attached to the selected measure is used, so
        // ModelItem must be set in that case.
        SystemModel system = SystemModel != null ? SystemModel : (SystemModel)ModelItem.System;

        return Colors?
               .Where(i => i.Id == _colorless || !system.ColorIds.Any() || system.ColorIds.Contains(i.Id))
               .ToList();
    }

    /// <summary>
    /// Returns profile list from local library of sistems.
    /// </summary>
    /// <returns>List of Profiles by system.</returns>
    private List<SelectorView>? GetProfiles()
    {
        SystemModel system = SystemModel != null ? SystemModel : (SystemModel)ModelItem.System;
        // As with colors, an empty ProfileIds list on the system allows every profile.
        return Profiles?.Where(i => !system.ProfileIds.Any() || system.ProfileIds.Contains(i.Id)).ToList();
    }

    /// <summary>
    /// Swaps between frosted glass setup or platinium link depending on if user has the correct permissions.
    /// </summary>
    /// <returns></returns>
    private bool HasPlatinumGlass()
    {
        return true;
    }
    #endregion

    private class Model
    {
        public string Text { get; set; } = string.Empty;
        public string ButtonText { get; set; }
        public bool Value { get; set; }
        public EventCallback OnClick { get; set; }
        public EventCallback OnClearClick { get; set; }
    }
}
