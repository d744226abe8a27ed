using Microsoft.AspNetCore.Components;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Support.Enums;
using TelriRo.Web.Support.Components.Base;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Models;

namespace TelriRo.Web.Components.SalesLegacy.Control.Tabs;

public partial class SaleNoteLegacy
{
    #region Properties

    [Parameter]
    public Note? Note { get; set; }

    [Parameter]
    public EventCallback NoteCleaned { get; set; }

    #endregion Properties

    #region Methods

    #region Events

    private async Task PrintLabels()
    {
        // Determina se le comande associate alla nota hanno la misurazione, il taglio a misura o la lastra
        _hasCutToSizeOrders = _data.Any(i => i.GetType() == typeof(OrderCutToSize));
        // The test uses the exact runtime type, so subclasses of these order types are not
        // counted.
        _hasGlassSheetOrders = _data.Any(i => i.GetType() == typeof(OrderGlassSheet));
        _hasMeasureOrders = _data.Any(i => i.GetType() == typeof(OrderMeasure));

        // Se non ci sono comande per la generazioni delle etichette avvisa l'utente e interrompi l'operazione
        if (!_hasMeasureOrders && !_hasGlassSheetOrders && !_hasCutToSizeOrders)
        {
            NotificationService.Show(NotificationMessage.NoOrdersForLabelsFound, NotificationType.Info);
            return;
        }

        // Recupera le comande con le misurazioni
        _measureOrders = _data.Where(i => i.GetType() == typeof(OrderMeasure)).Cast<OrderMeasure>().ToList();
        _measureOrderIndex = 0;

        // Imposta la variabile per la stampa ZPL
        _isZpl = true;

        // Measure orders need a model image first. Printing then happens in
        // OnSystemModelImageChanged after the last image, not here.
        if (_hasMeasureOrders)
        {
            // Aggiorna la lista dei sistemi
            await ListService.GetSystemModels(true);

            // Genera il modello del sistema
            await GenerateSystemModel();
        }
        else
        {
            // Visualizza il progresso
            ShowProgress(ProgressReason.Printing);

            // Stampa le etichette tramite la stampante ZPL
            await ZplService.Print(_note ?? Note!); // Null-forgiving: Valore vincolato da fonte esterna

            // The flag is cleared so a later image flow does not pick up a ZPL print.
            _isZpl = false;

            // Nasconde il progresso
            HideProgress();
        }
    }

    #endregion Events

    #region Private methods

    #region Routines

    private async Task GenerateSystemModel()
    {
        // Throws if SystemModels is empty or holds no model with the order's SystemModelId.
        if (_measureOrders is null) return;
        // Variabili di istanza
        var measure = _measureOrders[_measureOrderIndex];

        // Preleva il sistema di componenti associato alla misurazione dell'ordine
        _wrapper.SystemModel = ListService.SystemModels?.FirstOrDefault(j => j.Id == measure.SystemModelId) ?? throw new InvalidOperationException();

        // Assegna il modello della misurazione
        _wrapper.MeasureModel = measure;

        // Classifica le misure per tipologia
        _wrapper.LabelSystemsMeasure =
        [
            new KeyValuePair<int, float?>(0, _wrapper.MeasureModel.FixedWidth),
            new KeyValuePair<int, float?>(1, _wrapper.MeasureModel.FixedHeight),
            new KeyValuePair<int, float?>(2, _wrapper.MeasureModel.DoorWidth),
            new KeyValuePair<int, float?>(3, _wrapper.MeasureModel.DoorHeight),
            new KeyValuePair<int, float?>(4, _wrapper.MeasureModel.Width),
            new KeyValuePair<int, float?>(5, _wrapper.MeasureModel.Height),
            new KeyValuePair<int, float?>(6, _wrapper.MeasureModel.ExtraWidth),
            new KeyValuePair<int, float?>(7, _wrapper.MeasureModel.ExtraHeight)
        ];

        // Only finished and gap measures are accepted. Any other concept throws before
        // the dialog opens, which stops the sequence.
        _wrapper.FinishedMeasure = _wrapper.MeasureModel.Concept switch
        {
            var x when x == SaleConcept.FinishedMeasure.ToInt() => true,
            var x when x == SaleConcept.GapMeasure.ToInt() => false,
            _ => throw new InvalidOperationException()
        };

        // Mostra il modal per la generazione del modello di richiesta
        await _modalSystemGenerator.ShowAsync();
    }

