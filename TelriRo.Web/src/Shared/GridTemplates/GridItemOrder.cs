/*
 * Renders one cell of an order grid, choosing markup by the requested Property and DisplayMode. In
 * Label mode the Id becomes a status-coloured pill badge with a localized status tooltip. A
 * Quantity that exceeds available stock becomes a warning badge with an out-of-stock tooltip in
 * any mode. Every other cell is the selected text, wrapped in a status-styled span in Label mode
 * and emitted bare otherwise.
 */
using System;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;

namespace TelriRo.Web.Shared.GridTemplates;

public class GridItemOrder : ComponentBase
{
    [Inject]
    public required ILocalizer Loc { get; set; }
    
    [Parameter, EditorRequired]
    public required IOrderModel Model { get; set; }
    [Parameter, EditorRequired]
    public string Property { get; set; } = string.Empty;
    [Parameter, EditorRequired]
    public required ComponentDisplayMode DisplayMode { get; set; }

    /// <summary>
    /// Each branch uses its own sequence numbers so Blazor's diffing can tell the branches apart
    /// when Property or DisplayMode changes between renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        switch (Property)
        {
            // An Id in any mode other than Label falls through to the default branch and renders
            // as span or plain text.
            case nameof(Model.Id) when DisplayMode is ComponentDisplayMode.Label:
                __builder.OpenComponent<HxTooltip>(0);
                __builder.AddAttribute(1, "Text", Tooltip);
                __builder.AddAttribute(2, "ChildContent", (RenderFragment) (__builder2 => {
                    __builder2.OpenComponent<HxBadge>(3);
                    __builder2.AddAttribute(4, "Type", BadgeType.RoundedPill);
                    __builder2.AddAttribute(5, "Color", ThemeColor);
                    __builder2.AddAttribute(6, "ChildContent", (RenderFragment) (__builder3 => {
                        __builder3.AddContent(7, (MarkupString)Text);
                    }));
                    __builder2.CloseComponent();
                }));
                __builder.CloseComponent();
                break;
            
            // The when clause is checked only after the label matches, so Availability, which
            // throws for unknown model types, is evaluated only for Quantity cells.
            case nameof(OrderModel.Quantity) when !Availability:
                __builder.OpenComponent<HxTooltip>(8);
                __builder.AddAttribute(9, "Text", TooltipAvailability);
                __builder.AddAttribute(10, "ChildContent", (RenderFragment) (__builder2 => {
                    __builder2.OpenComponent<HxBadge>(11);
                    __builder2.AddAttribute(12, "Type", BadgeType.RoundedPill);
                    __builder2.AddAttribute(13, "Color", ThemeColor.Warning);
                    __builder2.AddAttribute(14, "TextColor", ThemeColor.Dark);
                    __builder2.AddAttribute(15, "ChildContent", (RenderFragment) (__builder3 => {
                        __builder3.AddContent(16, (MarkupString)Text);
                    }));
                    __builder2.CloseComponent();
                }));
                __builder.CloseComponent();
                break;

            // Reached only when stock suffices, and renders the same way as the default branch.
            case nameof(OrderModel.Quantity):
            {
                switch (DisplayMode)
                {
                    case ComponentDisplayMode.Label:
                        __builder.OpenElement(17, "span");
                        __builder.AddAttribute(18, "class", CssClass);
                        __builder.AddContent(19, (MarkupString)Text);
                        __builder.CloseElement();
                        break;
            
                    default:
                        __builder.AddContent(20, (MarkupString)Text);
                        break;
                }
                break;
            }

            default:
            {
                switch (DisplayMode)
                {
                    case ComponentDisplayMode.Label:
                        __builder.OpenElement(21, "span");
                        __builder.AddAttribute(22, "class", CssClass);
                        __builder.AddContent(23, (MarkupString)Text);
                        __builder.CloseElement();
                        break;
            
                    default:
                        __builder.AddContent(24, (MarkupString)Text);
                        break;
                }
                break;
            }
        }
    }

    private string Text => Model.Selector(Property, Loc);
    
    /// <summary>
    /// Builds the enum localizer key from the status name and appends -Inactive for inactive
    /// models, so active and inactive rows get separate tooltip texts.
    /// </summary>
    private string Tooltip => Loc.Enum[
        $"{Model.ItemStatus.To<ItemStatus>().GetName(true, false)}{(!Model.IsActive ? "-Inactive" : string.Empty)}"];
    /// <summary>
    /// Passes the pluralized component name as the second indexer argument; order types other than
    /// fittings and sheets pass an empty string.
    /// </summary>
    private string TooltipAvailability => Loc.Form["Label_OutOfStock", Model switch
        {
            OrderGlassFitting => Component.GlassFittings.Plural(Loc),
            OrderGlassSheet => Component.GlassSheets.Plural(Loc),
            
            _ => string.Empty,
        }];

    /// <summary>
    /// Used only by the Id badge, so a status outside the four mapped values throws only when that
    /// badge is rendered.
    /// </summary>
    private ThemeColor ThemeColor => Model.ItemStatus.To<ItemStatus>() switch
    {
        ItemStatus.Unchanged => ThemeColor.Secondary,
        ItemStatus.Added => ThemeColor.Success,
        ItemStatus.Modified => ThemeColor.Info,
        ItemStatus.Deleted => ThemeColor.Danger,

        _ => throw new ArgumentOutOfRangeException(nameof(Model.ItemStatus), Model.ItemStatus, null),
    };
    
    private string CssClass => Model.ItemStatus.To<ItemStatus>().GetCss(Model.IsActive);

    /// <summary>
    /// A missing linked fitting or sheet counts as zero stock. Quantity 3 against stock 2 gives
    /// false, and any positive quantity with no linked item is out of stock, while quantity 0 still
    /// counts as available.
    /// </summary>
    private bool Availability => Model switch
    {
        OrderCutToSize => true,
        OrderGlassFitting orderGlassFitting => orderGlassFitting.Quantity <= (orderGlassFitting.GlassFitting?.Stock ?? 0),
        OrderGlassSheet orderGlassSheet => orderGlassSheet.Quantity <= (orderGlassSheet.GlassSheet?.Stock ?? 0),
        OrderMeasure => true,
        
        _ => throw new ArgumentOutOfRangeException(nameof(Model), Model, null),
    };
}
