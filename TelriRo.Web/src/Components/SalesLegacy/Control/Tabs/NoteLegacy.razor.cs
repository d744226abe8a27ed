/*
 * Shows a sale note's orders in a grid and handles editing, pricing, saving and printing for it.
 * Each time parameters are set, the orders from four lists on the working note are merged into
 * `_data`, and every grid fetch then recalculates subtotal, total and balance. Selecting a row or
 * picking a catalogue item clones or builds an order and opens a quick-view modal; saving raises
 * `OrderAdded`, then refreshes the grid. Printing goes through a dialog, and order printing either
 * starts system-model generation for measure orders or prints a PDF and, in Full mode, clears the
 * note.
 */
using Havit.Blazor.Components.Web;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Support.Components.Base;

namespace TelriRo.Web.Components.SalesLegacy.Control.Tabs;

public partial class SaleNoteLegacy : GridComponent<IOrderModel, IOrderModel>
{

  /// <summary>
  /// When non-null, this takes precedence over `Note` for loading orders, the priority check and
  /// printing; order printing resets it to null.
  /// </summary>
  private Note _note;
  /// <summary>
  /// Snapshot of `Note`, cloned again on every parameter set.
  /// </summary>
  private Note _notes;
  private HxOffcanvas _offcanvas;
  private HxModal _modalSystemGenerator;
  private List<OrderMeasure> _measureOrders;
  /// <summary>
  /// Position within `_measureOrders`, reset to 0 before system-model generation begins.
  /// </summary>
  private int _measureOrderIndex;
  private bool _hasCutToSizeOrders;
  private bool _hasGlassSheetOrders;
  private bool _hasMeasureOrders;
  private bool _printEnabled;
  /// <summary>
  /// True when the quick view was opened by selecting an existing grid row; it is passed along with
  /// `OrderAdded` and cleared after each save.
  /// </summary>
  private bool _openFromGrid;
  private bool _isZpl;
  /// <summary>
  /// True when the print dialog comes from `SaveOption`, false when it comes from `PrintPdf`.
  /// </summary>
  public bool BtnType;
  public bool NoteSaved;
  private OrderGlassFitting _orderGlassFitting;
  private OrderGlassSheet _orderGlassSheet;

