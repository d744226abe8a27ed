/*
 * Serves as the base for grid pages that pair a list row type (TView) with an editable model type
 * (TModel), backed by DataService, ListService and browser local storage. OnInitializedAsync
 * restores the page size and grid state saved for this component and role. ViewDataProvider and
 * ModelDataProvider then feed the two kinds of grid. The edit, restore and delete actions load a
 * model by the row's Id and keep a clone in _sourceItem, so Save and RestoreItem send a Put only
 * when HasChanges finds a difference. Each action clears ShouldCall while it runs and sets it
 * again before re-rendering. Search changes and page-size changes go through ToFirstPage, and
 * PrintPdf reuses the last data request.
 */
using Blazored.LocalStorage;
using Google.Cloud.Firestore;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using ObjectsComparer;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Support;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Shared.Support;
using TelriRo.Web.Models;
using TelriRo.Web.Services.Pdf;
using TelriRo.Web.Shared.GridTemplates;
using ModalType = TelriRo.Core.Support.Enums.ModalType;

namespace TelriRo.Web.Support.Components.Base;

public abstract class GridComponent<TView, TModel> : BaseComponent<TView, TModel>
{
    protected GridHeader? GridHeader;
    /// <summary>
    /// Snapshot of the model taken before editing, which HasChanges compares against ModelItem.
    /// While it is null, HasChanges returns false and no Put is sent.
    /// </summary>
    private TModel? _sourceItem;
    /// <summary>
    /// Filled by GetPayrollEmployees when a payroll is added, so the form lists only employees who
    /// have no payroll yet in the selected period.
    /// </summary>
    protected IEnumerable<Employee>? PayrollEmployees;
    [Parameter] public EventCallback<TView> ItemSelected { get; set; }
    /// <summary>
    /// Its meaning depends on the component: a Note for GlassFittingOrdersDetails, an int filter
    /// for MaquilaPrices, an int system subtype for DisaggregatedMeasureValues, and a PayrollPeriod
    /// for payroll forms.
    /// </summary>
    [Parameter] public object? ExternalItemSelected { get; set; }
    protected HxGrid<TView>? Grid;
    protected HxGrid<TModel>? GridModel;
    protected HxModal? Modal;
    protected HxModal? ModalPreview;
    protected HxModal? ModalGlassFittings;
    protected HxModal? ModalCustomers;
    protected HxModal? ModalEmployees;
    protected HxModal? ModalGlassSheets;
    protected HxModal? ModalExtras;
    protected HxModal? ModalQuickView;
    protected HxModal? ModalGlassFittingQuickView;
    protected HxModal? ModalGlassSheetQuickView;
    /// <summary>
    /// Kept in local storage on every change, so the page and sorting come back on the next visit
    /// for the same component and role.
    /// </summary>
    protected GridUserState GridState { get; private set; } = new();
    protected int ItemsPerPage = Constants.ItemsPerPage[0];
    /// <summary>
    /// Saved filters are loaded only on the first data request, so a search set later through
    /// OnQueryChanged is not replaced by the stored one on reloads.
    /// </summary>
    private bool _firstRequest = true;
    /// <summary>
    /// The last page of rows and the request that produced it, both kept for PrintPdf.
    /// </summary>
    private PagedResult<TView>? _pagedResult;
    private GridDataProviderRequest<TView>? _gridDataProviderRequest;
    /// <summary>
    /// The search handed to DataService.Get: the field name plus the filter string built from the
    /// filters.
    /// </summary>
    protected (string fieldName, string filterString) Query = (string.Empty, string.Empty);
    protected InputFileChangeEventArgs? FileChangeEventArgs;
    protected bool UploadingFile;
    /// <summary>
    /// Set only by ShowReportTotal for the report components, so other grids leave it at zero.
    /// </summary>
    protected float TotalReport = default;
    protected TView? Item;

