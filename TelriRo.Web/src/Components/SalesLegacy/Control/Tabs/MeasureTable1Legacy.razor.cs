using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Models;
using TelriRo.Web.Shared.Measure;
using TelriRo.Web.Support.Validation;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Core.Models.Base;

using TelriRo.Web.Components.Sales.Control;
using TelriRo.Web.Support.Components.Base;


namespace TelriRo.Web.Components.SalesLegacy.Control.Tabs
{
    public partial class MeasureTable1Legacy : GridComponent<OrderMeasure, OrderMeasure>
    {
        private void OnMeasurementTypeChanged()
        {
            if (ModelItem is null) return;
            // A measure changed by staff and one changed from the customer's figures get different
            // sale concepts, so the concept must follow the MeasureChanged flag before labels are
            // rebuilt.
            ModelItem.Concept = ModelItem.MeasureChanged
                ? SaleConcept.MeasureChange.ToInt()
                : SaleConcept.MeasureChangeFromCustomer.ToInt();

            Labels();
            SetSystemLabels();
            LabelsFix();
        }

        private async Task<GridDataProviderResult<OrderMeasure>> MeasureDataProvider(GridDataProviderRequest<OrderMeasure> request)
        {
            // Prices are recalculated on every grid data request, so any refresh of the grid also
            // refreshes every valid item's price.
            await Calculate();
            return await Task.FromResult(request.ApplyTo(MeasureModels));
        }

        private void OnSelectedDataItemChanged(OrderMeasure? order)
        {
            // A non-null item that is not editable leaves the current ModelItem unchanged instead
            // of selecting it.
            if (order is null)
                ModelItem = null;
            else if (order.IsEditable)
                ModelItem = order;

            _showDisaggregatedMeasures = false;
        }

        private MarkupString FinalTotal()
        {
            float amount = 0;
            // Only non-canceled items count toward the footer; an empty or fully canceled list
            // shows a total of zero.
            var validItems = MeasureModels.Where(i => i.ItemStatus.To<ItemStatus>() != ItemStatus.Deleted).ToList();
            validItems.ForEach(i => { amount += i.Total; });
            return (MarkupString)Loc.Grid["Footer_Total", amount.ToCurrency()].Value;
        }

        private async Task Calculate()
        {
            // Canceled items are never priced, and an item that fails the validator keeps whatever
            // price it had before, so its stale Total still counts in FinalTotal.
            foreach (var item in MeasureModels.Where(i => i.ItemStatus.To<ItemStatus>() != ItemStatus.Deleted))
            {
                if (_validator.Validate(item).IsValid)
                    await PriceService.GetPrice(item);
            }
        }

        private async Task ShowDisaggregatedMeasures()
        {
            if (ModelItem is null)
                return;

            SetSystemLabels();
            await Calculate();

            _showMeasures = false;
        }

        private void SetSystemLabels()
        {
            if (ModelItem is null)
                return;

            // The keys 0 to 7 fix the order of the dimension slots; the disaggregated view reads
            // them by key, so reordering entries changes which dimension each slot shows.
            _systemLabels = new()
            {
                new KeyValuePair<int, float?>(0, ModelItem.FixedWidth),
                new KeyValuePair<int, float?>(1, ModelItem.FixedHeight),
                new KeyValuePair<int, float?>(2, ModelItem.DoorWidth),
                new KeyValuePair<int, float?>(3, ModelItem.DoorHeight),
                new KeyValuePair<int, float?>(4, ModelItem.Width),
                new KeyValuePair<int, float?>(5, ModelItem.Height),
                new KeyValuePair<int, float?>(6, ModelItem.ExtraWidth),
                new KeyValuePair<int, float?>(7, ModelItem.ExtraHeight),
            };

            // Disaggregation runs after the labels are replaced so it reads the current item's
            // dimensions.
            _disaggregatedMeasures?.Disaggregate();
        }

        #region Glass Specs Modal

        private async Task OpenGlassSpecsModal()
        {
            await ListService.GetGlassTypes(true);
            await ListService.GetGlassSpecs(true, ModelItem!.GlassTypeId);
            await _modalGlassSpecs.ShowAsync();
        }

        private async Task OnGlassTypeChanged(int? value)
        {
            if (ModelItem is null)
                return;

            await SalesControl.ChangeGlassType(ModelItem, value, ListService);
        }

        private void OnGlassThicknessChanged(int? value)
        {
            if (ModelItem is null)
                return;

            ModelItem.GlassSpecsId = value;
            ModelItem.GlassSpecs = ListService.GlassSpecs.FirstOrDefault(i => i.Id == ModelItem.GlassSpecsId);
        }

