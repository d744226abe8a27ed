/*
 * Requires Id and IsActive and supplies a default read-only indexer that returns null for unknown
 * property names.
 */
using ObjectsComparer;

namespace TelriRo.Core.Models.Base;

public interface IDatabaseModel
{
	int Id { get;  set; }
	
	bool IsActive { get; set; }

	public object? this[string property] => GetType().GetProperty(property)?.GetValue(this);
}