    protected override async Task OnInitializedAsync()
    {
        var authState = await AuthenticationState;
        // The storage keys below combine Settings.Component with Settings.UserRole, so each role
        // keeps its own page size and grid state.
        Initialize(authState.User.GetUserRole());
        if (Settings.Component == Component.Users)
        {
            // Adds autocomplete=off to the user edit form's attributes, so the browser does not
            // fill the fields from saved entries.
            EditFormAttributes.Add("autocomplete", "off");
        }

        // Falls back to the first entry of Constants.ItemsPerPage when nothing is stored yet.
        ItemsPerPage = LocalStorage.Get(Settings.Component.ItemsPerPage(Settings.UserRole), Constants.ItemsPerPage[0]);
        GridState = LocalStorage.Get(Settings.Component.GridState(Settings.UserRole), new GridUserState());
    }

    protected async Task<GridDataProviderResult<TView>> ViewDataProvider(GridDataProviderRequest<TView> request)
    {
        if (_firstRequest)
        {
            // The field name is cleared, and the filter string is rebuilt from the FilterModel
            // stored for this component and role, using the current display mode.
            _firstRequest = false;
            //Remove previous Parameters.
            Query = (string.Empty,
                LocalStorage.Get<FilterModel>(Settings.Component.GridFilters(Settings.UserRole),
                    new FilterModel()).FilterString(Settings.Component, Settings.DisplayMode));
        }

        // The employee picker opened as a modal limits employees by role code according to the
        // signed-in role. For example, a Sales user whose filter string is empty gets "Role:1_2",
        // and an Unknown role gets all five codes "Role:0_1_2_3_4".
        if (Settings is { Component: Component.Employees, DisplayMode: ComponentDisplayMode.Modal })
        {
            var role = string.Empty;
            switch (Settings.UserRole)
            {
                case UserRole.Unknown:
                    role = $"{Query.filterString}Role:0_1_2_3_4";
                    break;
                case UserRole.Administration:
                    role = $"{Query.filterString}Role:1";
                    break;
                case UserRole.Sales:
                case UserRole.Accounting:
                case UserRole.Warehouse:
                    role = $"{Query.filterString}Role:1_2";
                    break;
                case UserRole.Production:
                    role = $"{Query.filterString}Role:3";
                    break;
                default:
                    // Any user role other than those handled here makes the employee picker fail
                    // on its first data request.
                    throw new ArgumentOutOfRangeException();
            }


            Query = (Query.fieldName, role);
        }

        // Stored before the fetch, so PrintPdf can repeat exactly this request with a larger page
        // size.
        _gridDataProviderRequest = request;
        _pagedResult =
            await DataService.Get<TView>(request, ItemsPerPage, Query);
        
        switch (Settings.Component)
        {
            // Customer and glass-fitting reports send their filter string with an empty field
            // name, so their totals follow the filters but not the search field.
            case Component.CustomerReport:
                await ShowReportTotal<CustomerReportView>((string.Empty, Query.filterString));
                break;

            case Component.GlassFittingReport:
            case Component.GlassFittingReportLegacy:
                await ShowReportTotal<GlassFittingReportView>((string.Empty, Query.filterString));
                break;

            // The ledger's total keeps its search as well, so it covers the rows the ledger lists.
            case Component.IncomeStatementAll:
                await ShowReportTotal<StatementAllView>(Query);
                break;

            default:
                break;
        }

        // TotalCount is the server's full match count, not the page length, which lets the grid
        // size its pager.
        return new GridDataProviderResult<TView>
        {
            Data = _pagedResult.Items,
            TotalCount = _pagedResult.TotalItems
        };
    }

