using TelriRo.Core.Models.Base;

namespace TelriRo.Core.Models;

public class GlassFittingBrand : DatabaseModel
{
    public string? Name { get; set; }
}
