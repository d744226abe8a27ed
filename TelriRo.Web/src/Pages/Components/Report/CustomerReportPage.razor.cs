using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace TelriRo.Web.Pages.Components.Report;

/// <summary>
/// Thin route host for the customer report; the roles are those the sidebar shows its link to.
/// </summary>
[Authorize(Roles = "Administration")]
[Route("/report/customers")]
public class CustomerReportPage : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<global::TelriRo.Web.Components.Report.CustomerReport>(0);
        builder.CloseComponent();
    }
}
