/*
 * Shows a paged Blazor grid of view rows and runs the create, update, restore and delete actions
 * started from it. BuildRenderTree builds the grid in code. The grid asks ViewDataProvider for
 * each page, and each row's option buttons call RestoreItem, UpdateItem or DeleteItem. ModelItem,
 * _sourceItem, ShouldCall and GridDialogType are shared between these actions. UpdateItem and
 * RestoreItem take a CloneItem snapshot before any edit, and Save or RestoreItem later compare it
 * with ModelItem through HasChanges, so a Put is sent only when something changed. Page size, grid
 * state and filters are kept in LocalStorage under keys built from the component and the user
 * role.
 */
#region


using BlazorDownloadFile;

using Havit.Blazor.Components.Web.Bootstrap;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;

using ObjectsComparer;

using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Models.ViewModels;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Support;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Shared.Support;
using TelriRo.Web.Models;
using TelriRo.Web.Services.Pdf;
using TelriRo.Web.Support.Components.Base;

#endregion

namespace TelriRo.Web.Shared.GridTemplates;

/// <summary>
/// Component that wraps everything in a grid.
/// This grid has data binding for all model-type components
/// </summary>
/// <typeparam name="TViewModel"></typeparam>
/// <typeparam name="TDatabaseModel"></typeparam>
public class GridWrapper<TViewModel, TDatabaseModel> : BaseComponent<TViewModel, TDatabaseModel> where TViewModel : ViewModel
{
    protected GridHeader GridHeader;
    /// <summary>
    /// Starts as a fresh state. OnInitializedAsync replaces it with the state saved for this
    /// component and role, and OnGridStateChanged writes every change back to storage.
    /// </summary>
    protected GridUserState GridState { get; private set; } = new();
    /// <summary>
    /// Uses the first entry of Constants.ItemsPerPage until OnInitializedAsync reads the saved
    /// choice. ViewDataProvider uses this value, not the grid request, as the page size.
    /// </summary>
    protected int ItemsPerPage = Constants.ItemsPerPage.First();

    /// <summary>
    /// Copy of ModelItem made by CloneItem before editing. HasChanges compares it with the edited
    /// ModelItem, so a null snapshot means no Put is sent.
    /// </summary>
    private TDatabaseModel _sourceItem;
    /// <summary>
    /// Makes ViewDataProvider load the saved filters into Query on its first call only, so later
    /// changes made through OnQueryChanged are not overwritten.
    /// </summary>
    private bool _firstRequest = true;
    /// <summary>
    /// Deferred LINQ query built by GetPayrollEmployees. It is evaluated again each time it is
    /// enumerated.
    /// </summary>
    protected IEnumerable<Employee> PayrollEmployees;

    /// <summary>
    /// Passed to DataService.Get on every page request. Item1 is also shown by GridEmpty as the
    /// search query, and Item2 takes the filter string built from the saved filters.
    /// </summary>
    protected (string, string) Query = new(string.Empty, string.Empty);

    /// <summary>
    /// Set by the reference capture in BuildRenderTree and null before the first render, which is
    /// why RefreshGrid checks it.
    /// </summary>
    protected HxGrid<TViewModel> Grid;
    protected HxGrid<TDatabaseModel> GridModel;

    protected HxModal Modal;
    protected HxModal ModalPreview;
    protected HxModal ModalGlassFittings;
    protected HxModal ModalCustomers;
    protected HxModal ModalEmployees;
    protected HxModal ModalGlassSheets;
    protected HxModal ModalExtras;
    protected HxModal ModalQuickView;
    protected HxModal ModalGlassFittingQuickView;
    protected HxModal ModalGlassSheetQuickView;

    /// <summary>
    /// The last page and the last request the grid asked for. PrintPdf reuses them to print that
    /// page, or to query every row again with the same sorting.
    /// </summary>
    private PagedResult<TViewModel> _pagedResult;
    private GridDataProviderRequest<TViewModel> _gridDataProviderRequest;

    /// <summary>
    /// File picked in the edit form. Save uploads it as the glass fitting picture when it is set.
    /// </summary>
    protected InputFileChangeEventArgs FileChangeEventArgs;
    protected bool UploadingFile;

    /// <summary>
    /// Total shown for report components. ViewDataProvider reloads it on every page request.
    /// </summary>
    protected float TotalReport;

    protected TViewModel Item;

    private IEnumerable<DisplayData> _displayData;

    /// <summary>
    /// The selected Item
    /// </summary>
    [Parameter]
    public EventCallback<TViewModel> ItemSelected { get; set; }

    /// <summary>
    /// An external class to perform extra filters or action in current model
    /// </summary>
    [Parameter]
    public object ExternalItemSelected { get; set; }

    /// <summary>
    /// Passed with the user role to Initialize, which picks the Settings this grid uses.
    /// </summary>
    [Parameter]
    public Component? ComponentType { get; set; }

