/*
 * Fills the discount grid by passing each data request to the injected discount service, with the
 * grid's sort definitions, a query value and the grid status setting.
 */
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using TelriRo.Core.Models;
using TelriRo.Web.Services;
using TelriRo.Web.Support.Components.Base;

namespace TelriRo.Web.Components.Price
{
    public partial class Discounts : GridComponent<Discount, Discount>
    {
        [Inject]
        private DiscountService DiscountService { get; set; } = default!;

        private async Task<GridDataProviderResult<Discount>> ModelDataProvider(GridDataProviderRequest<Discount> request)
        {
            // Replaces any sorting the request arrived with by every sort definition the grid
            // holds, so the service sorts by all of them.
            request.SortDefinitions = Grid.GetAllSortDefinitions();
            return await DiscountService.GetDiscounts(new GridDataProviderParameters<Discount>(request, Query.Item1, Settings.Grid.Status));
        }
    }
}
