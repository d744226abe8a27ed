using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Havit.Blazor.Components.Web.Bootstrap;
using TelriRo.Core.ListService.Abstractions;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Services;
using TelriRo.Core.Services.Abstractions;
using TelriRo.Core.Support;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Core.Support.Resources;
using TelriRo.Shared.Support.Base.Cache;
using TelriRo.Shared.Support.Components;
using TelriRo.Shared.Support.Macro.Cache.Abstractions;
using TelriRo.Shared.Support.Services.Abstractions;
using TelriRo.Shared.Support.Services.Api.Sale.Abstractions;
using FeatureResources = TelriRo.Shared.Support.Resources.FeatureResources;
using SharedResources = TelriRo.Shared.Support.Resources.SharedResources;

namespace TelriRo.Web.Components.SalesLegacy.Control
{
    /// <summary>
    ///     Klasa obsługująca panel kontrolny sprzedaży
    /// </summary>
    public partial class SalesControlLegacy : TabComponent<Note, Note>
    {
        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            //Zainicjalizuj cachowanie serwisów
            await Cache.PerformCashing(this);

            //Stwórz nowy model do edycji
            ViewItem = new Note();

            //Zaktualizuj model
            if (int.TryParse(NoteId, out var noteId))
                await OnNoteUpdated(noteId);
            else
                await InitializeNote(true);
            // The note is loaded or created asynchronously, so the view is refreshed only after
            // either branch has finished.
            StateHasChanged();
        }

        /// <summary>
        ///     Metoda wykonywana w momencie gdy rozmiarówka jest aktualizowana
        /// </summary>
        private async Task OnSystemModelUpdated(IOrderModel model)
        {
            //Ustaw stan ładowania
            ShowProgress(ProgressReason.Load);

            // ShowProgress is called before the switch and is not cleared in this method, so the
            // tab change or a later step has to end the loading state.
            switch (model)
            {
                //Jeżeli rozpatrywany model jest typu prostytnego
                case OrderCutToSize cutToSize:
                    // Cut-to-size orders only switch the tab derived from their concept; they do
                    // not set SaleConcept or touch the measure items.
                    OnTabChanged(cutToSize.Concept.To<SaleConcept>().ToTabType());
                    break;

                // Jeżeli model jest typu zlecenia miarowego
                case OrderMeasure measure:
                    //Ustaw koncept sprzedaży
                    SaleConcept = measure.Concept == SaleConcept.FurnitureKitchen.ToInt() ? SaleConcept.FurnitureKitchen : SaleConcept.FurnitureOther;

                    //Pobierz listę rozmiarówek używanych na froncie
                    await ListService.GetSystemModels(true, false);

                    //Pobierz rozmiarówkę
                    SystemModel = ListService.SystemModels?.FirstOrDefault(x => x.Id == measure.SystemModel.Id) ?? throw new InvalidOperationException();
                    // Every made-to-measure item gets the same selected size range. ToList copies
                    // the collection first, so the loop does not depend on the original
                    // enumerable.
                    ViewItem?.MeasureOrders.ToList().ForEach(o => o.SystemModel = SystemModel);

                    //Zakończ
                    OnTabChanged(TabType.Construction);
                    break;

                //Każdy inny przypadek - wyjątek
                default:
                    // Any model type other than OrderCutToSize or OrderMeasure is rejected here,
                    // so a new order model type needs its own case before it can be selected.
                    throw new ArgumentOutOfRangeException(nameof(model), model, null);
            }
        }
    }
}
