using Havit.Blazor.Components.Web.Bootstrap;

namespace TelriRo.Web.Support.Components.Base;

/// <summary>
/// What a grid's data provider hands to the service that lists its rows: the grid's request (page and
/// sorting), the search text, and whether deactivated rows are listed too.
/// </summary>
public record GridDataProviderParameters<TItem>(GridDataProviderRequest<TItem> Request, string Search, bool ShowDeactivatedItems);
