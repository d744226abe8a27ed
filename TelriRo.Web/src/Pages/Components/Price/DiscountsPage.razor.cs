using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace TelriRo.Web.Pages.Components.Price;

/// <summary>
/// Thin route host for the discounts; no sidebar link leads here; the roles are those of the price links.
/// </summary>
[Authorize(Roles = "Administration, Sales, Accounting")]
[Route("/discount")]
public class DiscountsPage : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<global::TelriRo.Web.Components.Price.Discounts>(0);
        builder.CloseComponent();
    }
}
