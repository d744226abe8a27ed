using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace TelriRo.Web.Pages.Components.Order;

/// <summary>
/// Thin route host for the legacy glass-fitting orders; no sidebar link, the roles of the current one.
/// </summary>
[Authorize(Roles = "Administration, Warehouse")]
[Route("/order/glass-fittings-legacy")]
public class GlassFittingOrdersLegacyPage : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<global::TelriRo.Web.Components.Order.GlassFittingLegacy.GlassFittingOrdersLegacy>(0);
        builder.CloseComponent();
    }
}
