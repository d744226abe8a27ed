using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace TelriRo.Web.Pages.Components.Order;

/// <summary>
/// Thin route host for the production board; it has no sidebar link, so the roles are those of the
/// sidebar's Order group.
/// </summary>
[Authorize(Roles = "Administration, Production, Warehouse")]
[Route("/order/process")]
public class ProcessOrdersPage : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<global::TelriRo.Web.Components.Order.Process.ProcessOrders>(0);
        builder.CloseComponent();
    }
}
