/*
 * Shows an item's active state as a rounded pill badge: green (Success) with the localized active
 * label when IsActive is true, and red (Danger) with the inactive label otherwise.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Support.Extensions;

using Havit.Blazor.Components.Web.Bootstrap;

namespace TelriRo.Web.Shared.GridTemplates;

public class GridStatus : ComponentBase
{
    #region Injections

    [Inject]
    private ILocalizer Loc
    { get; set; } = null!;

    #endregion // Injections

    #region Parameters

    /// <summary>
    /// Defaults to false, so a badge rendered without this parameter shows the inactive state.
    /// </summary>
    [Parameter]
    public bool IsActive
    { get; set; }

    #endregion // Parameters

    #region Methods

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<HxBadge>(0);
        __builder.AddAttribute(1, "Type", (BadgeType?)BadgeType.RoundedPill);
        __builder.AddAttribute(2, "Color", (ThemeColor?)(IsActive ? ThemeColor.Success : ThemeColor.Danger));
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)((__builder2) => {
            __builder2.AddContent(4, (string)(IsActive ? Loc.Enum["Status_Active"] : Loc.Enum["Status_Inactive"]));
        }
        ));
        __builder.CloseComponent();
    }

    #endregion // Methods
}