    /// <summary>
    /// It will build the necessary services to call using the data service
    /// and sets default properties and settings
    /// </summary>
    /// <returns></returns>
    protected override async Task OnInitializedAsync()
    {
        //Here we get the corresponding settings to display as name, csv and grid settings like columns
        Initialize((await AuthenticationState).User.GetUserRole(), ComponentType);

        // Only the Export component turns off browser autocomplete on its edit form.
        if(Settings.Component == Component.Export)
        {
            EditFormAttributes.Add("autocomplete", "off");
        }

        //Here we set the initial values, they will change according to screen resolution
        //But having the values set for first time from the start could prevent further issues
        ItemsPerPage = LocalStorage.Get(Settings.Component.ItemsPerPage(Settings.UserRole), Constants.ItemsPerPage.First());
        // When nothing is stored yet, a new GridUserState is used, so the grid starts with its own
        // default sorting and paging.
        GridState = LocalStorage.Get(Settings.Component.GridState(Settings.UserRole), new GridUserState());
    }

    /// <summary>
    /// Loads all employees. When a payroll period is passed in ExternalItemSelected, keeps only
    /// employees who have no payroll in that period. For example, with employees 1, 2 and 3 and
    /// payrolls in the period for 1 and 3, PayrollEmployees yields only employee 2.
    /// </summary>
    private async Task GetPayrollEmployees()
    {
        await ListService.GetEmployees();

        if(ExternalItemSelected == null)
        {
            PayrollEmployees = ListService.Employees;
        }

        // Convert.ChangeType returns the object itself when its runtime type is exactly
        // PayrollPeriod, so period is the same instance the parent passed in.
        PayrollPeriod period = (PayrollPeriod)Convert.ChangeType(ExternalItemSelected, typeof(PayrollPeriod));
        await ListService.GetPayrolls();
        // Payrolls are matched by period id first, so a payroll an employee has in another period
        // does not exclude that employee.
        IEnumerable<Payroll> payrolls = ListService.Payrolls.Where(i => i.PayrollPeriodId == period.Id);
        PayrollEmployees = ListService.Employees.Select(employee => new
        {
            employee,
            found = payrolls.FirstOrDefault(i => i.EmployeeId == employee.Id),
        }).Where(b => b.found == null).Select(b => b.employee);
    }

    /// <summary>
    /// Storing the pair before the refresh matters, because the grid calls ViewDataProvider again
    /// and that method reads Query, not a parameter.
    /// </summary>
    protected async Task OnQueryChanged((string, string) value)
    {
        Query = value;
        await RefreshGrid();
    }

    /// <summary>
    /// Asks the print dialog whether to print the current page or the whole grid, gets those rows
    /// and sends them to the PDF service, with the progress indicator shown while this runs.
    /// </summary>
    protected async Task PrintPdf()
    {
        DialogResult<PrintOption> result = await PrintDialog.ShowAsync();

        // Returning here happens before ShowProgress, so no HideProgress call is needed on this
        // path.
        if(!result.Successful || result.Value == PrintOption.None)
        {
            return;
        }

        ShowProgress(ProgressReason.GettingData);

        IPdfService service = PdfService;

        // Grid asks again for page size equal to the total item count, so one page holds every
        // row. For example, 57 rows give a request for 57 per page. Grid throws if the grid has
        // not requested data yet, and Page prints only the rows already loaded.
        List<TViewModel> models = result.Value switch
        {
            PrintOption.Grid => (await DataService.Get<TViewModel>(_gridDataProviderRequest ?? throw new InvalidOperationException(), _pagedResult?.TotalItems ?? ItemsPerPage, Query)).Items,
            PrintOption.Page => _pagedResult?.Items,
            _ => throw new ArgumentOutOfRangeException(nameof(result.Value), result.Value, null),
        };

        // A null page prints an empty list instead of failing.
        await service.Print((models ?? new List<TViewModel>()).Cast<IViewModel>());
        HideProgress();
    }

    protected async Task RefreshGrid()
    {
        if(Grid == null)
        {
            return;
        }

        // Makes HxGrid call ViewDataProvider again with its current sorting and paging.
        await Grid.RefreshDataAsync();
    }

