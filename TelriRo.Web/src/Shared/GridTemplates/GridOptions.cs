/*
 * Renders the action buttons of one grid row as a flex row of HxButton components. The Visibility
 * tuple combines the grid option flags from Settings with whether Item is active, and
 * BuildRenderTree switches on that tuple to pick one of five fixed layouts. Each live button is
 * enabled only while ShouldCall is true, and its click checks ShouldCall again before invoking the
 * matching callback parameter.
 */
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Support.Components.Settings;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Shared.Support;

namespace TelriRo.Web.Shared.GridTemplates;

public class GridOptions<TItem> : ComponentBase
{
    [Inject]
    public required ILocalizer Localizer { get; set; }
    
    [Parameter, EditorRequired]
    public required TItem Item { get; set; }
    [Parameter, EditorRequired]
    public required ComponentSettings Settings { get; set; }
    [Parameter, EditorRequired]
    public required bool ShouldCall { get; set; }
    [Parameter]
    public EventCallback PrintButtonClicked { get; set; }
    [Parameter]
    public EventCallback RestoreButtonClicked { get; set; }
    [Parameter]
    public EventCallback UpdateButtonClicked { get; set; }
    [Parameter]
    public EventCallback DeleteButtonClicked { get; set; }
    [Parameter]
    public EventCallback SavePriceButtonClicked { get; set; }
    /// <summary>
    /// Looks up the shared key Button&lt;option name&gt;_Tooltip and fills it with four arguments:
    /// the component's preposition and singular noun, then the option's property name and value for
    /// Item. When Settings is null, both noun arguments come from Component.Orders, and a null
    /// preposition or singular becomes an empty string.
    /// </summary>
    private string Tooltip(GridOption option) => Localizer.Shared[$"Button{option.GetName()}_Tooltip",
        (Settings?.Component ?? Component.Orders).Preposition(Localizer) ?? string.Empty,
        (Settings?.Component ?? Component.Orders).Singular(Localizer) ?? string.Empty, 
        option.PropertyName(Item, Localizer), option.PropertyValue(Item, Localizer)];

    /// <summary>
    /// Restore needs an inactive item, Update and SavePrice need an active one, and Delete ignores
    /// the item's state, so Restore and Update are never true together. When Settings is null every
    /// flag is false. For example, options Restore and Delete with an inactive item give (true,
    /// false, false, true); the same options with an active item give (false, false, false, true).
    /// </summary>
    private (bool Restore, bool Update, bool SavePrice, bool Delete) Visibility =>
        (Settings?.Grid.Options.Restore is true && !Item.IsActive(),
            Settings?.Grid.Options.Update is true && Item.IsActive(),
            Settings?.Grid.Options.SavePrice is true && Item.IsActive(),
            Settings?.Grid.Options.Delete is true);

    /// <summary>
    /// The integer in each builder call is a sequence number that Blazor uses to match frames
    /// between renders. They are unique across all cases and must stay constant and unique when
    /// buttons are added or moved.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "d-flex gap-2");

