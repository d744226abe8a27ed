/*
 * Runs the sale note's print actions chosen in the print dialog. A note or quotation goes straight
 * to the PDF service, while orders and labels are first sorted by order type. Measure orders are
 * shown one at a time in the system-model generator. Each generated image returns through
 * OnSystemModelImageChanged, which moves to the next order until the last one, then prints.
 * _measureOrders, _measureOrderIndex and _isZpl are shared between PrintOrders, PrintLabels and
 * that callback, so they are set before the generator opens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Models;
using TelriRo.Web.Support.Components.Base;

namespace TelriRo.Web.Components.Sales.Control.Tabs;

public partial class SaleNote : GridComponent<IOrderModel, IOrderModel>
{
    private async Task PrintPdf()
    {
        BtnType = false;
        // NoteSaved is true only when Quotation is exactly true; a null Quotation counts as false.
        NoteSaved = Note.Quotation == true;

        var result = await PrintDialog.ShowAsync();

        if (!result.Successful || result.Value.Equals(PrintOption.None))
            return;

        // With no rows, nothing is printed, not even a note or quotation, although the dialog has
        // already been shown.
        if (_data.Count is 0)
            return;

        switch (result.Value)
        {
            case PrintOption.Note:
            case PrintOption.Quotation:
                ShowProgress(ProgressReason.Printing);
                // A held _note takes precedence over the Note parameter, here and in every print
                // call below.
                await PdfService.Print(_note ?? Note, result.Value);
                HideProgress();
                break;
            case PrintOption.Order:
                await PrintOrders();
                break;
            case PrintOption.Label:
                await PrintLabels();
                break;
        }
    }

    private async Task PrintOrders()
    {
        // Only active orders count here. Any active measure order sends the whole print through
        // the generator, even when sheet or cut-to-size orders also exist.
        _hasCutToSizeOrders = _data.Any(i => i.GetType() == typeof(OrderCutToSize) && i.IsActive);
        _hasGlassSheetOrders = _data.Any(i => i.GetType() == typeof(OrderGlassSheet) && i.IsActive);
        _hasMeasureOrders = _data.Any(i => i.GetType() == typeof(OrderMeasure) && i.IsActive);

        if (_hasMeasureOrders)
        {
            // This list has no IsActive filter, so inactive measure orders are also stepped
            // through the generator.
            _measureOrders = _data.Where(i => i.GetType() == typeof(OrderMeasure)).Cast<OrderMeasure>().ToList();
            _measureOrderIndex = 0;

            await ListService.GetSystemModels(true, false);
            await OnGeneratorShowAsync();
        }
        else if (_hasGlassSheetOrders || _hasCutToSizeOrders)
        {
            ShowProgress(ProgressReason.Printing);

            await PdfService.Print(_note ?? Note, PrintOption.Order);

            if (Settings.DisplayMode is ComponentDisplayMode.Full)
            {
                _note = null;
                _data = new List<IOrderModel>();
                await NoteCleaned.InvokeAsync();
            }

            HideProgress();
        }
        else if (Settings.DisplayMode is ComponentDisplayMode.Minimal)
        {
            // In minimal mode, having no printable orders is reported and the data is kept; in
            // full mode the else branch clears the note instead.
            NotificationService.Show(NotificationMessage.OrdersWereNoPrinted, NotificationType.Error);
        }
        else
        {
            _note = null;
            _data = new List<IOrderModel>();
            await NoteCleaned.InvokeAsync();
        }
    }

    private async Task PrintLabels()
    {
        // Unlike PrintOrders, labels ignore IsActive.
        _hasCutToSizeOrders = _data.Any(i => i.GetType() == typeof(OrderCutToSize));
        _hasGlassSheetOrders = _data.Any(i => i.GetType() == typeof(OrderGlassSheet));
        _hasMeasureOrders = _data.Any(i => i.GetType() == typeof(OrderMeasure));

        if (!_hasMeasureOrders && !_hasGlassSheetOrders && !_hasCutToSizeOrders)
        {
            NotificationService.Show(NotificationMessage.OrdersWereNoPrinted, NotificationType.Warning);
            return;
        }

        _measureOrders = _data.Where(i => i.GetType() == typeof(OrderMeasure)).Cast<OrderMeasure>().ToList();
        _measureOrderIndex = 0;
        // Set before the generator opens so that the final print in OnSystemModelImageChanged goes
        // to ZplService instead of the PDF service.
        _isZpl = true;

        if (_hasMeasureOrders)
        {
            await ListService.GetSystemModels(true, false);
            await OnGeneratorShowAsync();
        }
        else
        {
            ShowProgress(ProgressReason.Printing);
            await ZplService.Print(_note ?? Note);
            _isZpl = false;
            HideProgress();
        }
    }

    private async Task OnSystemModelImageChanged(byte[] image)
    {
        if (_measureOrders is null)
            return;

        _measureOrders[_measureOrderIndex].SystemModelImage = image;

        // The modal is hidden only after the image is stored, and _wrapper is read only after a
        // further 350 ms wait.
        await Task.Delay(2000);
        await _modalSystemGenerator.HideAsync();

        await Task.Delay(350);

        // Throws if no measure order in _data has the id of the wrapper's measure model.
        var measureItem = _data.FirstOrDefault(i => i.GetType() == typeof(OrderMeasure) && i.Id == _wrapper.MeasureModel?.Id);
        if (measureItem is null)
            throw new InvalidOperationException();

        ((OrderMeasure)Convert.ChangeType(measureItem, typeof(OrderMeasure))).Disaggregated = _wrapper.MeasureModel?.Disaggregated;

        // With three measure orders, indexes 0 and 1 reopen the generator. At index 2 the list is
        // attached to the note and printed.
        if (_measureOrderIndex < _measureOrders.Count - 1)
        {
            _measureOrderIndex++;
            await OnGeneratorShowAsync();
        }
        else
        {
            (_note ?? Note).MeasureOrders = _measureOrders;
            ShowProgress(ProgressReason.Printing);

            if (_isZpl)
            {
                await ZplService.Print(_note ?? Note);
                _isZpl = false;
            }
            else
            {
                await PdfService.Print(_note ?? Note, PrintOption.Order);

                if (Settings.DisplayMode is ComponentDisplayMode.Full)
                {
                    _note = null;
                    _data = new List<IOrderModel>();
                    await NoteCleaned.InvokeAsync();
                }
            }

            HideProgress();
        }
    }

    /// <summary>
    /// Given a model, the text is lowercased; without one, ModelItem is used in its own case. A
    /// null item gives an empty string, and any other order type throws, naming whichever argument
    /// was used.
    /// </summary>
    private string MinimalConcept(IOrderModel model = null) => (model ?? ModelItem) switch
    {
        OrderCutToSize => (model ?? ModelItem)?.Let(i => i.Selector("Concept", Loc).ToLower(apply: model is not null)) ?? string.Empty,
        OrderGlassFitting => Component.OrderGlassFitting.Singular(Loc, toLower: model is not null),
        OrderGlassSheet => Component.OrderGlassSheet.Singular(Loc, toLower: model is not null),
        OrderMeasure => (model ?? ModelItem)?.Let(i => i.Selector("Concept", Loc).ToLower(apply: model is not null)) ?? string.Empty,
        null => string.Empty,
        _ => model is null
            ? throw new ArgumentOutOfRangeException(nameof(ModelItem), ModelItem, null)
            : throw new ArgumentOutOfRangeException(nameof(model), model, null)
    };

    private string MinimalConcept(Component component) => component.Singular(Loc);
}
