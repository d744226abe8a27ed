/*
 * Describes a sale line: price, quantity, total and its owning SaleId, plus per-line editing state
 * made up of a Guid, an ItemStatus, a Differences list, an edit flag and a visibility tuple. The
 * default indexer reads any property by name through reflection and returns null when the name
 * does not match a property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using ObjectsComparer;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Models.Base;

public interface ISaleOrderModel
{
	int  Id { get; set; }
	
	float Price { get; set; }
	
	int? Quantity { get; set; }
	
	float Total { get; set; }
	
	int  SaleId { get; set; }
	
	bool IsActive { get; set; }

	public Guid Guid { get; set; }

	public ItemStatus ItemStatus { get; set; }

	[NotMapped]
	public List<Difference> Differences { get; set; }
	
	public bool IsEditable { get; set; }

	public (bool isReadonly, bool isEditable, bool isRequired) Visibility { get; set; }

	public object? this[string property] => GetType().GetProperty(property)?.GetValue(this);
}
