using TelriRo.Core.Models.Base;

namespace TelriRo.Core.Models;

/// <summary>
/// A kind of glass (clear, frosted, ...); GlassSpecs pairs it with a thickness.
/// </summary>
public class GlassType : DatabaseModel
{
    public string? Name { get; set; }
}
