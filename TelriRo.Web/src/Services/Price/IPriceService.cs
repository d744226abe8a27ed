/*
 * Contract for pricing either an OrderCutToSize or an OrderMeasure model asynchronously, returning
 * no value.
 */
using TelriRo.Core.Models;

namespace TelriRo.Web.Services.Price
{
    public interface IPriceService
    {
        Task GetPrice(OrderCutToSize model);
        Task GetPrice(OrderMeasure model);
    }
}