    /// <summary>
    /// Gets the data to display in the Grid
    /// </summary>
    /// <param name="request">The request made by the Grid</param>
    /// <returns></returns>
    protected async Task<GridDataProviderResult<TViewModel>> ViewDataProvider(GridDataProviderRequest<TViewModel> request)
    {
        if(_firstRequest)
        {
            // Clearing the flag first means the stored filters are read into Query once per
            // component instance.
            _firstRequest = false;

            //Custom filters
            Query = new ValueTuple<string, string>(string.Empty, LocalStorage.Get(Settings.Component.GridFilters(Settings.UserRole), new FilterModel()).FilterString(Settings.Component, DisplayMode));
        }

        // In Delivery modal mode a role filter is added to the filter part of this request's query,
        // leaving Query as the user set it. Values are joined by underscores and appended straight
        // onto Query.Item2; e.g. a cashier with an empty filter gets "Role:1_2". Any role not
        // listed throws.
        var query = Query;
        if(Settings.Component == Component.Delivery && Settings.DisplayMode == ComponentDisplayMode.Modal)
        {
            string filterRole = string.Empty;

            switch(Settings.UserRole)
            {
                case UserRole.Administration:
                    filterRole = $"{Query.Item2}{nameof(EmployeeView.Role)}:0_1_2_3_4";

                    break;
                case UserRole.Production:
                    filterRole = $"{Query.Item2}{nameof(EmployeeView.Role)}:1";

                    break;
                case UserRole.Cashier:
                    filterRole = $"{Query.Item2}{nameof(EmployeeView.Role)}:1_2";

                    break;
                case UserRole.Sales:
                    filterRole = $"{Query.Item2}{nameof(EmployeeView.Role)}:3";

                    break;
                case UserRole.Unknown:
                default:
                    throw new ArgumentOutOfRangeException(nameof(Settings.UserRole), Settings.UserRole, null);
            }

            query = new ValueTuple<string, string>(Query.Item1, filterRole);
        }

        // Kept so that PrintPdf can repeat this request with a larger page size.
        _gridDataProviderRequest = request;

        // Uses the possibly role-filtered copy, while Query itself stays as the user set it.
        _pagedResult = await DataService.Get(request, ItemsPerPage, query);

        // For report components a second call to the "/total" endpoint gets the sum for the user's
        // Query. The role filter is not part of this Query. The first item's Total is used, or 0
        // when the result is empty, and StateHasChanged updates the total shown outside the grid
        // rows.
        switch(Settings.Component)
        {
            case Component.CustomerReport:
            {
                PagedResult<TotalView> total = await DataService.Get<TotalView, CustomerReportView>("Id;DESC", 10, 1, Query, "/total");

                TotalReport = total.Items?.FirstOrDefault()?.Total ?? 0;

                StateHasChanged();

                break;
            }
            case Component.GlassFittingReport:
            {
                PagedResult<TotalView> total = await DataService.Get<TotalView, GlassFittingReportView>("Id;DESC", 10, 1, Query, "/total");

                TotalReport = total.Items?.FirstOrDefault()?.Total ?? 0;

                StateHasChanged();

                break;
            }
        }

        // TotalCount comes from the server result, so the pager covers every matching row and not
        // only this page.
        return new GridDataProviderResult<TViewModel>
        {
            Data = _pagedResult.Items,
            TotalCount = _pagedResult.TotalItems,
        };
    }

