/*
 * Stores a fitting color's Name; unlike the brand, no validation requires it.
 */
using TelriRo.Core.Models.Base;

namespace TelriRo.Core.Models;

public class GlassFittingColor : DatabaseModel
{
    public string? Name { get; set; }
}
