using Microsoft.AspNetCore.Components;

namespace TelriRo.Web;

/// <summary>
/// Holds nothing; its other part is generated from _Imports.razor.
/// </summary>
public partial class _Imports
{
    
}
