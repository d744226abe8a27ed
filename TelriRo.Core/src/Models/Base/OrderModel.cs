/*
 * Abstract base for note order lines that implements IOrderModel. It holds stored Id, Price,
 * Quantity, Total, NoteId and IsActive, plus editing state excluded from mapping.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ObjectsComparer;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Models.Base;

public abstract class OrderModel : IOrderModel
{
	/// <summary>
	/// Unlike the DatabaseModel indexer, this one is read-only and returns null for unknown names.
	/// </summary>
	public object? this[string propertyName] => GetType().GetProperty(propertyName)?.GetValue(this);

	public int Id { get; set; }

	public float Price { get; set; }

	/// <summary>
	/// A null Quantity fails Required, because Range accepts null; a value of 0 or below fails
	/// Range. For example, 0 is rejected with the Validation_Check message and 3 passes both
	/// checks.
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
	public int? Quantity { get; set; }
	
	public float Total { get; set; }

	public int NoteId { get; set; }

	public bool IsActive { get; set; }

	/// <summary>
	/// The members marked NotMapped hold per-line editing state and are left out of the database
	/// mapping.
	/// </summary>
	[NotMapped ]
	public Guid Guid { get; set; }
	
	/// <summary>
	/// This ItemStatus is a plain int, while ISaleOrderModel uses the ItemStatus enum, so comparing
	/// the two needs a cast.
	/// </summary>
	[NotMapped ]
	public int ItemStatus { get; set; }

	[NotMapped ]
	public List<Difference> Differences { get; set; }

	[NotMapped ] 
	public bool IsEditable { get; set; }

	[NotMapped]
	public (bool isReadonly, bool isEditable, bool isRequired) Visibility { get; set; }
}
