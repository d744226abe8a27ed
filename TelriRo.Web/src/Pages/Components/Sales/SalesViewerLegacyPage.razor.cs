using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using TelriRo.Core.Support.Enums;
using TelriRo.Web.Components.SalesLegacy.Control;

namespace TelriRo.Web.Pages.Components.Sales;

/// <summary>
/// Thin route host for a saved note in the legacy sales control, in the Minimal display mode of
/// the current viewer (a new note is Full).
/// </summary>
[Authorize(Roles = "Administration, Sales, Accounting, Warehouse")]
[Route("/sale/viewer-legacy")]
public class SalesViewerLegacyPage : ComponentBase
{
    [Parameter]
    [SupplyParameterFromQuery(Name = "id")]
    public string? Id { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SalesControlLegacy>(0);
        builder.AddAttribute(1, "DisplayMode", ComponentDisplayMode.Minimal);
        builder.AddAttribute(2, "NoteId", Id);
        builder.CloseComponent();
    }
}
