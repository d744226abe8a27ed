namespace TelriRo.Core.Support;

/// <summary>
/// One page of a server-side list: Page is 1-based, TotalItems and TotalPages count the whole list.
/// An empty result (no page loaded) has no items and zero totals.
/// </summary>
public class PagedResult<T>
{
	public List<T> Items { get; set; } = new();

	public int Page { get; set; }

	public int TotalPages { get; set; }

	public int TotalItems { get; set; }
}
