using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace TelriRo.Web.Pages.Components.Report;

/// <summary>
/// Thin route host for the process-error report; the roles are those the sidebar shows its link to.
/// </summary>
[Authorize(Roles = "Administration, Production")]
[Route("/report/process-errors")]
public class ProcessErrorReportPage : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<global::TelriRo.Web.Components.Report.ProcessErrorReport>(0);
        builder.CloseComponent();
    }
}
