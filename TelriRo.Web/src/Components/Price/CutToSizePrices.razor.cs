/*
 * Stores the glass specs passed to the selection-change handler in ModelItem, so a null selection
 * leaves ModelItem null.
 */
using TelriRo.Core.Models;

namespace TelriRo.Web.Components.Price;
public partial class CutToSizePrices
{
    private void OnSelectedDataItemChanged(GlassSpecs glassSpecs)
    {
        if (glassSpecs is null)
        {
            ModelItem = null;
        }
        ModelItem = glassSpecs;
    }
}
