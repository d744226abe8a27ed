using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace TelriRo.Web.Pages.Components.Directory;

/// <summary>
/// Thin route host for the customer directory; the roles are those the sidebar shows its link to.
/// </summary>
[Authorize(Roles = "Administration, Sales, Accounting")]
[Route("/directory/customers")]
public class CustomersPage : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<global::TelriRo.Web.Components.Directory.Customers>(0);
        builder.CloseComponent();
    }
}
