using Havit.Blazor.Components.Web.Bootstrap;

using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Support.Components.Base;

namespace TelriRo.Web.Components.Order.GlassFittingLegacy.Tabs;

/// <summary>
/// Represents a component for displaying details of legacy glass fitting orders in a grid layout.
/// </summary>
public partial class GlassFittingOrdersDetailsLegacy : GridComponent<Note, OrderGlassFitting>
{
    private string? _deliveryHour;

    /// <summary>
    /// Runs on every parameter change; when ExternalItemSelected is not a Note, the previous
    /// ViewItem is kept rather than cleared.
    /// </summary>
    protected override void OnParametersSet()
    {
        ViewItem = ExternalItemSelected as Note ?? ViewItem;

        // Null delivery date yields an empty hour string, since interpolation formats null as
        // empty.
        _deliveryHour = $"{ViewItem?.DeliveryDateGlassFitting:h:mm:ss tt}";
    }

    /// <summary>
    /// The grid asks for the fittings again, so an order opened after another shows its own.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        if (GridModel != null) await GridModel.RefreshDataAsync();
    }

    private async Task<GridDataProviderResult<OrderGlassFitting>> DataProvider(GridDataProviderRequest<OrderGlassFitting> request)
    {
        // A missing order list becomes an empty grid instead of a null error.
        return await Task.FromResult(request.ApplyTo(ViewItem?.GlassFittingOrders ?? new()));
    }
}
