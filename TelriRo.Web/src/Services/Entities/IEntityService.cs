/*
 * Contract for producing default values for any item type, optionally from an existing item.
 */
namespace TelriRo.Web.Services.Entities
{
    public interface IEntityService
    {
        Task<TItem> GetDefaults<TItem>(TItem item = default);
    }
}
