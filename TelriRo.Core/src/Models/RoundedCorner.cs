/*
 * A named rounded-corner option with an optional price.
 */
using TelriRo.Core.Models.Base;

namespace TelriRo.Core.Models;

public class RoundedCorner : DatabaseModel
{
    public string? Name { get; set; }
    public float? Price { get; set; }
}
