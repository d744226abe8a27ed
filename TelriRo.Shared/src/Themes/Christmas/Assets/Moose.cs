namespace TelriRo.Shared.Themes.Christmas.Assets;

using Microsoft.AspNetCore.Components;

/// <summary>
/// Moose.
/// </summary>
public partial class Moose : ComponentBase
{
}
