using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace TelriRo.Web.Pages.Components.Inventory;

/// <summary>
/// Thin route host for the glass-fitting inventory; the roles are those the sidebar shows its link to.
/// </summary>
[Authorize(Roles = "Administration, Sales, Accounting, Warehouse")]
[Route("/inventory/glass-fittings")]
public class GlassFittingsPage : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<global::TelriRo.Web.Components.Inventory.GlassFittings>(0);
        builder.CloseComponent();
    }
}
