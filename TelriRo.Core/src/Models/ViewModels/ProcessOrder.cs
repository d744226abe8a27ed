/*
 * Groups a Note with its order lines, each held as an IOrderModel.
 */
using System.Collections.Generic;
using TelriRo.Core.Models.Base;

namespace TelriRo.Core.Models.ViewModels;

public class ProcessOrder
{
	public int Id { get; init; }
	public Note Note { get; init; }
	public List<IOrderModel> Orders { get; init; }
}
