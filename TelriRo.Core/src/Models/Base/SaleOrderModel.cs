/*
 * Concrete sale line implementing ISaleOrderModel. It holds stored price, quantity, total,
 * IsActive and SaleId, plus unmapped editing state. Price and Quantity take captions from
 * ModelLocalizer, and Quantity is validated with messages from SharedLocalizer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ObjectsComparer;
using TelriRo.Core.Resources.Localization;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Models.Base;

public class SaleOrderModel : ISaleOrderModel
{
	/// <summary>
	/// Read-only reflection lookup; a name that matches no property returns null.
	/// </summary>
	public object? this[string propertyName] => GetType().GetProperty(propertyName)?.GetValue(this);

	public int Id { get; set; }

	[Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.Price_Label))]
	public float Price { get; set; }

	/// <summary>
	/// A null quantity fails Required, since Range lets null through, and anything below 1 fails
	/// Range. For example, -2 gets the Validation_Check message and 1 is the smallest accepted
	/// value.
	/// </summary>
	[Required(
		ErrorMessageResourceType = typeof(SharedLocalizer),
		ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required)
	)]
	[Range(
		1,
		int.MaxValue,
		ErrorMessageResourceType = typeof(SharedLocalizer),
		ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Check)
	)]
	[Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.Quantity_Label))]
	public int? Quantity { get; set; }

	public float Total { get; set; }

	public bool IsActive { get; set; }

	public int SaleId { get; set; }

	[NotMapped ]
	public Guid Guid { get; set; }

	/// <summary>
	/// Here ItemStatus is the enum type, unlike the int used by OrderModel.
	/// </summary>
	[NotMapped ]
	public ItemStatus ItemStatus { get; set; }

	/// <summary>
	/// The NotMapped fields are kept in memory only and are never written to the database.
	/// </summary>
	[NotMapped ]
	public List<Difference> Differences { get; set; }

	[NotMapped ] 
	public bool IsEditable { get; set; }

	[NotMapped]
	public (bool isReadonly, bool isEditable, bool isRequired) Visibility { get; set; }

}
