/*
 * Stores the chosen color mode under the "theme" local-storage key and passes it to the page's
 * setColorMode script, and reads it back with Light as the fallback when nothing is stored.
 */
using System.Threading.Tasks;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.JSInterop;
using TelriRo.Web.Support.Storage;

namespace TelriRo.Web.Services.Theme
{
    public class ThemeService : IThemeService
    {
        private const ColorMode DefaultTheme = ColorMode.Light;

        private readonly ILocalStorage _localStorage;

        private readonly IJSRuntime _jsRuntime;

        public ThemeService(ILocalStorage localStorage, IJSRuntime jsRuntime)
        {
            _localStorage = localStorage;
            _jsRuntime = jsRuntime;
        }

        public async Task ApplyTheme(ColorMode colorMode)
        {
            _localStorage.Set("theme", colorMode);
            // ToString("g") gives the enum member name, so ColorMode.Light is sent to the script
            // as "light".
            await _jsRuntime.InvokeVoidAsync("setColorMode", colorMode.ToString("g").ToLowerInvariant());
        }

        public ColorMode CurrentTheme()
        {
            return _localStorage.Get("theme", DefaultTheme);
        }
    }
}