    /// <summary>
    /// A special data provider
    /// </summary>
    /// <param name="request"></param>
    /// <returns></returns>
    protected async Task<GridDataProviderResult<TDatabaseModel>> ModelDataProvider(GridDataProviderRequest<TDatabaseModel> request)
    {
        // Serves grids bound to database models. It builds the full list in memory from
        // ExternalItemSelected and the component, then lets request.ApplyTo sort and page it
        // locally.
        List<TDatabaseModel> data;

        // Rows come from the note passed in ExternalItemSelected, not from the data service.
        // RemoveAll changes the note's own list, so the caller's note also loses its inactive
        // orders.
        if(Settings.Component == Component.GlassFittingOrdersDetails && typeof(TViewModel) == typeof(Note))
        {
            Note note = (Note)ExternalItemSelected;

            if(note?.GlassFittingOrders == null)
            {
                throw new InvalidOperationException();
            }

            note.GlassFittingOrders.RemoveAll(i => !i.IsActive);

            data = note.GlassFittingOrders.Cast<TDatabaseModel>().ToList();

            return await Task.FromResult(request.ApplyTo(data));
        }

        // ExternalItemSelected must hold a boxed int for these constant patterns to match. A boxed
        // enum value or an unlisted number matches no case, and the whole list is kept.
        if(Settings.Component == Component.MaquilaPrices && typeof(TDatabaseModel) == typeof(MaquilaProcess))
        {
            data = (await DataService.Get<List<TDatabaseModel>>()) ?? new List<TDatabaseModel>();

            switch(ExternalItemSelected)
            {
                case (int)MaquilaProcessType.Maquila:
                    data = data.Cast<MaquilaProcess>().Where(i => i.PriceTwo == null && i.PriceThree == null).Cast<TDatabaseModel>().ToList();

                    break;
                case (int)MaquilaProcessType.Templado:
                    data = data.Cast<MaquilaProcess>().Where(i => i.Thickness == (int)MaquilaProcessType.Templado).Cast<TDatabaseModel>().ToList();

                    break;
                case (int)MaquilaProcessType.Esmerilado:
                    data = data.Cast<MaquilaProcess>().Where(i => i.Thickness == 0).Cast<TDatabaseModel>().ToList();

                    break;
                case (int)MaquilaProcessType.Transporte:
                    data = data.Cast<MaquilaProcess>().Where(i => i.Thickness == 1).Cast<TDatabaseModel>().ToList();

                    break;
            }
        }
        else if(Settings.Component == Component.ExtraPrices && typeof(TDatabaseModel) == typeof(ExtraPrice))
        {
            data = (await DataService.Get<List<TDatabaseModel>>()) ?? new List<TDatabaseModel>();
            // Only the records with Id 1 or 2 are kept for this component.
            data = data.Cast<ExtraPrice>().Where(i => i.Id is 1 or 2).Cast<TDatabaseModel>().ToList();
        }
        else if(Settings.Component == Component.DisaggregatedMeasureValues && typeof(TDatabaseModel) == typeof(Disaggregated))
        {
            data = (await DataService.Get<List<TDatabaseModel>>()) ?? new List<TDatabaseModel>();

            // Each case keeps only the rows whose DisaggregatedType equals the selected value. Any
            // other value keeps every row.
            switch(ExternalItemSelected)
            {
                case (int)DisaggregatedType.PVC:
                    data = data.Cast<Disaggregated>().Where(i => i.DisaggregatedType == DisaggregatedType.PVC).Cast<TDatabaseModel>().ToList();

                    break;
                case (int)DisaggregatedType.AluminioCakePlus:
                    data = data.Cast<Disaggregated>().Where(i => i.DisaggregatedType == DisaggregatedType.AluminioCakePlus).Cast<TDatabaseModel>().ToList();

                    break;
                case (int)DisaggregatedType.AluminioCakeStandard:
                    data = data.Cast<Disaggregated>().Where(i => i.DisaggregatedType == DisaggregatedType.AluminioCakeStandard).Cast<TDatabaseModel>().ToList();

                    break;
                case (int)DisaggregatedType.AluminioGGPlus:
                    data = data.Cast<Disaggregated>().Where(i => i.DisaggregatedType == DisaggregatedType.AluminioGGPlus).Cast<TDatabaseModel>().ToList();

                    break;
                case (int)DisaggregatedType.AluminioGGStandard:
                    data = data.Cast<Disaggregated>().Where(i => i.DisaggregatedType == DisaggregatedType.AluminioGGStandard).Cast<TDatabaseModel>().ToList();

                    break;
                case (int)DisaggregatedType.AluminioPivotPlus:
                    data = data.Cast<Disaggregated>().Where(i => i.DisaggregatedType == DisaggregatedType.AluminioPivotPlus).Cast<TDatabaseModel>().ToList();

                    break;
                case (int)DisaggregatedType.AluminioPivotStandard:
                    data = data.Cast<Disaggregated>().Where(i => i.DisaggregatedType == DisaggregatedType.AluminioPivotStandard).Cast<TDatabaseModel>().ToList();

                    break;
                case (int)DisaggregatedType.AluminioSausanoStandard:
                    data = data.Cast<Disaggregated>().Where(i => i.DisaggregatedType == DisaggregatedType.AluminioSausanoStandard).Cast<TDatabaseModel>().ToList();

                    break;
                case (int)DisaggregatedType.LitroPVC:
                    data = data.Cast<Disaggregated>().Where(i => i.DisaggregatedType == DisaggregatedType.LitroPVC).Cast<TDatabaseModel>().ToList();

                    break;
                case (int)DisaggregatedType.AluminioLusStandard:
                    data = data.Cast<Disaggregated>().Where(i => i.DisaggregatedType == DisaggregatedType.AluminioLusStandard).Cast<TDatabaseModel>().ToList();

                    break;
                case (int)DisaggregatedType.AluminioLusPlus:
                    data = data.Cast<Disaggregated>().Where(i => i.DisaggregatedType == DisaggregatedType.AluminioLusPlus).Cast<TDatabaseModel>().ToList();

                    break;
                case (int)DisaggregatedType.AluminioSupertecFuerte:
                    data = data.Cast<Disaggregated>().Where(i => i.DisaggregatedType == DisaggregatedType.AluminioSupertecFuerte).Cast<TDatabaseModel>().ToList();

                    break;
                case (int)DisaggregatedType.AluminioSupertecSuper:
                    data = data.Cast<Disaggregated>().Where(i => i.DisaggregatedType == DisaggregatedType.AluminioSupertecSuper).Cast<TDatabaseModel>().ToList();

                    break;
                case (int)DisaggregatedType.AluminioSupertecXtreme:
                    data = data.Cast<Disaggregated>().Where(i => i.DisaggregatedType == DisaggregatedType.AluminioSupertecXtreme).Cast<TDatabaseModel>().ToList();

                    break;
            }
        }
        else
        {
            // Every other component shows the full list from the service, or an empty list when
            // the service returns null.
            data = await DataService.Get<List<TDatabaseModel>>() ?? new List<TDatabaseModel>();
        }

        return await Task.FromResult(request.ApplyTo(data));
    }

    /// <summary>
    /// When the page show changes
    /// </summary>
    /// <param name="value"></param>
    protected void OnItemsPerPageChanged(int value)
    {
        // Saves the choice for this component and role. The grid picks up the new size from the
        // PageSize attribute on its next render.
        ItemsPerPage = value;
        LocalStorage.Set(Settings.Component.ItemsPerPage(Settings.UserRole), value);
    }

    /// <summary>
    /// When the grid changes, it saves the state to local storage
    /// </summary>
    /// <param name="value"></param>
    protected void OnGridStateChanged(GridUserState value)
    {
        // The state is saved on every change, so reopening the component restores its page and
        // sorting.
        GridState = value;
        LocalStorage.Set(Settings.Component.GridState(Settings.UserRole), value);
    }

    protected async Task PrintItem(TViewModel item)
    {
        await Task.Delay(1);
    }

