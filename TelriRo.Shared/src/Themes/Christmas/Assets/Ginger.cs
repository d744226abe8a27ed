namespace TelriRo.Shared.Themes.Christmas.Assets;

using Microsoft.AspNetCore.Components;

/// <summary>
/// Ginger: a blank placeholder until its art is drawn.
/// </summary>
public partial class Ginger : ComponentBase
{
}
