/*
 * Row for the sale list. Its required init-only fields take ModelLocalizer captions at orders 1
 * through 9, which places them between the Id at 0 and the IsActive at 98 from ViewModel. Enum
 * fields name their enum type through EnumDataType. Date uses the short date format d, and the
 * three money fields use c2.
 */
using System;
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Attributes;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Resources.Localization;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Models.Views;

public class SaleView : ViewModel
{
	/// <summary>
	/// The only optional field here; it is nullable, not required, and shown under the NoteNumber
	/// caption.
	/// </summary>
	[Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.NoteNumber), Order = 1)]
	public string? SaleNumber { get; init; }

	[Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.SaleType_Label), Order = 2)]
	[EnumDataType(typeof(SaleType))]
	public required SaleType SaleType { get; init; }

	[Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.Date_Label), Order = 3)]
	[Format("d")]
	public required DateTime Date { get; init; }

	[Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.Customer_Label), Order = 4)]
	public required string Customer { get; init; }

	/// <summary>
	/// Captioned with Seller_Label even though the property is named Employee.
	/// </summary>
	[Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.Seller_Label), Order = 5)]
	public required string Employee { get; init; }

	/// <summary>
	/// Holds an OrderStatus but is shown under the ProcessOrder caption.
	/// </summary>
	[Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.ProcessOrder), Order = 6)]
	[EnumDataType(typeof(OrderStatus))]
	public required OrderStatus Process { get; init; }

	[Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.Total_Label), Order = 7)]
	[Format("c2")]
	public required float Total { get; init; }

	[Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.AdvancePayment_Text), Order = 8)]
	[Format("c2")]
	public required float Advance { get; init; }

	[Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.Balance_Text), Order = 9)]
	[Format("c2")]
	public required float Balance { get; init; }

	/// <summary>
	/// Has no Display or Format attribute, so it has no caption or order, yet every initializer
	/// must still set it.
	/// </summary>
	public required float AdvanceUnverified { get; init; }
}
