/*
 * Supplies the tempered-price grid with its option lists: the localized TemperedProcess values,
 * plus glass types and thicknesses taken from ListService.
 */
using Blazored.FluentValidation;

using Havit.Blazor.Components.Web.Bootstrap;

using ObjectsComparer;

using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Support.Components.Settings;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Support.Components.Base;

using Microsoft.AspNetCore.Components;

namespace TelriRo.Web.Components.Price;

public partial class TemperedPrices : GridComponent<TemperedPriceView, TemperedPrice>
{
    private ComponentBase? SelectRef;

    /// <summary>
    /// A tempered price's Type is its TemperedProcess (0 to 2), as the grid's Process column shows it.
    /// </summary>
    private IEnumerable<KeyValuePair<int, string>> TemperedTypes => Loc.ToCollection<TemperedProcess>();

    /// <summary>
    /// Reads ListService on every access instead of caching, so it follows the service's current
    /// list and may be null.
    /// </summary>
    private IEnumerable<GlassType>? Specs => ListService.GlassTypes;

    /// <summary>
    /// Same pattern as Specs, also nullable.
    /// </summary>
    private IEnumerable<Thickness>? Thicknesses => ListService.Thicknesses;
}
