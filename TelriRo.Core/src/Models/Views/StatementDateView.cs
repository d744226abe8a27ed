/*
 * Per-date breakdown of amounts by payment method, from card and cash through positive balance,
 * with an overall Total, and every value is nullable.
 */
using System;
using TelriRo.Core.Models.Views.Base;

namespace TelriRo.Core.Models.Views
{
    public class StatementDateView : ViewModel
    {
        public DateTime? Date { get; set; }
        public float? Card { get; set; }
        public float? Platform { get; set; }
        public float? Cash { get; set; }
        public float? WireTransfer { get; set; }
        public float? BankCheck { get; set; }
        public float? Oxxo { get; set; }
        public float? PositiveBalance { get; set; }
        public float? Total { get; set; }
    }
}
