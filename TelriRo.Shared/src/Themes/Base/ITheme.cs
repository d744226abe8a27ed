using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;

namespace TelriRo.Shared.Themes.Base;

/// <summary>
/// Each theme supplies render fragments for the root, sidebar, tabs, dialog sides and component
/// footer.
/// </summary>
public interface ITheme{
    ColorMode CurrentTheme { get; set; }

    // No theme styles the wrapper around a screen's sections, so it takes no extra class.
    string SectionWrapperClass => string.Empty;

    // Templates
    RenderFragment ComponentTemplateBottom();
    RenderFragment DialogTemplateLeft();
    RenderFragment DialogTemplateRight();
    RenderFragment RootTemplate();
    RenderFragment SidebarTemplate();
    RenderFragment TabTemplate();
}