    /// <summary>
    /// Shows the one-row total that the report view's /total gives for the query. A missing total
    /// response, an empty item list or a null total all show as zero.
    /// </summary>
    private async Task ShowReportTotal<TReportView>((string, string) query)
    {
        // Asks the report view's endpoint with the "/total" suffix for the first page, ordered by
        // Id descending. Only the first returned item is read.
        var totals = await DataService.Get<TotalView, TReportView>(
            orderBy: "Id;DESC",
            pageSize: 10,
            page: 1,
            query: query,
            extraQuery: "/total");
        TotalReport = totals?.Items?.FirstOrDefault()?.Total ?? default;
        // Re-renders so the new total appears together with the grid's new page.
        StateHasChanged();
    }

    protected async Task<GridDataProviderResult<TModel>> ModelDataProvider(GridDataProviderRequest<TModel> request)
    {
        List<TModel> items;
        if (Settings.Component == Component.GlassFittingOrdersDetails &&
            typeof(TView) == typeof(Note))
        {
            // The selected note carries its glass-fitting orders, so this grid reads from the note
            // and does not call DataService.
            var note = (Note?)ExternalItemSelected;
            var glassFittings = note?.GlassFittingOrders;
            // A GlassFittingOrdersDetails grid over Note rows cannot show anything without a selected note that
            // carries orders, so a missing note or list is an error rather than an empty grid.
            if (glassFittings == null) throw new InvalidOperationException();
            // RemoveAll edits the note's own list in place, so the inactive orders are also gone
            // from ExternalItemSelected.
            glassFittings.RemoveAll(i => !i.IsActive);
            items = glassFittings.Cast<TModel>().ToList();
        } else if (Settings.Component == Component.MaquilaPrices && typeof(TModel) == typeof(MaquilaProcess))
        {
            items = await DataService.Get<List<TModel>>() ?? new List<TModel>();
            // The selected value picks the rows. 0 keeps processes with neither PriceTwo nor
            // PriceThree, 1 and 2 keep Thickness 0, and 3 keeps Thickness 1. Any other value,
            // including null, keeps every process.
            switch (ExternalItemSelected)
            {
                case 0: items = items.Cast<MaquilaProcess>().Where(i => i.PriceTwo == null && i.PriceThree == null).Cast<TModel>().ToList();
                    break;

                case 1: items = items.Cast<MaquilaProcess>().Where(i => i.Thickness == 0).Cast<TModel>().ToList();
                    break;

                case 2: items = items.Cast<MaquilaProcess>().Where(i => i.Thickness == 0).Cast<TModel>().ToList();
                    break;

                case 3: items = items.Cast<MaquilaProcess>().Where(i => i.Thickness == 1).Cast<TModel>().ToList();
                    break;
            }
        } else if (Settings.Component == Component.ExtraPrices && typeof(TModel) == typeof(ExtraPrice))
        {
            items = await DataService.Get<List<TModel>>() ?? new List<TModel>();
            // Keeps only the two production-cost rows whose Id equals ExtraPriceType.ProdCostPerm
            // or ExtraPriceType.ProdCostIva.
            items = items.Cast<ExtraPrice>().Where(i=> i.Id == (int)ExtraPriceType.ProdCostPerm || i.Id == (int)ExtraPriceType.ProdCostIva).Cast<TModel>().ToList();
        } else if (Settings.Component == Component.DisaggregatedMeasureValues && typeof(TModel) == typeof(Disaggregated))
        {
            items = await DataService.Get<List<TModel>>() ?? new List<TModel>();
            // A chosen system subtype keeps the rows whose SystemId lists the Uid of one of that
            // subtype's system models; no choice keeps every row.
            if (ExternalItemSelected is int subType)
            {
                // The system models are reloaded before filtering, so the Uid set reflects the
                // current list.
                await ListService.GetSystemModels(true, false);
                var uids = (ListService.SystemModels ?? Enumerable.Empty<SystemModel>())
                    .Where(i => (int)i.SubType == subType).Select(i => i.Uid.ToString()).ToHashSet();
                // SystemId is a comma list, and each entry is trimmed before lookup. For example,
                // "12, 15" is checked as "12" and "15", and the row is kept if either is in the
                // set. A null SystemId is treated as empty.
                items = items.Cast<Disaggregated>()
                    .Where(i => (i.SystemId ?? string.Empty).Split(',').Any(id => uids.Contains(id.Trim())))
                    .Cast<TModel>().ToList();
            }
        } else
        {
            items = await DataService.Get<List<TModel>>() ?? new List<TModel>();
        }

        // The whole list is fetched every time, and ApplyTo does the sorting and paging in memory.
        return await Task.FromResult(request.ApplyTo(items));
    }

