/*
 * Row for statement entries. It has required init-only date, employee, concept, payment type,
 * total and annotations, each captioned through ModelLocalizer at orders 1 to 6.
 */
using System;
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Attributes;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Resources.Localization;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Models.Views;

public class StatementView : ViewModel
{
	/// <summary>
	/// g is the general short date and time pattern, so unlike the d format used in SaleView, this
	/// column also shows the time.
	/// </summary>
	[Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.Date_Label), Order = 1)]
	[Format("g")]
	public required DateTime Date { get; init; }

	[Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.Employee_Label), Order = 2)]
	public required string Employee { get; init; }

	/// <summary>
	/// Concept and PaymentType name their enum types through EnumDataType.
	/// </summary>
	[Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.Concept_Label), Order = 3)]
	[EnumDataType(typeof(StatementConcept))]
	public required StatementConcept Concept { get; init; }

	[Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.PaymentType_Label), Order = 4)]
	[EnumDataType(typeof(PaymentType))]
	public required PaymentType PaymentType { get; init; }

	[Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.Total_Label), Order = 5)]
	[Format("c2")]
	public required float Total { get; init; }

	/// <summary>
	/// Required and non-nullable, so every initializer must assign it.
	/// </summary>
	[Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.Annotations_Label), Order = 6)]
	public required string Annotations { get; init; }
}
