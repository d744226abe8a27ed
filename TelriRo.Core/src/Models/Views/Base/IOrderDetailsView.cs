/*
 * Contract for an order detail row that extends IViewModel. Every field is nullable, and Concept
 * and Status are plain ints rather than enums.
 */
using System;

namespace TelriRo.Core.Models.Views.Base;

public interface IOrderDetailsView : IViewModel
{
	public int? NoteId { get; set; }
	
	public string? Customer { get; set; }
	
	public int? Priority { get; set; }
	
	public DateTime? PriorityDate { get; set; }

	public string? GlassType { get; set; }
	
	public string? Thickness { get; set; }
	
	public int? Quantity { get; set; }
	
	public int? Concept { get; set; }
	
	public int? Status { get; set; }
}
