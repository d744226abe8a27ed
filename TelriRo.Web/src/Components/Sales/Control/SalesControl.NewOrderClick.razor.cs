/*
 * Handles the "new" click for a cut-to-size order by switching on the order model's runtime type.
 * A cut-to-size order only switches the tab, chosen from its concept. A measure order instead
 * loads the system models and finds the one with the same Guid. It copies that system into a
 * SystemModelC with typed enum values, stores both on the component and then opens the
 * measuring-system tab.
 */
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using TelriRo.Core.Dtos.Task;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Core.Support.Sales;
using TelriRo.Core.Support.Systems;
using TelriRo.Web.Components.Support.Edit;
using TelriRo.Web.Support.Components.Base;

namespace TelriRo.Web.Components.Sales.Control;

public partial class SalesControl : TabComponent<Note, Note>
{
    private async Task ButtonCutToSizeOnNewClick(IOrderModel model)
    {
        ShowProgress(ProgressReason.Load);

        switch (model)
        {
            case OrderCutToSize orderCutToSize:
                OnTabChanged(orderCutToSize.Concept.To<SaleConcept>().ToTabType());
                break;
            case OrderMeasure orderMeasure:
            {
                // Any concept value other than the raw-measure one falls to the raw cutting
                // measure concept.
                SaleConcept = orderMeasure.Concept == SaleConcept.DocumentSaleRawMeasure.ToInt() ? SaleConcept.DocumentSaleRawMeasure : SaleConcept.DocumentSaleRawCuttingMeasure;

                // The models are loaded before the lookup. If the list is null or has no matching
                // Guid, the following null check throws InvalidOperationException.
                await ListService.GetSystemModels();
                var systemModel = ListService.SystemModels?.FirstOrDefault(i => i.Guid == orderMeasure.Guid);
                var sys = systemModel ?? throw new InvalidOperationException();
                // Null component fields become -1 before conversion. A null Components list leaves
                // the mapped list null.
                var systemModelComponents = sys.Components?.Select(j => new SystemComponentC { Type = (j.Type ?? -1).ToSystemComponentType(), Base = (j.Base ?? -1).ToSystemComponentBase(), Position = (j.Position ?? -1).ToSystemComponentPosition(), Percent = (j.Percent ?? -1).ToSystemComponentPositionPercent() }).ToList();

                OrderMeasure = orderMeasure;

                SystemModel = new SystemModelC
                {
                    Id = sys.Id,
                    Type = (sys.Type ?? -1).ToSystemType(),
                    SubType = (sys.Subtype ?? -1).ToSystemSubType(),
                    Remark = (sys.Remark ?? -1).ToSystemRemark(),
                    Uid = sys.Uid ?? -1,
                    Components = systemModelComponents
                };

                // OrderMeasure and SystemModel are both assigned before the tab change.
                OnTabChanged(TabType.DocumentSaleRawCuttingMeasureSystem);
                break;
            }
            default:
                // Any other order type, and a null model, reaches this branch and throws.
                throw new ArgumentOutOfRangeException(nameof(model), model, null);
        }
    }
}
