/*
 * Handles the order events of a legacy sales note: reloading the note, choosing, adding, restoring
 * and deleting its order lines. OnNoteUpdated loads the note through the data service, marks its
 * lines Unchanged and keeps clones of them in _data, which OnOrderRestored later reads by Guid to
 * put a line back as it was loaded. OnOrderAdded merges glass fitting and glass sheet lines into a
 * matching changeable line or appends a clone, and OnOrderDeleted removes or marks lines by
 * display mode and item status. Those three return at once while ModelItem is null, and each shows
 * a notification naming the line's concept.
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

namespace TelriRo.Web.Components.SalesLegacy.Control;

public partial class SalesControlLegacy : TabComponent<Note, Note>
{
    #region Properties


    #endregion

    #region Events

    /// <summary>
    /// Reloads the note by id and rebuilds the restore copies; OnOrderDeleted also calls it after a
    /// line is deleted through the data service.
    /// </summary>
    private async Task OnNoteUpdated(int noteId)
    {
        ShowProgress(ProgressReason.Processing);

        ModelItem = await DataService.Get<Note>(noteId);

        // A missing note hides the progress and leaves for the legacy sales list without touching
        // _data or the lookup lists.
        if (ModelItem == null)
        {
            HideProgress();

            NavigationManager.NavigateTo(NavigationPath.SaleAllLegacy.ToUrl(), false);

            return;
        }

        var allItems = new List<IOrderModel>();

        allItems.AddRange(ModelItem.CutToSizeOrders);
        allItems.AddRange(ModelItem.GlassFittingOrders);
        allItems.AddRange(ModelItem.GlassSheetOrders);
        allItems.AddRange(ModelItem.MeasureOrders);

        // Every line of the freshly loaded note starts as Unchanged, which OnOrderDeleted in
        // Minimal mode reads to decide whether to mark or drop a line.
        allItems.ToList().ForEach(i => i.ItemStatus = ItemStatus.Unchanged.ToInt());

        // The copies in _data are what OnOrderRestored reads back from, looked up by Guid. Edits
        // then go to the lists on ModelItem. A reload replaces the copies of the earlier load.
        _data.Clear();
        _data.AddRange(ModelItem.CutToSizeOrders.CloneItem());
        _data.AddRange(ModelItem.GlassFittingOrders.CloneItem());
        _data.AddRange(ModelItem.GlassSheetOrders.CloneItem());
        _data.AddRange(ModelItem.MeasureOrders.CloneItem());

        // The frosted glass and rounded corner lookups are fetched only when some loaded line uses
        // them.
        var hasFrostedGlass = ModelItem.CutToSizeOrders.Any(i => i.FrostedGlass) || ModelItem.MeasureOrders.Any(i => i.FrostedGlass);
        var hasRoundedCorners = ModelItem.CutToSizeOrders.Any(i => i.RoundedCornerType != null);

        if (hasFrostedGlass)
            await ListService.GetFrostedGlasses(true, false);

        if (hasRoundedCorners)
            await ListService.GetRoundedCorners(true, false);

        // InitializeNote runs after the lookup lists are loaded, keeping the loaded note (not a new one).
        await InitializeNote(false);

        HideProgress();
    }

    /// <summary>
    /// A cut-to-size line chosen in the note opens in the tab of its concept; this control has no
    /// tab for the other lines.
    /// </summary>
    private Task OnOrderSelected(IOrderModel model)
    {
        // Only cut-to-size lines change the tab; any other line type leaves the current tab as it
        // is.
        if (model is OrderCutToSize cutToSize) OnTabChanged(cutToSize.Concept.To<SaleConcept>().ToTabType());

        return Task.CompletedTask;
    }

    /// <summary>
    /// The tuple holds the incoming line, a second line that is read only for glass fittings when
    /// the flag is set, and that flag, which makes a matching line take the incoming quantity
    /// instead of adding to it.
    /// </summary>
    private void OnOrderAdded((IOrderModel, IOrderModel, bool) model)
    {
        if (ModelItem == null)
            return;

        var notification = NotificationMessage.None;

        switch (model.Item1)
        {
            case OrderGlassFitting glassFitting:
            {
                // The unit price is PriceWithGlass only when the price type equals PriceWithGlass,
                // otherwise PriceWithoutGlass, and 0 when the line has no fitting.
                var price = glassFitting.PriceType != GlassFittingPriceType.PriceWithGlass.ToInt()
                    ? glassFitting.GlassFitting?.PriceWithoutGlass ?? 0
                    : glassFitting.GlassFitting?.PriceWithGlass ?? 0;

                var modifiableOrders = ModelItem.GlassFittingOrders.Where(x => x.CanBeChanged).ToList();

                if (modifiableOrders.Any())
                {
                    // A line that can still be changed and IsIdentical to the incoming one takes
                    // it over, so no duplicate line is added.
                    var existingOrder = modifiableOrders.FirstOrDefault(x => x.IsIdentical(glassFitting));
                    var priceTypeChanged = false;

                    // A price type change counts only when the flag is set and the second line is
                    // a glass fitting whose price type differs from the incoming one.
                    if (model.Item3)
                        if (model.Item2?.GetType() == typeof(OrderGlassFitting))
                            priceTypeChanged = ((OrderGlassFitting)Convert.ChangeType(model.Item2, typeof(OrderGlassFitting))).PriceType !=
                                       glassFitting.PriceType;

                    if (existingOrder != null)
                    {
                        // With an existing quantity of 2 and an incoming 3, an edit with the same
                        // price type gives 3, and any other case gives 5.
                        if (model.Item3 && !priceTypeChanged)
                            existingOrder.Quantity = glassFitting.Quantity;
                        else
                            existingOrder.Quantity += glassFitting.Quantity;

                        // The merged line keeps its own Price; a null quantity turns the total
                        // into minus the price.
                        existingOrder.Total = (existingOrder.Quantity ?? -1) * existingOrder.Price;

                        // The update notification and the render status change happen only when
                        // SearchForModifications reports a change.
                        if (SearchForModifications(existingOrder))
                        {
                            notification = NotificationMessage.OrderUpdated;

                            ChangeRenderStatus(existingOrder);
                        }
                    }
                    else
                    {
                        glassFitting.Price = price;
                        glassFitting.Total = (glassFitting.Quantity ?? -1) * price;

                        ChangeRenderStatus(glassFitting);

                        // The note gets a clone, so later changes to the incoming object do not
                        // reach the stored line.
                        ModelItem.GlassFittingOrders.Add(glassFitting.CloneItem());

                        notification = NotificationMessage.OrderAdded;
                    }

                    // After a price type change the second line is removed, so the quantity now
                    // lives only on the line merged or added above.
                    if (priceTypeChanged)
                        ModelItem.GlassFittingOrders.Remove(model.Item2 as OrderGlassFitting ?? throw new ArgumentOutOfRangeException("source", model.Item2, null));
                }
                else
                {
                    glassFitting.Price = price;
                    glassFitting.Total = (glassFitting.Quantity ?? -1) * price;

                    ChangeRenderStatus(glassFitting);

                    ModelItem.GlassFittingOrders.Add(glassFitting.CloneItem());

                    notification = NotificationMessage.OrderAdded;
                }

                break;
            }
            case OrderGlassSheet glassSheet:
            {
                // Glass sheets have no price type, so the flag alone decides between taking the
                // incoming quantity and adding it.
                var modifiableOrder = ModelItem.GlassSheetOrders.FirstOrDefault(x => x.CanBeChanged && x.IsIdentical(glassSheet));

                if (modifiableOrder != null)
                {
                    modifiableOrder.Quantity = model.Item3 ? glassSheet.Quantity : modifiableOrder.Quantity + glassSheet.Quantity;
                    modifiableOrder.Total = (modifiableOrder.Quantity ?? -1) * modifiableOrder.Price;

                    // When nothing changed, the switch is left with no notification set, so no
                    // message is shown.
                    if (!SearchForModifications(modifiableOrder))
                        break;

                    notification = NotificationMessage.OrderUpdated;

                    ChangeRenderStatus(modifiableOrder);
                }
                else
                {
                    // A new sheet line gets the sheet's price, or 0 when the sheet is missing, and
                    // a total of quantity times that price.
                    glassSheet.Price = glassSheet.GlassSheet?.Price ?? 0;
                    glassSheet.Total = (glassSheet.Quantity ?? -1) * glassSheet.Price;

                    ChangeRenderStatus(glassSheet);

                    ModelItem.GlassSheetOrders.Add(glassSheet.CloneItem());

                    notification = NotificationMessage.OrderAdded;
                }

                break;
            }
            default:
                // Only glass fitting and glass sheet lines can be added here; cut-to-size and
                // measure lines throw.
                throw new ArgumentOutOfRangeException("order", model.Item1, null);
        }

        if (notification != NotificationMessage.None)
            NotificationService.Show(notification, NotificationType.Info, null, model.Item1.Concept(Loc).WrapIn("strong"));
    }

    private void OnOrderRestored(IOrderModel model)
    {
        if (ModelItem == null)
            return;

        NotificationMessage notification;

        // The saved copy is found by Guid; a Guid with no copy leaves null, which falls to the
        // throwing arm of the switch below.
        var orderModel = _data.FirstOrDefault(i => i.Guid == model.Guid);

        // Cloning the saved copy again keeps _data unchanged, so the same line can be restored
        // more than once.
        IOrderModel item = orderModel switch
        {
            OrderCutToSize cutToSize => cutToSize.CloneItem(),
            OrderGlassFitting glassFitting => glassFitting.CloneItem(),
            OrderGlassSheet glassSheet => glassSheet.CloneItem(),
            OrderMeasure measure => measure.CloneItem(),
            _ => throw new ArgumentOutOfRangeException(nameof(model), model, null)
        };

        // Only a line that is both Deleted and inactive is revived as Modified and active;
        // otherwise the line is still reset to the loaded copy, but the message says it was not
        // restored.
        if (model.ItemStatus == ItemStatus.Deleted.ToInt() && !model.IsActive)
        {
            item.ItemStatus = ItemStatus.Modified.ToInt();
            item.IsActive = true;

            notification = NotificationMessage.OrderRestored;
        }
        else
        {
            notification = NotificationMessage.OrderNotRestored;
        }

        ChangeRenderStatus(item);

        switch (item)
        {
            case OrderCutToSize orderCtsItem:
                // FindIndex gives -1 when no line in the list has the Guid, and that index makes
                // the list indexer throw.
                ModelItem.CutToSizeOrders[ModelItem.CutToSizeOrders.FindIndex(i => i.Guid == model.Guid)] = orderCtsItem;
                break;
            case OrderGlassFitting orderGfItem:
                ModelItem.GlassFittingOrders[ModelItem.GlassFittingOrders.FindIndex(i => i.Guid == model.Guid)] = orderGfItem;
                break;
            case OrderGlassSheet orderGsItem:
                ModelItem.GlassSheetOrders[ModelItem.GlassSheetOrders.FindIndex(i => i.Guid == model.Guid)] = orderGsItem;
                break;
            case OrderMeasure orderMsItem:
                ModelItem.MeasureOrders[ModelItem.MeasureOrders.FindIndex(i => i.Guid == model.Guid)] = orderMsItem;
                break;
        }

        NotificationService.Show(notification, NotificationType.Info, null, model.Concept(Loc).WrapIn("strong"));
    }

    /// <summary>
    /// Strict mode removes the order at once. Compact mode works in steps by status: Active or
    /// restored is marked Deleted, New is dropped locally, and Deleted is removed through the data
    /// service.
    /// </summary>
    private async Task OnOrderDeleted(IOrderModel model)
    {
        if (ModelItem == null)
            return;

        var type = NotificationType.Info;
        NotificationMessage message;

        switch (Settings.DisplayMode)
        {
            // Full mode removes the line from the note's list at once, whatever its status,
            // without calling the data service.
            case ComponentDisplayMode.Full:
            {
                switch (model)
                {
                    case OrderCutToSize item:
                        ModelItem.CutToSizeOrders.Remove(item);

                        break;
                    case OrderGlassFitting item:
                        ModelItem.GlassFittingOrders.Remove(item);

                        break;
                    case OrderGlassSheet item:
                        ModelItem.GlassSheetOrders.Remove(item);

                        break;
                    case OrderMeasure item:
                        ModelItem.MeasureOrders.Remove(item);

                        break;
                }

                message = NotificationMessage.OrderDeleted;

                break;
            }
            case ComponentDisplayMode.Minimal:
            {
                // Statuses other than Active, Modified, New and Deleted throw.
                switch (model.ItemStatus.To<ItemStatus>())
                {
                    // A line that was loaded stays in the list marked Deleted, so OnOrderRestored
                    // can still bring it back.
                    case ItemStatus.Unchanged:
                    case ItemStatus.Modified:
                        model.ItemStatus = ItemStatus.Deleted.ToInt();

                        ChangeRenderStatus(model);

                        message = NotificationMessage.OrderMarkedAsDeleted;

                        break;
                    // A line added since loading has no saved copy, so it is just dropped from the
                    // list.
                    case ItemStatus.Added:
                        switch (model)
                        {
                            case OrderCutToSize item:
                                ModelItem.CutToSizeOrders.Remove(item);

                                break;
                            case OrderGlassFitting item:
                                ModelItem.GlassFittingOrders.Remove(item);

                                break;
                            case OrderGlassSheet item:
                                ModelItem.GlassSheetOrders.Remove(item);

                                break;
                            case OrderMeasure item:
                                ModelItem.MeasureOrders.Remove(item);

                                break;
                        }

                        message = NotificationMessage.OrderDeleted;

                        break;
                    case ItemStatus.Deleted:

                        // Deleting a line already marked Deleted calls the data service by Id; a
                        // false result turns the notification into an error, and any unmatched
                        // type keeps Info.
                        type = model switch
                        {
                            OrderCutToSize item => await DataService.Delete<OrderCutToSize>(item.Id) ? NotificationType.Info : NotificationType.Error,
                            OrderGlassFitting item => await DataService.Delete<OrderGlassFitting>(item.Id) ? NotificationType.Info : NotificationType.Error,
                            OrderGlassSheet item => await DataService.Delete<OrderGlassSheet>(item.Id) ? NotificationType.Info : NotificationType.Error,
                            OrderMeasure item => await DataService.Delete<OrderMeasure>(item.Id) ? NotificationType.Info : NotificationType.Error,
                            _ => type
                        };

                        message = NotificationMessage.OrderDeleted;

                        // The note is reloaded whether or not the delete succeeded, which also
                        // rebuilds the copies in _data.
                        await OnNoteUpdated(model.NoteId);

                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(model), model.ItemStatus, null);
                }

                break;
            }
            default:
                throw new ArgumentOutOfRangeException(nameof(Settings.DisplayMode), Settings.DisplayMode, null);
        }

        NotificationService.Show(message, type, null, model.Concept(Loc).WrapIn("strong"));
    }

    #endregion
}
