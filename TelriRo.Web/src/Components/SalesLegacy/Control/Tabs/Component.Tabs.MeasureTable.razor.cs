/*
 * Holds eight label strings and two flags that start true, plus three predicates that each match
 * an item by Id against a value on ModelItem.
 */
using Havit.Blazor.Components.Web.Bootstrap;

using TelriRo.Core.Models;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;

namespace TelriRo.Web.Components.SalesLegacy.Control.Tabs;

public partial class MeasureTableLegacy
{
    /// <summary>
    /// Labels start as empty strings rather than null.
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

    /// <summary>
    /// Each predicate is true only for the item whose Id equals ModelItem's matching value; the
    /// FrostedGlass one compares against FrostedGlassType.
    /// </summary>
    private bool FilterFunc1p(SystemModel i) => i.Id == ModelItem.SystemModelId;
    private bool FilterFunc2p(GlassType i) => i.Id == ModelItem.GlassTypeId;
    private bool FilterFunc3p(FrostedGlass i) => i.Id == ModelItem.FrostedGlassType;
}
