/*
 * Defines a private property bag nested in MeasureTable that groups a button label, text, a flag
 * and two callbacks, so only MeasureTable can use it.
 */
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using TelriRo.Core.Models;
using TelriRo.Core.Support.Systems;
using TelriRo.Web.Support.Components.Base;

namespace TelriRo.Web.Components.Sales.Control.Tabs;
public partial class MeasureTable: BaseComponent<OrderMeasure, OrderMeasure>
{
    #region Classes
    private class Model
    {
        public string ButtonText { get; set; }
        /// <summary>
        /// Text starts empty rather than null, unlike ButtonText, which has no initializer and
        /// starts null.
        /// </summary>
        public string Text { get; set; } = string.Empty;
        public bool Value { get; set; } = false;
        public EventCallback OnClick { get; set; }
        public EventCallback OnClearClick { get; set; }
    }
    #endregion
}