  /// <summary>
  /// Only Full mode refreshes `Note.Date` from the data service. Normal priority sets the due date
  /// to five business days later, at the note's hour. Any other priority rebuilds `PriorityDate`
  /// from its own date and `PriorityHour`; for example, 2024-03-08 with "14:30" gives 2024-03-08
  /// 14:30:00, and missing parts fall back to 2023-01-01 00:00.
  /// </summary>
  private async Task GetDate(bool refresh = false)
  {
    if (Settings.DisplayMode == ComponentDisplayMode.Full)
    {
      Note.Date = await DataService.GetDate(refresh);
      // Subtracts the seconds component, so 10:15:42 becomes 10:15:00; sub-second ticks remain.
      Note.Date = Note.Date?.AddSeconds(-Note.Date.Value.Second);
    }

    if ((_note ?? Note).Priority.To<SaleDeliveryType>() == SaleDeliveryType.Normal)
    {
      Note.PriorityDate = Note.Date?.AddBusinessDays(5);
      Note.PriorityHour = $"{Note.Date:HH}:{Note.Date:mm}";
    }
    else
    {
      var year = Note.PriorityDate?.Year ?? 2023;
      var month = Note.PriorityDate?.Month ?? 1;
      var day = Note.PriorityDate?.Day ?? 1;
      // `TimeSpan.Parse` throws `FormatException` if the stored hour text is malformed.
      var timeSpan = TimeSpan.Parse(Note.PriorityHour ?? "00:00");
      Note.PriorityDate = new DateTime(year, month, day, timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
    }
  }

  /// <summary>
  /// Only editable fittings are reported, together with the selected row; non-editable ones just
  /// close the modal and refresh.
  /// </summary>
  private async Task SaveGlassFitting()
  {
    if (_orderGlassFitting is null) return;
    if (_orderGlassFitting.IsEditable)
    {
      await OrderAdded.InvokeAsync((_orderGlassFitting, ModelItem, _openFromGrid));
    }
    _openFromGrid = false;
    await ModalGlassFittingQuickView.HideAsync();
    await RefreshGrid();
  }

  private async Task SaveGlassSheet()
  {
    // Unlike fittings, glass sheets are always reported, and with a null model item.
    if (_orderGlassSheet is null) return;
    await OrderAdded.InvokeAsync((_orderGlassSheet, null, _openFromGrid));
    _openFromGrid = false;
    await ModalGlassSheetQuickView.HideAsync();
    await RefreshGrid();
  }

  [Parameter] public EventCallback<TabType> TabChanged { get; set; }

  [Parameter] public EventCallback<IOrderModel> OrderSelected { get; set; }

  [Parameter] public EventCallback<(IOrderModel Item, IOrderModel ModelItem, bool OpenFromGrid)> OrderAdded { get; set; }

  [Parameter] public EventCallback<IOrderModel> OrderDeleted { get; set; }

  [Parameter] public EventCallback<IOrderModel> OrderRestored { get; set; }


  [Parameter] public EventCallback<int> NoteUpdated { get; set; }

  /// <summary>
  /// Rebuilds the rows first, because the print flag and the fitting flag are both computed from
  /// them. In View mode, a single order whose status is Added disables printing.
  /// </summary>
  protected override async Task OnParametersSetAsync()
  {
    LoadOrders();
    _printEnabled = Settings.DisplayMode == ComponentDisplayMode.Full || _data.All(i => i.ItemStatus.To<ItemStatus>() is ItemStatus.None or ItemStatus.Deleted);
    Note.HasGlassFittings = _data.Any(i => i.GetType() == typeof(OrderGlassFitting));
    _notes = Note.CloneItem();
    await RefreshGrid();
  }

  /// <summary>
  /// Clears first so that repeated parameter sets don't duplicate rows. The order is cut-to-size,
  /// fittings, sheets, then measure.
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
  /// The dialog decides whether the note is saved as a quotation or as a note. A cancelled dialog
  /// skips the save, and any other option saves with `Quotation` unchanged.
  /// </summary>
  private async Task SaveOption()
  {
    BtnType = true;
    if (DisplayMode == ComponentDisplayMode.View) NoteSaved = Note.Quotation;
    var result = await PrintDialog.ShowAsync();
    if (!result.Successful) return;
    switch (result.Value)
    {
      case PrintOption.Quotation:
        Note.Quotation = true;
        break;
      case PrintOption.Note:
        Note.Quotation = false;
        break;
    }

    await Save();
    await Task.Delay(1);
  }

  /// <summary>
  /// Totals are recomputed on every fetch, before paging and sorting are applied in memory to
  /// `_data`.
  /// </summary>
  private async Task<GridDataProviderResult<IOrderModel>> NoteDataProvider(GridDataProviderRequest<IOrderModel> request)
  {
    CalculatePrice();
    return await Task.FromResult(request.ApplyTo(_data));
  }

  /// <summary>
  /// Full mode counts deleted orders, while other modes leave them out. Nulls count as zero, and
  /// the priority payment only applies to High priority. Example: subtotal 100, adjustments −10,
  /// High priority with payment 20 and freight 5 gives a total of 115; an advance of 50 leaves a
  /// balance of 65.
  /// </summary>
  private void CalculatePrice()
  {
    Note.Subtotal = 0;
    _data.Where(i => Settings.DisplayMode == ComponentDisplayMode.Full || i.ItemStatus.To<ItemStatus>() != ItemStatus.Deleted).ToList().ForEach(i => { Note.Subtotal += i.Total; });
    Note.Total = (Note.Subtotal ?? 0) + (Note.Adjustments ?? 0) + (Note.Priority.To<SaleDeliveryType>() == SaleDeliveryType.High ? Note.PriorityPayment ?? 0 : 0) + (Note.Freight ?? 0);
    Note.Balance = Note.Total - Note.Advance;
  }

  /// <summary>
  /// Fittings and sheets are cloned so that edits in the modal don't touch the grid row until
  /// saved. Sheet specs and dimensions are re-localized through `Loc`. Other order types open the
  /// generic quick view uncloned, and `ShouldCall` is off while a modal opens.
  /// </summary>
  private async Task OnSelectedItemChanged(IOrderModel orderModel)
  {
    ModelItem = orderModel;
    if (ModelItem is null) return;

    ShouldCall = false;
    switch (orderModel)
    {
      case OrderGlassFitting orderGlassFitting:
        _orderGlassFitting = orderGlassFitting.CloneItem();
        _openFromGrid = true;
        await OpenModal(ModalComponentType.GlassFittingQuickView);
        break;
      case OrderGlassSheet orderGlassSheet:
        _orderGlassSheet = orderGlassSheet.CloneItem();
        _openFromGrid = true;
        _orderGlassSheet.Specs = _orderGlassSheet.Selector(nameof(GlassSheet.Specs), Loc);
        _orderGlassSheet.Dimensions = _orderGlassSheet.Selector(nameof(GlassSheet.Dimensions), Loc);
        await OpenModal(ModalComponentType.GlassSheetQuickView);
        break;
      default:
        await ModalQuickView.ShowAsync();
        break;
    }

    ShouldCall = true;
  }

  /// <summary>
  /// Hides the picker, loads the full customer record, then derives the display name via the
  /// "Customer.Name" selector path.
  /// </summary>
  private async Task OnCustomerChanged(CustomerView customer)
  {
    await ModalCustomers.HideAsync();

    Note.CustomerId = customer.Id;
    Note.Customer = await DataService!.Get<Customer>(customer.Id);
    Note.CustomerName = Note.Selector(nameof(Customer) + "." + nameof(Customer.Name));
  }

  private async Task OnEmployeeChanged(EmployeeView employee)
  {
    await ModalEmployees.HideAsync();
    Note.EmployeeId = employee.Id;
    Note.Employee = await DataService!.Get<Employee>(employee.Id);
    Note.EmployeeName = Note.Selector(nameof(Employee) + "." + nameof(Employee.Name));
    // Persists the chosen employee in local storage under "note_employee".
    LocalStorage.Set("note_employee", Note.Employee);
  }


  private async Task OnGlassFittingChanged(GlassFittingView glassFitting)
  {
    await ModalGlassFittings.HideAsync();
    var item = await DataService!.Get<GlassFitting>(glassFitting.Id);
    // New unsaved fitting: Id 0 with status Added, priced without glass, quantity 1 so total
    // equals price. A missing catalogue item gives price 0 and id −1.
    _orderGlassFitting = new OrderGlassFitting
    {
      Id = 0,
      PriceType = GlassFittingPriceType.PriceWithoutGlass.ToInt(),
      Price = item?.PriceWithoutGlass ?? 0,
      Quantity = 1,
      Total = item?.PriceWithoutGlass ?? 0,
      Status = -1,
      GlassFittingId = item?.Id ?? -1,
      GlassFitting = item,
      NoteId = 0,
      ItemStatus = ItemStatus.Added.ToInt(),
      IsActive = true,
      Guid = Guid.NewGuid(),
      IsEditable = true,
    };
    await OpenModal(ModalComponentType.GlassFittingQuickView);
  }

  private async Task OnGlassSheetChanged(GlassSheetView glassSheet)
  {
    await ModalGlassSheets.HideAsync();
    var item = await DataService!.Get<GlassSheet>(glassSheet.Id);
    // New unsaved sheet, created with status Supplied and total equal to the unit price.
    _orderGlassSheet = new OrderGlassSheet
    {
      Id = 0,
      Price = item?.Price ?? 0,
      Quantity = 1,
      Total = item?.Price ?? 0,
      Status = OrderStatus.Supplied.ToInt(),
      GlassSheetId = item?.Id ?? -1,
      GlassSheet = item,
      NoteId = 0,
      ItemStatus = ItemStatus.Added.ToInt(),
      IsActive = true,
      Guid = Guid.NewGuid(),
      IsEditable = true,
      Specs = item.Selector(nameof(GlassSheet.Specs)),
      Dimensions = item.Selector(nameof(GlassSheet.Dimensions)),
    };
    await OpenModal(ModalComponentType.GlassSheetQuickView);
  }


  /// <summary>
  /// The priority payment is zeroed so that a stale surcharge can't carry over. Dates are
  /// recomputed without forcing a refresh of the server date.
  /// </summary>
  private async Task OnPriorityChanged(int? value)
  {
    Note.Priority = value;
    Note.PriorityPayment = 0;
    await GetDate(false);
  }

  private void OnAdjustmentsChanged(float? value)
  {
    // Null input becomes 0, and totals are recomputed immediately.
    Note.Adjustments = value ?? 0;
    CalculatePrice();
  }

  private void OnAdvancedChanged(float? value)
  {
    Note.Advance = value ?? 0;
    CalculatePrice();
  }

  /// <summary>
  /// Maps the chosen sale option to either a tab switch or a catalogue modal. An unknown value
  /// throws before the offcanvas is hidden.
  /// </summary>
  private async Task OnSaleOptionChanged(int value)
  {
    switch (value)
    {
      case (int)SaleFunctionalities.CutToSize:
        await TabChanged.InvokeAsync(TabType.Others);
        break;
      case (int)SaleFunctionalities.Tempered:
        await TabChanged.InvokeAsync(TabType.NoteInformationLegacy);
        break;
      case (int)SaleFunctionalities.AccessoriesSale:
        await OpenModal(ModalComponentType.GlassFittings);
        break;
      case (int)SaleFunctionalities.LaminateSale:
        await OpenModal(ModalComponentType.GlassSheets);
        break;
      case (int)SaleFunctionalities.Tax:
        await TabChanged.InvokeAsync(TabType.Taxes);
        break;
      case (int)SaleFunctionalities.Extras:
        await TabChanged.InvokeAsync(TabType.Extras);
        break;
      case (int)SaleFunctionalities.Systems:
        await TabChanged.InvokeAsync(TabType.Systems);
        break;
      default:
        throw new ArgumentOutOfRangeException(nameof(value), value, null);
    }

    await _offcanvas.HideAsync();
  }

  private async Task OpenExtrasModal()
  {
    await GetDate(false);
    await OpenModal(ModalComponentType.ExtrasVat);
  }

  private async Task SavePriority()
  {
    await ModalExtras.HideAsync();
    await RefreshGrid();
  }


  /// <summary>
  /// Returns early on a cancelled dialog, on None, or when the grid has no rows. Quotation and Note
  /// print the working note while the progress indicator is shown.
  /// </summary>
  private async Task PrintPdf()
  {
    BtnType = false;
    NoteSaved = Note.Quotation;
    var result = await PrintDialog.ShowAsync();
    if (!result.Successful || result.Value == PrintOption.None) return;

    if (_data.Count == 0) return;
    switch (result.Value)
    {
      case PrintOption.Quotation:
      case PrintOption.Note:
        ShowProgress(ProgressReason.Print);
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

  /// <summary>
  /// The flags count only active orders, but the measure list includes inactive ones too. Measure
  /// orders take precedence: generation starts at index 0 and no PDF is printed. With nothing
  /// printable, View mode shows a notice while Full mode still clears the note.
  /// </summary>
  private async Task PrintOrders()
  {
    _hasCutToSizeOrders = _data.Any(i => i.GetType() == typeof(OrderCutToSize) && i.IsActive);
    _hasGlassSheetOrders = _data.Any(i => i.GetType() == typeof(OrderGlassSheet) && i.IsActive);
    _hasMeasureOrders = _data.Any(i => i.GetType() == typeof(OrderMeasure) && i.IsActive);

    if (_hasMeasureOrders)
    {
      _measureOrders = _data.Where(i => i.GetType() == typeof(OrderMeasure)).Cast<OrderMeasure>().ToList();
      _measureOrderIndex = 0;
      await ListService!.GetSystemModels(true);
      await GenerateSystemModel();
      return;
    }

    if (_hasGlassSheetOrders || _hasCutToSizeOrders)
    {
      ShowProgress(ProgressReason.Print);
      await PdfService.Print(_note ?? Note, PrintOption.Order);
      if (Settings.DisplayMode == ComponentDisplayMode.Full)
      {
        _note = null;
        // Replaces `_data` with a new list instead of clearing the shared one.
        _data = new List<IOrderModel>();
        await NoteCleaned.InvokeAsync();
      }
      HideProgress();
    }
    else
    {
      if (Settings.DisplayMode == ComponentDisplayMode.View)
      {
        NotificationService.Show(NotificationMessage.NotPrintable, NotificationType.Info);
      }
      else
      {
        _note = null;
        _data = new List<IOrderModel>();
        await NoteCleaned.InvokeAsync();
      }
    }
  }
}