    #endregion Routines

    #endregion Private methods

    #region Generate informations

    private async Task OnSystemModelImageChanged(byte[]? image)
    {
        if (_measureOrders is null) return;
        // Assegna l'immagine al modello di richiesta
        _measureOrders[_measureOrderIndex].SystemModelImage = image;

        // Gives the dialog time before it closes.
        await Task.Delay(2000);

        await _modalSystemGenerator.HideAsync();

        // Each image callback advances to the next measure order and shows the dialog again, so
        // the dialog must be hidden first. Without this pause the next ShowAsync can run while the
        // hide is still under way.
        await Task.Delay(350);

        // Recupera la misurazione dalla collection dei modelli
        var orderMeasure = _data.FirstOrDefault(i => i.GetType() == typeof(OrderMeasure) && i.Id == _wrapper.MeasureModel?.Id) ?? throw new InvalidOperationException();

        // Aggiunge il valore della variabile Disaggregated preso dal modello
        ((OrderMeasure)Convert.ChangeType(orderMeasure, typeof(OrderMeasure)))!.Disaggregated = _wrapper.MeasureModel?.Disaggregated!; // Null-forgiving: Assegnamento FALSE

        // Orders are handled one at a time: this callback is the loop step, and printing only
        // starts after the last measure order has its image.
        if (_measureOrderIndex < _measureOrders.Count - 1)
        {
            // Incrementa l'indice misurazione comande
            _measureOrderIndex++;
            // The index is not reset here; PrintLabels resets it at the start of each run.
            await GenerateSystemModel();
        }
        else
        {
            // Prende la nota
            (_note ?? Note)!.MeasureOrders = _measureOrders!; // Null-forgiving: Population FALSE

            // Visualizza il progresso
            ShowProgress(ProgressReason.Printing);

            // True when the flow began in PrintLabels, so labels go to the ZPL printer. Otherwise
            // a PDF is made for stickers or sheets.
            if (_isZpl)
            {
                // Stampa le etichette tramite la stampante ZPL
                await ZplService.Print(_note ?? Note!); // Null-forgiving: Valore vincolato da fonte esterna
                _isZpl = false;
            }
            else
            {
                // Genera il pdf delle comande
                await PdfService.Print(_note ?? Note!, PrintOption.Order); // Null-forgiving: Valore vincolato da fonte esterna

                // Controlla la modalita di display del componente
                if (Settings.DisplayMode == ComponentDisplayMode.Full)
                {
                    // In horizontal mode, after the PDF the note is cleared locally and the parent
                    // is told through NoteCleaned.
                    _note = null;
                    _data = [];
                    await NoteCleaned.InvokeAsync();
                }
            }

            // Nasconde il progresso
            HideProgress();
        }
    }

    #endregion Generate informations

    #region Local

    /// <summary>
    /// A null argument falls back to ModelItem. Only a model that is passed in makes the text lower
    /// case or the singular form use its flag. An unsupported type throws, naming whichever source
    /// was used.
    /// </summary>
    private string MinimalConcept(IOrderModel? model = null)
    {
        return (model ?? ModelItem) switch
        {
            OrderCutToSize _ => (model ?? ModelItem)?.Selector(nameof(OrderCutToSize.Concept), Loc).ToLower(model is not null) ?? string.Empty,
            OrderGlassFitting _ => Component.OrderGlassFitting.Singular(Loc, model is not null),
            OrderGlassSheet _ => Component.OrderGlassSheet.Singular(Loc, model is not null),
            OrderMeasure _ => (model ?? ModelItem)?.Selector(nameof(OrderMeasure.Concept), Loc).ToLower(model is not null) ?? string.Empty,
            null => string.Empty,
            _ => throw new ArgumentOutOfRangeException(model is null ? $"{nameof(ModelItem)}" : $"{nameof(model)}", model ?? ModelItem, null)
        };
    }

    /// <summary>
    /// Uses the component's default singular form.
    /// </summary>
    private string MinimalConcept(Component component)
    {
        return component.Singular(Loc);
    }

    #endregion Local

    #endregion Methods
}
