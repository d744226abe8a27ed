/*
 * Drives the sales note editor. On start it either loads an existing note by its numeric id or
 * builds a new note from defaults, then keeps the note's order lines in step with what the user
 * enters on each tab. When a note is loaded, every line gets a fresh Guid and a clone of it is
 * kept in _data. SearchForModifications later finds that clone by Guid and marks the line
 * Unchanged or Modified. ValidateModels, chosen by the last tab, drops invalid lines, merges equal
 * ones by summing their quantities and reprices them, and ChangeRenderStatus turns each line's
 * status into its editable flag and action buttons.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using BlazorDownloadFile;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using TelriRo.Core.Support.Extensions;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Support.Enums;
using TelriRo.Web.Support.Components.Base;
using TelriRo.Web.Support.Validation;
using ObjectsComparer;
using TelriRo.Web.Support.Comparers;
using TelriRo.Web.Support;

namespace TelriRo.Web.Components.Sales.Control;

public partial class SalesControl : TabComponent<Note, Note>
{
    #region Fields

    private int _index;
    /// <summary>
    /// Localized plural name of the current tab's system type, set in OnTabChanged.
    /// </summary>
    private string? _systemType;

    #endregion
    
    #region Parameters

    /// <summary>
    /// A numeric value loads that note; any other value, null included, starts a new note.
    /// </summary>
    [Parameter]
    public string? NoteId { get; set; }

    #endregion

    #region Functions

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
        
        // Keeps ViewItem non-null during the awaits below, until InitializeNote sets it to
        // ModelItem.
        ViewItem = new Note();

        // For example, "12" loads note 12, while null or "new" falls through to InitializeNote.
        if (int.TryParse(NoteId, out int id))
        {
            await OnNoteUpdated(id);
        }
        else
        {
            await InitializeNote();
        }
        
        Theme.CurrentTheme = ThemeService.CurrentTheme();
        
        StateHasChanged();
    }

    /// <summary>
    /// Given isNewNote true, it builds the note from defaults, the current date, the branch office
    /// and the stored employee. Given false, it only finishes the already loaded ModelItem with the
    /// shared derived fields.
    /// </summary>
    private async Task InitializeNote(bool isNewNote = true)
    {
        if (isNewNote)
        {
            ModelItem = await EntityService.GetDefaults<Note>();
            
            ModelItem!.Date = await DataService.GetDate(true);
            // Drops the seconds part, so 10:42:37 becomes 10:42:00 and the priority values below
            // are built from a whole minute.
            ModelItem.Date = ModelItem.Date?.AddSeconds(-(ModelItem.Date?.Second ?? 0));
            // The priority date is five business days after the note date, as counted by
            // AddBusinessDays.
            ModelItem.PriorityDate = ModelItem.Date?.AddBusinessDays(5);
            ModelItem.BranchOffice = UtilityService.GetBranchOffice(true).ToInt();

            // Reuses the employee last stored under "note_employee", with ModelItem.Employee as
            // the fallback; if there is none, EmployeeId becomes 0.
            var employee = LocalStorage.Get("note_employee", ModelItem.Employee);
            ModelItem.EmployeeId = employee?.Id ?? 0;
            ModelItem.Employee = employee;
        }
        
        if (ModelItem == null)
        {
            return;
        }

        // For example, a PriorityDate of 14:05 gives "14:05"; a null PriorityDate gives ":".
        ModelItem.PriorityHour = $"{ModelItem.PriorityDate:HH}:{ModelItem.PriorityDate:mm}";
        // An existing Book value is kept; only null becomes NotBooked.
        ModelItem.Book ??= Book.NotBooked.ToInt();
        ModelItem.CustomerName = ModelItem.Selector("Customer.Name", Loc);
        ModelItem.EmployeeName = ModelItem.Selector("Employee.Name", Loc);
        ViewItem = ModelItem;
    }

    /// <summary>
    /// Compares a line with its load-time clone in _data and stores the result in ItemStatus and
    /// Differences. It returns true only when at least one difference was found.
    /// </summary>
    private bool SearchForModifications(IOrderModel orderModel)
    {
        // In View mode, or with no note, lines are never marked and their status is left as it is.
        if (DisplayMode == ComponentDisplayMode.View || ModelItem == null)
        {
            return false;
        }
        
        switch (orderModel)
        {
            case OrderCutToSize order:
            {
                // Deleted cut-to-size lines keep their Deleted status and are not compared.
                if (order.ItemStatus.To<ItemStatus>() == ItemStatus.Deleted)
                {
                    return false;
                }

                // A line with no clone, such as one added after loading, keeps its status and
                // counts as unmodified.
                if (_data.FirstOrDefault(i => i.Guid == order.Guid) is not OrderCutToSize old)
                {
                    return false;
                }

                ObjectsComparer.Comparer<OrderCutToSize> comparer = new();

                // Status, the difference list itself and the visibility tuple are bookkeeping, so
                // they stay out of the comparison.
                comparer.AddComparerOverride(() => order.Differences, DoNotCompareValueComparer.Instance);
                comparer.IgnoreMember(nameof(OrderCutToSize.ItemStatus));
                comparer.IgnoreMember(nameof(OrderCutToSize.Differences));
                comparer.IgnoreMember(nameof(OrderCutToSize.Visibility));

                // Compare returns true when the two objects match, which maps to Unchanged; any
                // difference maps to Modified.
                order.ItemStatus = comparer.Compare(old, order, out IEnumerable<Difference> differences) ? ItemStatus.Unchanged.ToInt() : ItemStatus.Modified.ToInt();
                order.Differences = differences.ToList();
                
                break;
            }
            case OrderGlassFitting order:
            {
                if (_data.FirstOrDefault(i => i.Guid == order.Guid) is not OrderGlassFitting old)
                {
                    return false;
                }

                ObjectsComparer.Comparer<OrderGlassFitting> comparer = new();

                comparer.AddComparerOverride(() => order.Differences, DoNotCompareValueComparer.Instance);
                comparer.IgnoreMember(nameof(OrderGlassFitting.ItemStatus));
                comparer.IgnoreMember(nameof(OrderGlassFitting.Differences));

                order.ItemStatus = comparer.Compare(old, order, out IEnumerable<Difference> differences) ? ItemStatus.Unchanged.ToInt() : ItemStatus.Modified.ToInt();
                order.Differences = differences.ToList();
                
                break;
            }
            case OrderGlassSheet order:
            {
                if (_data.FirstOrDefault(i => i.Guid == order.Guid) is not OrderGlassSheet old)
                {
                    return false;
                }

                ObjectsComparer.Comparer<OrderGlassSheet> comparer = new();

                comparer.AddComparerOverride(() => order.Differences, DoNotCompareValueComparer.Instance);
                comparer.IgnoreMember(nameof(OrderGlassSheet.ItemStatus));
                comparer.IgnoreMember(nameof(OrderGlassSheet.Differences));

                order.ItemStatus = comparer.Compare(old, order, out IEnumerable<Difference> differences) ? ItemStatus.Unchanged.ToInt() : ItemStatus.Modified.ToInt();
                order.Differences = differences.ToList();
                
                break;
            }
            case OrderMeasure order:
            {
                if (_data.FirstOrDefault(i => i.Guid == order.Guid) is not OrderMeasure old)
                {
                    return false;
                }

                ObjectsComparer.Comparer<OrderMeasure> comparer = new();

                comparer.AddComparerOverride(() => order.Differences, DoNotCompareValueComparer.Instance);
                comparer.IgnoreMember(nameof(OrderMeasure.ItemStatus));
                comparer.IgnoreMember(nameof(OrderMeasure.Differences));
                // Measures also leave out display and helper members such as the model image,
                // index and total texts, so a change in those alone leaves a line Unchanged.
                comparer.IgnoreMember(nameof(OrderMeasure.SystemModel));
                comparer.IgnoreMember(nameof(OrderMeasure.MeasureTypeNeeded));
                comparer.IgnoreMember(nameof(OrderMeasure.Index));
                comparer.IgnoreMember(nameof(OrderMeasure.SystemModelImage));

                comparer.IgnoreMember(nameof(OrderMeasure.Disaggregated));
                comparer.IgnoreMember(nameof(OrderMeasure.SubtotalText));
                comparer.IgnoreMember(nameof(OrderMeasure.TotalText));

                order.ItemStatus = comparer.Compare(old, order, out IEnumerable<Difference> differences) ? ItemStatus.Unchanged.ToInt() : ItemStatus.Modified.ToInt();
                order.Differences = differences.ToList();
                
                break;
            }
            default:
                // Any other IOrderModel type throws.
                throw new ArgumentOutOfRangeException(nameof(orderModel), orderModel, null);
        }

        // A null Differences list counts as no differences.
        return (orderModel.Differences ?? new List<Difference>()).Any();
    }

    /// <summary>
    /// Derives the editable flag and the remove, restore and correction buttons from the status and
    /// IsActive.
    /// </summary>
    private static void ChangeRenderStatus(IOrderModel orderModel)
    {
        orderModel.IsEditable = orderModel.IsActive && orderModel.ItemStatus.To<ItemStatus>() != ItemStatus.Deleted;
        
        bool displayRemove = orderModel.ItemStatus.To<ItemStatus>() is ItemStatus.Modified or ItemStatus.Deleted 
                             || (orderModel.ItemStatus.To<ItemStatus>() == ItemStatus.Deleted && !orderModel.IsActive);
        
        bool displayRestore = orderModel.ItemStatus.To<ItemStatus>() is ItemStatus.Unchanged or ItemStatus.Selected
                              || (orderModel.ItemStatus.To<ItemStatus>() == ItemStatus.Deleted && !orderModel.IsActive);
        
        
        bool displayCorrection = orderModel.ItemStatus.To<ItemStatus>() == ItemStatus.Selected;

        // Order is (remove, restore, correction). For example, Modified gives (true, false,
        // false), Selected gives (false, true, true), and Deleted on an inactive line gives (true,
        // true, false).
        orderModel.Visibility = (displayRemove, displayRestore, displayCorrection);
    }

    /// <summary>
    /// Called once the systems are loaded: it ends the progress display and sets ShouldCall.
    /// </summary>
    private void OnSystemsLoaded()
    {
        HideProgress();
        ShouldCall = true;
    }

    private void OnTabChanged((TabType, SystemType) tuple)
    {
        // Looks up the Loc.Enum key formed from the system type name plus "-Plural".
        _systemType = Loc.Enum[$"{tuple.Item2.GetName()}-Plural"];

        base.OnTabChanged(tuple);
    }

    /// <summary>
    /// Reconciles ModelItem's lines with what the user entered on LastTab; a null note is skipped.
    /// </summary>
    private void ValidateModels()
    {
        if (ModelItem == null)
        {
            return;
        }
        
        switch (LastTab)
        {
            case TabType.CutToSize:
            case TabType.FlatEdge:
            case TabType.SeamedEdge:
            case TabType.TemperedTemplates:
            case TabType.ProcessTempered:
            case TabType.TemplateWithoutTempered:
            case TabType.Laminates:
            case TabType.DuoventTempered:
            {
                // Lines failing full validation are removed before merging, so they never add to a
                // merged quantity.
                CutToSizeValidator validator = new(Loc, CutToSizeValidatorType.All);

                ModelItem!.CutToSizeOrders.RemoveAll(i => !validator.Validate(i).IsValid);

                // Distinct keeps the first line of each group the comparer sees as equal; the
                // later equal lines are dropped when the list is replaced below.
                List<OrderCutToSize> orders = ModelItem.CutToSizeOrders.Distinct(new OrderCutToSizeEqualityComparer()).ToList();
                orders.ForEach(i =>
                {
                    // A non-editable kept line keeps its own quantity, and the equal lines merged
                    // into it are still dropped.
                    if (!i.IsEditable)
                    {
                        return;
                    }
                    
                    int? beforeQuantity = i.Quantity;
                    OrderCutToSizeEqualityComparer comparer = new();
                    // For example, equal lines with quantities 2 and 3 leave one line with
                    // quantity 5.
                    i.Quantity = ModelItem.CutToSizeOrders.Where(j => comparer.Equals(i, j)).Select(k => k.Quantity).Sum();

                    if (beforeQuantity != i.Quantity)
                    {
                        // Only lines whose quantity changed are priced again.
                        PriceService.GetPrice(i);
                    }
                });
                ModelItem.CutToSizeOrders = orders;
                
                bool hasModifications = false;
                // Every remaining line gets its status and buttons refreshed, even when it has no
                // differences.
                ModelItem.CutToSizeOrders.ForEach(i =>
                {
                    if (SearchForModifications(i))
                    {
                        hasModifications = true;
                    }

                    ChangeRenderStatus(i);
                });

                if (!hasModifications)
                {
                    break;
                }
                
                // The message names the concept of the first line in the list.
                NotificationService.Show(NotificationMessage.OrderWasModified, NotificationType.Info,
                    contentParameters: ModelItem.CutToSizeOrders.First().Concept(Loc).WrapIn("strong"));

                break;
            }
            case TabType.MeasureTable:
            {
                // Same validate, merge and reprice steps as the cut-to-size tabs, but without the
                // modification check or a notification.
                MeasureValidator validator = new(Loc, MeasureValidatorType.All);

                ModelItem!.MeasureOrders.RemoveAll(i => !validator.Validate(i).IsValid);
                OrderMeasureTableEqualityComparer comparer = new();
                List<OrderMeasure> orders = ModelItem.MeasureOrders.Distinct(comparer).ToList();
                // As with the cut-to-size lines, the kept line takes the sum of the equal lines'
                // quantities.
                orders.ForEach(i =>
                {
                    if (!i.IsEditable)
                    {
                        return;
                    }

                    int? beforeQuantity = i.Quantity;
                    i.Quantity = ModelItem.MeasureOrders.Where(j => comparer.Equals(i, j)).Select(k => k.Quantity).Sum();

                    if (beforeQuantity != i.Quantity)
                    {
                        PriceService.GetPrice(i);
                    }
                });
                ModelItem.MeasureOrders = orders;

                break;
            }
            case TabType.Measure:
            {
                MeasureValidator validator = new(Loc, MeasureValidatorType.All);

                // OrderMeasure is the single line entered on the Measure tab; a null or invalid
                // entry changes nothing.
                if (OrderMeasure == null)
                {
                    break;
                }
                
                if (!validator.Validate(OrderMeasure).IsValid)
                {
                    break;
                }

                NotificationMessage message = NotificationMessage.OrderHasBeenReplaced;
                // The entry is matched to a stored line by Guid.
                OrderMeasure? measure = ModelItem!.MeasureOrders.FirstOrDefault(i => i.Guid == OrderMeasure!.Guid);

                if (measure != null)
                {
                    // An existing line with no differences leaves the message as
                    // OrderHasBeenReplaced, so no notification is shown.
                    if (SearchForModifications(measure))
                    {
                        ChangeRenderStatus(measure);
                        message = NotificationMessage.OrderWasModified;
                    }
                }
                else
                {
                    ChangeRenderStatus(OrderMeasure);
                    // A clone is added rather than OrderMeasure itself.
                    ModelItem.MeasureOrders.Add(OrderMeasure.CloneItem()!);
                    message = NotificationMessage.OrderHasBeenAdded;
                }

                if (message != NotificationMessage.OrderHasBeenReplaced)
                {
                    NotificationService.Show(message, NotificationType.Info, contentParameters: OrderMeasure.Concept(Loc).WrapIn("strong"));
                }

                break;
            }
        }
    }

    #endregion

    #region Events

    /// <summary>
    /// Loads the note, prepares its lines and the comparison snapshot, fetches the lists its lines
    /// need, then finishes the note through InitializeNote(false).
    /// </summary>
    private async Task OnNoteUpdated(int noteId)
    {
        ShowProgress(ProgressReason.Processing);

        ModelItem = await DataService.Get<Note>(noteId);

        if (ModelItem != null)
        {
            List<IOrderModel> data = new();
            
            data.AddRange(ModelItem.CutToSizeOrders);
            data.AddRange(ModelItem.GlassFittingOrders);
            data.AddRange(ModelItem.GlassSheetOrders);
            data.AddRange(ModelItem.MeasureOrders);
            
            // All four line lists are handled together, whatever their type.
            data.ToList().ForEach(i =>
            {
                // Loaded lines start with only the restore action shown: (remove, restore,
                // correction) = (false, true, false). Each gets a Guid, which its snapshot clone
                // below keeps, so a line is found in the snapshot by its own Guid.
                i.Visibility = (false, true, false);
                i.Guid = Guid.NewGuid();
            });
            
            // The clones are taken after the new Guids are set, so each clone carries its line's
            // Guid for SearchForModifications.
            _data!.AddRange(ModelItem.CutToSizeOrders.CloneItem()!);
            _data.AddRange(ModelItem.GlassFittingOrders.CloneItem()!);
            _data.AddRange(ModelItem.GlassSheetOrders.CloneItem()!);
            _data.AddRange(ModelItem.MeasureOrders.CloneItem()!);

            // The frosted glass and rounded corner lists are fetched only when some line uses
            // them.
            bool requireFrosted = ModelItem.CutToSizeOrders.Any(i => i.FrostedGlass)
                                  || ModelItem.MeasureOrders.Any(i => i.FrostedGlass);

            bool hasRoundedCorners = ModelItem.CutToSizeOrders.Any(i => i.RoundedCornerType != null);

            if (requireFrosted)
            {
                await ListService.GetFrostedGlasses(true, false);
            }

            if (hasRoundedCorners)
            {
                await ListService.GetRoundedCorners(true, false);
            }

            await InitializeNote(false);
            HideProgress();
        }
        else
        {
            HideProgress();
            // When no note is found for the id, the progress display ends and the user is sent to
            // the sales list.
            NavigationManager.NavigateTo(NavigationPath.SalesAll.ToUrl());
        }
    }

    #endregion
}
