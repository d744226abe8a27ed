/*
 * Code-behind for a Blazor grid cell that offers row options for an order, taking the order item,
 * its settings and callbacks for clone, delete and restore. Tooltip builds a localization key from
 * the option and the order and looks it up in the shared resources.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Havit.Blazor.Components.Web.Bootstrap;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Support.Components.Settings;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Shared.Support;

namespace TelriRo.Web.Shared.GridTemplates;

public partial class GridOptionsOrder
{
    [Inject]
    public ILocalizer Localizer { get; set; } = null!;

    [Parameter, EditorRequired]
    public IOrderModel Item { get; set; } = null!;

    [Parameter, EditorRequired]
    public ComponentSettings Settings { get; set; } = null!;

    [Parameter, EditorRequired]
    public bool ShouldCall { get; set; }

    [Parameter]
    public bool ShowClone { get; set; }

    [Parameter]
    public EventCallback CloneButtonClicked { get; set; }

    [Parameter]
    public EventCallback DeleteButtonClicked { get; set; }

    [Parameter]
    public EventCallback RestoreButtonClicked { get; set; }

    private string Tooltip(GridOption option)
    {
        // The key joins the option's GetName result with OnlyMark's result for these settings, so
        // for an option named Delete it starts with ButtonDelete_Tooltip-Order; a null Item adds
        // nothing after Order.
        return Localizer.Shared[$"Button{option.GetName()}_Tooltip-Order{Item?.OnlyMark(Settings)}"];
    }
}
