/*
 * Renders one grid cell as a span for any item type: the text comes from the item's own Selector
 * for the requested Property, and the CSS class comes from its status and active flag. Items
 * matching none of the supported interfaces get no class, but reading their text throws.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;

namespace TelriRo.Web.Shared.GridTemplates;

public class GridItem<TItem> : ComponentBase
{
    [Inject]
    public required ILocalizer Loc { get; set; }

    [Parameter, EditorRequired]
    public required TItem Item { get; set; }
    [Parameter, EditorRequired]
    public string Property { get; set; } = string.Empty;

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "span");
        __builder.AddAttribute(1, "class", CssClass);
        // The text is cast to MarkupString, so Blazor inserts it as raw markup instead of
        // HTML-encoding it.
        __builder.AddContent(2, (MarkupString)Text);
        __builder.CloseElement();
    }

    /// <summary>
    /// View models carry no status value, so an active one is styled as Unchanged and an inactive
    /// one as Deleted.
    /// </summary>
    private string CssClass => Item switch
    {
        // Order type Models
        IOrderModel model => Extensions
            .To<ItemStatus>(model.ItemStatus)
            .GetCss(model.IsActive),
        
        // Order type VModels
        IViewModel model => (model.IsActive ? ItemStatus.Unchanged : ItemStatus.Deleted).GetCss(model.IsActive),
        
        _ => string.Empty,
    };
    
    /// <summary>
    /// Arms are tried in order, so an item implementing more than one of these interfaces uses the
    /// first matching Selector.
    /// </summary>
    private string Text => Item switch
    {
        // Select any type of Models
        IDatabaseModel model => model.Selector(Property, Loc),
        
        // Select any type of Order templates
        IOrderModel model => model.Selector(Property, Loc),
        
        // Select any type of Order VModels
        IViewModel model => model.Selector(Property, Loc),
        
        _ => throw new ArgumentOutOfRangeException(nameof(Item), Item, null),
    };
}
