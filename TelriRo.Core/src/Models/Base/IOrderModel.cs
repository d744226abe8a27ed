using System;
using System.Collections.Generic;
using ObjectsComparer;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;

namespace TelriRo.Core.Models.Base;

/// <summary>
/// Items tied to a note through NoteId; ItemStatus here is a plain int.
/// </summary>
public interface IOrderModel
{
	int  Id { get; set; }
	
	float Price { get; set; }
	
	int? Quantity { get; set; }
	
	float Total { get; set; }
	
	int  NoteId { get; set; }
	
	bool IsActive { get; set; }

	public Guid Guid { get; set; }

	public int ItemStatus { get; set; }

	public List<Difference> Differences { get; set; }
	
	public bool IsEditable { get; set; }
	
	public (bool isReadonly, bool isEditable, bool isRequired) Visibility { get; set; }

	public object? this[string property] => GetType().GetProperty(property)?.GetValue(this);

	/// <summary>
	/// Glass type and thickness, as the Specs column shows them; null for a glass fitting. These
	/// five have their bodies here rather than on OrderModel, since some lines already keep
	/// settable members of the same names, which stay theirs.
	/// </summary>
	public string? Specs => this.Specs();

	/// <summary>
	/// Width × height in centimetres of a cut-to-size piece or a glass sheet; null otherwise.
	/// </summary>
	public string? Dimensions => this.Dimensions();

	/// <summary>
	/// The specifications text a measure, glass sheet or fitting keeps once filled; a cut-to-size
	/// piece keeps none, since Specifications needs the frosted-glass and rounded-corner lists.
	/// </summary>
	public string? FullSpecs => this switch
	{
		OrderMeasure measure => measure.FullSpecs,
		OrderGlassSheet glassSheetOrder => glassSheetOrder.FullSpecs,
		OrderGlassFitting glassFitting => glassFitting.FullSpecs,
		_ => null
	};

	/// <summary>
	/// Price times quantity before adjustments, as cut-to-size pieces and measures keep it; glass
	/// sheets and fittings take no adjustments, so theirs is the total.
	/// </summary>
	public float? Subtotal => this switch
	{
		OrderCutToSize cutToSizeOrder => cutToSizeOrder.Subtotal,
		OrderMeasure measure => measure.Subtotal,
		_ => Total
	};

	/// <summary>
	/// The SaleConcept value, as cut-to-size pieces, measures and fittings give it; GlassSheet for a
	/// glass sheet.
	/// </summary>
	public int Concept => this switch
	{
		OrderCutToSize cutToSizeOrder => cutToSizeOrder.Concept,
		OrderMeasure measure => measure.Concept,
		OrderGlassFitting glassFitting => glassFitting.Concept,
		OrderGlassSheet => (int)SaleConcept.GlassSheet,
		_ => throw new ArgumentOutOfRangeException(nameof(Concept), this, null)
	};
}