    protected void OnItemsPerPageChanged(int value)
    {
        ItemsPerPage = value;
        // Saved under the same component-and-role key that OnInitializedAsync reads back.
        LocalStorage.Set(Settings.Component.ItemsPerPage(Settings.UserRole), value);
        ToFirstPage();
    }

    /// <summary>
    /// A new page size, search or filter restarts at the first page, since the old index may be
    /// past the new last page; the grid reloads when it is handed the new state.
    /// </summary>
    private void ToFirstPage() => OnGridStateChanged(new GridUserState { Sorting = GridState.Sorting });

    /// <summary>
    /// Assigning a new state lets the grid reload at the given page. Storing it makes the state
    /// outlast the session.
    /// </summary>
    protected void OnGridStateChanged(GridUserState value)
    {
        GridState = value;
        LocalStorage.Set(Settings.Component.GridState(Settings.UserRole), value);
    }

    protected async Task PrintItem(TView item)
    {
        await Task.Delay(1);
    }

    protected async Task RestoreItem(TView item)
    {
        // ShouldCall stays false from here until the dialog and save finish, and is set back to
        // true before the final StateHasChanged.
        ShouldCall = false;
        GridDialogType = GridDialogType.Restore;
        var success = false;
        ViewItem = item;
        var result = await GridDialog.ShowAsync();
        if (result.Successful)
        {
            // The model is reloaded by Id and not built from the row, because the Put sends the
            // full model.
            ModelItem = await DataService.Get<TModel>(item.Id());
            // The clone is taken before IsActive is set. For an inactive item, HasChanges then
            // sees the flag change and the Put is sent. An item that is already active produces no
            // Put and no notification.
            _sourceItem = ModelItem.CloneItem();
            switch (ModelItem)
            {
                case null:
                    return;
                // A model that implements IDatabaseModel takes the first branch even if it also
                // implements IOrderModel.
                case IDatabaseModel databaseModel:
                    databaseModel.IsActive = true;
                    break;
                case IOrderModel orderModel:
                    orderModel.IsActive = true;
                    break;
            }

            //Verify if item was edited.
            if (HasChanges(_sourceItem, ModelItem)) success = await DataService.Put(ModelItem, name: Settings.Component.Singular(Loc));

            if (success)
            {
                NotificationService.Show(NotificationMessage.Saved, NotificationType.Success, null,
                    Settings.Component.Preposition(Loc), Settings.Component.Singular(Loc));
                await RefreshGrid();
            }
        }

        GridDialogType = GridDialogType.None;
        ShouldCall = true;
        StateHasChanged();
    }

    protected async Task UpdateItem(TView item)
    {
        ShouldCall = false;
        // A fresh copy is loaded, so the form edits current server data and not the possibly stale
        // grid row.
        ModelItem = await DataService.Get<TModel>(item.Id());
        if (ModelItem == null) return;
        ModelItem = ModelItem.InactiveForeignKey();
        // The snapshot is taken after InactiveForeignKey, so Save compares against the model as
        // adjusted and not as loaded.
        _sourceItem = ModelItem.CloneItem();
        await OpenModal(ModalType.Update);
        ShouldCall = true;
        StateHasChanged();
    }

