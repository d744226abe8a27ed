/*
 * Declares, as part of the MeasureTableLegacy component, fields that hold three Havit Blazor
 * Bootstrap modal dialogs and three MeasureValidator instances.
 */
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.Localization;
using TelriRo.Core.Models;
using TelriRo.Core.Resources;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Modules.Sales.Tabs;
using TelriRo.Core.Support.Extensions;
using TelriRo.Shared.Support.Components;
using TelriRo.Shared.Support.Constants;
using TelriRo.Shared.Support.Extensions;
using TelriRo.Web.Support.Validation;

namespace TelriRo.Web.Components.SalesLegacy.Control.Tabs;

public partial class MeasureTableLegacy : BaseComponent<OrderMeasure, OrderMeasure>
{
    /// <summary>
    /// Each HxModal field holds its own modal instance, one each for glass design, frosted glass
    /// and drilling.
    /// </summary>
    private HxModal _modalGlassDesign;
    private HxModal _modalFrostedGlass;
    private HxModal _modalDrilling;

    /// <summary>
    /// Each validator field holds its own MeasureValidator instance.
    /// </summary>
    private MeasureValidator _validatorGlassDesign;
    
    private MeasureValidator _validatorDrilling;
    
    private MeasureValidator _validatorPerforation;
}
