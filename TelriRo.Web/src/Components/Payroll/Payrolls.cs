/*
 * A Blazor page at /Payrolls, open only to authorized users, that shows a card-style tab panel
 * with three tabs. The second tab lists payroll periods, and picking one calls
 * OnSelectedPayrollChanged. That handler stores the period, formats its dates for the third tab's
 * title, turns the tabs on and switches to the Edit tab. The Edit tab then shows PayrollDetails
 * with the stored period. Both private fields are written only by that handler and are read on the
 * next render.
 */
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Support.Components.Base;

namespace TelriRo.Web.Components.Payroll
{
    [Route("/Payrolls")]
    [Authorize]
    public class Payrolls : TabComponent<PayrollView, global::TelriRo.Core.Models.Payroll>
    {
        /// <summary>
        /// Start and end dates as short-date strings for the Edit tab title; both stay empty until
        /// a period is picked.
        /// </summary>
        private (string, string) _period = (string.Empty, string.Empty);
        /// <summary>
        /// Built anew from the picked view on each selection, so earlier picks are never kept.
        /// </summary>
        private global::TelriRo.Core.Models.PayrollPeriod? _selectedPayrollPeriod;

        /// <summary>
        /// The sequence numbers 0 to 28 are fixed, unique literals so that Blazor's diffing can
        /// match frames across renders; new attributes need fresh numbers, not reused ones.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<HxTabPanel>(0);
            builder.AddAttribute(1, "RenderMode", TabPanelRenderMode.AllTabs);
            builder.AddAttribute(2, "Variant", TabPanelVariant.Card);
            builder.AddAttribute(3, "CardSettings", CardSettings);
            builder.AddAttribute(4, "ActiveTabId", ActiveTab);
            // Writes tab switches reported by the panel back to ActiveTab, so user clicks and
            // OnTabChanged share one value.
            builder.AddAttribute(5, "ActiveTabIdChanged", EventCallback.Factory.Create<string>(this, value => ActiveTab = value));
            builder.AddAttribute(6, "ChildContent", (RenderFragment)(tabs =>
            {
                tabs.OpenComponent<HxTab>(7);
                tabs.AddAttribute(8, "Id", TabType.List.GetName());
                tabs.AddAttribute(9, "Title", TabType.List.ToString(Loc, false));
                tabs.AddAttribute(10, "Enabled", TabEnabled);
                tabs.AddAttribute(11, "Content", (RenderFragment)(content =>
                {
                    content.OpenComponent<Tabs.PayrollDetails>(12);
                    content.CloseComponent();
                }));
                tabs.CloseComponent();

                tabs.OpenComponent<HxTab>(13);
                tabs.AddAttribute(14, "Id", TabType.Add.GetName());
                tabs.AddAttribute(15, "Title", TabType.Add.ToString(Loc, false));
                tabs.AddAttribute(16, "Enabled", TabEnabled);
                tabs.AddAttribute(17, "Content", (RenderFragment)(content =>
                {
                    content.OpenComponent<Tabs.PayrollPeriods>(18);
                    content.AddAttribute(19, "ItemSelected", EventCallback.Factory.Create<PayrollPeriodView>(this, OnSelectedPayrollChanged));
                    content.CloseComponent();
                }));
                tabs.CloseComponent();

                tabs.OpenComponent<HxTab>(20);
                tabs.AddAttribute(21, "Id", TabType.Edit.GetName());
                // Visibility and enabled state for the Edit tab come from base-class members,
                // which the selection handler sets before switching tabs.
                tabs.AddAttribute(22, "Visible", Visibility(TabType.Edit));
                tabs.AddAttribute(23, "Enabled", ShouldCall);
                tabs.AddAttribute(24, "TitleTemplate", (RenderFragment)(title =>
                {
                    // For a period from 1 to 31 March, both dates arrive as short-date strings in
                    // the current culture and fill the localized title.
                    title.AddContent(25, TabType.Edit.ToString(Loc, false, _period.Item1, _period.Item2));
                }));
                tabs.AddAttribute(26, "Content", (RenderFragment)(content =>
                {
                    content.OpenComponent<Tabs.PayrollDetails>(27);
                    // The Edit tab reuses PayrollDetails. It receives the period picked in the
                    // list tab, as the PayrollPeriod a new payroll is added to, and stays null
                    // until one is picked.
                    content.AddAttribute(28, "ExternalItemSelected", _selectedPayrollPeriod);
                    content.CloseComponent();
                }));
                tabs.CloseComponent();
            }));
            builder.CloseComponent();
        }

        private void OnSelectedPayrollChanged(PayrollPeriodView payrollPeriodView)
        {
            _selectedPayrollPeriod = new global::TelriRo.Core.Models.PayrollPeriod
            {
                Id = payrollPeriodView.Id, StartDate = payrollPeriodView.StartDate, EndDate = payrollPeriodView.EndDate
            };
            _period = ($"{payrollPeriodView.StartDate:d}", $"{payrollPeriodView.EndDate:d}");
            TabEnabled = true;
            TabVisible = true;
            // Called last, so the Edit tab opens only after the period, title dates and flags are
            // set.
            OnTabChanged(TabType.Edit);
        }
    }
}
