/*
 * Supplies lookup data for the web UI: the selectable color modes, the branch office as a TenantId
 * or its localized name, and localized months and a fixed list of years for date selection. The
 * branch office can come from the "tenant_id" local-storage entry, which falls back to Henenlui.
 */
using System;
using System.Linq;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.Extensions.Localization;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Support.Storage;
using System.Collections.Generic;

namespace TelriRo.Web.Services.Utility
{
    public class UtilityService : IUtilityService
    {
        private readonly ILocalizer _localizer;

        private readonly ILocalStorage _localStorage;

        public UtilityService(ILocalizer localizer, ILocalStorage localStorage)
        {
            _localizer = localizer;
            _localStorage = localStorage;
        }

        public IEnumerable<ColorMode> GetThemes()
        {
            // None is filtered out, so only actual modes are offered for selection.
            return Enum.GetValues<ColorMode>().Where(i => i != ColorMode.None);
        }

        public TenantId GetBranchOffice(bool cached = false)
        {
            // Unless cached is true, the result is always Henenlui and storage is not read.
            if(!cached)
                return TenantId.Henenlui;

            // The inner call, with cached false, supplies Henenlui's integer as the default, so a
            // missing "tenant_id" entry yields Henenlui.
            return _localStorage.Get("tenant_id", GetBranchOffice().ToInt()).To<TenantId>();
        }

        public string GetBranchOffice(int id)
        {
            // Matches id against the keys of the localized TenantId collection and returns that
            // entry's text.
            return _localizer.ToCollection<TenantId>().FirstOrDefault(i => i.Key == id).Value;
        }

        public IEnumerable<KeyValuePair<int, string>> GetDateMonths()
        {
            // Keys are zero-based, so January is 0 and December is 11, one less than
            // DateTime.Month.
            return new List<KeyValuePair<int, string>>()
            {
                new KeyValuePair<int, string>(0, _localizer.Enum["Month_January"]),
                new KeyValuePair<int, string>(1, _localizer.Enum["Month_February"]),
                new KeyValuePair<int, string>(2, _localizer.Enum["Month_March"]),
                new KeyValuePair<int, string>(3, _localizer.Enum["Month_April"]),
                new KeyValuePair<int, string>(4, _localizer.Enum["Month_May"]),
                new KeyValuePair<int, string>(5, _localizer.Enum["Month_June"]),
                new KeyValuePair<int, string>(6, _localizer.Enum["Month_July"]),
                new KeyValuePair<int, string>(7, _localizer.Enum["Month_August"]),
                new KeyValuePair<int, string>(8, _localizer.Enum["Month_September"]),
                new KeyValuePair<int, string>(9, _localizer.Enum["Month_October"]),
                new KeyValuePair<int, string>(10, _localizer.Enum["Month_November"]),
                new KeyValuePair<int, string>(11, _localizer.Enum["Month_December"]),
            };
        }

        public IEnumerable<int> GetDateYears()
        {
            // The range is fixed from 2023 through 2030; years outside it are never offered.
            return new List<int>() {
                2023,
                2024,
                2025,
                2026,
                2027,
                2028,
                2029,
                2030
            };
        }
    }
}
