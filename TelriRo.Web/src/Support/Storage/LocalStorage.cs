/*
 * Wraps the synchronous browser local-storage service with typed reads that fall back to a default
 * value and also store it.
 */
using Blazored.LocalStorage;
using System.Text.Json;

namespace TelriRo.Web.Support.Storage
{
    public class LocalStorage : ILocalStorage
    {
        private readonly ISyncLocalStorageService _syncLocalStorageService;

        public LocalStorage(ISyncLocalStorageService syncLocalStorageService)
        {
            _syncLocalStorageService = syncLocalStorageService;
        }

        public void Clear(bool clearCriticalKeys)
        {
            var keys = _syncLocalStorageService.Keys();

            foreach (var key in keys)
            {
                Console.WriteLine("Key: " + key);
            }
        }

        public TItem Get<TItem>(string key, TItem defaultValue)
        {
            // A missing key is seeded with the default first, so the read below reads it back.
            if (!_syncLocalStorageService.ContainKey(key))
            {
                Set(key, defaultValue);
            }

            TItem? result = default;

            try
            {
                result = _syncLocalStorageService.GetItem<TItem>(key);
            }
            catch (JsonException)
            {
                // Stored data that no longer deserializes as TItem is overwritten with the default
                // for later reads.
                Set(key, defaultValue);
            }

            return result ?? defaultValue;
        }

        public void Set<TItem>(string key, TItem value)
        {
            // A null value is stored as an empty object instead.
            _syncLocalStorageService.SetItem(key, value ?? new object());
        }
    }
}
