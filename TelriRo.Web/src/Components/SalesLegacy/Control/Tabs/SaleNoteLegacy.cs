/*
 * Manages a sale note's order grid: each action first shows the shared GridDialog, then acts only
 * if the dialog reports success. Every handler clears ShouldCall and sets GridDialogType before
 * showing the dialog, and resets GridDialogType to None and ShouldCall to true afterwards,
 * whatever the outcome. Restore and delete also set ModelItem for the duration of the dialog. Save
 * either posts a new note and prints it, or diffs the edited note against _notes and puts it.
 * RenderSystemModel builds the system drawing and measure breakdown by hand from _wrapper.
 */
namespace TelriRo.Web.Components.SalesLegacy.Control.Tabs;

using Havit.Blazor.Components.Web;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using ObjectsComparer;
using System.Linq.Expressions;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Shared.Systems;
using TelriRo.Web.Support.Components.Base;
using TelriRo.Web.Models;
using TelriRo.Web.Shared.Measure;

public partial class SaleNoteLegacy : GridComponent<IOrderModel, IOrderModel>
{
    /// <summary>
    /// Orders of the current note; Save does nothing while this list is empty, and a successful
    /// AddSaleClick replaces it with an empty list.
    /// </summary>
    private List<IOrderModel> _data = new();
    private readonly SystemModelWrapper _wrapper = new();

    /// <summary>
    /// On a confirmed SaleAdd dialog, drops the current note and its orders, shows a notice and
    /// raises NoteCleaned so the parent can react.
    /// </summary>
    private async Task AddSaleClick()
    {
        ShouldCall = false;
        GridDialogType = GridDialogType.SaleAdd;

        if ((await GridDialog.ShowAsync()).Successful)
        {
            _note = null;
            _data = new();

            NotificationService.Show(NotificationMessage.DataCleaned, NotificationType.Info);

            await NoteCleaned.InvokeAsync();
        }

        GridDialogType = GridDialogType.None;
        ShouldCall = true;
    }

    /// <summary>
    /// Emits nothing until _wrapper.SystemModel is set; the fixed sequence numbers 630 to 643 let
    /// Blazor's diffing match these frames across renders, so they must not be renumbered.
    /// </summary>
    private void RenderSystemModel(RenderTreeBuilder __builder2)
    {
        if (_wrapper.SystemModel != null)
        {
            __builder2.OpenComponent<SystemGenerator>(630);
            __builder2.AddAttribute(631, "SystemModel", _wrapper.SystemModel);
            __builder2.AddAttribute(632, "LabelSystemsMeasure", _wrapper.LabelSystemsMeasure);
            __builder2.AddAttribute(633, "ShowGuide", false);
            __builder2.AddAttribute(634, "FinishedMeasure", _wrapper.FinishedMeasure);
            // Images produced by SystemGenerator are passed to OnSystemModelImageChanged, and
            // BlackAndWhite follows _isZpl.
            __builder2.AddAttribute(635, "SystemModelImage", EventCallback.Factory.Create<byte[]>(this, new Func<byte[], Task>(OnSystemModelImageChanged)));
            __builder2.AddAttribute(636, "BlackAndWhite", _isZpl);
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(637, "\n            ");
            __builder2.OpenComponent<DisaggregatedMeasures>(638);
            __builder2.AddAttribute(639, "MeasureModel", _wrapper.MeasureModel);
            RenderTreeBuilder renderTreeBuilder = __builder2;
            int num = 640;
            // nameof yields the attribute name "SaleConcept", which must match the
            // DisaggregatedMeasures parameter name.
            string str = nameof(SaleConcept);
            OrderMeasure measureModel = _wrapper.MeasureModel;
            TelriRo.Core.Support.Enums.SaleConcept to;
            // A missing measure model maps to SaleConcept.Unset instead of converting its Concept
            // value.
            if (measureModel == null)
            {
                to = TelriRo.Core.Support.Enums.SaleConcept.Unset;
            }
            else
            {
                int concept = measureModel.Concept;
                to = TelriRo.Core.Support.Extensions.Extensions.To<TelriRo.Core.Support.Enums.SaleConcept>(concept);
            }
            renderTreeBuilder.AddAttribute(num, str, to);
            __builder2.AddAttribute(641, "SystemModel", _wrapper.SystemModel);
            __builder2.AddAttribute(642, "IsSalesControl", false);
            __builder2.AddAttribute(643, "IsChecked", true);
            __builder2.CloseComponent();
        }
    }