    /// <summary>
    /// Restores the item if it was previously deleted (activates it)
    /// and refreshes the grid
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    protected async Task RestoreItem(TViewModel item)
    {
        // ShouldCall is passed to each row's GridOptions and stays false until the dialog and the
        // save are finished.
        ShouldCall = false;

        //This will instruct the info dialog it's just to retrieve information
        GridDialogType = GridDialogType.Restore;

        bool success = false;

        // ViewItem tells the dialog which row to describe.
        ViewItem = item;

        DialogResult<int> result = await GridDialog.ShowAsync();

        if(result.Successful)
        {
            //1/2 We get the model for extra information that we can't retrieve from the View
            ModelItem = await DataService.Get<TDatabaseModel>(item.Id());

            // The snapshot is taken before IsActive is set. This lets HasChanges see the restore:
            // an item that is already active produces no change, so no Put and no notification are
            // sent.
            _sourceItem = ModelItem.CloneItem();

            if(ModelItem == null)
            {
                return;
            }

            //2/2 Is removed from DB so we activate it back
            switch(ModelItem)
            {
                // Only the first matching interface is used, so a model that is both
                // IDatabaseModel and IOrderModel is set through IDatabaseModel.
                case IDatabaseModel m:
                    m.IsActive = true;

                    break;
                case IOrderModel o:
                    o.IsActive = true;

                    break;
            }

            //Detect if there are changes
            if(HasChanges(_sourceItem, ModelItem))
            {
                success = await DataService.Put(ModelItem);
            }

            if(success)
            {
                //Notification
                NotificationService.Show(NotificationMessage.ItemRestored, NotificationType.Info, null, Settings.Component.Preposition(Loc), Settings.Component.Singular(Loc));

                //Reload grid
                await RefreshGrid();
            }
        }

        // Reset together with ShouldCall so the next dialog and the row buttons start from a
        // neutral state.
        GridDialogType = GridDialogType.None;
        ShouldCall = true;

        StateHasChanged();
    }

    /// <summary>
    /// Opens the item to check the details of the fitting or order, to edit it
    /// and save it
    /// </summary>
    /// <param name="item">The item to update</param>
    /// <returns></returns>
    protected async Task UpdateItem(TViewModel item)
    {
        // Loads the full database model for the row, takes a snapshot and opens the Update modal.
        // The actual save happens later in Save, which compares against that snapshot.
        ShouldCall = false;

        ModelItem = await DataService.Get<TDatabaseModel>(item.Id());

        if(ModelItem == null)
        {
            return;
        }

        ModelItem = ModelItem.InactiveForeignKey();

        // Cloned after InactiveForeignKey, so whatever that call changes is not counted as a user
        // edit by HasChanges.
        _sourceItem = ModelItem.CloneItem();

        await OpenModal(ModalType.Update);

        ShouldCall = true;
        StateHasChanged();
    }

    /// <summary>
    /// Saves the ModelItem already being edited, without a confirmation dialog. It sends a Put with
    /// no HasChanges check and refreshes the grid when the Put succeeds.
    /// </summary>
    protected async Task SavePriceItem(TViewModel item)
    {
        ShouldCall = false;

        if(ModelItem == null)
        {
            return;
        }

        ModelItem = ModelItem.InactiveForeignKey();

        _sourceItem = ModelItem.CloneItem();

        if(await DataService.Put(ModelItem))
        {
            //Notification
            NotificationService.Show(NotificationMessage.ItemRestored, NotificationType.Info, null, Settings.Component.Preposition(Loc),
                Settings.Component.Singular(Loc));

            //Reload grid
            await RefreshGrid();
        }

        ShouldCall = true;

        StateHasChanged();
    }

    /// <summary>
    /// Shows the dialog in Delete mode and, on confirmation, deletes the row's database record by
    /// id.
    /// </summary>
    protected async Task DeleteItem(TViewModel item)
    {
        ShouldCall = false;

        //This will instruct the info dialog that we can delete the record
        GridDialogType = GridDialogType.Delete;

        ViewItem = item;

        DialogResult<int> result = await GridDialog.ShowAsync();

        if(result.Successful)
        {
            bool success = await DataService.Delete<TDatabaseModel>(item.Id());

            if(success)
            {
                NotificationService.Show(NotificationMessage.ItemDeleted, NotificationType.Info, null, Settings.Component.Preposition(Loc), Settings.Component.Singular(Loc));

                // Clears ModelItem so the deleted record cannot be saved again by a later Save.
                ModelItem = default;

                //Reload grid
                await RefreshGrid();
            }
        }

        GridDialogType = GridDialogType.None;
        ShouldCall = true;

        StateHasChanged();
    }

    /// <summary>
    /// Handles selection in grids bound to database models. Only an OrderGlassFitting opens the
    /// preview modal, and any other type is ignored.
    /// </summary>
    protected async Task SelectedDataItemChanged(TDatabaseModel item)
    {
        if(item == null)
        {
            return;
        }

        switch(item)
        {
            case OrderGlassFitting:
                ModelItem = item;

                await ModalPreview.ShowAsync();

                break;
        }
    }

