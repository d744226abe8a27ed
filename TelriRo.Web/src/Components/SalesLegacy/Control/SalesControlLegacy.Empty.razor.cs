using Havit.Extensions;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Services;
using TelriRo.Core.Services.Base;
using TelriRo.Core.Support;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Shared.Support;
using TelriRo.Shared.Support.Components;
using TelriRo.Web.Components.SalesLegacy.Control.Tabs;
using TelriRo.Web.Shared.TabTemplates;

namespace TelriRo.Web.Components.SalesLegacy.Control;

public partial class SalesControlLegacy : TabComponent<Note, Note>
{

}
