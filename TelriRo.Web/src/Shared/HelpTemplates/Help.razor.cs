/*
 * Builds the localized status hint for a help panel. It picks a form text for the bound Component
 * and replaces the text's two placeholders with colored status badges.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;

namespace TelriRo.Web.Shared.HelpTemplates
{
    public class Help : ComponentBase
    {
        [Parameter, EditorRequired]
        public Core.Support.Enums.Component Component { get; set; }

        [Parameter]
        public bool ShowStatus { get; set; }

        [Inject]
        private ILocalizer Loc { get; set; } = null!;

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
        }

        /// <summary>
        /// Returns raw HTML. true gives a green pill with the localized Active word, and false
        /// gives a red pill with the Inactive word.
        /// </summary>
        private string Badge(bool isActive)
        {
            var badge = $"<span class=\"badge rounded-pill {(isActive ? "bg-success" : "bg-danger")}\">";
            badge += isActive ? Loc.Enum[$"{nameof(Status)}_{Status.Active}"] : Loc.Enum[$"{nameof(Status)}_{Status.Inactive}"];
            badge += "</span>";
            return badge;
        }

        /// <summary>
        /// The key gets a "-Fem" suffix when Component.IsFeminine() is true, and the component's
        /// name fills the text argument. &lt;s0&gt; becomes the inactive badge and &lt;s1&gt; the
        /// active one.
        /// </summary>
        private MarkupString CollapseText() =>
            (MarkupString)Loc.Form[$"Hint_Status{(Component.IsFeminine() ? "-Fem" : string.Empty)}",
                Component.GetName()].Value.Replace("<s0>", Badge(false)).Replace("<s1>", Badge(true));
    }
}