        // Only exact tuples match. All four options on with an active item give (false, true,
        // true, true), which matches no case and leaves the div empty.
        switch (Visibility)
        {
            // An inactive item with Restore and Delete enabled shows Restore, then Delete.
            case (Restore: true, Update: false, SavePrice: false, Delete: true):
                __builder.OpenComponent<HxButton>(2);
                __builder.AddAttribute(3, "Settings", Constants.ButtonSettingsMap[ButtonType.Restore]);
                __builder.AddAttribute(4, "Tooltip", Tooltip(GridOption.Restore));
                // The factory is given this as the receiver, so the component re-renders after the
                // handler finishes.
                __builder.AddAttribute(5, "OnClick",
                    EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                    {
                        // ShouldCall is read when the click is handled, not when the button was
                        // rendered, so a click arriving after it turned false does not reach the
                        // parent.
                        if (ShouldCall)
                        {
                            await RestoreButtonClicked.InvokeAsync();
                        }
                    }));
                __builder.AddAttribute(6, "Enabled", ShouldCall);
                __builder.CloseComponent();
                __builder.AddMarkupContent(7, "\n            ");
                __builder.OpenComponent<HxButton>(8);
                __builder.AddAttribute(9, "Settings", Constants.ButtonSettingsMap[ButtonType.Delete]);
                __builder.AddAttribute(10, "Tooltip", Tooltip(GridOption.Delete));
                __builder.AddAttribute(11, "OnClick",
                    EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                    {
                        if (ShouldCall)
                        {
                            await DeleteButtonClicked.InvokeAsync();
                        }
                    }));
                __builder.AddAttribute(12, "Enabled", ShouldCall);
                __builder.CloseComponent();
                break;

            // An active item with Update and Delete shows a Save button bound to
            // UpdateButtonClicked, then Delete.
            case (Restore: false, Update: true, SavePrice: false, Delete: true):
                __builder.OpenComponent<HxButton>(13);
                __builder.AddAttribute(14, "Settings", Constants.ButtonSettingsMap[ButtonType.Save]);
                __builder.AddAttribute(15, "Tooltip", Tooltip(GridOption.Update));
                __builder.AddAttribute(16, "OnClick",
                    EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                    {
                        if (ShouldCall)
                        {
                            await UpdateButtonClicked.InvokeAsync();
                        }
                    }));
                __builder.AddAttribute(17, "Enabled", ShouldCall);
                __builder.CloseComponent();
                __builder.AddMarkupContent(18, "\n            ");
                __builder.OpenComponent<HxButton>(19);
                __builder.AddAttribute(20, "Settings", Constants.ButtonSettingsMap[ButtonType.Delete]);
                __builder.AddAttribute(21, "Tooltip", Tooltip(GridOption.Delete));
                __builder.AddAttribute(22, "OnClick",
                    EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                    {
                        if (ShouldCall)
                        {
                            await DeleteButtonClicked.InvokeAsync();
                        }
                    }));
                __builder.AddAttribute(23, "Enabled", ShouldCall);
                __builder.CloseComponent();
                break;

            // With Delete only, a disabled FetchPrice button with no tooltip or click handler
            // comes first, so Delete appears second as in the restore and update layouts.
            case (Restore: false, Update: false, SavePrice: false, Delete: true):
                __builder.OpenComponent<HxButton>(24);
                __builder.AddAttribute(25, "Settings",
                    Constants.ButtonSettingsMap[ButtonType.FetchPrice]);
                __builder.AddAttribute(26, "Enabled", false);
                __builder.CloseComponent();
                __builder.AddMarkupContent(27, "\n            ");
                __builder.OpenComponent<HxButton>(28);
                __builder.AddAttribute(29, "Settings", Constants.ButtonSettingsMap[ButtonType.Delete]);
                __builder.AddAttribute(30, "Tooltip", Tooltip(GridOption.Delete));
                __builder.AddAttribute(31, "OnClick",
                    EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                    {
                        if (ShouldCall)
                        {
                            await DeleteButtonClicked.InvokeAsync();
                        }
                    }));
                __builder.AddAttribute(32, "Enabled", ShouldCall);
                __builder.CloseComponent();
                break;

            // Update without Delete shows the Save button first, followed by a disabled FetchPrice
            // button.
            case (Restore: false, Update: true, SavePrice: false, Delete: false):
                __builder.OpenComponent<HxButton>(33);
                __builder.AddAttribute(34, "Settings",
                    Constants.ButtonSettingsMap[ButtonType.Save]);
                __builder.AddAttribute(35, "Tooltip", Tooltip(GridOption.Update));
                __builder.AddAttribute(36, "OnClick",
                    EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                    {
                        if (ShouldCall)
                        {
                            await UpdateButtonClicked.InvokeAsync();
                        }
                    }));
                __builder.AddAttribute(37, "Enabled", ShouldCall);
                __builder.CloseComponent();
                __builder.AddMarkupContent(38, "\n            ");
                __builder.OpenComponent<HxButton>(39);
                __builder.AddAttribute(40, "Settings",
                    Constants.ButtonSettingsMap[ButtonType.FetchPrice]);
                __builder.AddAttribute(41, "Enabled", false);
                __builder.CloseComponent();
                break;

            // This is the only single-button layout. It matches only an active item whose settings
            // turn SavePrice on and both Update and Delete off.
            case (Restore: false, Update: false, SavePrice: true, Delete: false):
                __builder.OpenComponent<HxButton>(42);
                __builder.AddAttribute(43, "Settings", Constants.ButtonSettingsMap[ButtonType.SavePrice]);
                __builder.AddAttribute(44, "Tooltip", Tooltip(GridOption.SavePrice));
                __builder.AddAttribute(45, "OnClick",
                    EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                    {
                        if (ShouldCall)
                        {
                            await SavePriceButtonClicked.InvokeAsync();
                        }
                    }));
                __builder.AddAttribute(46, "Enabled", ShouldCall);
                __builder.CloseComponent();
                break;
        }

        // Closes the div opened before the switch, so the container is rendered even when no case
        // matches.
        __builder.CloseElement();
    }
}
