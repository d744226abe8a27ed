/*
 * A stored thickness entry holding a single nullable integer value.
 */
using TelriRo.Core.Models.Base;

namespace TelriRo.Core.Models
{
    public class Thickness : DatabaseModel
    {
        public int? Value { get; set; }
    }
}
