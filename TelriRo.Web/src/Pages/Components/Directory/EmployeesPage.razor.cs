using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace TelriRo.Web.Pages.Components.Directory;

/// <summary>
/// Thin route host for the employee directory; the roles are those the sidebar shows its link to.
/// </summary>
[Authorize(Roles = "Administration, Accounting")]
[Route("/directory/employees")]
public class EmployeesPage : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<global::TelriRo.Web.Components.Directory.Employees>(0);
        builder.CloseComponent();
    }
}
