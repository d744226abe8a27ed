/*
 * Contract for lookup values: the available color themes, the branch office as a tenant id or as a
 * name by id, and month and year choices.
 */
using Havit.Blazor.Components.Web.Bootstrap;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Web.Services.Utility
{
    public interface IUtilityService
    {
        IEnumerable<ColorMode> GetThemes();
        TenantId GetBranchOffice(bool cached = false);
        string GetBranchOffice(int id);
        IEnumerable<KeyValuePair<int, string>> GetDateMonths();
        IEnumerable<int> GetDateYears();
    }
}
