/*
 * Header component that manages user settings and sign-out. On initialization it loads the
 * supported cultures, the current culture, the branch database, the stored process order, the
 * highlighter colour and the theme into fields. SaveSettings compares each field with the stored
 * value and writes back only what changed, then reloads the page if the database, culture or
 * highlighter colour changed. SignOut asks for confirmation through the grid dialog before
 * clearing the stored token.
 */
using System.Globalization;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using TelriRo.Core.Support;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Shared.Support;
using TelriRo.Web.Support.Components.Base;

namespace TelriRo.Web.Shared.HeaderTemplates
{
    public partial class DefaultHeader : BaseComponent<int, int>
    {
        [Parameter]
        public string PageTitle { get; set; } = string.Empty;

        private readonly List<CultureInfo> _supportedCultures = new();
        private HxModal? _modalSettings;

        // Settings
        private int _databaseId;
        private CultureInfo? _culture;
        private ColorMode _theme;
        private int _processOrder = OrderStatus.Byphysical.ToInt();
        private int _highlighterColor = HighlighterColor.MediumGray.ToInt();

        protected override async Task OnInitializedAsync()
        {
            foreach (var i in Constants.SupportedCultures)
            {
                _supportedCultures.Add(new CultureInfo(i));
            }
            
            _culture = CultureInfo.CurrentCulture;
            // The branch office value selects both the database id and the active database, so the
            // data service points at that branch before any query.
            _databaseId = UtilityService.GetBranchOffice(true).ToInt();
            DataService.SetDatabase(_databaseId.To<TenantId>().ToDatabase());
            // The field's current value is the fallback when the key is absent, so defaults
            // survive a first visit.
            _processOrder = LocalStorage.Get<int>("process", _processOrder);
            _highlighterColor = LocalStorage.Get<int>("highlighter_color", _highlighterColor);
            _theme = ThemeService.CurrentTheme();
            await ThemeService.ApplyTheme(_theme);
        }
        
        private async Task SignOut()
        {
            GridDialogType = GridDialogType.SignOut;
            // Proceeds only if the dialog result is Successful; in every case the dialog type is
            // then reset to Unknown.
            var result = await GridDialog!.ShowAsync();
            if (result.Successful)
            {
                // The token key is per branch, e.g. branch 3 gives "jwt_3", so only this branch's
                // token is blanked.
                var token = $"jwt_{UtilityService.GetBranchOffice(true).ToInt()}";
                LocalStorage.Set(token, string.Empty);
                NavigationManager.NavigateTo(NavigationPath.AuthSignIn.ToUrl(), true, true);
            }
            GridDialogType = GridDialogType.Unknown;
        }
        
        private async Task SaveSettings()
        {
            var reload = false;
            // Passing the field as the fallback means a missing key compares equal, so nothing is
            // written or reloaded.
            if (_databaseId != LocalStorage.Get<int>("tenant_id", _databaseId))
            {
                LocalStorage.Set("tenant_id", _databaseId);
                reload = true;
            }

            if (!_culture!.Equals(CultureInfo.CurrentCulture))
            {
                LocalStorage.Set("language", _culture.Name);
                reload = true;
            }

            // A theme change is applied and sent to the layout without a page reload.
            if (_theme != LocalStorage.Get<ColorMode>("theme", _theme))
            {
                await ThemeService.ApplyTheme(_theme);
                Layout!.ThemeChanged(_theme);
            }

            // A process order change is stored but does not by itself trigger a reload.
            if (_processOrder != LocalStorage.Get<int>("process", _processOrder))
            {
                LocalStorage.Set("process", _processOrder);
            }

            if (_highlighterColor != LocalStorage.Get<int>("highlighter_color", _highlighterColor))
            {
                LocalStorage.Set("highlighter_color", _highlighterColor);
                reload = true;
            }

            if (reload)
            {
                NavigationManager.NavigateTo(NavigationManager.Uri, true);
            }
        }
    }
}
