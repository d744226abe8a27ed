using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace TelriRo.Web.Pages.Components.Order;

/// <summary>
/// Thin route host for the glass-fitting orders; the roles are those the sidebar shows its link to.
/// </summary>
[Authorize(Roles = "Administration, Warehouse")]
[Route("/order/glass-fittings")]
public class GlassFittingOrdersPage : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<global::TelriRo.Web.Components.Order.GlassFitting.GlassFittingOrders>(0);
        builder.CloseComponent();
    }
}
