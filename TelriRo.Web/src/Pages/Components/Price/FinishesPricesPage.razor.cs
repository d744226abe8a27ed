using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace TelriRo.Web.Pages.Components.Price;

/// <summary>
/// Thin route host for the finishes prices (processing and extras); the roles are those the sidebar shows its link to.
/// </summary>
[Authorize(Roles = "Administration, Sales, Accounting")]
[Route("/price/finishes")]
public class FinishesPricesPage : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<global::TelriRo.Web.Components.Price.FinishesPrices>(0);
        builder.CloseComponent();
    }
}
