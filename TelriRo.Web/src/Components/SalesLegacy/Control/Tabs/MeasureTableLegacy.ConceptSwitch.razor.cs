/*
 * Switches the measure table to another concept. The hiding Show clears every stored width and
 * height on the current item, records the chosen concept, runs the label setup calls, turns the
 * measure view on and then asks Blazor to re-render.
 */
using TelriRo.Core.DataConverters;
using TelriRo.Core.Helpers;
using TelriRo.Core.Models;
using TelriRo.Shared.Support;
using TelriRo.Core.SystemParameters;
using TelriRo.Web.Resources;
using TelriRo.Web.Components.SalesLegacy.Control.FormFields.Dropdowns;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using System.Linq.Expressions;
using TelriRo.Core.Models.Enums;
using TelriRo.Core.Models.InterfaceModels;
using TelriRo.Shared.BusinessObjects;
using TelriRo.Web.Services;
using Havit.Blazor.Components.Web.Bootstrap;
using System.Net.Http.Json;
using Microsoft.AspNetCore.Components.Forms;
using Havit.Collections;
using Blazored.FluentValidation;
using FluentValidation;
using TelriRo.Core.Services;
using TelriRo.Web.FieldValue;
using TelriRo.Shared.Support.Components;
using TelriRo.Core.Controls.Extensions;
using static TelriRo.Core.Controls.Extensions.ValidationExtension;
using TelriRo.Web.Components.HTML;
using TelriRo.Core.Controls.SaleOrders;
using TelriRo.Web.Components.SalesLegacy.Control.FormFields.Autocompletes.Order;
using TelriRo.Web.Components.SalesLegacy.Control.FormFields.Autocompletes.FastInput;
using TelriRo.Web.Components.SalesLegacy.Control.FormFields.Autocompletes.AdditionalService;
using System.Security.Policy;
using Havit.Blazor.Components.Web;

namespace TelriRo.Web.Components.SalesLegacy.Control.Tabs
{
    public partial class MeasureTableLegacy : BaseComponent<OrderMeasure, OrderMeasure>
    {
        /// <summary>
        /// Declared with new, so it hides the base Show: a call made through a BaseComponent-typed
        /// reference still reaches the base version.
        /// </summary>
        public new async Task Show(int value)
        {
            // The one-millisecond wait means the rest of the method runs only after the caller
            // already holds an unfinished task.
            await Task.Delay(1);
            // With no item loaded, nothing is cleared and no re-render is requested.
            if (ModelItem != null)
            {
                // All eight dimension fields are emptied so values entered under the previous
                // concept do not carry over.
                ModelItem.Width = null;
                ModelItem.Height = null;
                ModelItem.DoorWidth = null;
                ModelItem.DoorHeight = null;
                ModelItem.FixedWidth = null;
                ModelItem.FixedHeight = null;
                ModelItem.ExtraWidth = null;
                ModelItem.ExtraHeight = null;
                // The concept is stored before the label calls below, so they run after it
                // changes.
                ModelItem.Concept = value;
                SetSystemLabels();

                _showMeasures = true;

                await Labels();
                LabelsFix();
                // Re-rendering last shows the cleared fields, the flag and the label results
                // together.
                StateHasChanged();
            }
        }
    }
}
