using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace TelriRo.Web.Pages.Components.Measure;

/// <summary>
/// Thin route host for the disaggregated measure values; the roles are those the sidebar shows its link to.
/// </summary>
[Authorize(Roles = "Administration")]
[Route("/measure/disaggregated")]
public class DisaggregatedMeasureValuesPage : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<global::TelriRo.Web.Components.Measure.DisaggregatedMeasureValues>(0);
        builder.CloseComponent();
    }
}
