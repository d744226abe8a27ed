/*
 * Builds the Blazor authentication state from a JWT kept in local storage under a per-tenant key.
 * GetAuthenticationStateAsync reads the token and fills the claims from its payload through
 * ParseClaims and ParseBase64WithoutPadding. It hands the token to the data service and keeps the
 * identity only if the server's token check succeeds.
 */
using System.Security.Claims;
using System.Text.Json;
using Microsoft.AspNetCore.Components.Authorization;
using TelriRo.Web.Support.Storage;
using TelriRo.Web.Services;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Services.Utility;

namespace TelriRo.Web.Providers;

public class AuthenticationStateProvider : Microsoft.AspNetCore.Components.Authorization.AuthenticationStateProvider
{
    private readonly ILocalStorage _localStorage;
    private readonly IDataService _dataService;
    private readonly IUtilityService _utilityService;

    public AuthenticationStateProvider(ILocalStorage localStorage, IDataService dataService, IUtilityService utilityService)
    {
        _localStorage = localStorage;
        _dataService = dataService;
        _utilityService = utilityService;
    }

    public override async Task<AuthenticationState> GetAuthenticationStateAsync()
    {
        var tenantId = _localStorage.Get("tenant_id", (_utilityService.GetBranchOffice(false)).ToInt());
        // Tenant 1 gives the key "jwt_1", so the token is looked up per tenant.
        var jwtName = $"jwt_{tenantId}";
        
        var authToken = _localStorage.Get<string>(jwtName, string.Empty);
        var identity = new ClaimsIdentity();
        
        // Cleared first so a token from an earlier call is not left on the data service when
        // storage now holds none.
        _dataService.ClearAuthToken();
        
        if (!string.IsNullOrEmpty(authToken))
        {
            // The "jwt" authentication type makes IsAuthenticated true; the empty identity stays
            // anonymous.
            identity = new ClaimsIdentity(ParseClaims(authToken), "jwt");
            _dataService.AddAuthToken(authToken);

            var logged = await _dataService.CheckToken();
            // A null result counts as failure, so the user ends up anonymous.
            if (!logged.GetValueOrDefault())
            {
                _dataService.ClearAuthToken();
                identity = new ClaimsIdentity();
            }
        }

        var state = new AuthenticationState(new ClaimsPrincipal(identity));
        NotifyAuthenticationStateChanged(Task.FromResult(state));

        return state;
    }

    private static IEnumerable<Claim> ParseClaims(string jwt)
    {
        var data = JsonSerializer.Deserialize<Dictionary<string, object>>(ParseBase64WithoutPadding(jwt.Split('.')[1]));

        // Each top-level payload property becomes one claim; an array value becomes a single claim
        // holding its raw JSON text.
        return data!.Select(i => new Claim(i.Key, i.Value.ToString() ?? string.Empty));
    }
    
    private static byte[] ParseBase64WithoutPadding(string base64)
    {
        base64 = base64.Replace('-', '+').Replace('_', '/');
        // Example: a 22-character segment has remainder 2 and gets "==" to reach 24; remainder 1
        // is not valid Base64 and Convert.FromBase64String throws.
        switch (base64.Length % 4)
        {
            case 2: base64 += "=="; break;
            case 3: base64 += "="; break;
        }
        return Convert.FromBase64String(base64);
    }
}
