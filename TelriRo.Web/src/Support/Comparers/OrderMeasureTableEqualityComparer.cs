using ObjectsComparer;
using TelriRo.Core.Models;

namespace TelriRo.Web.Support.Comparers
{
    /// <summary>
    /// Treats two measured lines of the measure table as equal when their content matches, ignoring
    /// identity, quantity, totals and UI state, as OrderCutToSizeEqualityComparer does for cut-to-size lines.
    /// </summary>
    public class OrderMeasureTableEqualityComparer : IEqualityComparer<OrderMeasure>
    {
        private readonly ObjectsComparer.Comparer<OrderMeasure> _comparer;

        public OrderMeasureTableEqualityComparer()
        {
            _comparer = new ObjectsComparer.Comparer<OrderMeasure>();
            _comparer.IgnoreMember(nameof(OrderMeasure.Guid));
            _comparer.IgnoreMember(nameof(OrderMeasure.Quantity));
            _comparer.IgnoreMember(nameof(OrderMeasure.Subtotal));
            _comparer.IgnoreMember(nameof(OrderMeasure.Total));
            _comparer.IgnoreMember(nameof(OrderMeasure.ItemStatus));
            _comparer.IgnoreMember(nameof(OrderMeasure.Visibility));
            _comparer.IgnoreMember(nameof(OrderMeasure.IsActive));
            _comparer.IgnoreMember(nameof(OrderMeasure.IsEditable));
            _comparer.IgnoreMember(nameof(OrderMeasure.Id));
            _comparer.IgnoreMember(nameof(OrderMeasure.NoteId));
        }

        public bool Equals(OrderMeasure? x, OrderMeasure? y) => x is null || y is null || _comparer.Compare(x, y);

        public int GetHashCode(OrderMeasure obj) => 0;
    }
}
