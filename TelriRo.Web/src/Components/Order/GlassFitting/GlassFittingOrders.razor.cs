/*
 * Builds, in hand-written render-tree code, a card-style Havit tab panel with a list tab and a
 * details tab for glass-fitting orders. The list's ItemSelected event goes to
 * OnSelectedItemChanged from the base tab component, and activating the list tab calls GoBack. The
 * details tab's visibility follows TabVisible, and it receives the current ModelItem. The active
 * tab id lives in ActiveTab and is written back whenever the panel switches tabs.
 */
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Components.Order.GlassFitting.Tabs;
using TelriRo.Web.Shared.TabTemplates;
using TelriRo.Web.Support.Components.Base;

namespace TelriRo.Web.Components.Order.GlassFitting;

public class GlassFittingOrders : TabComponent<OrderGlassFittingView, TelriRo.Core.Models.Note>
{
    /// <summary>
    /// The sequence numbers are fixed literals so that Blazor's diffing can match frames across
    /// renders, and any frame added here needs its own unused constant.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<HxTabPanel>(0);
        // AllTabs renders the content of both tabs, not only the active one, so the details
        // component stays in the tree while the list tab is showing.
        builder.AddAttribute(1, "RenderMode", TabPanelRenderMode.AllTabs);
        builder.AddAttribute(2, "Variant", TabPanelVariant.Card);
        builder.AddAttribute(3, "CardSettings", CardSettings);
        builder.AddAttribute(4, "ActiveTabId", ActiveTab);
        builder.AddAttribute(5, "ActiveTabIdChanged", EventCallback.Factory.Create<string>(this, value => ActiveTab = value));
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(tabs =>
        {
            tabs.OpenComponent<HxTab>(7);
            tabs.AddAttribute(8, "Id", TabType.All.GetName(false, false));
            tabs.AddAttribute(9, "OnTabActivated", EventCallback.Factory.Create(this, GoBack));
            tabs.AddAttribute(10, "TitleTemplate", (RenderFragment)(title =>
            {
                title.OpenComponent<ArrowTitle>(11);
                title.AddAttribute(12, "Title", TabType.All.ToString(Loc, false));
                // The arrow appears on the list tab's title only while ActiveTab equals the
                // details tab's name.
                title.AddAttribute(13, "UseArrow", ActiveTab == TabType.Details.GetName(false, false));
                title.CloseComponent();
            }));
            tabs.AddAttribute(14, "Content", (RenderFragment)(content =>
            {
                content.OpenComponent<GlassFittingOrdersAll>(15);
                content.AddAttribute(16, "ItemSelected", EventCallback.Factory.Create<OrderGlassFittingView>(this, OnSelectedItemChanged));
                content.CloseComponent();
            }));
            tabs.CloseComponent();
            tabs.AddMarkupContent(17, "\n    ");
            tabs.OpenComponent<HxTab>(18);
            tabs.AddAttribute(19, "Id", TabType.Details.GetName(false, false));
            tabs.AddAttribute(20, "Title", TabType.Details.ToString(Loc, false));
            // While TabVisible is false, the list tab is the only tab the user can select.
            tabs.AddAttribute(21, "Visible", TabVisible);
            tabs.AddAttribute(22, "Content", (RenderFragment)(content =>
            {
                content.OpenComponent<GlassFittingLegacy.Tabs.GlassFittingOrdersDetailsLegacy>(23);
                content.AddAttribute(24, "ExternalItemSelected", (object)ModelItem);
                content.CloseComponent();
            }));
            tabs.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