    protected async Task SavePriceItem(TView item)
    {
        ShouldCall = false;
        // Saves whatever ModelItem currently holds, without comparing it to the snapshot. The Put
        // is always sent when a model is present.
        if(ModelItem == null) return;
        ModelItem = ModelItem.InactiveForeignKey();
        // The snapshot is replaced with the state about to be saved, so a later Save sees only
        // edits made after this one.
        _sourceItem = ModelItem.CloneItem();
        if (await DataService.Put(ModelItem, name: Settings.Component.Singular(Loc)))
        {
            NotificationService.Show(NotificationMessage.Saved, NotificationType.Success, null,
                Settings.Component.Preposition(Loc), Settings.Component.Singular(Loc));
            await RefreshGrid();
        }
        ShouldCall = true;
        StateHasChanged();
    }

    protected async Task DeleteItem(TView item)
    {
        ShouldCall = false;
        GridDialogType = GridDialogType.Delete;
        ViewItem = item;
        // The delete runs only after the confirmation dialog returns success. ViewItem is set
        // before the dialog opens.
        var result = await GridDialog.ShowAsync();
        if (result.Successful)
        {
            var success = await DataService.Delete<TModel>(item.Id(), Settings.Component.Singular(Loc));
            if (success)
            {
                NotificationService.Show(NotificationMessage.Deleted, NotificationType.Success, null,
                    Settings.Component.Preposition(Loc), Settings.Component.Singular(Loc));
                // The deleted model is dropped, so no form keeps editing it.
                ModelItem = default;
                await RefreshGrid();
            }
        }

        GridDialogType = GridDialogType.None;
        ShouldCall = true;
        StateHasChanged();
    }

    private async Task GetPayrollEmployees()
    {
        await ListService.GetEmployees(true);
        if(ExternalItemSelected == null) PayrollEmployees = ListService.Employees;
        var period = (PayrollPeriod) Convert.ChangeType(ExternalItemSelected, typeof(PayrollPeriod));
        await ListService.GetPayrolls(true, true);
        // A lazy query over ListService.Payrolls for the selected period. Like the employee query
        // below, it is evaluated only when PayrollEmployees is enumerated.
        var payrolls = ListService.Payrolls.Where(i => i.PayrollPeriodId == period.Id);
        // Keeps the employees that have no payroll in the period. For example, with employees A, B
        // and C and a payroll for A only, the result is B and C.
        PayrollEmployees = ListService.Employees
            .Select(employee => new
            {
                employee,
                found = payrolls.FirstOrDefault(i => i.EmployeeId == employee.Id)
            })
            .Where(b => b.found == null)
            .Select(b => b.employee);
    }

    protected Task OnQueryChanged((string fieldName, string filterString) value)
        {
        // A new search must restart paging, or the grid could ask for a page past the new last
        // page.
        Query = value;
        ToFirstPage();
        // Nothing here awaits, so the completed task is returned directly.
        return Task.CompletedTask;
    }

    protected async Task PrintPdf()
    {
        // Does nothing unless the dialog succeeds with an option other than None.
        var result = await PrintDialog.ShowAsync();
        if (result.Successful && result.Value != PrintOption.None)
        {
            ShowProgress(ProgressReason.DesignAndPrintPdf);
            var pdfService = PdfService;
            var entities = result.Value switch
            {
                PrintOption.Grid => (await DataService.Get<TView>(_gridDataProviderRequest ?? throw new InvalidOperationException(), _pagedResult?.TotalItems > 0 ? _pagedResult.TotalItems : ItemsPerPage, Query))
                    .Items,
                PrintOption.Page => _pagedResult?.Items,
                _ => throw new ArgumentOutOfRangeException(nameof(result.Value), result.Value, null)
            };
            // A missing item list prints as an empty list. Each row is passed as IViewModel to the
            // PDF service.
            await pdfService.Print((entities ?? new List<TView>()).Cast<IViewModel>());
            HideProgress();
        }
    }

    protected async Task SelectedDataItemChanged(TModel item)
    {
        // Rows other than OrderGlassFitting are ignored, so selecting them in the model grid does
        // nothing.
        if(item == null) return;
        if (item is OrderGlassFitting)
        {
            ModelItem = item;
            await ModalPreview!.ShowAsync();
        }
    }