    /// <summary>
    /// Chooses the action from the runtime type of the selected row. View types not listed here are
    /// ignored.
    /// </summary>
    protected async Task SelectedDataItemChanged(TViewModel item)
    {
        if(item == null)
        {
            return;
        }

        switch(item)
        {
            case GlassFittingView glassFittingView:
                // In modal mode the selected fitting is passed to the parent instead of opening
                // the preview.
                if(Settings.DisplayMode == ComponentDisplayMode.Modal)
                {
                    await ItemSelected.InvokeAsync(item);

                    return;
                }

                ViewItem = item;

                await ModalPreview.ShowAsync();

                break;
            case PayrollPeriod payrollPeriod:
                // An inactive payroll period is not passed to the parent.
                if(payrollPeriod.IsActive)
                {
                    await ItemSelected.InvokeAsync(item);
                }

                break;
            case NoteView noteView:
                // The note id goes in the query string of the sales control editing page.
                NavigationManager.NavigateTo($"{NavigationPath.SalesControlEditing.ToUrl()}?id={noteView.Id}");

                break;
            case OrderGlassFittingView:
                await ItemSelected.InvokeAsync(item);

                break;
            case OrderGlassFitting orderGlassFitting:
                ViewItem = item;

                await ModalPreview.ShowAsync();

                break;
            // ViewItem is set before the callback so the grid keeps the row highlighted while the
            // parent handles it.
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

    /// <summary>
    /// Opens the corresponding modal to Save, Update or View
    /// </summary>
    /// <param name="modalType">Type of modal: Preview, Create, Update</param>
    /// <returns></returns>
    protected async Task OpenModal(ModalType modalType)
    {
        // InProgress stays true while defaults and lists load, and it is cleared before the modal
        // opens.
        Layout.InProgress = true;

        ModalType = modalType;

        if(modalType == ModalType.Add)
        {
            // In Add mode ModelItem starts from the entity defaults. Other modes keep the
            // ModelItem that UpdateItem already loaded.
            ModelItem = await EntityService.GetDefaults<TDatabaseModel>(default);

            if(typeof(TDatabaseModel) == typeof(Payroll))
            {
                Payroll payroll = (Payroll)Convert.ChangeType(ModelItem, typeof(Payroll));
                PayrollPeriod period = (PayrollPeriod)Convert.ChangeType(ExternalItemSelected, typeof(PayrollPeriod));
                // The new payroll belongs to the period the parent passed in. Because it is the
                // same object as ModelItem, the change is visible without assigning it back.
                payroll.PayrollPeriodId = period.Id;

                await GetPayrollEmployees();
            }

            if(typeof(TDatabaseModel) == typeof(ProcessError))
            {
                ProcessError processError = (ProcessError)Convert.ChangeType(ModelItem, typeof(ProcessError));
                // The date comes from DataService.GetDate, not from the browser clock.
                processError.Date = await DataService.GetDate();

                ModelItem = (TDatabaseModel)Convert.ChangeType(processError, typeof(TDatabaseModel));
            }

            if(typeof(TDatabaseModel) == typeof(Statement))
            {
                Statement statement = (Statement)Convert.ChangeType(ModelItem, typeof(Statement));

                ModelItem = (TDatabaseModel)Convert.ChangeType(statement, typeof(TDatabaseModel));
            }

            if(typeof(TDatabaseModel) == typeof(GlassSpecs))
            {
                GlassSpecs glassSpecs = (GlassSpecs)Convert.ChangeType(ModelItem, typeof(GlassSpecs));

                ModelItem = (TDatabaseModel)Convert.ChangeType(glassSpecs, typeof(TDatabaseModel));
            }
        }

        //Get extra lists necessary
        switch(Settings.Component)
        {
            case Component.GlassFittingPrice:
                await ListService.GetGlassTypes(true);
                await ListService.GetThicknesses(true);
                await ListService.GetPriceWithKit(true);

                await ListService.GetGlassFittingColor();

                break;
            case Component.GlassFitting:
                await ListService.GetGlassFittingBrands(true);
                await ListService.GetGlassFittingColor();

                break;
            case Component.Order:
            case Component.OrderGlassFitting:
                await ListService.GetGlassFittings(true);
                await ListService.GetSuppliers(true);
                await ListService.GetGlassFittingBrands();
                await ListService.GetGlassFittingColor();

                break;
            case Component.Extra:
                await ListService.GetGlassTypes(true);
                await ListService.GetThicknesses(true);

                break;
            case Component.TemperedPrices:
                await ListService.GetGlassTypes(true);

                // Reads the glass type of the current ModelItem, so the thickness list matches the
                // selected glass. ModelItem and its GlassSpecs must be set before this point.
                TemperedPrice temperedPrice = (TemperedPrice)Convert.ChangeType(ModelItem, typeof(TemperedPrice));
                await ListService.GetThicknesses(true, temperedPrice.GlassSpecs.GlassTypeId);

                break;
            case Component.PayrollDetails:
                await ListService.GetEmployees(true);

                break;
            case Component.Expenses:
                await ListService.GetStatements(true);

                break;
            case Component.Inventory:
                await ListService.GetGlassSpecs(true);

                break;
        }

        Layout.InProgress = false;
        await Modal.ShowAsync();
    }

    /// <summary>
    /// Opens the specified Modal Component
    /// </summary>
    /// <param name="modalComponentType">Type of change, Supplier, Customer, etc</param>
    /// <returns></returns>
    protected async Task OpenModal(ModalComponentType modalComponentType)
    {
        // GlassSheetExtra and Extras both open ModalExtras. Any value not listed throws.
        switch(modalComponentType)
        {
            case ModalComponentType.Customers:
                await ModalCustomers.ShowAsync();

                break;
            case ModalComponentType.Employees:
                await ModalEmployees.ShowAsync();

                break;
            case ModalComponentType.GlassFittings:
                await ModalGlassFittings.ShowAsync();

                break;
            case ModalComponentType.GlassSheets:
                await ModalGlassSheets.ShowAsync();

                break;
            case ModalComponentType.GlassSheetExtra:
                await ModalExtras.ShowAsync();

                break;
            case ModalComponentType.Extras:
                await ModalExtras.ShowAsync();

                break;
            case ModalComponentType.GlassFittingQuickView:
                await ModalGlassFittingQuickView.ShowAsync();

                break;
            case ModalComponentType.GlassSheetQuickView:
                await ModalGlassSheetQuickView.ShowAsync();

                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(modalComponentType), modalComponentType, null);
        }
    }

    /// <summary>
    /// Save a Create or Update aka Save or Put
    /// </summary>
    /// <returns></returns>
    protected async Task Save()
    {
        //Send the modal away
        await Modal.HideAsync();

        //we stop the grid from calling data
        ShouldCall = false;

        bool success = false;
        bool warning = false;

        // In Add mode TemperedPrice is never posted, so success stays false and no notification is
        // shown.
        if(ModalType == ModalType.Add)
        {
            //DataService.Post Tempered
            if(typeof(TDatabaseModel) != typeof(TemperedPrice))
            {
                // success depends on Post returning the stored entity, which also holds the id
                // that the picture upload below needs.
                TDatabaseModel entity = await DataService.Post(ModelItem);

                success = entity != null;

                //When the new item is a GlassFitting, it could have the picture that we need to upload
                if(typeof(TDatabaseModel) == typeof(GlassFitting) && entity != null && FileChangeEventArgs != null)
                {
                    UploadingFile = true;

                    GlassFitting glassFitting = (GlassFitting)Convert.ChangeType(entity, typeof(GlassFitting));

                    string link = await FirebaseService.UploadPicture(FileChangeEventArgs, glassFitting.Id);
                    glassFitting.Picture = link;

                    UploadingFile = false;

                    success = await DataService.Put(glassFitting);
                }
            }
        }
        else
        {
            // In Update mode the picture is uploaded before the comparison, so a new link alone
            // counts as a change and causes a Put.
            if(typeof(TDatabaseModel) == typeof(GlassFitting) && FileChangeEventArgs != null)
            {
                UploadingFile = true;

                GlassFitting glassFitting = (GlassFitting)Convert.ChangeType(ModelItem, typeof(GlassFitting));

                string link = await FirebaseService.UploadPicture(FileChangeEventArgs, glassFitting.Id);
                glassFitting.Picture = link;

                ModelItem = (TDatabaseModel)Convert.ChangeType(glassFitting, typeof(TDatabaseModel));

                UploadingFile = false;
            }

            //Detect if there are changes
            if(HasChanges(_sourceItem, ModelItem))
            {
                success = await DataService.Put(ModelItem);
            }
        }

        if(success)
        {
            // The message depends on ModalType, and the component name is localized through Loc
            // for the notification text.
            NotificationService.Show(ModalType == ModalType.Add ? NotificationMessage.ItemCreated : NotificationMessage.ItemUpdated, warning ? NotificationType.Warning : NotificationType.Info, null, Settings.Component.Preposition(Loc),
                Settings.Component.Singular(Loc));

            await RefreshGrid();
        }

        ShouldCall = true;
        StateHasChanged();
    }

    /// <summary>
    /// A null snapshot or a null model returns false, so callers skip the Put. Otherwise
    /// ObjectsComparer compares the two objects member by member and reports any difference.
    /// </summary>
    private static bool HasChanges(TDatabaseModel source, TDatabaseModel dest)
    {
        if(source == null)
        {
            return false;
        }

        if(dest == null)
        {
            return false;
        }

        bool isEqual = new ObjectsComparer.Comparer<TDatabaseModel>().Compare(source, dest);

        return !isEqual;
    }

    /// <summary>
    /// When the Glasstype changes, we make change the list of thickness (related to that glass type)
    /// </summary>
    /// <param name="value">The id for the selected GlassType</param>
    /// <returns></returns>
    protected async Task OnGlassTypeChanged(int? value)
    {
        // Only TemperedPrice reacts. The chosen thickness is cleared because it may not belong to
        // the new glass type, and the thickness list is reloaded for that type.
        if(typeof(TDatabaseModel) == typeof(TemperedPrice))
        {
            TemperedPrice temperedPrice = (TemperedPrice)Convert.ChangeType(ModelItem, typeof(TemperedPrice));

            temperedPrice.GlassSpecs.GlassTypeId = value;
            temperedPrice.GlassSpecs.ThicknessId = null;

            await ListService.GetThicknesses(true, value);

            ModelItem = (TDatabaseModel)Convert.ChangeType(temperedPrice, typeof(TDatabaseModel));
        }
    }

    /// <summary>
    /// When a field changes, we calculate the Payroll based on the field
    /// </summary>
    /// <param name="propertyType"></param>
    /// <param name="value"></param>
    protected void OnPropertyValueChanged(PropertyType propertyType, object value)
    {
        // Only Payroll reacts. The enum name with its first nameof(Payroll).Length characters cut
        // off gives the field name, so a name such as PayrollHours sets Hours. The cut is by
        // length and does not check the prefix. A null value is stored as 0d, and Calculate then
        // updates the derived amounts.
        if(typeof(TDatabaseModel) == typeof(Payroll))
        {
            Payroll payroll = (Payroll)Convert.ChangeType(ModelItem, typeof(Payroll));

            string name = propertyType.GetName();
            string normalField = name[nameof(Payroll).Length..];
            payroll[normalField] = value ?? 0d;
            payroll.Calculate();

            ModelItem = (TDatabaseModel)Convert.ChangeType(payroll, typeof(TDatabaseModel));
        }
    }

    /// <summary>
    /// Renders the card with the grid, its columns, the options for every row
    /// and the template shown when there is no data
    /// </summary>
    /// <param name="builder"></param>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers are fixed constants. The column loop reuses 12 to 18 for every column,
        // which lets Blazor match each column by position between renders.
        builder.OpenComponent<HxCard>(0);
        builder.AddAttribute(1, "CssClass", "card-glassmorphism");
        builder.AddAttribute(2, "BodyTemplate", (RenderFragment)(body =>
        {
            body.OpenComponent<HxGrid<TViewModel>>(3);
            body.AddAttribute(4, "DataProvider", new GridDataProviderDelegate<TViewModel>(ViewDataProvider));
            // Selection is bound to ViewItem, and Create picks the SelectedDataItemChanged
            // overload that takes TViewModel.
            body.AddAttribute(5, "SelectedDataItem", ViewItem);
            body.AddAttribute(6, "SelectedDataItemChanged", EventCallback.Factory.Create<TViewModel>(this, SelectedDataItemChanged));
            body.AddAttribute(7, "PageSize", (int?)ItemsPerPage);
            body.AddAttribute(8, "CurrentUserState", GridState);
            body.AddAttribute(9, "CurrentUserStateChanged", EventCallback.Factory.Create<GridUserState>(this, OnGridStateChanged));
            body.AddAttribute(10, "TableCssClass", "table-glassmorphism");
            body.AddAttribute(11, "Columns", (RenderFragment)(columns =>
            {
                //One column for every field to display
                if(_displayData != null)
                {
                    // One column per display entry, sorted by its Key. Each cell reads the row
                    // through its indexer with that Key, or with an empty string when the Key is
                    // null.
                    foreach(DisplayData displayData in _displayData)
                    {
                        columns.OpenComponent<HxGridColumn<TViewModel>>(12);
                        columns.AddAttribute(13, "Id", displayData.Key);
                        columns.AddAttribute(14, "HeaderText", displayData.Header);
                        columns.AddAttribute(15, "SortString", displayData.Key);
                        columns.AddAttribute(16, "IsDefaultSortColumn", displayData.IsDefaultSortColumn);
                        columns.AddAttribute(17, "ItemTemplate", (RenderFragment<TViewModel>)(model => cell =>
                        {
                            cell.AddContent(18, model[displayData.Key ?? string.Empty]);
                        }));
                        columns.CloseComponent();
                    }
                }

                //Options for every row: restore, update and delete
                columns.OpenComponent<HxGridColumn<TViewModel>>(19);
                columns.AddAttribute(20, "Id", "Options");
                columns.AddAttribute(21, "HeaderText", Loc.Grid["Header_Options"].Value);
                // The options column appears only when the component settings allow it.
                columns.AddAttribute(22, "Visible", Settings.Grid.Options.Visible);
                columns.AddAttribute(23, "ItemTemplate", (RenderFragment<TViewModel>)(context => options =>
                {
                    options.OpenComponent<GridOptions<TViewModel>>(24);
                    options.AddAttribute(25, "Item", context);
                    options.AddAttribute(26, "Settings", Settings);
                    // Each row gets ShouldCall, which RestoreItem, UpdateItem, DeleteItem and Save
                    // set to false while they are running.
                    options.AddAttribute(27, "ShouldCall", ShouldCall);
                    // Each lambda captures its own row context, so a button acts on the row it is
                    // drawn in.
                    options.AddAttribute(28, "RestoreButtonClicked", EventCallback.Factory.Create(this, async () => await RestoreItem(context)));
                    options.AddAttribute(29, "UpdateButtonClicked", EventCallback.Factory.Create(this, async () => await UpdateItem(context)));
                    options.AddAttribute(30, "DeleteButtonClicked", EventCallback.Factory.Create(this, async () => await DeleteItem(context)));
                    options.CloseComponent();
                }));
                columns.CloseComponent();
            }));
            body.AddAttribute(31, "EmptyDataTemplate", (RenderFragment)(empty =>
            {
                empty.OpenComponent<GridEmpty>(32);
                empty.AddAttribute(33, "Settings", Settings);
                // Shows Query.Item1 in the empty template; the saved filter string is kept in
                // Item2.
                empty.AddAttribute(34, "SearchQuery", Query.Item1);
                empty.CloseComponent();
            }));
            // Fills the Grid field that RefreshGrid needs.
            body.AddComponentReferenceCapture(35, value => Grid = (HxGrid<TViewModel>)value);
            body.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
