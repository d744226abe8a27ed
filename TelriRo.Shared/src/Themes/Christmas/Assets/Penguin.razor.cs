/*
 * Partial Blazor component class whose only added member is an empty public constructor.
 */
using Microsoft.AspNetCore.Components;


namespace TelriRo.Shared.Themes.Christmas.Assets;

public partial class Penguin : ComponentBase
{
    public Penguin()
    {
    }
}
