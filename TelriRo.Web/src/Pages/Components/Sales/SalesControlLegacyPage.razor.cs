using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using TelriRo.Web.Components.SalesLegacy.Control;

namespace TelriRo.Web.Pages.Components.Sales;

/// <summary>
/// Thin route host for the legacy sales control; no sidebar link, the roles of the current one.
/// </summary>
[Authorize(Roles = "Administration, Sales, Accounting, Warehouse")]
[Route("/sale/control-legacy")]
public class SalesControlLegacyPage : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SalesControlLegacy>(0);
        builder.CloseComponent();
    }
}
