/*
 * Sale balance summary built on DatabaseModel with three required init-only totals.
 * TransactionsTotal and RemainingTotal carry captions and the c2 format; SaleTotal has neither.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Attributes;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Models.Totals;

public class SaleTotalResult : Base.DatabaseModel
{
	public required float SaleTotal { get; init; }
	/// <summary>
	/// c2 means currency with two decimals; for example, 1234.5 shows as $1,234.50 under en-US.
	/// </summary>
	[Display(ResourceType = typeof(ModelLocalizer), Name =nameof(ModelLocalizer.AdvancePayment_Text))][Format("c2")]
	public required float TransactionsTotal { get; init; }
	[Display(ResourceType = typeof(ModelLocalizer), Name =nameof(ModelLocalizer.Balance_Text))][Format("c2")]
	public required float RemainingTotal { get; init; }
}
