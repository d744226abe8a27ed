// Stand-in for Havit.Core (not served here): the sort direction and the WhereIf filter TelriRo calls.
namespace Havit.Collections
{
    public enum SortDirection
    {
        Ascending,
        Descending
    }
}

namespace Havit.Linq
{
    public static class EnumerableExt
    {
        /// <summary>
        /// Filters the sequence by the predicate only when the condition holds.
        /// </summary>
        public static IEnumerable<T> WhereIf<T>(this IEnumerable<T> source, bool condition, Func<T, bool> predicate)
            => condition ? source.Where(predicate) : source;
    }
}
