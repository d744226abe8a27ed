/*
 * Renders a centered, muted empty-state block for a grid: an inbox icon above a paragraph of
 * localized text. Content picks a search message when a query is present, and otherwise a no-data
 * message naming either the sale concept or the settings' component. It then emits that message as
 * raw markup.
 */
using System.Net;
using Havit.Blazor.Components.Web;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Support.Components.Settings;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;

namespace TelriRo.Web.Shared.GridTemplates
{
    public class GridEmpty : ComponentBase
    {
        //SET VARIABLES & STATES
        [Parameter, EditorRequired]
        public ComponentSettings Settings { get; set; } = null!;
        [Parameter, EditorRequired]
        public string SearchQuery { get; set; } = string.Empty;
        [Parameter]
        public SaleConcept? SaleConcept { get; set; }

        [Inject]       
        private ILocalizer Localizer { get; set; } = null!;

        //SET CODE
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Sequence numbers are constants Blazor uses to match frames across renders, so each
            // must stay unique and fixed.
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "text-center text-secondary my-5");

            __builder.OpenElement(2, "div");
            __builder.AddAttribute(3, "class", "fs-3");
            __builder.OpenComponent<HxIcon>(4);
            __builder.AddAttribute(5, "Icon", (IconBase)BootstrapIcon.Inbox);
            __builder.CloseComponent();
            __builder.CloseElement();

            __builder.AddMarkupContent(6, "\n    ");
            __builder.OpenElement(7, "p");
            __builder.AddContent(8, Content());
            __builder.CloseElement();

            __builder.CloseElement();
        }

        private MarkupString Content()
        {
            // A query with fewer than two characters gets Empty_Data: "a" shows the no-data text
            // while "ab" shows Empty_Search. The query is HTML-encoded because the result renders
            // unescaped. If Settings is null, Product names the items.
            var result = SearchQuery.Length > 1 ? Localizer.Grid["Empty_Search", new object[] { WebUtility.HtmlEncode(SearchQuery) }] : Localizer.Grid["Empty_Data", new object[] { SaleConcept.HasValue ? $"{Localizer.Enum[$"{SaleConcept.Value.GetName(true, false)}-Extended"].Value.ToLower()}" : (Settings?.Component ?? Component.Product).PluralOrSingularFromCulture(Localizer) ?? string.Empty }];
            return (MarkupString)result.Value;
        }
    }
}
