/*
 * Code-behind for a Blazor grid that shows one sale note's orders, keeps the note's money totals
 * current and saves the note. OnParametersSetAsync gathers the note's four order lists into the
 * shared _data list, and NoteDataProvider feeds that list to the grid, recalculating prices on
 * every fetch. Selecting, picking, deleting or restoring rows opens quick-view modals or
 * confirmation dialogs and reports the result to the parent through event callbacks. PostNote
 * saves the note, posting and printing in Full display mode and putting it otherwise. Each dialog
 * flow clears ShouldCall and resets GridDialogType to None afterwards, whether or not the dialog
 * was confirmed.
 */
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Support.Components.Base;

namespace TelriRo.Web.Components.Sales.Control.Tabs;

public partial class SaleNote : GridComponent<IOrderModel, IOrderModel>
{
    #region Fields

    /// <summary>
    /// Note returned by the last successful post. While set, it takes precedence over the Note
    /// parameter as the source of orders and priority. ClearNote sets it back to null.
    /// </summary>
    private Note? _note;
    private HxOffcanvas _offcanvas = null!;
    private HxModal _modalSystemGenerator = null!;
    private List<OrderMeasure>? _measureOrders;
    private int _measureOrderIndex;
    private bool _hasCutToSizeOrders;
    private bool _hasGlassSheetOrders;
    private bool _hasMeasureOrders;
    private bool _printEnabled;
    /// <summary>
    /// True only while a quick view was opened by selecting an existing grid row. It is passed with
    /// OrderAdded and reset after each save.
    /// </summary>
    private bool _openFromGrid;
    private bool _isZpl;
    public bool BtnType;
    public bool NoteSaved;
    private OrderGlassFitting? _orderGlassFitting;
    private OrderGlassSheet? _orderGlassSheet;
    #endregion

    #region Methods

    [Parameter, EditorRequired] public Note Note { get; set; } = null!;

    /// <summary>
    /// In Full mode the date is fetched and its seconds are removed, so a time of 10:42:37 becomes
    /// 10:42:00. Normal priority sets the due date to AddBusinessDays(5) and copies the time as
    /// "HH:mm". Any other priority rebuilds PriorityDate from its own date and PriorityHour, so
    /// "14:30" gives 14 hours and 30 minutes. A missing date falls back to a fixed year with month
    /// and day 1. A missing hour falls back to midnight.
    /// </summary>
    private async Task GetDate(bool refresh = false)
    {
        if (Settings.DisplayMode is ComponentDisplayMode.Full)
        {
            Note.Date = await DataService.GetDate(refresh);
            Note.Date =
                Note.Date?.AddSeconds(Note.Date is not null ? -Note.Date.Value.Second : 0);
        }

        // Priority is read from the saved note when one exists, but the results are always written
        // to the Note parameter.
        if ((_note ?? Note).Priority.To<PriorityType>() is PriorityType.Normal)
        {
            Note.PriorityDate = Note.Date?.AddBusinessDays(5);
            Note.PriorityHour = $"{Note.Date:HH}:{Note.Date:mm}";
            return;
        }

        var year = Note.PriorityDate?.Year ?? 2023;
        var month = Note.PriorityDate?.Month ?? 1;
        var day = Note.PriorityDate?.Day ?? 1;
        // TimeSpan.Parse throws FormatException if PriorityHour is not a valid time.
        var times = TimeSpan.Parse(Note.PriorityHour ?? "00:00");

        Note.PriorityDate = new DateTime(year, month, day, times.Hours, times.Minutes, times.Seconds);
    }

    /// <summary>
    /// Only editable fittings raise OrderAdded, paired with the row selected in the grid.
    /// Non-editable ones just close the modal. Either way the flag is reset and the grid refreshed.
    /// </summary>
    private async Task SaveGlassFitting()
    {
        if (_orderGlassFitting is null) return;
        if (_orderGlassFitting.IsEditable)
            await OrderAdded.InvokeAsync((_orderGlassFitting, ModelItem!, _openFromGrid));
        _openFromGrid = false;
        await ModalGlassFittingQuickView.HideAsync();
        await RefreshGrid();
    }