    /// <summary>
    /// Handles a selected row according to its runtime type. Row types without a case are ignored.
    /// </summary>
    protected async Task SelectedDataItemChanged(TView item)
    {
        if(item == null) return;
        switch (item)
        {
            case GlassFittingView quickViewItem:
                // In modal mode the row is a pick for the parent component, passed through
                // ItemSelected. Otherwise a preview opens.
                if (Settings.DisplayMode == ComponentDisplayMode.Modal)
                {
                    await ItemSelected.InvokeAsync(item);
                    return;
                }
                else
                {
                    ViewItem = item;
                    await ModalPreview!.ShowAsync();
                }
                break;
            
            case PayrollPeriod period:
                // Inactive payroll periods cannot be selected, and their rows are not passed to
                // the parent.
                if (!period.IsActive) return;
                await ItemSelected.InvokeAsync(item);
                break;

            case NoteView note:
                // Opens the sales-control editor with the note's Id in the query string, instead
                // of handling the note here.
                NavigationManager.NavigateTo(
                    $"{NavigationPath.SalesControlEditing.ToUrl()}?id={note.Id}");
                break;

            case OrderGlassFittingView:
                await ItemSelected.InvokeAsync(item);
                break;

            case OrderGlassFitting:
                ViewItem = item;
                await ModalPreview!.ShowAsync();
                break;

            case StatementDateView:
                ViewItem = item;
                await ItemSelected.InvokeAsync(item);
                break;

            case StatementView:
                ViewItem = item;
                await ItemSelected.InvokeAsync(item);
                break;
        }
    }

    protected async Task OpenModal(ModalType modalType)
    {
        // Layout.InProgress stays on while defaults and option lists load, and is cleared just
        // before the modal is shown.
        Layout.InProgress = true;
        ModalType = modalType;
        // A form starts with no file chosen, so a file is uploaded only with the save of its form.
        FileChangeEventArgs = null;
        if (modalType == ModalType.Add)
        {
            // A new item starts from the defaults given by EntityService for TModel.
            ModelItem = await EntityService.GetDefaults<TModel>(default);
            if (typeof(TModel) == typeof(Payroll))
            {
                // The new payroll is tied to the selected period, and the employee list is
                // narrowed to those still without a payroll in it.
                var payroll = (Payroll) Convert.ChangeType(ModelItem, typeof(Payroll));
                var period = (PayrollPeriod)Convert.ChangeType(ExternalItemSelected, typeof(PayrollPeriod));
                payroll.PayrollPeriodId = period.Id;
                await GetPayrollEmployees();
            }

            if(typeof(TModel) == typeof(ProcessError))
            {
                var processError = (ProcessError)Convert.ChangeType(ModelItem, typeof(ProcessError));
                // A new process error is dated with the value from DataService.GetDate.
                processError.Date = await DataService.GetDate();
                ModelItem = (TModel)Convert.ChangeType(processError, typeof(TModel));
            }

            if(typeof(TModel) == typeof(Statement))
            {
                var statement = (Statement)Convert.ChangeType(ModelItem, typeof(Statement));
                ModelItem = (TModel)Convert.ChangeType(statement, typeof(TModel));
            }

            if (typeof(TModel) == typeof(GlassSpecs))
            {
                var glassSpecs = (GlassSpecs)Convert.ChangeType(ModelItem, typeof(GlassSpecs));
                ModelItem = (TModel)Convert.ChangeType(glassSpecs, typeof(TModel));
            }
        }

        // Option lists are reloaded each time the form opens, and each component loads only the
        // lists its form uses.
        switch (Settings.Component)
        {
            case Component.GlassFittingPrice:
            case Component.Discounts:
                await ListService.GetGlassTypes(true);
                await ListService.GetThicknesses(true);
                await ListService.GetPriceWithKit(true);
                await ListService.GetGlassFittingColor(true);
                break;
            case Component.GlassFittings:
            case Component.GlassFittingPrices:
                await ListService.GetGlassFittingBrands(true);
                await ListService.GetGlassFittingColor(true);
                break;
            case Component.GlassSheetOrders:
            case Component.GlassSheetPrices:
                await ListService.GetGlassFittings(true);
                await ListService.GetSuppliers(true);
                await ListService.GetGlassFittingBrands(true);
                await ListService.GetGlassFittingColor(true);
                break;
            case Component.GlassSheets:
                await ListService.GetGlassTypes(true);
                await ListService.GetThicknesses(true);
                break;
            case Component.TemperedPrices:
            {
                await ListService.GetGlassTypes(true);
                // The thickness list is limited to the model's glass type, so a tempered-price
                // model must carry GlassSpecs.
                var temperedPrice = (TemperedPrice)Convert.ChangeType(ModelItem, typeof(TemperedPrice));
                await ListService.GetThicknesses(true, temperedPrice.GlassSpecs.GlassTypeId);
                break;
            }
            case Component.PayrollDetails:
            case Component.ProcessErrorReport:
                await ListService.GetEmployees(true);
                break;
            case Component.IncomeStatementAll:
                await ListService.GetEmployees(true);
                await ListService.GetCustomers(true);
                break;
            case Component.Statement:
                await ListService.GetStatements(true);
                break;
            case Component.GlassSpecs:
                await ListService.GetGlassSpecs(true);
                break;
        }

        Layout.InProgress = false;
        await Modal!.ShowAsync();
    }

