using Microsoft.AspNetCore.Components;

namespace TelriRo.Shared.Themes.Christmas.Assets;

public partial class Raccon : ComponentBase
{

}
