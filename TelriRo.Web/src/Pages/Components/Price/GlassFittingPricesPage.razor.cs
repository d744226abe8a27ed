using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace TelriRo.Web.Pages.Components.Price;

/// <summary>
/// Thin route host for the glass-fitting costs; the roles are those the sidebar shows its link to.
/// </summary>
[Authorize(Roles = "Administration, Sales, Accounting")]
[Route("/price/glass-fittings")]
public class GlassFittingPricesPage : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<global::TelriRo.Web.Components.Price.GlassFittingPrices>(0);
        builder.CloseComponent();
    }
}
