namespace TelriRo.Shared.Themes.Christmas.Assets;

using Microsoft.AspNetCore.Components;

/// <summary>
/// Chimney: a blank placeholder until its art is drawn.
/// </summary>
public partial class Chimney : ComponentBase
{
}