    /// <summary>
    /// A null order is ignored; ModelItem tells the dialog which order to restore and is cleared
    /// once the dialog closes.
    /// </summary>
    private async Task RestoreClick(IOrderModel orderModel)
    {
        if (orderModel != null)
        {
            ShouldCall = false;
            ModelItem = orderModel;
            GridDialogType = GridDialogType.Restore;

            if ((await GridDialog.ShowAsync()).Successful)
            {
                await OrderRestored.InvokeAsync(orderModel);
            }

            GridDialogType = GridDialogType.None;
            ModelItem = null;
            ShouldCall = true;
        }
    }

    /// <summary>
    /// Mirrors RestoreClick with the Delete dialog; only a confirmed dialog raises OrderDeleted.
    /// </summary>
    private async Task DeleteClick(IOrderModel orderModel)
    {
        if (orderModel != null)
        {
            ShouldCall = false;
            ModelItem = orderModel;
            GridDialogType = GridDialogType.Delete;

            if ((await GridDialog.ShowAsync()).Successful)
            {
                await OrderDeleted.InvokeAsync(orderModel);
            }

            GridDialogType = GridDialogType.None;
            ModelItem = null;
            ShouldCall = true;
        }
    }

    /// <summary>
    /// Does nothing when there are no orders in _data. Full display mode creates a new note; any
    /// other mode updates the existing one.
    /// </summary>
    private async Task Save()
    {
        if (_data.Count != 0)
        {
            ShouldCall = false;
            GridDialogType = Settings.DisplayMode == ComponentDisplayMode.Full ? GridDialogType.SaleAdd : GridDialogType.SaleUpdate;

            // Re-renders before the dialog opens so the newly chosen GridDialogType is in place
            // when it is shown.
            StateHasChanged();

            if ((await GridDialog.ShowAsync()).Successful)
            {
                await GetDate(true);

                // Keeps only orders that report changes; with three orders of which one was
                // edited, only that one stays.
                _data.RemoveAll(i => !i.Modified());
                // Orders with Deleted status that are still active are marked inactive, so they
                // remain in the list but flagged.
                _data.Where(i => i.ItemStatus.To<ItemStatus>() == ItemStatus.Deleted && i.IsActive).ToList().ForEach(i => i.IsActive = false);

                if (Settings.DisplayMode == ComponentDisplayMode.Full)
                {
                    // A note with any cut-to-size or measure orders stays active; otherwise it is
                    // inactive.
                    Note.Status = Note.CutToSizeOrders.Count > 0 || Note.MeasureOrders.Count > 0 ? Status.Active.ToInt() : Status.Inactive.ToInt();

                    // Missing values get defaults before posting: delivery type 0 and book 1.
                    Note.DeliveryType ??= 0;
                    Note.Book ??= 1;

                    // The posted result replaces _note; a null result skips loading orders and all
                    // printing.
                    _note = await DataService.Post(Note);

                    if (_note != null)
                    {
                        LoadOrders();

                        NotificationService.Show(NotificationMessage.GenerateOrderPrinted, NotificationType.Info);

                        ShowProgress(ProgressReason.Loading);

                        // The note prints as a quotation or as a note depending on its Quotation
                        // flag.
                        await PdfService.Print((_note ?? Note), (_note ?? Note).Quotation ? PrintOption.Quotation : PrintOption.Note);

                        HideProgress();

                        // Separate order printouts are produced only for real notes, not
                        // quotations.
                        if (Note.Quotation == false)
                        {
                            await PrintOrders();
                        }
                    }
                }
                else
                {
                    // The Differences list itself is excluded from comparison, and Id is ignored,
                    // so only edited fields are recorded.
                    Expression<Func<List<Difference>>> expression = () => Note.Differences;

                    ObjectsComparer.Comparer<Note> comparer = new();
                    comparer.AddComparerOverride<List<Difference>>(expression, DoNotCompareValueComparer.Instance);
                    comparer.IgnoreMember("Id");

                    // Without a stored _notes copy the note keeps whatever Differences it already
                    // had.
                    if (_notes != null)
                    {
                        comparer.Compare(_notes, Note, out IEnumerable<Difference> differences);

                        Note.Differences = differences.ToList();
                    }

                    // NoteUpdated and the notice fire only when the Put reports success.
                    if (await DataService.Put<Note>(Note))
                    {
                        await NoteUpdated.InvokeAsync(Note.Id);

                        NotificationService.Show(NotificationMessage.NoteModeChanged, NotificationType.Info);
                    }
                }
            }

            GridDialogType = GridDialogType.None;
            ShouldCall = true;

            StateHasChanged();
        }
    }
}
