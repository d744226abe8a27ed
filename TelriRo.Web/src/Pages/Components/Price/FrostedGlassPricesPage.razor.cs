using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace TelriRo.Web.Pages.Components.Price;

/// <summary>
/// Thin route host for the frosted-glass prices; the roles are those the sidebar shows its link to.
/// </summary>
[Authorize(Roles = "Administration, Sales, Accounting")]
[Route("/price/frosted-glasses")]
public class FrostedGlassPricesPage : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<global::TelriRo.Web.Components.Price.FrostedGlassPrices>(0);
        builder.CloseComponent();
    }
}
