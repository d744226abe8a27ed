/*
 * Shows a card-style tab panel with two price tabs, one hosting MaquilaPrices and one hosting
 * ExtraPrices. The active tab id and the enabled flag come from the inherited ActiveTab and
 * TabEnabled, so the panel's selection lives in the base component's state. Each tab's id is a
 * TabType name and its title is that TabType localized through Loc.
 */
using Havit.Blazor.Components.Web.Bootstrap;
using TelriRo.Core.Models;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Components.Price.Tabs;
using TelriRo.Web.Support.Components.Base;

namespace TelriRo.Web.Components.Price
{
    public class FinishesPrices : TabComponent<MaquilaProcess, MaquilaProcess>
    {
        /// <summary>
        /// The markup for the component.
        /// </summary>
        /// <param name="__builder"></param>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<HxTabPanel>(0);
            // AllTabs renders every tab's content rather than only the active one, so both price
            // views are built up front.
            __builder.AddAttribute(1, "RenderMode", TabPanelRenderMode.AllTabs);
            __builder.AddAttribute(2, "Variant", TabPanelVariant.Card);
            __builder.AddAttribute(3, "CardSettings", CardSettings);
            __builder.AddAttribute(4, "ActiveTabId", ActiveTab);
            // The new tab id is written back into ActiveTab, so the base state follows the user's
            // tab switches instead of only setting the first selection.
            __builder.AddAttribute(5, "ActiveTabIdChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => ActiveTab = __value, ActiveTab)));
            __builder.AddAttribute(6, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<HxTab>(7);
                // This id has to equal the string held in ActiveTab for this tab to show as
                // selected, so both sides rely on the same GetName output.
                __builder2.AddAttribute(8, "Id", TabType.MaquilaPrices.GetName(false, false));
                __builder2.AddAttribute(9, "Title", TabType.MaquilaPrices.ToString(Loc, false));
                // Both tabs read the same TabEnabled value, so they are always enabled or disabled
                // together.
                __builder2.AddAttribute(10, "Enabled", TabEnabled);
                __builder2.AddAttribute(11, "Content", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    // MaquilaPrices is opened with no parameters, so nothing from this component
                    // flows into it.
                    __builder3.OpenComponent<MaquilaPrices>(12);
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(13, "\n    ");
                __builder2.OpenComponent<HxTab>(14);
                __builder2.AddAttribute(15, "Id", TabType.ExtraPrices.GetName(false, false));
                __builder2.AddAttribute(16, "Title", TabType.ExtraPrices.ToString(Loc, false));
                __builder2.AddAttribute(17, "Enabled", TabEnabled);
                __builder2.AddAttribute(18, "Content", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<ExtraPrices>(19);
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
            }
            ));
            __builder.CloseComponent();
        }
    }
}
