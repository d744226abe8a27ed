/*
 * Shows the orders in one chosen production stage as a paged grid of cards and lets users open
 * order details, file or edit a process error report, and manually change an order's stage.
 * OnInitializedAsync reads the user's role and the saved page size and stage, then calls
 * DataProvider. Later changes all update the paging fields and call DataProvider again: header
 * queries, page size, the stage select and the pager. Three modals share state: _model feeds the
 * details and manual-control modals, _orderProcessView is the order being moved, and _processError
 * with its clone _processErrorSource backs the report form. The modal references are captured
 * while rendering, so the show and hide calls depend on an earlier render.
 */
using System.Linq.Expressions;
using Havit.Blazor.Components.Web;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Support;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Models;
using TelriRo.Web.Shared.Controls;
using TelriRo.Web.Shared.GridTemplates;
using TelriRo.Web.Shared.ModalTemplates;
using TelriRo.Web.Shared.OrderTemplates;
using TelriRo.Web.Shared.StatusTemplates;
using TelriRo.Web.Support.Components.Base;
using SharedConstants = TelriRo.Shared.Support.Constants;

namespace TelriRo.Web.Components.Order.Process;

/// <summary>
/// Both generic arguments of the base are OrderProcessView. DataService, LocalStorage, ListService,
/// NotificationService, Loc, Settings, DisplayMode, ModalType, ModalCss and ShouldCall are not
/// declared in this class, so they come from BaseComponent.
/// </summary>
public class ProcessOrders : BaseComponent<OrderProcessView, OrderProcessView>
{
    /// <summary>
    /// Header class for a card. A high-priority order always gets the high-priority style. A
    /// normal one is styled by its current stage name, for example "d-flex
    /// justify-content-between &lt;stage&gt;-process". Any other priority throws during rendering.
    /// </summary>
    private static string HeaderCss(OrderProcessView value)
    {
        return $"d-flex justify-content-between {value.Priority.To<SaleDeliveryType>() switch
        {
            SaleDeliveryType.Normal => value.Status.To<OrderStatus>().GetName(),
            SaleDeliveryType.High => PriorityType.High.GetName(),
            _ => throw new ArgumentOutOfRangeException(nameof(value.Priority), value.Priority, null)
        }}-process";
    }

    /// <summary>
    /// Starts as Invalid and is set back to Invalid whenever the details modal closes.
    /// </summary>
    private BarcodeStatus _barcodeStatus = BarcodeStatus.Invalid;
    /// <summary>
    /// Detail view of the order opened last. It is one of three view types chosen by concept or
    /// scan type, and it is null when the fetch returned nothing. It drives the details modal,
    /// HighPriority and the stage list from GetProcesses.
    /// </summary>
    private IOrderDetailsView? _model;
    /// <summary>
    /// Selected stage as an OrderStatus integer. It is kept in local storage under the key
    /// "process" and appended as "/{_process}" to list and detail requests. New error reports also
    /// take it as their Process.
    /// </summary>
    private int _process;
    /// <summary>
    /// Order being moved in the manual-control modal, or the order found by a type 88 scan. While
    /// it is non-null, the manual-control modal renders its select and Accept button. Closing that
    /// modal clears it.
    /// </summary>
    private OrderProcessView? _orderProcessView;
    /// <summary>
    /// Report edited in the error modal. An Id of 0 marks a report not yet saved.
    /// </summary>
    private ProcessError? _processError;
    /// <summary>
    /// Copy of _processError made when the modal opens. SaveProcessError compares against it to
    /// decide whether an update is needed.
    /// </summary>
    private ProcessError? _processErrorSource;
    /// <summary>
    /// Refreshed from each loaded page and passed to HxPager.
    /// </summary>
    private int _totalPages = 1;
    /// <summary>
    /// True only until the first DataProvider call, which loads the saved grid filter once.
    /// </summary>
    private bool _firstRequest = true;
    /// <summary>
    /// Assigned by AddComponentReferenceCapture in BuildRenderTree. They stay null until the first
    /// render, and the ShowAsync and HideAsync calls use the null-forgiving operator on them.
    /// </summary>
    private HxModal? _modalDetails;
    private HxModal? _modalManualProcessControl;
    private HxModal? _modalProcessError;
    /// <summary>
    /// Last loaded page. When it is null or has no items, the grid renders GridEmpty and no pager.
    /// </summary>
    private PagedResult<OrderProcessView>? _data;
    /// <summary>
    /// SearchQuery is shown by GridEmpty. Both parts are sent to the data service with each list
    /// request.
    /// </summary>
    private (string SearchQuery, string FilterString) _query = (string.Empty, string.Empty);
    /// <summary>
    /// Zero-based, matching HxPager. DataProvider adds one when it asks the data service for a
    /// page.
    /// </summary>
    private int _currentPageIndex;
    /// <summary>
    /// Default page size is the first configured option. OnInitializedAsync replaces it with the
    /// size stored for the role.
    /// </summary>
    private int _itemsPerPage = SharedConstants.ItemsPerPage[0];

    /// <summary>
    /// A new query can shrink the result, so the page index goes back to 0 before reloading.
    /// Otherwise an old index such as 4 could point past a result that now has 2 pages.
    /// </summary>
    private async Task OnQueryChanged((string SearchQuery, string FilterString) value)
    {
        _query = value;
        _currentPageIndex = 0;
        await DataProvider();
    }

    /// <summary>
    /// A null _model compares as not equal to High, so this returns false before any details have
    /// been loaded.
    /// </summary>
    private bool HighPriority()
    {
        return _model?.Priority.To<SaleDeliveryType>() == SaleDeliveryType.High;
    }

    protected override async Task OnInitializedAsync()
    {
        // The role taken from the authentication state goes to Initialize before the storage reads
        // below. Their key is built from Settings.UserRole.
        var authenticationState = await AuthenticationState;

        Initialize(userRole: authenticationState.User.GetUserRole());

        // Page size is stored per role. When nothing is stored, the first configured option is
        // used.
        _itemsPerPage = LocalStorage.Get(Settings.Component.ItemsPerPage(Settings.UserRole),
            SharedConstants.ItemsPerPage[0]);
        // The stage key "process" has no role in it, so every role signed in on the same browser
        // storage shares one saved stage. It defaults to Cut.
        _process = LocalStorage.Get("process", OrderStatus.Cut.ToInt());

        await DataProvider();
    }

    /// <summary>
    /// Every reload goes through here, for the stage chosen (_process). On the first call only, the
    /// saved grid filter for this role replaces the query, so the query set later by the header is
    /// not overwritten. The page number
    /// sent is one-based while _currentPageIndex is zero-based: index 0 requests page 1.
    /// </summary>
    private async Task DataProvider()
    {
        // The flag is cleared before the request, so the saved filter is not applied again even if
        // the load below throws.
        if (_firstRequest)
        {
            _firstRequest = false;
            _query = (string.Empty,
                LocalStorage
                    .Get<FilterModel>(Settings.Component.GridFilters(Settings.UserRole), new FilterModel())
                    .FilterString(Settings.Component, DisplayMode));
        }

        // Sorting is fixed to Priority descending, and the stage goes in as a path suffix. For
        // example, with 20 items per page, index 2 and stage 3, the call asks for page 3 of 20
        // with the suffix "/3".
        _data = await DataService.Get<OrderProcessView>("Priority;DESC", _itemsPerPage, _currentPageIndex + 1, _query, $"/{_process}");
        _totalPages = _data.TotalPages;
    }

    /// <summary>
    /// An Id of 0 posts a new report. Any other Id sends an update only when the form differs from
    /// the copy taken in Report. The modal is hidden in every branch: when nothing changed, when a
    /// request fails and after success. The grid is not reloaded here, so a card's flag badge
    /// reflects a new ReportId only after the next DataProvider call.
    /// </summary>
    private async Task SaveProcessError()
    {
        if (_processError!.Id == 0)
        {
            // A success notice is shown only when Post returns a non-null result.
            var result = await DataService.Post(_processError!, Component.ProcessError.Singular(Loc));

            if (result is not null)
            {
                NotificationService.Show(NotificationMessage.NewMale, NotificationType.Successful, null,
                    Component.ProcessError.Preposition(Loc), Component.ProcessError.Singular(Loc));
            }
        }
        else
        {
            // Compare returns true when the two objects are equal. Negating it means an unchanged
            // report sends no request and shows no notification.
            if (!new ObjectsComparer.Comparer<ProcessError>().Compare(_processError, _processErrorSource))
            {
                var result = await DataService.Put(_processError!, name: Component.ProcessError.Singular(Loc));

                // The notice is shown only when Put reports success.
                if (result)
                {
                    NotificationService.Show(NotificationMessage.Updated, NotificationType.Successful, null,
                        Component.ProcessError.Preposition(Loc), Component.ProcessError.Singular(Loc));
                }
            }
        }

        await _modalProcessError!.HideAsync();
    }

    /// <summary>
    /// Sends the whole _orderProcessView, with its Status as set by the select, to the "/status"
    /// path. Only on success does it notify, close the modal and reload the page so the cards match
    /// the new status. On failure the modal stays open with the edited value.
    /// </summary>
    private async Task SaveOrderStatus()
    {
        var result = await DataService.Put(_orderProcessView!, "/status", Component.ProcessError.Singular(Loc));

        if (result)
        {
            NotificationService.Show(NotificationMessage.Updated, NotificationType.Successful, null,
                Component.ProcessError.Preposition(Loc), Component.ProcessError.Singular(Loc));

            await _modalManualProcessControl!.HideAsync();
            await DataProvider();
        }
    }

    /// <summary>
    /// The size is stored under the role-specific key read at start-up. The index resets to 0
    /// because the old page number means something else at a different page size.
    /// </summary>
    private async Task OnItemsPerPageChanged(int value)
    {
        _itemsPerPage = value;
        LocalStorage.Set(Settings.Component.ItemsPerPage(Settings.UserRole), value);

        _currentPageIndex = 0;

        await DataProvider();
    }

    /// <summary>
    /// HxPager reports a zero-based index, which is stored as is. DataProvider converts it to a
    /// one-based page.
    /// </summary>
    private async Task OnCurrentPageIndexChanged(int value)
    {
        _currentPageIndex = value;
        await DataProvider();
    }

    /// <summary>
    /// Handles codes from GridHeader. Type 90 and OrderId -1 are ignored. Type 88 opens the error
    /// report for the matching order, and type 89 only writes a console message. Types 65, 66 and
    /// 67 load a detail view and open the details modal. Any other type throws.
    /// </summary>
    private async Task OnOrderScanned((int Type, int OrderConcept, int OrderId) value)
    {
        // These inputs return without a request, a notification or a modal.
        if (value.Type == 90 || value.OrderId == -1)
        {
            return;
        }

        // The lookup reuses the current page size and always asks for the first page of the
        // filtered result. When nothing matches, FirstOrDefault yields null and Report receives
        // null.
        if (value.Type == 88)
        {
            var result = await DataService.Get<OrderProcessView>("Priority;DESC", _itemsPerPage, 1,
                (string.Empty, $"OrderConcept:{value.OrderConcept};Id:{value.OrderId}"));

            _orderProcessView = result.Items?.FirstOrDefault();

            // With a null order, Report takes its new-report branch and builds a report whose
            // Concept and OrderId are null, while Process is still the current stage.
            await Report(_orderProcessView!);
        }
        else if (value.Type == 89)
        {
            // Nothing is fetched or shown to the user for this type.
            Console.WriteLine("Unexpected code!");
        }
        else
        {
            // The scan type alone picks the detail view type, and the path always carries the
            // current stage. Unlike GetModel, there is no "-1" variant here.
            _model = value.Type switch
            {
                65 => await DataService
                    .Get<OrderCutToSizeDetailsView>(value.OrderId, $"/{_process}"),
                66 => await DataService
                    .Get<OrderGlassSheetDetailsView>(value.OrderId, $"/{_process}"),
                67 => await DataService
                    .Get<OrderMeasureDetailsView>(value.OrderId, $"/{_process}"),
                _ => throw new ArgumentOutOfRangeException("type", value.Type, null)
            };

            // The caution message names the code as type and id, so type 65 with order 1203 reads
            // "65-1203". _model stays null, and the modal is not opened.
            if (_model is null)
            {
                NotificationService.Show(NotificationMessage.CodeNotRecognized, NotificationType.Caution, null,
                    $"{value.Type}-{value.OrderId}");

                return;
            }

            // Opened only after the null check, so the header's use of _model has a value.
            await _modalDetails!.ShowAsync();
        }
    }

    /// <summary>
    /// Maps each order concept to one of three detail views and fetches it by order id. The stage
    /// suffix is the current _process, or -1 when asAdmin is set. For example, a GlassSheet order
    /// 42 on stage 3 requests "/3", and with asAdmin it requests "/-1". An unmapped concept throws.
    /// The menu items in the render call Details and ManualProcessControl without asAdmin, so false
    /// applies there.
    /// </summary>
    private async Task GetModel(OrderProcessView order, bool asAdmin)
    {
        _model = order.Concept.To<SaleConcept>() switch
        {
            SaleConcept.CutToSize
            or SaleConcept.FlatEdgeTempered
            or SaleConcept.SeamedEdgeTempered
            or SaleConcept.TemplateTempered
            or SaleConcept.TemplateNotTempered
            or SaleConcept.LaminateTempered
            or SaleConcept.LaminateNotTempered
            or SaleConcept.LaminateArmored
            or SaleConcept.DuoventTempered
            or SaleConcept.DuoventNotTempered
            or SaleConcept.ProcessTempered
                => await DataService.Get<OrderCutToSizeDetailsView>(order.Id,
                    $"/{(asAdmin ? -1 : _process)}"),
            SaleConcept.GlassSheet
                => await DataService.Get<OrderGlassSheetDetailsView>(order.Id,
                    $"/{(asAdmin ? -1 : _process)}"),
            SaleConcept.FinishedMeasure
            or SaleConcept.GapMeasure
                => await DataService.Get<OrderMeasureDetailsView>(order.Id,
                    $"/{(asAdmin ? -1 : _process)}"),
            _ => throw new ArgumentOutOfRangeException(nameof(order.Concept), order.Concept, null)
        };
    }

    /// <summary>
    /// The order is stored before the model is fetched. If the fetch yields no model, the order is
    /// cleared again so the modal's select and Accept button do not render, and the modal is not
    /// shown.
    /// </summary>
    private async Task ManualProcessControl(OrderProcessView order, bool asAdmin = false)
    {
        _orderProcessView = order;

        await GetModel(order, asAdmin);

        if (_model is null)
        {
            _orderProcessView = null;
            return;
        }

        // Shown only with a non-null _model, which GetProcesses needs to build the stage list.
        await _modalManualProcessControl!.ShowAsync();
    }

    /// <summary>
    /// The stages offered depend on the detail view type. Glass sheets use the static
    /// GetProcessList with no argument, and the other two views use their own extension. A null
    /// _model or any other type falls to the throwing arm.
    /// </summary>
    private IEnumerable<KeyValuePair<int, string>> GetProcesses()
    {
        IEnumerable<OrderStatus> data = _model switch
        {
            OrderCutToSizeDetailsView item => item.GetProcessList(),
            OrderGlassSheetDetailsView => TelriRo.Core.Support.Extensions.Extensions.GetProcessList(),
            OrderMeasureDetailsView item => item.GetProcessList(),
            _ => throw new ArgumentOutOfRangeException(nameof(_model), _model, null)
        };

        // Each stage becomes a pair of its integer value and its localized name, which the select
        // uses as value and text.
        return data.Select(i => new KeyValuePair<int, string>(i.ToInt(), i.ToString(Loc)));
    }

    /// <summary>
    /// Unlike a scan that finds nothing, a missing model here returns silently, with no
    /// notification and no modal.
    /// </summary>
    private async Task Details(OrderProcessView order, bool asAdmin = false)
    {
        await GetModel(order, asAdmin);

        if (_model is null)
        {
            return;
        }

        await _modalDetails!.ShowAsync();
    }

    /// <summary>
    /// Prepares the error report modal. The employee list is loaded first because the employee
    /// select binds to it. An order without ReportId gets a fresh active report, dated by the data
    /// service and seeded with the board's stage, concept and order id. An existing ReportId is
    /// fetched, and a missing record throws.
    /// </summary>
    private async Task Report(OrderProcessView order)
    {
        await ListService.GetEmployees();

        _processError = order?.ReportId is null
            ? new ProcessError
            {
                IsActive = true,
                Date = await DataService.GetDate(),
                Process = _process,
                Concept = order?.Concept,
                OrderId = order?.Id
            }
            : await DataService.Get<ProcessError>(order.ReportId) ?? throw new InvalidOperationException();

        // The copy is taken after the report is built or loaded, so an unchanged existing report
        // matches its source, and SaveProcessError sends no update for it.
        _processErrorSource = _processError.CloneItem();

        // ModalType feeds the modal title through ModalTitle. The Id decides it, so a report
        // loaded by ReportId opens as an update.
        ModalType = _processError.Id == 0 ? ModalType.Add : ModalType.Update;

        await _modalProcessError!.ShowAsync();
    }

    /// <summary>
    /// The render tree is built by hand. It holds the header, the stage select, the card grid or
    /// empty state with a pager, and the details, manual-control and error-report modals. Blazor
    /// diffs by sequence number, so each number must stay a fixed literal unique to its position.
    /// Cards in the loop reuse the same numbers and have no key.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // GridHeader reports query, page-size and scan events through the callbacks below. Each
        // callback's generic type must match the tuple or int that GridHeader raises.
        builder.OpenComponent<GridHeader>(0);
        builder.AddAttribute(1, "Settings", Settings);
        builder.AddAttribute(2, "DisplayMode", DisplayMode);
        builder.AddAttribute(3, "ShouldCall", ShouldCall);
        builder.AddAttribute(4, "Query", EventCallback.Factory.Create<(string, string)>(this, OnQueryChanged));
        builder.AddAttribute(5, "ItemsPerPage", _itemsPerPage);
        builder.AddAttribute(6, "ItemsPerPageChanged", EventCallback.Factory.Create<int>(this, OnItemsPerPageChanged));
        builder.AddAttribute(7, "OrderScanned", EventCallback.Factory.Create<(int, int, int)>(this, OnOrderScanned));
        builder.CloseComponent();
        builder.AddMarkupContent(8, "\n\n");

        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "d-flex justify-content-end");
        // The board's stage selector. Unlike the report form's select, its Data keeps every
        // OrderStatus entry, including the default value.
        builder.OpenComponent<HxSelect<int, KeyValuePair<int, string>>>(11);
        builder.AddAttribute(12, "Label", "Process");
        builder.AddAttribute(13, "Nullable", false);
        builder.AddAttribute(14, "AutoSort", false);
        builder.AddAttribute(15, "Data", Loc.ToCollection<OrderStatus>());
        builder.AddAttribute(16, "Value", _process);
        builder.AddAttribute(17, "ValueExpression", (Expression<Func<int>>)(() => _process));
        // Changing the stage saves it and reloads. The page index restarts at 0.
        builder.AddAttribute(18, "ValueChanged", EventCallback.Factory.Create<int>(this, async value =>
        {
            _process = value;
            LocalStorage.Set("process", value);
            _currentPageIndex = 0;
            await DataProvider();
        }));
        builder.AddAttribute(19, "TextSelector", (Func<KeyValuePair<int, string>, string>)(i => i.Value));
        builder.AddAttribute(20, "ValueSelector", (Func<KeyValuePair<int, string>, int>)(i => i.Key));
        builder.CloseComponent();
        builder.CloseElement();

        // Treats a null result, a null item list and an empty list alike, showing GridEmpty with
        // the current search text.
        if (_data?.Items is null || _data.Items.Count == 0)
        {
            builder.OpenComponent<GridEmpty>(21);
            builder.AddAttribute(22, "Settings", Settings);
            builder.AddAttribute(23, "SearchQuery", _query.SearchQuery);
            builder.CloseComponent();
        }
        else
        {
            // Bootstrap row-cols gives one card per row, two from the lg breakpoint and three from
            // xxl.
            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", "row row-cols-1 row-cols-lg-2 row-cols-xxl-3 g-3 mt-0");

            // Each lambda below captures the loop variable. C# foreach gives each iteration its
            // own variable, so each card's menu acts on that card's order.
            foreach (var item in _data.Items)
            {
                builder.OpenElement(26, "div");
                builder.AddAttribute(27, "class", "col d-flex justify-content-center");
                builder.OpenComponent<HxCard>(28);
                builder.AddAttribute(29, "CssClass", "w-100");
                // HeaderCss throws for a priority other than Normal or High, which stops rendering
                // of the whole grid.
                builder.AddAttribute(30, "HeaderCssClass", HeaderCss(item));
                builder.AddAttribute(31, "HeaderTemplate", (RenderFragment)(header =>
                {
                    header.AddContent(32, item.Selector("Id", Loc));

                    // The warning flag badge marks orders that already have a process error
                    // report.
                    if (item.ReportId.HasValue)
                    {
                        header.OpenElement(33, "h6");
                        header.AddAttribute(34, "class", "position-absolute top-0 start-0 translate-middle");
                        header.OpenComponent<HxTooltip>(35);
                        header.AddAttribute(36, "Text", Loc.Shared["ButtonProcessError_Tooltip"].Value);
                        header.AddAttribute(37, "ChildContent", (RenderFragment)(tooltip =>
                        {
                            tooltip.OpenElement(38, "span");
                            tooltip.AddAttribute(39, "class", "badge bg-warning text-dark");
                            tooltip.OpenComponent<HxIcon>(40);
                            tooltip.AddAttribute(41, "Icon", BootstrapIcon.Flag);
                            tooltip.CloseComponent();
                            tooltip.CloseElement();
                        }));
                        header.CloseComponent();
                        header.CloseElement();
                    }

                    // Only Administration gets this menu. The shown code gives other roles the
                    // details modal and Report only through scanned codes, and manual control not
                    // at all.
                    if (Settings.UserRole == UserRole.Administration)
                    {
                        header.OpenComponent<HxContextMenu>(42);
                        header.AddAttribute(43, "ChildContent", (RenderFragment)(menu =>
                        {
                            menu.OpenComponent<HxContextMenuItem>(44);
                            menu.AddAttribute(45, "Text", Loc.Shared["ButtonDetails_Text"].Value);
                            menu.AddAttribute(46, "Icon", BootstrapIcon.InfoCircle);
                            menu.AddAttribute(47, "OnClick", EventCallback.Factory.Create(this, () => Details(item)));
                            menu.CloseComponent();
                            menu.AddMarkupContent(48, "\n                                ");
                            menu.OpenComponent<HxContextMenuItem>(49);
                            menu.AddAttribute(50, "Text", Loc.Shared["ButtonProcessError_Text"].Value);
                            menu.AddAttribute(51, "Icon", BootstrapIcon.Flag);
                            menu.AddAttribute(52, "OnClick", EventCallback.Factory.Create(this, () => Report(item)));
                            menu.CloseComponent();
                            menu.AddMarkupContent(53, "\n                                ");
                            menu.OpenComponent<HxContextMenuItem>(54);
                            menu.AddAttribute(55, "Text", Loc.Shared["ButtonManualProcessControl_Text"].Value);
                            menu.AddAttribute(56, "Icon", BootstrapIcon.UiChecksGrid);
                            menu.AddAttribute(57, "OnClick", EventCallback.Factory.Create(this, () => ManualProcessControl(item)));
                            menu.CloseComponent();
                        }));
                        header.CloseComponent();
                    }
                }));
                builder.AddAttribute(58, "BodyTemplate", (RenderFragment)(body =>
                {
                    // The EditForm has no submit handler. Its fields are read-only ComplexInputs
                    // that show values from the card's order.
                    body.OpenComponent<EditForm>(59);
                    body.AddAttribute(60, "Model", item);
                    body.AddAttribute(61, "ChildContent", (RenderFragment<EditContext>)(context => form =>
                    {
                        form.OpenElement(62, "div");
                        form.AddAttribute(63, "class", "row");

                        form.OpenElement(64, "div");
                        form.AddAttribute(65, "class", "col-6 mb-3");
                        form.OpenComponent<ComplexInput>(66);
                        form.AddAttribute(67, "Label", Loc.Form["Label_Note"].Value);
                        form.AddAttribute(68, "ContainerCssClass", "w-100");
                        form.AddAttribute(69, "Value", item.Selector("NoteId", Loc));
                        form.CloseComponent();
                        form.CloseElement();
                        form.AddMarkupContent(70, "\n                                ");

                        form.OpenElement(71, "div");
                        form.AddAttribute(72, "class", "col-6 mb-3");
                        form.OpenComponent<ComplexInput>(73);
                        form.AddAttribute(74, "Label", Loc.Form["Label_Priority"].Value);
                        form.AddAttribute(75, "Value", item.Selector("Priority", Loc));
                        form.CloseComponent();
                        form.CloseElement();
                        form.AddMarkupContent(76, "\n                                ");

                        form.OpenElement(77, "div");
                        form.AddAttribute(78, "class", "col-12 mb-3");
                        form.OpenComponent<ComplexInput>(79);
                        form.AddAttribute(80, "Label", Loc.Form["Label_Customer"].Value);
                        form.AddAttribute(81, "Value", item.Selector("Customer", Loc));
                        form.CloseComponent();
                        form.CloseElement();
                        form.AddMarkupContent(82, "\n                                ");

                        form.OpenElement(83, "div");
                        form.AddAttribute(84, "class", "col-12 mb-3");
                        form.OpenComponent<ComplexInput>(85);
                        form.AddAttribute(86, "Label", Loc.Form["Label_PriorityDate"].Value);
                        form.AddAttribute(87, "Value", item.Selector("Date", Loc));
                        form.CloseComponent();
                        form.CloseElement();
                        form.AddMarkupContent(88, "\n                                ");

                        form.OpenElement(89, "div");
                        form.AddAttribute(90, "class", "col-12");
                        form.OpenComponent<ComplexInput>(91);
                        form.AddAttribute(92, "Label", Loc.Form["Label_Concept"].Value);
                        form.AddAttribute(93, "Value", item.Selector("Concept", Loc));
                        form.CloseComponent();
                        form.CloseElement();

                        form.CloseElement();
                    }));
                    body.CloseComponent();
                }));
                builder.CloseComponent();
                builder.CloseElement();
            }

            builder.CloseElement();

            // HxPager gets the zero-based index and total pages and raises
            // OnCurrentPageIndexChanged when the user moves.
            builder.OpenComponent<HxPager>(94);
            builder.AddAttribute(95, "TotalPages", _totalPages);
            builder.AddAttribute(96, "CssClass", "mt-5");
            builder.AddAttribute(97, "CurrentPageIndex", _currentPageIndex);
            builder.AddAttribute(98, "CurrentPageIndexChanged", EventCallback.Factory.Create<int>(this, OnCurrentPageIndexChanged));
            builder.CloseComponent();
        }

        // Details modal. Closing it sets the barcode status back to Invalid. When the loaded model
        // is high priority, a danger border, a status badge and an uppercase priority label are
        // added.
        builder.OpenComponent<HxModal>(99);
        builder.AddAttribute(100, "OnClosed", EventCallback.Factory.Create(this, () => { _barcodeStatus = BarcodeStatus.Invalid; }));
        builder.AddAttribute(101, "Size", ModalSize.ExtraLarge);
        builder.AddAttribute(102, "HeaderCssClass", "d-flex gap-2");
        builder.AddAttribute(103, "ContentCssClass", HighPriority() ? "border border-5 border-danger-subtle" : string.Empty);
        builder.AddAttribute(104, "HeaderTemplate", (RenderFragment)(header =>
        {
            if (HighPriority())
            {
                header.OpenComponent<StatusBadge>(105);
                header.AddAttribute(106, "Icon", ((IconBase, IconBase)?)(BootstrapIcon.Dot, BootstrapIcon.ExclamationCircle));
                header.AddAttribute(107, "Value", HighPriority());
                header.AddAttribute(108, "IconColor", ((ThemeColor, ThemeColor)?)(ThemeColor.None, ThemeColor.Danger));
                header.CloseComponent();
            }

            header.OpenElement(109, "h5");
            header.AddAttribute(110, "class", "modal-title d-flex gap-1");

            if (HighPriority())
            {
                header.OpenElement(111, "span");
                header.AddAttribute(112, "class", "text-danger");
                header.AddContent(113, PriorityType.High.ToString(Loc).ToUpper());
                header.AddMarkupContent(114, "\n                    ");
                header.OpenComponent<HxIcon>(115);
                header.AddAttribute(116, "Icon", BootstrapIcon.ArrowRightShort);
                header.CloseComponent();
                header.CloseElement();
            }

            // The title uses the model's Id. Every shown path to ShowAsync on this modal first
            // checks that _model is not null.
            header.AddContent(117, Loc.Modal["OrderDetails_Title", _model!.Selector("Id", Loc)].Value);
            header.CloseElement();
        }));
        builder.AddAttribute(118, "BodyTemplate", (RenderFragment)(body =>
        {
            body.OpenComponent<OrderDetails>(119);
            body.AddAttribute(120, "Model", _model);
            // The stage passed to OrderDetails is the model's own Status, not the board's
            // _process.
            body.AddAttribute(121, "Process", _model?.Status.To<OrderStatus>());
            body.CloseComponent();
        }));
        builder.AddComponentReferenceCapture(122, value => _modalDetails = (HxModal)value);
        builder.CloseComponent();
        builder.AddMarkupContent(123, "\n\n");

        // Manual-control modal. Closing it clears _orderProcessView, which empties the body and
        // footer until ManualProcessControl sets an order again.
        builder.OpenComponent<HxModal>(124);
        builder.AddAttribute(125, "Title", Loc.Shared["ButtonManualProcessControl_Text"].Value);
        builder.AddAttribute(126, "OnClosed", EventCallback.Factory.Create(this, () => { _orderProcessView = null; }));
        builder.AddAttribute(127, "BodyCssClass", "d-flex gap-2");
        builder.AddAttribute(128, "Size", ModalSize.Small);
        builder.AddAttribute(129, "BodyTemplate", (RenderFragment)(body =>
        {
            if (_orderProcessView is not null)
            {
                // The select writes straight into _orderProcessView.Status. The change is sent to
                // the server only when Accept runs SaveOrderStatus.
                body.OpenComponent<HxSelect<int?, KeyValuePair<int, string>>>(130);
                body.AddAttribute(131, "Label", Loc.Form["Label_Process"].Value);
                body.AddAttribute(132, "Nullable", false);
                body.AddAttribute(133, "AutoSort", false);
                body.AddAttribute(134, "Data", GetProcesses());
                body.AddAttribute(135, "TextSelector", (Func<KeyValuePair<int, string>, string>)(i => i.Value));
                body.AddAttribute(136, "ValueSelector", (Func<KeyValuePair<int, string>, int?>)(i => i.Key));
                body.AddAttribute(137, "CssClass", "w-100");
                body.AddAttribute(138, "Value", _orderProcessView.Status);
                body.AddAttribute(139, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => _orderProcessView!.Status = value));
                body.AddAttribute(140, "ValueExpression", (Expression<Func<int?>>)(() => _orderProcessView.Status));
                body.CloseComponent();
            }
        }));
        builder.AddAttribute(141, "FooterTemplate", (RenderFragment)(footer =>
        {
            if (_orderProcessView is not null)
            {
                footer.OpenComponent<HxButton>(142);
                footer.AddAttribute(143, "Settings", SharedConstants.ButtonSettingsMap[ButtonType.Accept]);
                footer.AddAttribute(144, "Text", Loc.Shared["ButtonAccept_Text"].Value);
                // Accept calls SaveOrderStatus, which closes the modal only after a successful
                // update.
                footer.AddAttribute(145, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, SaveOrderStatus));
                footer.CloseComponent();
            }
        }));
        builder.AddComponentReferenceCapture(146, value => _modalManualProcessControl = (HxModal)value);
        builder.CloseComponent();
        builder.AddMarkupContent(147, "\n\n");

        // Error-report modal. Its title follows ModalType from Report, and ShouldCall controls
        // whether the close button is shown.
        builder.OpenComponent<HxModal>(148);
        builder.AddAttribute(149, "Title", Component.ProcessError.ModalTitle(ModalType, Loc));
        builder.AddAttribute(150, "DialogCssClass", ModalCss);
        builder.AddAttribute(151, "ShowCloseButton", ShouldCall);
        builder.AddAttribute(152, "BodyTemplate", (RenderFragment)(body =>
        {
            body.OpenComponent<EditForm>(153);
            body.AddAttribute(154, "Model", _processError);
            body.AddAttribute(155, "AdditionalAttributes", EditFormAttributes);
            // SaveProcessError runs only after the DataAnnotationsValidator below finds the report
            // valid.
            body.AddAttribute(156, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, SaveProcessError));
            body.AddAttribute(157, "ChildContent", (RenderFragment<EditContext>)(context => form =>
            {
                form.OpenComponent<DataAnnotationsValidator>(158);
                form.CloseComponent();
                form.AddMarkupContent(159, "\n            ");

                form.OpenElement(160, "div");
                form.AddAttribute(161, "class", "row");

                form.OpenElement(162, "div");
                form.AddAttribute(163, "class", "col-12 col-sm-3 mb-3");
                form.OpenComponent<ComplexInput>(164);
                form.AddAttribute(165, "Label", Loc.Form["Label_Id"].Value);
                form.AddAttribute(166, "Value", _processError!.Selector("Id", Loc));
                form.CloseComponent();
                form.CloseElement();
                form.AddMarkupContent(167, "\n                ");

                form.OpenElement(168, "div");
                form.AddAttribute(169, "class", "col-12 col-sm-5 mb-3");
                form.OpenComponent<ComplexInput>(170);
                form.AddAttribute(171, "Label", Loc.Form["Label_Order"].Value);
                form.AddAttribute(172, "Value", _processError!.Selector("OrderId", Loc));
                form.CloseComponent();
                form.CloseElement();
                form.AddMarkupContent(173, "\n                ");

                form.OpenElement(174, "div");
                form.AddAttribute(175, "class", "col-12 col-sm-4 mb-3");
                form.OpenComponent<HxInputDate<DateTime?>>(176);
                form.AddAttribute(177, "Label", Loc.Form["Label_Date"].Value);
                form.AddAttribute(178, "ShowPredefinedDates", false);
                form.AddAttribute(179, "ShowClearButton", false);
                // Date and stage can be changed only by Administration or Warehouse. Employee and
                // annotations are open to any role. Every field is locked once the report is not
                // active.
                form.AddAttribute(180, "Enabled",
                    (Settings.UserRole is UserRole.Administration or UserRole.Warehouse) && _processError!.IsActive);
                form.AddAttribute(181, "Value", _processError!.Date);
                form.AddAttribute(182, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => _processError!.Date = value));
                form.AddAttribute(183, "ValueExpression", (Expression<Func<DateTime?>>)(() => _processError!.Date));
                form.CloseComponent();
                form.CloseElement();
                form.AddMarkupContent(184, "\n                ");

                form.OpenElement(185, "div");
                form.AddAttribute(186, "class", "col-12 col-sm-8 mb-3");
                form.OpenComponent<HxSelect<int?, Employee>>(187);
                form.AddAttribute(188, "Label", Loc.Form["Label_Employee"].Value);
                // Employees are loaded by the GetEmployees call at the start of Report, before the
                // modal opens.
                form.AddAttribute(189, "Data", ListService.Employees);
                form.AddAttribute(190, "TextSelector", (Func<Employee, string>)(i => i.Name));
                form.AddAttribute(191, "ValueSelector", (Func<Employee, int?>)(i => i.Id));
                form.AddAttribute(192, "Nullable", true);
                form.AddAttribute(193, "NullText", Loc.Form["Select_NullItem"].Value);
                form.AddAttribute(194, "NullDataText", Loc.Form["Select_NullData"].Value);
                form.AddAttribute(195, "Enabled", _processError!.IsActive);
                form.AddAttribute(196, "Value", _processError!.EmployeeId);
                form.AddAttribute(197, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => _processError!.EmployeeId = value));
                form.AddAttribute(198, "ValueExpression", (Expression<Func<int?>>)(() => _processError!.EmployeeId));
                form.CloseComponent();
                form.CloseElement();
                form.AddMarkupContent(199, "\n                ");

                form.OpenElement(200, "div");
                form.AddAttribute(201, "class", "col-12 col-sm-4 mb-3");
                form.OpenComponent<HxSelect<int?, KeyValuePair<int, string>>>(202);
                form.AddAttribute(203, "Label", Loc.Form["Label_Process"].Value);
                // default(OrderStatus) is the enum value 0, so the entry with key 0 is left out of
                // the report's stage choices.
                form.AddAttribute(204, "Data",
                    Loc.ToCollection<OrderStatus>().Where(i => i.Key != default(OrderStatus).ToInt()));
                form.AddAttribute(205, "TextSelector", (Func<KeyValuePair<int, string>, string>)(i => i.Value));
                form.AddAttribute(206, "ValueSelector", (Func<KeyValuePair<int, string>, int?>)(i => i.Key));
                form.AddAttribute(207, "Nullable", false);
                form.AddAttribute(208, "AutoSort", false);
                form.AddAttribute(209, "Enabled",
                    (Settings.UserRole is UserRole.Administration or UserRole.Warehouse) && _processError!.IsActive);
                form.AddAttribute(210, "Value", _processError!.Process);
                form.AddAttribute(211, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => _processError!.Process = value));
                form.AddAttribute(212, "ValueExpression", (Expression<Func<int?>>)(() => _processError!.Process));
                form.CloseComponent();
                form.CloseElement();
                form.AddMarkupContent(213, "\n                ");

                form.OpenElement(214, "div");
                form.AddAttribute(215, "class", "col-12");
                form.OpenComponent<HxInputTextArea>(216);
                form.AddAttribute(217, "Label", Loc.Form["Label_Annotations"].Value);
                form.AddAttribute(218, "Enabled", _processError!.IsActive);
                form.AddAttribute(219, "Value", _processError!.Annotations);
                form.AddAttribute(220, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _processError!.Annotations = value));
                form.AddAttribute(221, "ValueExpression", (Expression<Func<string>>)(() => _processError!.Annotations));
                form.CloseComponent();
                form.CloseElement();

                form.CloseElement();
            }));
            body.CloseComponent();
        }));
        builder.AddAttribute(222, "FooterTemplate", (RenderFragment)(footer =>
        {
            footer.OpenComponent<ModalFooter>(223);
            footer.AddAttribute(224, "Settings", Settings);
            // ModalFooter receives ShouldCall only while the report is active, so an inactive
            // report has no save action.
            footer.AddAttribute(225, "ShouldCall", ShouldCall && _processError!.IsActive);
            footer.AddAttribute(226, "HasHelp", true);
            footer.CloseComponent();
        }));
        // This captured reference is what Report shows and SaveProcessError hides.
        builder.AddComponentReferenceCapture(227, value => _modalProcessError = (HxModal)value);
        builder.CloseComponent();
    }
}
