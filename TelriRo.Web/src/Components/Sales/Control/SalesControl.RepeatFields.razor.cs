/*
 * Adds a list of order models, a system-type string and active-tab switching to the partial sales
 * control, a tab component over notes.
 */
using System.Collections.Generic;
using TelriRo.Core.Models.Base;
using TelriRo.Web.Support.Components.Base;

namespace TelriRo.Web.Components.Sales.Control;

public partial class SalesControl : TabComponent<Core.Models.Note, Core.Models.Note>
{
    public SalesControl()
    {
    }

    private List<IOrderModel> _data = new();

    /// <summary>
    /// Starts empty rather than null until assigned.
    /// </summary>
    private string _systemType = string.Empty;

    private void SetActiveTab(string value)
    {
        ActiveTab = value;
    }
}
