using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Models;
using TelriRo.Shared.Support.Components;
using ComponentDisplayMode = TelriRo.Core.Support.Enums.ComponentDisplayMode;

namespace TelriRo.Web.Components.SalesLegacy.Control.Tabs;

public partial class MeasureTable1Legacy : GridComponent<OrderMeasure, OrderMeasure>
{
}
