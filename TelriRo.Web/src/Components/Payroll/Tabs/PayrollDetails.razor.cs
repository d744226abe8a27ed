/*
 * Grid of PayrollView items that turns on the grid's Add action whenever ExternalItemSelected is
 * supplied.
 */
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Shared.DialogTemplates;
using TelriRo.Web.Shared.GridTemplates;
using TelriRo.Web.Shared.ModalTemplates;
using TelriRo.Web.Support.Components.Base;

namespace TelriRo.Web.Components.Payroll.Tabs
{
    public partial class PayrollDetails : GridComponent<PayrollView, Core.Models.Payroll>
    {
        /// <summary>
        /// Runs after each parameter update, so the check follows the latest ExternalItemSelected
        /// value.
        /// </summary>
        protected override void OnParametersSet()
        {
            if (ExternalItemSelected != null)
            {
                // Add is only switched on here; a null value leaves Settings unchanged.
                Settings.Action.Add = true;
            }
        }
    }
}
