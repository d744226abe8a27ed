/*
 * Supplies the Christmas decorations for the ITheme slots. Each method returns a RenderFragment
 * that, when rendered, wraps one or more asset components in a div with a fixed id, while the
 * bottom slot adds nothing. Only the sidebar fragment reads shared state, passing CurrentTheme on
 * to one of its components.
 */
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using TelriRo.Shared.Themes.Base;
using TelriRo.Shared.Themes.Christmas.Assets;

namespace TelriRo.Shared.Themes.Christmas
{
    public class ChristmasTheme : ITheme
    {
        /// <summary>
        /// The sidebar lambda captures this, so this value is read when the fragment renders, not
        /// when SidebarTemplate is called; set it before rendering to pass the current color mode
        /// on.
        /// </summary>
        public ColorMode CurrentTheme { get; set; }

        public RenderFragment ComponentTemplateBottom() => builder =>
        {
        };

        public RenderFragment DialogTemplateLeft() => builder =>
        {
            // Sequence numbers are fixed literals at each call site so the renderer's diff can
            // match frames across renders; the id tells this slot's wrapper apart from the others.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "id", "dialog-template-left");
            builder.OpenComponent<GingerMan>(2);
            builder.CloseComponent();
            builder.CloseElement();
        };

        public RenderFragment DialogTemplateRight() => builder =>
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "id", "dialog-template-right");
            builder.OpenComponent<Ginger>(2);
            builder.CloseComponent();
            builder.CloseElement();
        };

        public RenderFragment RootTemplate() => builder =>
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "id", "root-template");
            builder.OpenComponent<SnowFlakes>(2);
            builder.CloseComponent();
            builder.CloseElement();
        };

        public RenderFragment SidebarTemplate() => builder =>
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "id", "sidebar-template");
            builder.OpenComponent<SantaClouse>(2);
            // An attribute added between OpenComponent and CloseComponent becomes the component's
            // Theme parameter, so it must come before CloseComponent.
            builder.AddAttribute(3, "Theme", CurrentTheme);
            builder.CloseComponent();
            builder.OpenComponent<Chimney>(4);
            builder.CloseComponent();
            builder.CloseElement();
        };

        public RenderFragment TabTemplate() => builder =>
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "id", "tab-template");
            // These six components render as siblings inside one div, in this order, using
            // sequence numbers 2 through 7.
            builder.OpenComponent<Bear>(2);
            builder.CloseComponent();
            builder.OpenComponent<Moose>(3);
            builder.CloseComponent();
            builder.OpenComponent<Penguin>(4);
            builder.CloseComponent();
            builder.OpenComponent<Raccon>(5);
            builder.CloseComponent();
            builder.OpenComponent<Reindeer>(6);
            builder.CloseComponent();
            builder.OpenComponent<Squirrel>(7);
            builder.CloseComponent();
            builder.CloseElement();
        };
    }
}
