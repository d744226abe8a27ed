using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace TelriRo.Web.Pages.Components.Report;

/// <summary>
/// Thin route host for the glass-fitting report; the roles are those the sidebar shows its link to.
/// </summary>
[Authorize(Roles = "Administration, Warehouse")]
[Route("/report/glass-fittings")]
public class GlassFittingReportPage : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<global::TelriRo.Web.Components.Report.GlassFittingReport>(0);
        builder.CloseComponent();
    }
}
