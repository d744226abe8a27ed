/*
 * Static helpers for a Blazor UI built on Havit components. One sets global component defaults,
 * one supplies a predefined payroll date range, and one turns user roles into a comma-separated
 * list of display names, either the roles given or every other role. The nested classes share no
 * state, and only SetupDefaults changes anything, by writing process-wide static defaults.
 */
using TelriRo.Web.Services.Entities;
using TelriRo.Web.Services;
using Microsoft.AspNetCore.Components;
using TelriRo.Web.Services.List;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Models;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.Extensions.Localization;
using TelriRo.Core.Support.Extensions;
using Microsoft.AspNetCore.Components.Authorization;
using TelriRo.Core.Support;
using TelriRo.Core.Models.Views;
using TelriRo.Web.Services.Notification;
using Blazored.LocalStorage;
using Blazored.FluentValidation;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Web.Services.Zpl;
using TelriRo.Web.Services.Pdf;
using TelriRo.Web.Services.Price;
using TelriRo.Web.Services.Firebase;
using TelriRo.Core.Localization.DependencyInjection;
using Polly;

namespace TelriRo.Web.Support.Functions
{
    #region Defaults Functions
    public static class Functions
    {
        #region HxComponents
        public static class Havit
        {
            /// <summary>
            /// These write static Havit Defaults, so they affect every component created
            /// afterwards. Call this before rendering components that depend on them.
            /// </summary>
            public static void SetupDefaults()
            {
                HxCard.Defaults.CssClass = "background-glassmorphism";
                HxGrid.Defaults.Responsive = true;
                HxGrid.Defaults.TableCssClass = "text-nowrap glassmorphism-grid";
                HxInputBase.Defaults.ValidationMessageMode = ValidationMessageMode.All;
                HxInputDateRange.Defaults.ShowClearButton = false;
                HxOffcanvas.Defaults.CssClass = "background-glassmorphism";
                HxPager.Defaults.CssClass = "hx-pager";
                // A zero delay shows the progress indicator at once instead of after a wait.
                HxProgressIndicator.Defaults.Delay = 0;
            }
        }
        #endregion

        #region Predefined dates
        public static class PredefinedDate
        {
            /// <summary>
            /// This iterator yields one localized range that starts the day after today's
            /// FirstDayOfPeriod and ends at LastDayOfPeriod. Because it is lazy, DateTime.Today is
            /// read each time the sequence is enumerated, not when the method is called.
            /// </summary>
            public static IEnumerable<InputDateRangePredefinedRangesItem> PayrollPeriodDates(ILocalizer localizer)
            {
                yield return new InputDateRangePredefinedRangesItem
                {
                    Label = localizer.Form["Label_AutoPeriod"],
                    DateRange = new()
                    {
                        StartDate = DateTime.Today.FirstDayOfPeriod().AddDays(1),
                        EndDate = DateTime.Today.LastDayOfPeriod()
                    }
                };
            }
        }
        #endregion

        public static class UserRole
        {
            public static string ToList(params TelriRo.Core.Support.Enums.UserRole[] roles)
            {
                // Shorthand for the non-inverse form, which lists exactly the roles passed in.
                return UserRole.ToList(false, roles);
            }

            public static string ToList(bool inverse, params TelriRo.Core.Support.Enums.UserRole[] roles)
            {
                // In inverse mode the five fixed roles, minus those passed, are listed in their
                // fixed order. For example, passing Sales and Warehouse gives the names of
                // Administration, Accounting and Production. Roles outside those five never
                // appear.
                if (!inverse)
                {
                    // Names keep the order given, duplicates are kept, and an empty array yields
                    // an empty string.
                    return string.Join(", ", roles.Select(i => i.GetName()).ToList());
                }
                else
                {
                    // Get all possible roles except the ones that need to be omitted
                    roles = new List<TelriRo.Core.Support.Enums.UserRole>
                    {
                        TelriRo.Core.Support.Enums.UserRole.Administration,
                        TelriRo.Core.Support.Enums.UserRole.Sales,
                        TelriRo.Core.Support.Enums.UserRole.Accounting,
                        TelriRo.Core.Support.Enums.UserRole.Warehouse,
                        TelriRo.Core.Support.Enums.UserRole.Production
                    }
                    .ExceptBy(roles.Select(i => i), i => i)
                    .ToArray();
                    return string.Join(", ", roles.Select(role => role.GetName()).ToList());
                }
            }
        }
    }
    #endregion
}
