/*
 * Implements ITheme with no decorations: every template method returns a RenderFragment that adds
 * nothing, so each theme slot renders empty.
 */
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using TelriRo.Shared.Themes.Base;

namespace TelriRo.Shared.Themes.Default
{
    public class DefaultTheme : ITheme
    {
        /// <summary>
        /// Kept for the ITheme contract; no template here reads it.
        /// </summary>
        public ColorMode CurrentTheme { get; set; }

        public RenderFragment ComponentTemplateBottom() => builder =>
        {
        };

        public RenderFragment DialogTemplateLeft() => builder =>
        {
        };

        public RenderFragment DialogTemplateRight() => builder =>
        {
        };

        public RenderFragment RootTemplate() => builder =>
        {
        };

        public RenderFragment SidebarTemplate() => builder =>
        {
        };

        public RenderFragment TabTemplate() => builder =>
        {
        };
    }
}
