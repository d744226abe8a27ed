/*
 * Keeps a note's order lines (cut-to-size, glass fitting, glass sheet and measured lines) in step
 * with the add, restore, delete and select events of a sales tab, and supplies static helpers that
 * build and open measured lines. ModelItem holds the note's lists: each handler returns early when
 * it is null, changes the matching list, marks the line through ChangeRenderStatus and shows a
 * notification with the line's concept in bold. An added fitting or sheet is merged into a line
 * for the same item instead of being duplicated. Deleting depends on the display mode: Full drops
 * the line, while Minimal marks saved lines Deleted so OnOrderRestored can bring them back from
 * _data by Guid, and a second delete removes them from the store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Services.List;
using TelriRo.Web.Support.Components.Base;

namespace TelriRo.Web.Components.Sales.Control;

public partial class SalesControl : TabComponent<Note, Note>
{
    /// <summary>
    /// Copies of the lines that OnOrderRestored searches by Guid to rebuild a line that was marked
    /// Deleted.
    /// </summary>
    private List<IOrderModel> _data = new();

    /// <summary>
    /// The tuple carries the incoming line, the line as it was before editing, and whether this is
    /// an edit of an existing line rather than a new one.
    /// </summary>
    private void OnOrderAdded((IOrderModel source, IOrderModel model, bool isUpdate) model)
    {
        if (ModelItem == null) return;
        var message = NotificationMessage.None;
        // Only glass fittings and glass sheets are handled here; any other line type throws below.
        switch (model.source)
        {
            case OrderGlassFitting orderGlassFitting:
                // The unit price follows the price type: the with-glass price for PriceWithGlass,
                // otherwise the without-glass price; a missing fitting prices at zero.
                var p = orderGlassFitting.PriceType == GlassFittingPriceType.PriceWithGlass.ToInt()
                    ? orderGlassFitting.GlassFitting?.PriceWithGlass ?? 0
                    : orderGlassFitting.GlassFitting?.PriceWithoutGlass ?? 0;
                // Every line for the same fitting, whatever its price type; a line is matched on
                // both fitting and price type just below.
                var orders = ModelItem.GlassFittingOrders.Where(i => i.GlassFittingId == orderGlassFitting.GlassFittingId)
                    .ToList();
                if (orders.Any())
                {
                    var order = orders.FirstOrDefault(i => i.PriceType == orderGlassFitting.PriceType);
                    var isChanged = false;
                    // On an edit, Item2 is the line before editing, so a differing price type
                    // means the edit moved the line to the other price.
                    if (model is { Item3: true, Item2: OrderGlassFitting m })
                    {
                        isChanged = m.PriceType != orderGlassFitting.PriceType;
                    }

                    if (order != null)
                    {
                        // Worked example: a stored line of 2 gets 5 on a plain edit, but 2 + 3 = 5
                        // when 3 more are added or the quantity comes over from the other price
                        // type.
                        if (model.isUpdate && !isChanged)
                        {
                            order.Quantity = orderGlassFitting.Quantity;
                        }
                        else
                        {
                            order.Quantity += orderGlassFitting.Quantity;
                        }

                        // The total uses the stored line's own Price, not p, so a merged line
                        // keeps the unit price it was created with.
                        order.Total = (order.Quantity ?? -1) * order.Price;

                        // The notice and render mark are only set when SearchForModifications
                        // reports a change.
                        if (SearchForModifications(order))
                        {
                            message = NotificationMessage.OrderUpdated;
                            ChangeRenderStatus(order);
                        }
                    }
                    else
                    {
                        // The fitting is sold at this price type for the first time, so it becomes
                        // a new line priced with p.
                        orderGlassFitting.Price = p;
                        orderGlassFitting.Total = (orderGlassFitting.Quantity ?? -1) * p;
                        ChangeRenderStatus(orderGlassFitting);
                        ModelItem.GlassFittingOrders.Add(orderGlassFitting.CloneItem());
                        message = NotificationMessage.OrderAdded;
                    }

                    // The line under the old price type is removed after the merge or add.
                    // Example: 3 without-glass units edited to with-glass, with 2 already stored
                    // there, leave one with-glass line of 5.
                    if (isChanged)
                    {
                        ModelItem.GlassFittingOrders.Remove(model.model switch
                        {
                            OrderGlassFitting source => source,
                            _ => throw new ArgumentOutOfRangeException(nameof(model.source), model.model, null)
                        });
                    }
                }
                else
                {
                    // No line for this fitting exists yet, so it is added priced with p.
                    orderGlassFitting.Price = p;
                    orderGlassFitting.Total = (orderGlassFitting.Quantity ?? -1) * p;
                    ChangeRenderStatus(orderGlassFitting);
                    ModelItem.GlassFittingOrders.Add(orderGlassFitting.CloneItem());
                    message = NotificationMessage.OrderAdded;
                }
                
                break;
            case OrderGlassSheet orderGlassSheet:
                // Glass sheets match on sheet id alone; they carry no price type.
                var order1 = ModelItem.GlassSheetOrders.FirstOrDefault(i => i.GlassSheetId == orderGlassSheet.GlassSheetId);
                if (order1 != null)
                {
                    // Example: a stored line of 4 becomes 2 when edited to 2, or 6 when 2 more are
                    // added.
                    order1.Quantity = model.isUpdate
                        ? orderGlassSheet.Quantity
                        : order1.Quantity + orderGlassSheet.Quantity;
                    order1.Total = (order1.Quantity ?? -1) * order1.Price;

                    if (SearchForModifications(order1))
                    {
                        message = NotificationMessage.OrderUpdated;
                        ChangeRenderStatus(order1);
                    }
                }
                else
                {
                    // A new sheet line takes the sheet's price, or zero when the sheet is missing.
                    orderGlassSheet.Price = orderGlassSheet.GlassSheet?.Price ?? 0;
                    orderGlassSheet.Total = (orderGlassSheet.Quantity ?? -1) * orderGlassSheet.Price;
                    ChangeRenderStatus(orderGlassSheet);
                    ModelItem.GlassSheetOrders.Add(orderGlassSheet.CloneItem());
                    message = NotificationMessage.OrderAdded;
                }

                break;
            default:
                throw new ArgumentOutOfRangeException("order", model.source, null);
        }

        // Only shown when a line was added or changed.
        if (message != NotificationMessage.None)
            NotificationService.Show(message, NotificationType.Success, null, model.Item1.Concept(Loc).WrapIn("strong"));
    }

    private void OnOrderRestored(IOrderModel model)
    {
        if (ModelItem == null) return;
        // The copy is found by Guid, since lines added but not yet saved may share no usable Id.
        var order = _data.FirstOrDefault(i => i.Guid == model.Guid);
        // No copy with this Guid, or an unknown line type, throws; the clone replaces the current
        // line below.
        IOrderModel source = order switch
        {
            OrderCutToSize cutToSize => cutToSize.CloneItem(),
            OrderGlassFitting glassFitting => glassFitting.CloneItem(),
            OrderGlassSheet glassSheet => glassSheet.CloneItem(),
            OrderMeasure orderMeasure => orderMeasure.CloneItem(),
            _ => throw new ArgumentOutOfRangeException(nameof(model), model, null)
        };

        NotificationMessage message;
        // Only a line that is both marked Deleted and inactive is brought back as Modified and
        // active; otherwise the copy is put back unchanged under a different message.
        if (model.ItemStatus == ItemStatus.Deleted.ToInt() && !model.IsActive)
        {
            source.ItemStatus = ItemStatus.Modified.ToInt();
            source.IsActive = true;
            message = NotificationMessage.OrderNoDataRestored;
        }
        else
        {
            message = NotificationMessage.OrderNoData;
        }

        ChangeRenderStatus(source);
        switch (source)
        {
            case OrderCutToSize orderCutToSize:
                // The line is replaced at the position of its Id, so the list keeps its order; an
                // Id not in the list gives index -1 and the indexer throws.
                ModelItem.CutToSizeOrders[ModelItem.CutToSizeOrders.FindIndex(i => i.Id == orderCutToSize.Id)] = orderCutToSize;
                break;
            case OrderGlassFitting orderGlassFitting:
                ModelItem.GlassFittingOrders[ModelItem.GlassFittingOrders.FindIndex(i => i.Id == orderGlassFitting.Id)] = orderGlassFitting;
                break;
            case OrderGlassSheet orderGlassSheet:
                ModelItem.GlassSheetOrders[ModelItem.GlassSheetOrders.FindIndex(i => i.Id == orderGlassSheet.Id)] = orderGlassSheet;
                break;
            case OrderMeasure orderMeasure:
                ModelItem.MeasureOrders[ModelItem.MeasureOrders.FindIndex(i => i.Id == orderMeasure.Id)] = orderMeasure;
                break;
        }
        
        // The notification is of type Success in both cases, including when nothing was restored.
        NotificationService.Show(message, NotificationType.Success, null, model.Concept(Loc).WrapIn("strong"));
    }

    private async Task OnOrderDeleted(IOrderModel model)
    {
        if (ModelItem == null) return;
        var t = NotificationType.Success;
        NotificationMessage message;
        switch (Settings.DisplayMode)
        {
            // In Full mode a line leaves the list whatever its status.
            case ComponentDisplayMode.Full:
                switch (model)
                {
                    case OrderCutToSize cutToSize:
                        ModelItem.CutToSizeOrders.Remove(cutToSize);
                        break;
                    case OrderGlassFitting glassFitting:
                        ModelItem.GlassFittingOrders.Remove(glassFitting);
                        break;
                    case OrderGlassSheet glassSheet:
                        ModelItem.GlassSheetOrders.Remove(glassSheet);
                        break;
                    case OrderMeasure orderMeasure:
                        ModelItem.MeasureOrders.Remove(orderMeasure);
                        break;
                }

                message = NotificationMessage.OrderDeleted;
                break;
            case ComponentDisplayMode.Minimal:
                switch (model.ItemStatus.To<ItemStatus>())
                {
                    // A saved line, restored or not, is only marked Deleted so it can still be
                    // restored; the store is untouched.
                    case ItemStatus.Unchanged:
                    case ItemStatus.Modified:
                        model.ItemStatus = ItemStatus.Deleted.ToInt();
                        ChangeRenderStatus(model);
                        message = NotificationMessage.OrderDeletedToEdit;
                        break;
                    // A line never saved is simply dropped from its list.
                    case ItemStatus.Added:
                        switch (model)
                        {
                            case OrderCutToSize cutToSize:
                                ModelItem.CutToSizeOrders.Remove(cutToSize);
                                break;
                            case OrderGlassFitting glassFitting:
                                ModelItem.GlassFittingOrders.Remove(glassFitting);
                                break;
                            case OrderGlassSheet glassSheet:
                                ModelItem.GlassSheetOrders.Remove(glassSheet);
                                break;
                            case OrderMeasure orderMeasure:
                                ModelItem.MeasureOrders.Remove(orderMeasure);
                                break;
                        }

                        message = NotificationMessage.OrderDeleted;
                        break;
                    // A line already marked Deleted is deleted from the store; a false result from
                    // Delete turns the notice into an Error, while an unmatched type keeps
                    // Success.
                    case ItemStatus.Deleted:
                        t = model switch
                        {
                            OrderCutToSize cutToSize => await DataService.Delete<OrderCutToSize>(cutToSize.Id)
                                ? NotificationType.Success
                                : NotificationType.Error,
                            OrderGlassFitting glassFitting => await DataService.Delete<OrderGlassFitting>(
                                glassFitting.Id)
                                ? NotificationType.Success
                                : NotificationType.Error,
                            OrderGlassSheet glassSheet => await DataService.Delete<OrderGlassSheet>(glassSheet.Id)
                                ? NotificationType.Success
                                : NotificationType.Error,
                            OrderMeasure measure => await DataService.Delete<OrderMeasure>(measure.Id)
                                ? NotificationType.Success
                                : NotificationType.Error,
                            _ => t
                        };
                        message = NotificationMessage.OrderDeleted;
                        // The note is reloaded by its NoteId after the store delete.
                        await OnNoteUpdated(model.NoteId);
                        break;
                    default:
                        // Any status other than Processed, Modified, New or Deleted throws.
                        throw new ArgumentOutOfRangeException(nameof(model), model.ItemStatus, null);
                }
                break;
            default:
                // Any display mode other than Full or Minimal throws.
                throw new ArgumentOutOfRangeException(nameof(Settings.DisplayMode), Settings.DisplayMode, null);
        }

        // One notice for every path, using the message and type each branch chose.
        NotificationService.Show(message, t, null, model.Concept(Loc).WrapIn("strong"));
    }
    
    /// <summary>
    /// A line chosen in the note's quick view opens in the tab that edits it: a cut-to-size line in the
    /// tab of its concept, a measured line in the measure tab.
    /// </summary>
    private Task OnOrderSelected(IOrderModel model)
    {
        switch (model)
        {
            case OrderCutToSize cutToSize:
                // A cut-to-size line's Concept is mapped to the tab that edits that kind of cut.
                OnTabChanged(cutToSize.Concept.To<SaleConcept>().ToTabType());
                break;
            case Core.Models.OrderMeasure measure:
                // The measure table opens on this line among the note's measured lines, with its system.
                (_index, SystemModel, SaleConcept) = (ViewItem!.MeasureOrders.IndexOf(measure), measure.SystemModel, measure.Concept.To<SaleConcept>());
                OnTabChanged(TabType.MeasureTable);
                break;
        }

        // Nothing is awaited, so a completed task is returned.
        return Task.CompletedTask;
    }

    protected async Task MeasureAdd()
    {
        // The one-millisecond delay makes the method yield before the line is added.
        await Task.Delay(1);
        var model = NewMeasure(SystemModel, SaleConcept);
        // When no ViewItem is set, the new line is built but not added anywhere.
        ViewItem?.MeasureOrders.Add(model);
    }

    /// <summary>
    /// The measure types a measured line's Concept takes, under their Display texts, for the
    /// measure tables' "Tipo de medición".
    /// </summary>
    internal static IEnumerable<KeyValuePair<int, string>> MeasureConcepts =>
        new[] { SaleConcept.FinishedMeasure, SaleConcept.GapMeasure }.Select(i => new KeyValuePair<int, string>(i.ToInt(), i.GetDisplayValue()));

    /// <summary>
    /// A thickness belongs to a glass type, so a new type drops the line's chosen thickness and
    /// reloads the thickness list for it.
    /// </summary>
    internal static async Task ChangeGlassType(OrderMeasure model, int? glassTypeId, IListService listService)
    {
        // Ids and objects are set together, so the id and the loaded object never disagree.
        model.GlassTypeId = glassTypeId;
        model.GlassSpecsId = null;
        // The type is taken from the loaded list; an unknown or null id leaves GlassType null.
        model.GlassType = listService.GlassTypes.FirstOrDefault(i => i.Id == glassTypeId);
        model.GlassSpecs = null;

        await listService.GetGlassSpecs(true, glassTypeId);
    }

    /// <summary>
    /// The line a measure tab opens on: the one the note handed over when it is of the chosen
    /// system, else a new line of that system and concept. The price rules add one measure pair per
    /// pane (fixed, door, overall, extra), so a new line's layout follows the panes the model's
    /// subtype lays out.
    /// </summary>
    internal static OrderMeasure MeasureToOpen(OrderMeasure? handed, SystemModel? systemModel, SaleConcept concept)
    {
        // When both the line's system id and systemModel are null, the ids compare equal and the
        // handed line is returned.
        if (handed is not null && handed.SystemModelId == systemModel?.Id)
            return handed;

        var model = NewMeasure(systemModel, concept);
        // The count of the subtype's coordinates picks the layout: no system or 0 gives no index,
        // 1 Puerta, 2 Corrediza, 3 CuadroDoble, and 4 or more CuadroDobleExtra.
        model.Index = (systemModel?.SubType.Coordinates().Count ?? 0) switch
        {
            0 => null,
            1 => (int)IndexType.Puerta,
            2 => (int)IndexType.Corrediza,
            3 => (int)IndexType.CuadroDoble,
            _ => (int)IndexType.CuadroDobleExtra
        };
        return model;
    }

    /// <summary>
    /// A new measured line of the system and concept: one unit, pending, in centimetres, with no
    /// price type and no adjustments; a fresh Guid lets restore and delete find this row later.
    /// </summary>
    internal static OrderMeasure NewMeasure(SystemModel? systemModel, SaleConcept concept) => new()
    {
        PriceType = null,
        Quantity = 1,
        Concept = concept.ToInt(),
        Adjustments = 0,
        Status = OrderStatus.Pending.ToInt(),
        SystemModelId = systemModel?.Id,
        SystemModel = systemModel,
        Guid = Guid.NewGuid(),
        IsEditable = true,
        ItemStatus = ItemStatus.Added.ToInt(),
        IsActive = true,
        LinearMeasure = LinearMeasure.CM.ToInt()
    };
}
