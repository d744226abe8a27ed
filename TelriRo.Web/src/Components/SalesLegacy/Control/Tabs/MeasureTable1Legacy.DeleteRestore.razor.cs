/*
 * Confirms and applies row deletes and restores for a grid of order measures. Each handler marks
 * the clicked row as the current item, sets the dialog mode and awaits the shared grid dialog. On
 * confirmation it raises the matching callback, then reloads the grid. The mode, item and
 * ShouldCall flag are set back afterwards.
 */
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using TelriRo.Core.Models;
using TelriRo.Core.Support;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Shared.Services.Imp.SalesLegacy;
using TelriRo.Shared.Support;
using TelriRo.Shared.Support.Components;
using TelriRo.Web.Components.SalesLegacy.Wizard.Controls;
using TelriRo.Web.Support;
using static System.Net.Mime.MediaTypeNames;
using TelriRo.Core.Models.Domain;

namespace TelriRo.Web.Components.SalesLegacy.Control.Tabs
{
    public partial class MeasureTable1Legacy : GridComponent<OrderMeasure, OrderMeasure>
    {
        public async Task DeleteButton_Clicked(OrderMeasure order)
        {
            if (order is not null)
            {
                // ShouldCall stays false while the dialog is open and is set back to true only in
                // the reset steps below.
                ShouldCall = false;
                ModelItem = order;
                GridDialogType = GridDialogType.Delete;
                var result = await GridDialog.ShowAsync();

                // Only a successful result raises OrderDeleted and reloads the grid; any other
                // result goes straight to the reset.
                if (result.Successful is true)
                {
                    await OrderDeleted.InvokeAsync(order);
                    await RefreshGrid();
                }

                // The reset runs after both outcomes, so the next dialog starts in list mode with
                // no item.
                GridDialogType = GridDialogType.List;
                ModelItem = null;
                ShouldCall = true;
            }
        }

        /// <summary>
        /// Works like DeleteButton_Clicked but opens the dialog in Restore mode and raises
        /// OrderRestored.
        /// </summary>
        public async Task RestoreButton_Clicked(OrderMeasure order)
        {
            if (order is not null)
            {
                ShouldCall = false;
                ModelItem = order;
                GridDialogType = GridDialogType.Restore;
                var result = await GridDialog.ShowAsync();

                if (result.Successful is true)
                {
                    await OrderRestored.InvokeAsync(order);
                    await RefreshGrid();
                }

                GridDialogType = GridDialogType.List;
                ModelItem = null;
                ShouldCall = true;
            }
        }
    }
}
