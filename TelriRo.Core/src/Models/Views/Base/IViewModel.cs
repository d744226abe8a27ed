/*
 * Contract for view rows: Id, IsActive and a default reflection indexer that returns null for
 * unknown names.
 */
namespace TelriRo.Core.Models.Views.Base;

public interface IViewModel
{
	public int Id { get; set; }

	public bool IsActive { get; set; }

	public object? this[string property] => GetType().GetProperty(property)?.GetValue(this);
}
