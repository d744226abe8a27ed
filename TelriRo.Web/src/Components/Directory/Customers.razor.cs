using TelriRo.Core.Models;
using TelriRo.Core.Models.Views;
using TelriRo.Web.Support.Components.Base;

namespace TelriRo.Web.Components.Directory;

public partial class Customers : GridComponent<CustomerView, Customer>
{
}