        private async Task GlassSpecsSave()
        {
            await _modalGlassSpecs.HideAsync();
            await Calculate();
        }

        private void GlassSpecsClosed(bool forceClear = false)
        {
            // Closing keeps a valid type and thickness pair; otherwise, or when forced, all glass
            // selections are cleared so no half-chosen combination is left.
            if (!forceClear && ValidTypeThickness())
                return;

            if (ModelItem is null)
                return;

            ModelItem.GlassTypeId = null;
            ModelItem.GlassSpecsId = null;
            ModelItem.GlassType = null;
            ModelItem.GlassSpecs = null;
        }

        #endregion

        #region Glass Dimensions Modal

        private async Task OpenGlassDimensionsModal()
        {
            Labels();

            await _modalGlassDimensions.ShowAsync();
        }

        private async Task GlassDimensionsSave()
        {
            if (ModelItem is null)
                return;

            await _modalGlassDimensions.HideAsync();

            await Calculate();
        }

        private void GlassMeasuresClosed(bool forceClear = false)
        {
            // As with the specs, closing keeps measures that pass their validator; otherwise, or
            // when forced, they are all cleared so no half-entered set is left.
            if (!forceClear && ValidMeasures())
                return;

            if (ModelItem is null)
                return;

            ModelItem.FixedWidth = ModelItem.FixedHeight = null;
            ModelItem.DoorWidth = ModelItem.DoorHeight = null;
            ModelItem.Width = ModelItem.Height = null;
            ModelItem.ExtraWidth = ModelItem.ExtraHeight = null;

            SetSystemLabels();
        }

        #endregion

        #region Frosted Glass

        private void OnFrostedGlassTypeChanged(int? value)
        {
            if (ModelItem is null)
                return;

            // Clearing the frosting type also clears the frosted side, since a side without a type
            // has no meaning.
            if (!value.HasValue)
                ModelItem.FrostedGlassSide = null;

            ModelItem.FrostedGlassType = value;
        }

        private async Task OnFrostedGlassChanged(OrderMeasure item)
        {
            ModelItem = item;

            await ListService.GetFrostedGlasses(true);
            await _modalFrostedGlass.ShowAsync();
        }

        private async Task FrostedGlassSave()
        {
            if (ModelItem is null)
                return;

            await ListService.GetFrostedGlasses(true);
            // The line counts as frosted, and its grid checkbox shows it, only while its type is
            // one of the reloaded frostings; a cleared type takes the frosting off.
            ModelItem.FrostedGlass = ListService.FrostedGlasses?.Any(i => i.Id == ModelItem.FrostedGlassType) ?? false;

            await Calculate();
            await _modalFrostedGlass.HideAsync();

            await RestoreEditableItems();

            await RefreshGrid();
        }

        #endregion

        #region Glass Fitting

        private async Task OnGlassFittingChanged(Core.Models.Views.GlassFittingView glassFitting)
        {
            await _modalGlassFittings.HideAsync();

            var glassFitting2 = await DataService.Get<GlassFitting>(glassFitting.Id);

            // Id 0 marks a new fitting; if the fitting cannot be loaded, price and total fall back
            // to 0 and GlassFittingId to -1.
            _orderGlassFitting = new OrderGlassFitting
            {
                Id = 0,
                PriceType = GlassFittingPriceType.PriceWithoutGlass.ToInt(),
                Price = glassFitting2?.PriceWithoutGlass ?? 0,
                Quantity = 1,
                Total = glassFitting2?.PriceWithoutGlass ?? 0,
                Status = OrderStatus.WithoutMeasuring.ToInt(),
                GlassFittingId = glassFitting2?.Id ?? -1,
                GlassFitting = glassFitting2,
                NoteId = 0,
                ItemStatus = ItemStatus.Added.ToInt(),
                IsActive = true
            };

            await _modalGlassFittingQuickView.ShowAsync();
        }

        private async Task SaveGlassFitting()
        {
            if (_orderGlassFitting is null) return;

            await OrderAdded.InvokeAsync((_orderGlassFitting as IOrderModel, null, false));
            await _modalGlassFittingQuickView.HideAsync();
        }

        #endregion  

        #region Extras

        private async Task OpenExtraModal(OrderMeasure value)
        {
            ModelItem = value;

            await ListService.GetFrostedGlasses(true);
            await ListService.GetRoundedCorners(true);

            await _modalExtras.ShowAsync();
        }

        private async Task ExtrasSave()
        {
            if (ModelItem is null) return;

            // The perforation type is dropped only when neither a perforation count nor a
            // perforation price was entered.
            if (!ModelItem.PerforationNumber.HasValue)
            {
                if (!ModelItem.PerforationPrice.HasValue)
                    ModelItem.PerforationType = null;
            }

            await Calculate();
            await _modalExtras.HideAsync();
            await RefreshGrid();
        }

