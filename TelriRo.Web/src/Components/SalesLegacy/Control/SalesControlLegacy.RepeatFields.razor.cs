/*
 * Keeps order data and a system-type string for the legacy sales control, plus helpers that copy
 * the control's SystemModel onto an order measure and switch tabs.
 */
using System.Collections.Generic;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Shared.Support.Components;

namespace TelriRo.Web.Components.SalesLegacy.Control
{
    public partial class SalesControlLegacy : TabComponent<Note, Note>
    {
        private List<IOrderModel> _data = new List<IOrderModel>();
        private string _systemType = string.Empty;

        protected void SelectedItemClear(OrderMeasure model)
        {
            // Replaces the measure's SystemModel in place with the component's current one.
            model.SystemModel = SystemModel;
        }

        private void SetActiveTab(string value)
        {
            ActiveTab = value;
        }
    }
}
