/*
 * Typed key-based storage: reads fall back to a given default.
 */
namespace TelriRo.Web.Support.Storage
{
    public interface ILocalStorage
    {
        TItem Get<TItem>(string key, TItem defaultValue);
        void Set<TItem>(string key, TItem value);
    }
}
