using Microsoft.AspNetCore.Components;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Models.Virtual;
using TelriRo.Web.Shared.DialogTemplates;
using TelriRo.Web.Shared.GridTemplates;
using TelriRo.Web.Support.Components.Base;
using Havit.Blazor.Components.Web.Bootstrap;

namespace TelriRo.Web.Components.Report;

public partial class CustomerReport: GridComponent<CustomerReportView, TelriRo.Core.Models.Virtual.Report>
{

}
