/*
 * Compares OrderCutToSize items member by member with the ObjectsComparer library and skips
 * identity, quantity, money, status and flag members. Two items are equal when their remaining
 * members match, and Differences holds the outcome of the last comparison.
 */
using ObjectsComparer;
using TelriRo.Core.Models;

namespace TelriRo.Web.Support.Comparers
{
    public class OrderCutToSizeEqualityComparer : IEqualityComparer<OrderCutToSize>
    {
        public IEnumerable<Difference>? Differences { get; set; }
        private readonly ObjectsComparer.Comparer<OrderCutToSize> _comparer;

        public OrderCutToSizeEqualityComparer()
        {
            _comparer = new ObjectsComparer.Comparer<OrderCutToSize>();
            // A change only in these ignored members leaves Equals true, for example a different
            // Quantity or Total.
            _comparer.IgnoreMember(nameof(OrderCutToSize.Guid));
            _comparer.IgnoreMember(nameof(OrderCutToSize.Quantity));
            _comparer.IgnoreMember(nameof(OrderCutToSize.Subtotal));
            _comparer.IgnoreMember(nameof(OrderCutToSize.Total));
            _comparer.IgnoreMember(nameof(OrderCutToSize.ItemStatus));
            _comparer.IgnoreMember(nameof(OrderCutToSize.Visibility));
            _comparer.IgnoreMember(nameof(OrderCutToSize.IsActive));
            _comparer.IgnoreMember(nameof(OrderCutToSize.IsEditable));
            _comparer.IgnoreMember(nameof(OrderCutToSize.Id));
            _comparer.IgnoreMember(nameof(OrderCutToSize.NoteId));
            _comparer.IgnoreMember(nameof(OrderCutToSize.FlatType));
        }
        
        public bool Equals(OrderCutToSize? x, OrderCutToSize? y)
        {
            // With a null argument the result is true, and Differences keeps its earlier value.
            if (x is null || y is null) return true;
            var result = _comparer.Compare(x, y, out var differences);
            // This is overwritten on every non-null call, so read it right after the Equals call
            // it belongs to.
            Differences = differences;
            return result;
        }

        /// <summary>
        /// A constant hash puts every item in one bucket, so hashed collections and LINQ set
        /// operators decide by Equals alone.
        /// </summary>
        public int GetHashCode(OrderCutToSize obj) => 0;
    }
}
