/*
 * Holds the paging state, eight text labels and three display flags of the MeasureTable component,
 * each set to a starting value when an instance is created.
 */
using ObjectsComparer;
using TelriRo.Core.Models;
using TelriRo.Core.Support.Components.Settings;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Systems;
using TelriRo.Shared.Support;
using TelriRo.Web.Shared;
using TelriRo.Web.Shared.DialogTemplates;
using TelriRo.Web.Shared.Systems;
using TelriRo.Web.Support.Components.Base;
using Component = TelriRo.Core.Support.Enums.Component;

namespace TelriRo.Web.Components.Sales.Control.Tabs;

public partial class MeasureTable : BaseComponent<OrderMeasure, OrderMeasure>
{
    private int _totalPages = 1;
    /// <summary>
    /// Starts at the first entry of Constants.ItemsPerPage, so that collection needs at least one
    /// entry.
    /// </summary>
    private int _itemsPerPage = Constants.ItemsPerPage[0];

    /// <summary>
    /// Labels start empty rather than null, so they can be read before anything assigns them.
    /// </summary>
    private string _label1 = string.Empty;
    private string _label2 = string.Empty;
    private string _label3 = string.Empty;
    private string _label4 = string.Empty;
    private string _label5 = string.Empty;
    private string _label6 = string.Empty;
    private string _label7 = string.Empty;
    private string _label8 = string.Empty;
    private bool _secondRow = true;
    private bool _showMeasures = true;
    private bool _firstRequest = true;
}
