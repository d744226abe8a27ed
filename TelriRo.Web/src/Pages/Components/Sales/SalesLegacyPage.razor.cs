using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace TelriRo.Web.Pages.Components.Sales;

/// <summary>
/// Thin route host for the legacy sales list; no sidebar link, the roles of the current one.
/// </summary>
[Authorize(Roles = "Administration, Sales, Accounting, Warehouse")]
[Route("/sale/all-legacy")]
public class SalesLegacyPage : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<global::TelriRo.Web.Components.SalesLegacy.SalesLegacy>(0);
        builder.CloseComponent();
    }
}
