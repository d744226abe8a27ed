/*
 * Contract for applying a Havit ColorMode theme asynchronously and reading the current theme.
 */
using Havit.Blazor.Components.Web.Bootstrap;

namespace TelriRo.Web.Services.Theme
{
    public interface IThemeService
    {
        Task ApplyTheme(ColorMode colorMode);
        ColorMode CurrentTheme();
    }
}
