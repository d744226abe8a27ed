/*
 * Code-behind for a tab component that loads or creates a sales note and reconciles the order rows
 * edited in its tabs. On startup the NoteId route value either loads an existing note or builds a
 * new one from defaults, the server date and the employee kept in local storage. When a tab's
 * edits are validated, invalid rows are dropped, duplicate rows are merged by summing their
 * quantities, and each row is compared with its baseline in _data. That comparison sets the row's
 * ItemStatus and Differences, which ChangeRenderStatus then turns into the row's editable flag and
 * display flags.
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
using TelriRo.Web.Support.Components.Base;
using TelriRo.Web.Support.Comparers;
using TelriRo.Web.Support.Validation;
using Extensions = TelriRo.Core.Support.Extensions.Extensions;

namespace TelriRo.Web.Components.SalesLegacy.Control
{
    public partial class SalesControlLegacy : TabComponent<Note, Note>
    {
        /// <summary>
        /// Baseline rows matched by Guid in SearchForModifications; a row with no match there is
        /// never marked as modified.
        /// </summary>
        private List<IOrderModel> _data = new();
        /// <summary>
        /// Localized plural label of the system type of the tab that is currently selected; set in
        /// OnTabChanged.
        /// </summary>
        private string _systemType;
        private int _index;

        /// <summary>
        /// Route text for the note to open; a value such as "42" loads note 42, while null or
        /// non-numeric text starts a new note.
        /// </summary>
        [Parameter] public string NoteId { get; set; }

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();

            // Gives the view an empty note to bind to until loading finishes.
            ViewItem = new Note();
            if (int.TryParse(NoteId, out var noteId)) await OnNoteUpdated(noteId);
            else await InitializeNote();

            StateHasChanged();
        }

        /// <summary>
        /// Builds defaults only when isNewNote is true; in both cases it then fills the display
        /// fields of ModelItem and publishes it as ViewItem.
        /// </summary>
        private async Task InitializeNote(bool isNewNote = true)
        {
            if (isNewNote)
            {
                ModelItem = await EntityService.GetDefaults<Note>();
                ModelItem.Date = await DataService.GetDate();
                // Drops the seconds so the note time is whole minutes, e.g. 10:15:42 becomes
                // 10:15:00.
                ModelItem.Date = ModelItem.Date?.AddSeconds(-ModelItem.Date?.Second ?? 0);
                ModelItem.PriorityDate = ModelItem.Date?.AddBusinessDays(5);

                ModelItem.BranchOffice = Extensions.ToInt(UtilityService.GetBranchOffice(true));

                // Reuses the employee stored under "note_employee", with the default note's
                // employee passed as the fallback; EmployeeId becomes 0 when no employee results.
                var employee = LocalStorage.Get("note_employee", ModelItem.Employee);
                ModelItem.EmployeeId = employee?.Id ?? 0;
                ModelItem.Employee = employee;
            }

            // Guards calls with isNewNote false, where ModelItem may not have been set.
            if (ModelItem == null) return;

            // Splits the priority time into "HH:mm" text, e.g. 14:05; a null PriorityDate gives
            // just ":".
            ModelItem.PriorityHour = $"{ModelItem.PriorityDate:HH}:{ModelItem.PriorityDate:mm}";

            // Keeps any existing booking value and sets NotBooked only when none is present.
            ModelItem.Book ??= Extensions.ToInt(Book.NotBooked);

            ModelItem.CustomerName = ModelItem.Selector("Customer.Name");
            ModelItem.EmployeeName = ModelItem.Selector("Employee.Name");

            ViewItem = ModelItem;
        }

        /// <summary>
        /// Compares an order row with its baseline in _data and writes Unchanged or Modified into
        /// ItemStatus, plus the list of differences; returns whether any differences were found.
        /// View mode, a missing note or a missing baseline returns false and leaves the row as it
        /// is.
        /// </summary>
        private bool SearchForModifications(IOrderModel orderModel)
        {
            if (DisplayMode is ComponentDisplayMode.View || ModelItem == null) return false;
            switch (orderModel)
            {
                // Deleted rows fail every guard below and fall through to default, so the list
                // branches of ValidateModels skip Deleted rows before they call this method.
                case OrderCutToSize modifiedOrderCutToSize when modifiedOrderCutToSize.ItemStatus.To<ItemStatus>() != ItemStatus.Deleted:
                {
                    if (_data.FirstOrDefault(i => i.Guid == modifiedOrderCutToSize.Guid) is not OrderCutToSize sourceOrderCutToSize) return false;
                    var comparer = new ObjectsComparer.Comparer<OrderCutToSize>();
                    comparer.AddComparerOverride(() => modifiedOrderCutToSize.Differences, ObjectsComparer.DoNotCompareValueComparer.Instance);
                    // Fields that this component writes itself (status, differences, visibility)
                    // are excluded, so that marking a row does not count as a change to it.
                    comparer.IgnoreMember("ItemStatus");
                    comparer.IgnoreMember("Differences");
                    comparer.IgnoreMember("Visibility");
                    modifiedOrderCutToSize.ItemStatus = comparer.Compare(sourceOrderCutToSize, modifiedOrderCutToSize, out var differences) ? ItemStatus.Unchanged.ToInt() : ItemStatus.Modified.ToInt();
                    modifiedOrderCutToSize.Differences = differences.ToList();
                    break;
                }
                case OrderGlassFitting modifiedOrderGlassFitting when modifiedOrderGlassFitting.ItemStatus.To<ItemStatus>() != ItemStatus.Deleted:
                {
                    if (_data.FirstOrDefault(i => i.Guid == modifiedOrderGlassFitting.Guid) is not OrderGlassFitting sourceOrderGlassFitting) return false;
                    var comparer = new ObjectsComparer.Comparer<OrderGlassFitting>();
                    comparer.AddComparerOverride(() => modifiedOrderGlassFitting.Differences, ObjectsComparer.DoNotCompareValueComparer.Instance);
                    comparer.IgnoreMember("ItemStatus");
                    comparer.IgnoreMember("Differences");
                    modifiedOrderGlassFitting.ItemStatus = comparer.Compare(sourceOrderGlassFitting, modifiedOrderGlassFitting, out var differences) ? ItemStatus.Unchanged.ToInt() : ItemStatus.Modified.ToInt();
                    modifiedOrderGlassFitting.Differences = differences.ToList();
                    break;
                }
                case OrderGlassSheet modifiedOrderGlassSheet when modifiedOrderGlassSheet.ItemStatus.To<ItemStatus>() != ItemStatus.Deleted:
                {
                    if (_data.FirstOrDefault(i => i.Guid == modifiedOrderGlassSheet.Guid) is not OrderGlassSheet sourceOrderGlassSheet) return false;
                    var comparer = new ObjectsComparer.Comparer<OrderGlassSheet>();
                    comparer.AddComparerOverride(() => modifiedOrderGlassSheet.Differences, ObjectsComparer.DoNotCompareValueComparer.Instance);
                    comparer.IgnoreMember("ItemStatus");
                    comparer.IgnoreMember("Differences");
                    modifiedOrderGlassSheet.ItemStatus = comparer.Compare(sourceOrderGlassSheet, modifiedOrderGlassSheet, out var differences) ? ItemStatus.Unchanged.ToInt() : ItemStatus.Modified.ToInt();
                    modifiedOrderGlassSheet.Differences = differences.ToList();
                    break;
                }
                case OrderMeasure modifiedOrderMeasure when modifiedOrderMeasure.ItemStatus.To<ItemStatus>() != ItemStatus.Deleted:
                {
                    if (_data.FirstOrDefault(i => i.Guid == modifiedOrderMeasure.Guid) is not OrderMeasure sourceOrderMeasure) return false;
                    var comparer = new ObjectsComparer.Comparer<OrderMeasure>();
                    comparer.AddComparerOverride(() => modifiedOrderMeasure.Differences, ObjectsComparer.DoNotCompareValueComparer.Instance);
                    comparer.IgnoreMember("ItemStatus");
                    comparer.IgnoreMember("Differences");
                    // Measure rows also leave out fields used only for display, such as images,
                    // index and total texts.
                    comparer.IgnoreMember("SystemModel");
                    comparer.IgnoreMember("MeasureTypeNeeded");
                    comparer.IgnoreMember("Index");
                    comparer.IgnoreMember("SystemModelImage");
                    comparer.IgnoreMember("Disaggregated");
                    comparer.IgnoreMember("SubtotalText");
                    comparer.IgnoreMember("TotalText");
                    modifiedOrderMeasure.ItemStatus = comparer.Compare(sourceOrderMeasure, modifiedOrderMeasure, out var differences) ? ItemStatus.Unchanged.ToInt() : ItemStatus.Modified.ToInt();
                    modifiedOrderMeasure.Differences = differences.ToList();
                    break;
                }
                default:
                    throw new ArgumentOutOfRangeException(nameof(orderModel), orderModel, null);
            }

            // Differences may still be null, so null counts as no differences.
            return (orderModel.Differences ?? new List<ObjectsComparer.Difference>()).Any();
        }

        /// <summary>
        /// Derives how a row is drawn from its status. Examples: an active Modified row is editable
        /// with (true, false, false), and an inactive Deleted row is read-only with (true, true,
        /// false).
        /// </summary>
        private static void ChangeRenderStatus(IOrderModel orderModel)
        {
            orderModel.IsEditable = orderModel.IsActive && orderModel.ItemStatus.To<ItemStatus>() != ItemStatus.Deleted;

            bool showUnitPriceDifferences, showDifferences, colorRows;

            // Unit price differences show for Modified or Deleted rows.
            showUnitPriceDifferences = orderModel.ItemStatus.To<ItemStatus>() is ItemStatus.Modified or ItemStatus.Deleted || (orderModel.ItemStatus.To<ItemStatus>() == ItemStatus.Deleted && !orderModel.IsActive);

            // Differences show for Unchanged or Selected rows, and for Deleted rows that are
            // inactive.
            showDifferences = orderModel.ItemStatus.To<ItemStatus>() is ItemStatus.Unchanged or ItemStatus.Selected || (orderModel.ItemStatus.To<ItemStatus>() == ItemStatus.Deleted && !orderModel.IsActive);

            colorRows = orderModel.ItemStatus.To<ItemStatus>() == ItemStatus.Selected;

            orderModel.Visibility = (showUnitPriceDifferences, showDifferences, colorRows);
        }

        /// <summary>
        /// Called once the systems have loaded; clears the progress indicator and sets ShouldCall.
        /// </summary>
        private void OnSystemsLoaded()
        {
            HideProgress();
            ShouldCall = true;
        }

        private void OnTabChanged((TabType, SystemType) tuple)
        {
            // Looks up the localized enum key built from the system type name with "-Plural"
            // appended, then lets the base class switch the tab.
            _systemType = Loc.Enum[tuple.Item2.GetName() + "-Plural"];
            base.OnTabChanged(tuple);
        }

        /// <summary>
        /// Reconciles the rows of the tab that was last active. A measure is added or updated one
        /// row at a time, while the list tabs are pruned, merged and re-marked as a whole.
        /// </summary>
        private void ValidateModels()
        {
            if (ModelItem == null) return;

            switch (LastTab)
            {
                case TabType.Measure:
                {
                    var validator = new MeasureValidator(Loc, MeasureValidatorType.All);
                    // An invalid or missing measure is rejected silently, with no notification.
                    if (OrderMeasure == null || !validator.Validate(OrderMeasure).IsValid) return;
                    // Used as a marker meaning nothing to announce; it stays unchanged when an
                    // existing measure has no differences.
                    var notification = NotificationMessage.ReferenceAndQuantityRequired;
                    var measureOrder = ModelItem.MeasureOrders.FirstOrDefault(i => i.Guid == OrderMeasure.Guid);
                    if (measureOrder != null)
                    {
                        if (SearchForModifications(measureOrder))
                        {
                            ChangeRenderStatus(measureOrder);
                            notification = NotificationMessage.ItemEdited;
                        }
                    }
                    else
                    {
                        ChangeRenderStatus(OrderMeasure);
                        // Stores a clone rather than the edited instance itself.
                        ModelItem.MeasureOrders.Add(OrderMeasure.CloneItem());
                        notification = NotificationMessage.ItemAdded;
                    }

                    if (notification == NotificationMessage.ReferenceAndQuantityRequired) break;
                    NotificationService.Show(notification, NotificationType.Info, contentParameters: OrderMeasure.Concept(Loc).WrapIn("strong"));
                    break;
                }
                // Every cut-to-size tab shares this branch and works on CutToSizeOrders.
                case TabType.FlatEdge or TabType.SeamedEdge or TabType.TemperedTemplates or TabType.ProcessTempered or TabType.LowEReplacement or TabType.ReplacementKit or TabType.FiberPolicarbonate or TabType.Others:
                {
                    var validator = new CutToSizeValidator(Loc, CutToSizeValidatorType.All);
                    ModelItem.CutToSizeOrders.RemoveAll(i => !validator.Validate(i).IsValid);
                    var comparer = new OrderCutToSizeEqualityComparer();
                    // Distinct keeps the first row of each group that the comparer treats as
                    // equal; the other rows in that group are dropped after their quantities are
                    // summed into it.
                    var distinctCutToSizeOrders = ModelItem.CutToSizeOrders.Distinct(comparer).ToList();
                    distinctCutToSizeOrders.ForEach(i =>
                    {
                        if (!i.IsEditable) return;
                        var prevQuantity = i.Quantity;
                        // Sums every equal row, including this one; e.g. equal rows with
                        // quantities 2 and 3 leave one row with 5, which is then repriced. A row
                        // that is not editable keeps its own quantity even though its duplicates
                        // are dropped.
                        i.Quantity = ModelItem.CutToSizeOrders.Where(j => comparer.Equals(i, j)).Select(k => k.Quantity).Sum();
                        if (prevQuantity != i.Quantity) PriceService.GetPrice(i);
                    });
                    ModelItem.CutToSizeOrders = distinctCutToSizeOrders;
                    var hasModifications = false;
                    ModelItem.CutToSizeOrders.ForEach(i =>
                    {
                        // Deleted rows skip the comparison but still get their render status
                        // refreshed.
                        if (i.ItemStatus.To<ItemStatus>() != ItemStatus.Deleted && SearchForModifications(i)) hasModifications = true;
                        ChangeRenderStatus(i);
                    });
                    if (!hasModifications) break;

                    // The message quotes the first row in the list, not necessarily the row that
                    // changed.
                    NotificationService.Show(NotificationMessage.ItemEdited, NotificationType.Info, contentParameters: ModelItem.CutToSizeOrders.First().Concept(Loc).WrapIn("strong"));
                    break;
                }
                case TabType.MeasureList:
                {
                    var validator = new MeasureValidator(Loc, MeasureValidatorType.All);
                    // Same prune, merge and compare steps as the cut-to-size branch, applied to
                    // the measure list with its own equality comparer.
                    ModelItem.MeasureOrders.RemoveAll(i => !validator.Validate(i).IsValid);
                    var comparer = new OrderMeasureTableEqualityComparer();
                    var distinctMeasureOrders = ModelItem.MeasureOrders.Distinct(comparer).ToList();
                    distinctMeasureOrders.ForEach(i =>
                    {
                        if (!i.IsEditable) return;
                        var prevQuantity = i.Quantity;
                        // Equal measure rows collapse into the first one with their quantities
                        // summed; it is repriced only when the total differs from its previous
                        // quantity.
                        i.Quantity = ModelItem.MeasureOrders.Where(j => comparer.Equals(i, j)).Select(k => k.Quantity).Sum();
                        if (prevQuantity != i.Quantity) PriceService.GetPrice(i);
                    });
                    ModelItem.MeasureOrders = distinctMeasureOrders;
                    var hasModifications = false;
                    ModelItem.MeasureOrders.ForEach(i =>
                    {
                        if (i.ItemStatus.To<ItemStatus>() != ItemStatus.Deleted && SearchForModifications(i)) hasModifications = true;
                        ChangeRenderStatus(i);
                    });
                    if (hasModifications)
                        NotificationService.Show(NotificationMessage.ItemEdited, NotificationType.Info, contentParameters: ModelItem.MeasureOrders.First().Concept(Loc).WrapIn("strong"));
                    break;
                }
            }
        }
    }
}