    /// <summary>
    /// Opens one of the picker or quick-view modals. Both extras types share ModalExtras, and any
    /// other value throws.
    /// </summary>
    protected async Task OpenModal(ModalComponentType modalComponentType)
    {
        switch (modalComponentType)
        {
            case ModalComponentType.Customers:
                await ModalCustomers!.ShowAsync();
                break;

            case ModalComponentType.Employees:
                await ModalEmployees!.ShowAsync();
                break;

            case ModalComponentType.GlassFittings:
                await ModalGlassFittings!.ShowAsync();
                break;

            case ModalComponentType.GlassSheets:
                await ModalGlassSheets!.ShowAsync();
                break;

            case ModalComponentType.ExtrasVat:
                await ModalExtras!.ShowAsync();
                break;

            case ModalComponentType.ExtrasNoVat:
                await ModalExtras!.ShowAsync();
                break;
            case ModalComponentType.GlassFittingQuickView:
                await ModalGlassFittingQuickView!.ShowAsync();
                break;

            case ModalComponentType.GlassSheetQuickView:
                await ModalGlassSheetQuickView!.ShowAsync();
                break;

            default:
                throw new ArgumentOutOfRangeException(nameof(modalComponentType), modalComponentType, null);
        }
    }

    protected async Task Save()
    {
        // The form is hidden before saving, so the result appears only as a notification.
        await Modal!.HideAsync();
        ShouldCall = false;
        var success = false;
        var warning = false;
        if (ModalType == ModalType.Add)
        {
            // Adding a TemperedPrice posts nothing, so success stays false and no notification is
            // shown.
            if (typeof(TModel) != typeof(TemperedPrice))
            {
                var item = await DataService.Post(ModelItem!, Settings.Component.Singular(Loc));
                success = item != null;
                // A picture needs the new item's Id, so the item is posted first, then the upload
                // uses that Id, and a Put stores the picture link. The Put's result becomes the
                // outcome.
                if (typeof(TModel) == typeof(GlassFitting) && item != null)
                {
                    if (FileChangeEventArgs != null)
                    {
                        UploadingFile = true;
                        var glassFitting = (GlassFitting)Convert.ChangeType(item, typeof(GlassFitting));
                        glassFitting.Picture =
                            await FirebaseService.UploadPicture(FileChangeEventArgs, glassFitting.Id);
                        UploadingFile = false;
                        success = await DataService.Put(glassFitting, name: Settings.Component.Singular(Loc));
                    }
                }
            }
        }
        else
        {
            if (typeof(TModel) == typeof(GlassFitting))
            {
                // When editing, the upload happens before the change check, so a new picture alone
                // makes HasChanges find a difference.
                if (FileChangeEventArgs != null)
                {
                    UploadingFile = true;
                    var glassFitting = (GlassFitting)Convert.ChangeType(ModelItem, typeof(GlassFitting));
                    glassFitting.Picture =
                        await FirebaseService.UploadPicture(FileChangeEventArgs, glassFitting.Id);
                    ModelItem = (TModel)Convert.ChangeType(glassFitting, typeof(TModel));
                    UploadingFile = false;
                }
            }

            if (Settings.Component == Component.SaleOrder)
            {
                var note = (Note)Convert.ChangeType(ModelItem, typeof(Note));
                // The cast gives back the same object, so the delivery date set here is part of
                // ModelItem when it is compared and saved.
                note.DeliveryDateGlassFitting = await DataService.GetDate(true);
            }

            //Verify if item was edited.
            if (HasChanges(_sourceItem, ModelItem))
                success = await DataService.Put(ModelItem!, name: Settings.Component.Singular(Loc));
        }

        if (success)
        {
            NotificationService.Show(
                ModalType == ModalType.Add ? NotificationMessage.Created : NotificationMessage.Updated,
                warning ? NotificationType.Warn : NotificationType.Success,
                null,
                Settings.Component.Preposition(Loc), Settings.Component.Singular(Loc));
            await RefreshGrid();
        }

        ShouldCall = true;
        StateHasChanged();
    }

