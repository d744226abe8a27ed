using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace TelriRo.Web.Pages.Components.Report;

/// <summary>
/// Thin route host for the legacy glass-fitting report; no sidebar link, the roles of the current one.
/// </summary>
[Authorize(Roles = "Administration, Warehouse")]
[Route("/report/glass-fittings-legacy")]
public class GlassFittingReportLegacyPage : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<global::TelriRo.Web.Components.Report.GlassFittingReportLegacy>(0);
        builder.CloseComponent();
    }
}