        #endregion
        protected async Task MeasureAdd()
        {
            await Task.Delay(1);

            // A new measure starts with quantity 1, zero amounts, the price type the tab's header
            // shows (a measure is priced by a PriceTypeNoProcess) and a fresh Guid, and is marked
            // Added and editable so it can be selected and edited at once.
            ModelItem = new OrderMeasure()
            {
                PriceType = _priceType,
                Quantity = 1,
                Concept = SaleConcept.MeasureChangeFromCustomer.ToInt(),
                Adjustments = 0,
                Status = OrderStatus.WithMeasuring.ToInt(),
                SystemModelId = SystemModel?.Id,
                SystemModel = SystemModel,
                Guid = Guid.NewGuid(),
                IsEditable = true,
                ItemStatus = ItemStatus.Added.ToInt(),
                IsActive = true,
                LinearMeasure = LinearMeasure.CM.ToInt(),
                MeasureType = MeasureType.Unit.ToInt(),
                Subtotal = 0,
                Total = 0,
                Visibility = (false, true, true)
            };

            Labels();
            LabelsFix();

            SetSystemLabels();

            // The item is added after its labels are set so the grid never shows it without them,
            // and the parent is notified before the grid refreshes.
            MeasureModels.Add(ModelItem);
            await MeasureModelsChanged.InvokeAsync(MeasureModels);
            await RefreshGrid();
        }

        private async Task CloneItemInList(OrderMeasure order)
        {
            if (order is null)
                return;

            int originalIndex = MeasureModels.IndexOf(order);

            // The clone gets its own Guid and is inserted right after the original, for example at
            // index 3 when the original is at 2.
            var newItem = order.CloneItem();
            newItem.Guid = Guid.NewGuid();
            MeasureModels.Insert(originalIndex + 1, newItem);

            _showDisaggregatedMeasures = false;

            await RefreshGrid();
        }

        private async Task DeleteItemFromNote(OrderMeasure? order)
        {
            await Task.Delay(1);

            if (order is null) return;
            // Active count is taken before the removal or cancel below, so a value of 1 means this
            // call has just taken away the last non-deleted item.
            var active = MeasureModels.Count(i => !(i.ItemStatus.To<ItemStatus>() == ItemStatus.Deleted));

            // The note is told first, with the line as it stands, as the measure table tells it:
            // it drops a line it only added and marks a saved one deleted.
            await OrderDeleted.InvokeAsync(order);

            // Removed outright only when the line is one the note only added (as the note drops
            // it) and is either unsaved (Id 0) or its order is still being generated; anything
            // else is kept in the list and marked Deleted so it can be restored.
            if (order.ItemStatus.To<ItemStatus>() == ItemStatus.Added && (order.Id == 0 || order.GeneratingOrder))
            {
                MeasureModels.Remove(order);
                await RestoreEditableItems();
            }
            else
            {
                order.ItemStatus = ItemStatus.Deleted.ToInt();
                order.IsActive = false;
            }
            // When no active item remains, editable items are restored and the no-data label is
            // shown; the removal branch may already have called RestoreEditableItems once.
            if (active <= 1)
            {
                await RestoreEditableItems();
                await ShowNoDataLabel();
            }

            await Calculate();
        }

        private async Task RestoreItemToNote(OrderMeasure? order)
        {
            await Task.Delay(1);

            if (order is null) return;

            // The note is told first, while the line is still marked deleted, so it puts back its
            // saved copy.
            await OrderRestored.InvokeAsync(order);

            // Restoring undoes a delete; removed items are gone from the list and cannot come back
            // this way.
            order.ItemStatus = ItemStatus.Added.ToInt();
            order.IsActive = true;

            await RestoreEditableItems();
        }

        /// <summary>
        /// A line is editable again while it is active and not deleted; a selection that left the
        /// list or can no longer be edited is dropped, and the grid reads the list again.
        /// </summary>
        private async Task RestoreEditableItems()
        {
            MeasureModels.ForEach(i => i.IsEditable = i.IsActive && i.ItemStatus.To<ItemStatus>() != ItemStatus.Deleted);

            if (ModelItem is not null && (!MeasureModels.Contains(ModelItem) || !ModelItem.IsEditable))
                ModelItem = null;

            await RefreshGrid();
        }

        /// <summary>
        /// With no line selected the grid, read again, shows its empty-data label (RenderEmptyData)
        /// once no line is left in it.
        /// </summary>
        private async Task ShowNoDataLabel()
        {
            ModelItem = null;

            await RefreshGrid();
        }
    }
}
