using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;

namespace TelriRo.Shared.Themes.Christmas.Assets;

public partial class SantaClouse
{
    /// <summary>
    /// Light unless the parent sets it; Blazor binds it from markup.
    /// </summary>
    [Parameter]
    public ColorMode Theme { get; set; } = ColorMode.Light;
}
