using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace TelriRo.Web.Pages.Components.Directory;

/// <summary>
/// Thin route host for the user directory; the roles are those the sidebar shows its link to.
/// </summary>
[Authorize(Roles = "Administration")]
[Route("/directory/users")]
public class UsersPage : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<global::TelriRo.Web.Components.Directory.Users>(0);
        builder.CloseComponent();
    }
}
