using System;
using System.Threading.Tasks;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;

namespace TelriRo.Web.Shared.SidebarTemplates.Base
{
    public partial class Sidebar :ComponentBase
    {
        /// <summary>
        /// Its SidebarTemplate output is rendered inside the offcanvas body, after the nav content.
        /// </summary>
        [Inject] public TelriRo.Shared.Themes.Base.ITheme Theme { get; set; }

        private HxOffcanvas _offcanvas;

        /// <summary>
        /// Generated once per instance and never changes, so the HxNav keeps the same element id
        /// across re-renders.
        /// </summary>
        internal readonly string NavId = $"hx{Guid.NewGuid():N}";

        /// <summary>
        /// HTML element's ID.
        /// </summary>
        [Parameter] public string Id { get; set; } = $"hx-{Guid.NewGuid():N}";

        /// <summary>
        /// Header's content your own header's content. Typically <see cref="HxNavbarBrand"/>.
        /// </summary>
        [Parameter] public RenderFragment HeaderTemplate { get; set; }

        /// <summary>
        /// Default: <c>true</c>. Multiple items can be expanded at the same time (use <c>false</c> for exclusive accordion behavior).
        /// </summary>
        [Parameter] public bool MultipleItemsExpansion { get; set; } = true;

        /// <summary>
        /// Items (HxNav items to be rendered).
        /// </summary>
        [Parameter] public RenderFragment ItemsTemplate { get; set; }

        /// <summary>
        /// Sidebar's footer content.
        /// </summary>
        [Parameter] public RenderFragment<SidebarFooterTemplateContext> FooterTemplate { get; set; }

        /// <summary>
        /// Breakpoint when the content displays vertically instead of horizontally.
        /// Default: <see cref="SidebarResponsiveBreakpoint.Md"/>.
        /// </summary>
        [Parameter] public SidebarResponsiveBreakpoint ResponsiveBreakpoint { get; set; } = SidebarResponsiveBreakpoint.Md;

        /// <summary>
        /// CSS class for the component.
        /// </summary>
        [Parameter] public string CssClass { get; set; }

        /// <summary>
        /// HTML element id for sidebar content.
        /// </summary>
        protected internal string NavContentElementId => $"{Id}-nav-content";

        /// <summary>
        /// Raised when one of its SidebarItem groups opens, so the others can close.
        /// </summary>
        internal event Action<SidebarItem>? ItemExpanded;

        internal void OnItemExpanded(SidebarItem item) => ItemExpanded?.Invoke(item);

        /// <summary>
        /// Close the sidebar.
        /// </summary>
        public async Task CloseSidebar() => await _offcanvas.HideAsync();

        /// <summary>
        /// Open the sidebar.
        /// </summary>
        public async Task OpenSidebar() => await _offcanvas.ShowAsync();

        /// <summary>
        /// Fills the "??" placeholder in a CSS class pattern with the breakpoint name. For example,
        /// "d-??-block" becomes "d-md-block" for Md and "d-block" for Never. Never only replaces
        /// "-??-", so a "??" without a hyphen on both sides is left as it is.
        /// </summary>
        private string GetResponsiveCssClass(string cssClassPattern)
        {
            // Any value not listed here, such as a cast integer, throws instead of returning an
            // unfilled pattern.
            return ResponsiveBreakpoint switch
            {
                SidebarResponsiveBreakpoint.Never  => cssClassPattern.Replace("-??-", "-"),
                SidebarResponsiveBreakpoint.Sm     => cssClassPattern.Replace("??", "sm"),
                SidebarResponsiveBreakpoint.Md => cssClassPattern.Replace("??", "md"), 
                SidebarResponsiveBreakpoint.Lg     => cssClassPattern.Replace("??", "lg"),
                SidebarResponsiveBreakpoint.Xl     => cssClassPattern.Replace("??", "xl"),
                SidebarResponsiveBreakpoint.Xxl    => cssClassPattern.Replace("??", "xxl"),
                _                                  => throw new InvalidOperationException($"Unknown {nameof(ResponsiveBreakpoint)} value {ResponsiveBreakpoint}")
            };
        }

    }
}