    private static bool HasChanges(TModel? source, TModel? dest)
    {
        // With no snapshot or no model there is nothing to compare, so no change is reported.
        if (source == null || dest == null) return false;
        var comparer = new ObjectsComparer.Comparer<TModel>();
        // ObjectsComparer compares the two models member by member and returns true when they are
        // equal, so the result is negated.
        return !comparer.Compare(source, dest);
    }

    protected async Task RefreshGrid()
    {
        // Only the view grid is refreshed. A GridModel grid is not reloaded here.
        if (Grid == null) return;
        await Grid.RefreshDataAsync();
    }

    protected async Task OnGlassTypeChanged(int? value)
    {
        if (typeof(TModel) == typeof(TemperedPrice))
        {
            var temperedPrice = (TemperedPrice)Convert.ChangeType(ModelItem, typeof(TemperedPrice));
            temperedPrice.GlassSpecs.GlassTypeId = value;
            // The chosen thickness is cleared because it may not exist for the new glass type, and
            // the thickness list is reloaded for that type.
            temperedPrice.GlassSpecs.ThicknessId = null;
            await ListService.GetThicknesses(true, temperedPrice.GlassSpecs.GlassTypeId);
            ModelItem = (TModel)Convert.ChangeType(temperedPrice, typeof(TModel));
        }
    }

    protected void OnPropertyValueChanged(PropertyType propertyType, object? value)
    {
        if (typeof(TModel) == typeof(Payroll))
        {
            // The property name comes from the PropertyType name with its first seven characters
            // removed, the length of "Payroll". For example, PayrollX sets the property X, so
            // every name used here must begin with "Payroll". A null value is stored as 0.0.
            var payroll = (Payroll) Convert.ChangeType(ModelItem, typeof(Payroll));
            ((DatabaseModel)payroll)[propertyType.GetName().Substring("Payroll".Length, propertyType.GetName().Length - "Payroll".Length)] = value ?? 0.0;
            // Recalculates the payroll's derived amounts after each change.
            payroll.Calculate();
            ModelItem = (TModel)Convert.ChangeType(payroll, typeof(TModel));
        }
    }
}
