using Havit.Blazor.Components.Web.Bootstrap;
using Havit.Linq;
using TelriRo.Core.Models;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Support.Components.Base;

namespace TelriRo.Web.Services
{
    /// <summary>
    /// Lists the discounts for the Discounts grid through the data service.
    /// </summary>
    public class DiscountService
    {
        private readonly IDataService _dataService;

        public DiscountService(IDataService dataService)
        {
            _dataService = dataService;
        }

        /// <summary>
        /// The discounts the grid asks for: deactivated ones only when it shows them, those whose id, glass
        /// types or thicknesses hold the search text, sorted and paged as the grid's request says.
        /// </summary>
        public async Task<GridDataProviderResult<Discount>> GetDiscounts(GridDataProviderParameters<Discount> parameters)
        {
            var discounts = (await _dataService.Get<List<Discount>>() ?? new List<Discount>())
                .WhereIf(!parameters.ShowDeactivatedItems, i => i.IsActive)
                .WhereIf(!string.IsNullOrWhiteSpace(parameters.Search), i =>
                    new[] { nameof(Discount.Id), nameof(Discount.GlassTypeId), nameof(Discount.ThicknessId) }
                        .Any(j => i.Selector(j).Contains(parameters.Search, StringComparison.OrdinalIgnoreCase)));
            return parameters.Request.ApplyTo(discounts);
        }
    }
}
