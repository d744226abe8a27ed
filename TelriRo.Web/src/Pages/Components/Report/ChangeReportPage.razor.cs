using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace TelriRo.Web.Pages.Components.Report;

/// <summary>
/// Thin route host for the sale changes; it has no sidebar link, so the roles are those of the
/// sidebar's Report group.
/// </summary>
[Authorize(Roles = "Administration, Production, Warehouse")]
[Route("/report/sale-changes")]
public class ChangeReportPage : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<global::TelriRo.Web.Components.Report.ChangeReport>(0);
        builder.CloseComponent();
    }
}