    private async Task SaveGlassSheet()
    {
        if (_orderGlassSheet is null) return;
        // New sheets have no previous grid row, so null is sent as the previous model.
        await OrderAdded.InvokeAsync((_orderGlassSheet, null!, _openFromGrid));
        _openFromGrid = false;
        await ModalGlassSheetQuickView.HideAsync();
        await RefreshGrid();
    }

    [Parameter] public EventCallback<TabType> TabChanged { get; set; }

    [Parameter] public EventCallback<IOrderModel> OrderSelected { get; set; }

    [Parameter] public EventCallback<(IOrderModel order, IOrderModel previousModel, bool openFromGrid)> OrderAdded { get; set; }

    [Parameter] public EventCallback<IOrderModel> OrderDeleted { get; set; }

    [Parameter] public EventCallback<IOrderModel> OrderRestored { get; set; }

    [Parameter] public EventCallback NoteCleaned { get; set; }

    [Parameter] public EventCallback<int> NoteUpdated { get; set; }

    /// <summary>
    /// Printing is allowed in Full mode or when every row is None or Deleted. An empty list also
    /// passes, because All is true on no items.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        LoadOrders();
        _printEnabled = Settings.DisplayMode is ComponentDisplayMode.Full ||
                        _data.All(i => i.ItemStatus.To<ItemStatus>() is ItemStatus.None or ItemStatus.Deleted);
        // The exact type comparison means subclasses of OrderGlassFitting are not counted.
        Note.HasGlassFittings = _data.Any(i => i.GetType() == typeof(OrderGlassFitting));
        await RefreshGrid();
    }

    /// <summary>
    /// Rebuilds _data in a fixed order: cut-to-size, glass fittings, glass sheets, then measure
    /// orders.
    /// </summary>
    private void LoadOrders()
    {
        _data.Clear();
        _data.AddRange((_note ?? Note).CutToSizeOrders);
        _data.AddRange((_note ?? Note).GlassFittingOrders);
        _data.AddRange((_note ?? Note).GlassSheetOrders);
        _data.AddRange((_note ?? Note).MeasureOrders);
    }

    /// <summary>
    /// On confirmation, drops the saved note and gives _data a fresh empty list, then tells the
    /// parent the note was cleaned.
    /// </summary>
    private async Task ClearNote()
    {
        ShouldCall = false;
        GridDialogType = GridDialogType.SaleClear;
        var dialogResult = await GridDialog.ShowAsync();
        if (dialogResult.Successful)
        {
            _note = null;
            _data = new List<IOrderModel>();
            NotificationService.Show(NotificationMessage.SuccessfulDelete, NotificationType.Success);
            await NoteCleaned.InvokeAsync();
        }

        GridDialogType = GridDialogType.None;
        ShouldCall = true;
    }

    private async Task SaveOption()
    {
        BtnType = true;
        // In Minimal mode NoteSaved records whether the note was already a quotation before the
        // user picks an option.
        if (DisplayMode == ComponentDisplayMode.Minimal) NoteSaved = Note.Quotation == true;
        var optionResult = await PrintDialog.ShowAsync();
        // Cancelling the print dialog ends here without saving. Option values other than Quotation
        // and Note leave the Quotation flag as it was.
        if (!optionResult.Successful) return;
        switch (optionResult.Value)
        {
            case PrintOption.Quotation:
                Note.Quotation = true;
                break;
            case PrintOption.Note:
                Note.Quotation = false;
                break;
        }

        await PostNote();
        await Task.Delay(1);
    }

    /// <summary>
    /// Does nothing when the grid is empty. The dialog asks to add in Full mode and to update
    /// otherwise.
    /// </summary>
    private async Task PostNote()
    {
        if (_data.Count == 0) return;
        ShouldCall = false;
        GridDialogType = Settings.DisplayMode is ComponentDisplayMode.Full ? GridDialogType.SaleAdd : GridDialogType.SaleUpdate;
        StateHasChanged();
        var dialogResult = await GridDialog.ShowAsync();
        if (dialogResult.Successful)
        {
            // Fetches a fresh date from the data service, so the saved note carries the current
            // time and recomputed priority fields.
            await GetDate(true);
            // Rows marked deleted are switched inactive, so the save carries the deletion instead of
            // dropping the row.
            _data.Where(i => i.ItemStatus.To<ItemStatus>() is ItemStatus.Deleted && i.IsActive)
                .ToList()
                .ForEach(i => i.IsActive = false);
            // Rows that report no modification are removed from _data before saving.
            _data.RemoveAll(i => !i.Modified());
            if (Settings.DisplayMode is ComponentDisplayMode.Full)
            {
                // The note is Active only if it has cut-to-size or measure orders. A note with
                // only fittings or sheets is saved Inactive.
                Note.Status = (Note.CutToSizeOrders.Count > 0 || Note.MeasureOrders.Count > 0
                                  ? Status.Active
                                  : Status.Inactive)
                              .ToInt();
                // DeliveryType and Book get defaults of 0 and 1 only when they are null.
                Note.DeliveryType ??= 0;
                Note.Book ??= 1;
                // If the post returns null, the note is not reloaded and nothing is announced or
                // printed.
                _note = await DataService.Post(Note);
                if (_note is not null)
                {
                    LoadOrders();
                    NotificationService.Show(NotificationMessage.SuccessfulSave, NotificationType.Success);
                    ShowProgress(ProgressReason.PrintData);
                    // The document type follows the returned note's Quotation flag.
                    await PdfService.Print(_note ?? Note, (_note ?? Note).Quotation == true ? PrintOption.Quotation : PrintOption.Note);
                    HideProgress();
                    // Orders print only when Note.Quotation is exactly false. A null value skips
                    // this step.
                    if (Note.Quotation == false) await PrintOrders();
                }
            }
            else
            {
                // Outside Full mode the note is updated in place. Only a successful result
                // notifies the parent with the note's Id.
                var result = await DataService.Put(Note);
                if (result)
                {
                    await NoteUpdated.InvokeAsync(Note.Id);
                    NotificationService.Show(NotificationMessage.SuccessfulEdit, NotificationType.Success);
                }
            }
        }

        GridDialogType = GridDialogType.None;
        ShouldCall = true;
        StateHasChanged();
    }

    private async Task<GridDataProviderResult<IOrderModel>> NoteDataProvider(
        GridDataProviderRequest<IOrderModel> request
    )
    {
        // Recalculating here keeps the totals in step with whatever the grid is about to show.
        CalculatePrice();
        return await Task.FromResult(request.ApplyTo(_data));
    }

    /// <summary>
    /// Full mode sums every row, including rows marked deleted. Other modes skip deleted rows. The
    /// priority payment counts only for Special priority. For example, a subtotal of 100,
    /// adjustments of -10, a Special payment of 20 and freight of 5 give a total of 115, and an
    /// advance of 40 leaves a balance of 75.
    /// </summary>
    private void CalculatePrice()
    {
        Note.Subtotal = 0;
        _data.Where(i => Settings.DisplayMode is ComponentDisplayMode.Full || i.ItemStatus.To<ItemStatus>() is not ItemStatus.Deleted).ToList().ForEach(i => Note.Subtotal += i.Total);
        Note.Total = (Note.Subtotal ?? 0) + (Note.Adjustments ?? 0) + (Note.Priority.To<PriorityType>() is PriorityType.Special ? Note.PriorityPayment ?? 0 : 0) + (Note.Freight ?? 0);
        Note.Balance = Note.Total - Note.Advance;
    }

    /// <summary>
    /// Fittings and sheets open their quick view on the value returned by CloneItem, not on the
    /// grid row, and changes return through SaveGlassFitting or SaveGlassSheet. For sheets, Specs
    /// and Dimensions are filled in through Selector before showing. Any other order type opens the
    /// general quick view.
    /// </summary>
    private async Task OnSelectedItemChanged(IOrderModel? orderModel)
    {
        ModelItem = orderModel;
        if (ModelItem is null) return;
        ShouldCall = false;
        switch (orderModel)
        {
            case OrderGlassFitting glassFitting:
                _orderGlassFitting = glassFitting.CloneItem<OrderGlassFitting>();
                _openFromGrid = true;
                await OpenModal(ModalComponentType.GlassFittingQuickView);
                break;
            case OrderGlassSheet glassSheet:
                _orderGlassSheet = glassSheet.CloneItem<OrderGlassSheet>();
                _openFromGrid = true;
                _orderGlassSheet.Specs = _orderGlassSheet.Selector(nameof(OrderGlassSheet.Specs), Loc);
                _orderGlassSheet.Dimensions = _orderGlassSheet.Selector(nameof(OrderGlassSheet.Dimensions), Loc);
                await OpenModal(ModalComponentType.GlassSheetQuickView);
                break;
            default:
                await ModalQuickView.ShowAsync();
                break;
        }

        ShouldCall = true;
    }

    /// <summary>
    /// The delete is only confirmed here. The parent performs it through OrderDeleted. ModelItem is
    /// cleared afterwards in every case.
    /// </summary>
    private async Task DeleteItemFromNote(IOrderModel? orderModel)
    {
        if (orderModel is null) return;
        ShouldCall = false;
        ModelItem = orderModel;
        GridDialogType = GridDialogType.Delete;
        var dialogResult = await GridDialog.ShowAsync();

        if (dialogResult.Successful) await OrderDeleted.InvokeAsync(orderModel);

        GridDialogType = GridDialogType.None;
        ModelItem = null;
        ShouldCall = true;
    }

    /// <summary>
    /// Mirrors DeleteItemFromNote, but confirms a restore and raises OrderRestored.
    /// </summary>
    private async Task RestoreItemToNote(IOrderModel? orderModel)
    {
        if (orderModel is null) return;
        ShouldCall = false;
        ModelItem = orderModel;
        GridDialogType = GridDialogType.Restore;
        var dialogResult = await GridDialog.ShowAsync();

        if (dialogResult.Successful) await OrderRestored.InvokeAsync(orderModel);

        GridDialogType = GridDialogType.None;
        ModelItem = null;
        ShouldCall = true;
    }

    private async Task OnCustomerChanged(CustomerView customer)
    {
        await ModalCustomers.HideAsync();
        Note.CustomerId = customer.Id;
        // The full customer record is loaded by id, and its localized name is copied into
        // CustomerName.
        Note.Customer = await DataService.Get<Customer>(customer.Id);
        Note.CustomerName = Note.Selector("Customer.Name", Loc);
    }

    private async Task OnEmployeeChanged(EmployeeView employee)
    {
        await ModalEmployees.HideAsync();
        Note.EmployeeId = employee.Id;
        Note.Employee = await DataService.Get<Employee>(employee.Id);
        Note.EmployeeName = Note.Selector("Employee.Name", Loc);
        // The chosen employee is also stored in local storage under "note_employee".
        LocalStorage.Set("note_employee", Note.Employee);
    }

    /// <summary>
    /// Builds an unsaved fitting with Id and NoteId 0, priced without glass, quantity 1 and total
    /// equal to price. If the lookup returns null, price and total are 0 and GlassFittingId is -1.
    /// </summary>
    private async Task OnGlassFittingChanged(GlassFittingView glassFitting)
    {
        await ModalGlassFittings.HideAsync();
        var service = await DataService.Get<GlassFitting>(glassFitting.Id);
        _orderGlassFitting = new OrderGlassFitting
        {
            Id = 0,
            PriceType = GlassFittingPriceType.PriceWithoutGlass.ToInt<GlassFittingPriceType>(),
            Price = service?.PriceWithoutGlass ?? 0,
            Quantity = 1,
            Total = service?.PriceWithoutGlass ?? 0,
            Status = OrderStatus.Added.ToInt<OrderStatus>(),
            GlassFittingId = service?.Id ?? -1,
            GlassFitting = service,
            NoteId = 0,
            ItemStatus = ItemStatus.Added.ToInt<ItemStatus>(),
            IsActive = true,
            Guid = Guid.NewGuid(),
            IsEditable = true
        };
        await OpenModal(ModalComponentType.GlassFittingQuickView);
    }

    /// <summary>
    /// Builds an unsaved sheet in the same way as a new fitting, but its Status starts as Supplied
    /// instead of Added.
    /// </summary>
    private async Task OnGlassSheetChanged(GlassSheetView glassSheet)
    {
        await ModalGlassSheets.HideAsync();
        var item = await DataService.Get<GlassSheet>(glassSheet.Id);
        _orderGlassSheet = new OrderGlassSheet
        {
            Id = 0,
            Price = item?.Price ?? 0,
            Quantity = 1,
            Total = item?.Price ?? 0,
            Status = OrderStatus.Supplied.ToInt<OrderStatus>(),
            GlassSheetId = item?.Id ?? -1,
            GlassSheet = item,
            NoteId = 0,
            ItemStatus = ItemStatus.Added.ToInt<ItemStatus>(),
            IsActive = true,
            Guid = Guid.NewGuid(),
            IsEditable = true,
            Specs = item.Selector(nameof(GlassSheet.Specs), Loc),
            Dimensions = item.Selector(nameof(GlassSheet.Dimensions), Loc)
        };
        await OpenModal(ModalComponentType.GlassSheetQuickView);
    }

    /// <summary>
    /// Changing priority clears any priority payment and recomputes the date fields.
    /// </summary>
    private async Task OnPriorityChanged(int? value)
    {
        Note.Priority = value;
        Note.PriorityPayment = 0;
        await GetDate();
    }

    /// <summary>
    /// A null adjustment is stored as 0, and the totals are recomputed at once.
    /// </summary>
    private void OnAdjustmentsChanged(float? value)
    {
        Note.Adjustments = value ?? 0;
        CalculatePrice();
    }

    private void OnAdvancedChanged(float? value)
    {
        Note.Advance = value ?? 0;
        CalculatePrice();
    }

    /// <summary>
    /// Values 0, 1 and 4 to 6 switch tabs, 2 and 3 open the fitting and sheet pickers, and any
    /// other value throws. In that case the offcanvas stays open.
    /// </summary>
    private async Task OnSaleOptionChanged(int value)
    {
        switch (value)
        {
            case 0:
                await TabChanged.InvokeAsync(TabType.CutToSize);
                break;
            case 1:
                await TabChanged.InvokeAsync(TabType.Tempered);
                break;
            case 2:
                await OpenModal(ModalComponentType.GlassFittings);
                break;
            case 3:
                await OpenModal(ModalComponentType.GlassSheets);
                break;
            case 4:
                await TabChanged.InvokeAsync(TabType.Systems);
                break;
            case 5:
                await TabChanged.InvokeAsync(TabType.Customer);
                break;
            case 6:
                await TabChanged.InvokeAsync(TabType.Employee);
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(value), value, null);
        }

        await _offcanvas.HideAsync();
    }

    private async Task OpenExtrasModal()
    {
        // Refreshes the date fields without forcing a new date fetch.
        await GetDate();
        await OpenModal(ModalComponentType.ExtrasVat);
    }

    private async Task SavePriority()
    {
        await ModalExtras.HideAsync();
        // Refreshing the grid runs NoteDataProvider, which recalculates totals after the priority
        // change.
        await RefreshGrid();
    }

    #endregion
}
