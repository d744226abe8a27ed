/*
 * Renders a two-tab card panel for glass fitting orders: an overview tab that hosts the list of
 * all orders, and a details tab that hosts one order. A selection raised by the list goes to
 * OnSelectedItemChanged, and the details tab receives ModelItem, so the tabs share state only
 * through members inherited from TabComponent. The active tab is two-way bound to ActiveTab, which
 * both drives the panel and decides whether the overview title shows an arrow. The details tab
 * shows only while TabVisible is true.
 */
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Support.Components.Base;
using TelriRo.Web.Components.Order.GlassFittingLegacy.Tabs;
using TelriRo.Web.Shared.TabTemplates;

namespace TelriRo.Web.Components.Order.GlassFittingLegacy;

public class GlassFittingOrdersLegacy : TabComponent<OrderGlassFittingView,Note> {

    /// <summary>
    /// The integer first arguments are the sequence numbers Blazor's diffing uses to match frames
    /// between renders, so each must stay unique and keep its position.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<HxTabPanel>(0);
        // AllTabs keeps the content of both tabs rendered rather than only the active one, so the
        // order list is not rebuilt when the user moves to details and back.
        __builder.AddAttribute(1, "RenderMode", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Havit.Blazor.Components.Web.Bootstrap.TabPanelRenderMode>(TabPanelRenderMode.AllTabs));
        __builder.AddAttribute(2, "Variant", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Havit.Blazor.Components.Web.Bootstrap.TabPanelVariant>(TabPanelVariant.Card));
        __builder.AddAttribute(3, "CardSettings", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Havit.Blazor.Components.Web.Bootstrap.CardSettings>(CardSettings));
        __builder.AddAttribute(4, "ActiveTabId", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(ActiveTab));
        // When the panel switches tabs, the new id is written back to ActiveTab, so the arrow
        // check below and the inherited members read the same value the panel shows.
        __builder.AddAttribute(5, "ActiveTabIdChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.String>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => ActiveTab = __value, ActiveTab))));
        __builder.AddAttribute(6, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder2 => {
            __builder2.OpenComponent<HxTab>(7);
            // Tab ids come from TabType names, and ActiveTab is compared against those same
            // strings, so both sides must use GetName to match.
            __builder2.AddAttribute(8, "Id", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(TabType.Overview.GetName()));
            // Activating the overview tab calls the inherited GoBack, whether the user clicks it
            // or the panel selects it.
            __builder2.AddAttribute(9, "OnTabActivated", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, GoBack)));
            __builder2.AddAttribute(10, "TitleTemplate", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                __builder3.OpenComponent<ArrowTitle>(11);
                __builder3.AddAttribute(12, "Title", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(TabType.Overview.ToString(Loc, false)));
                // The arrow appears only while the details tab is active, for example when
                // ActiveTab equals TabType.Details.GetName().
                __builder3.AddAttribute(13, "UseArrow", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(ActiveTab == TabType.Details.GetName()));
                __builder3.CloseComponent();
            }
                ));
            __builder2.AddAttribute(14, "Content", (Microsoft.AspNetCore.Components.RenderFragment)(__builder3 => {
                __builder3.OpenComponent<GlassFittingOrdersAllLegacy>(15);
                // Choosing an order in the list passes that OrderGlassFittingView to
                // OnSelectedItemChanged.
                __builder3.AddAttribute(16, "ItemSelected", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<TelriRo.Core.Models.Views.OrderGlassFittingView>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::TelriRo.Core.Models.Views.OrderGlassFittingView>(this, OnSelectedItemChanged)));
                __builder3.CloseComponent();
            }
                ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(17, "\n    ");
            __builder2.OpenComponent<HxTab>(18);
            __builder2.AddAttribute(19, "Id", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(TabType.Details.GetName()));
            __builder2.AddAttribute(20, "Title", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(TabType.Details.ToString(Loc, false)));
            // While TabVisible is false, the details tab is hidden even though its content is set
            // up here.
            __builder2.AddAttribute(21, "Visible", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(TabVisible));
            __builder2.AddAttribute(22, "Content", (Microsoft.AspNetCore.Components.RenderFragment)(__builder3 => {
                __builder3.OpenComponent<GlassFittingOrdersDetailsLegacy>(23);
                // ModelItem is passed as a plain object through ExternalItemSelected, so its type
                // is not checked at this point.
                __builder3.AddAttribute(24, "ExternalItemSelected", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Object>(ModelItem));
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
        }
        ));
        __builder.CloseComponent();
    }
}
