using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Core.Support.Systems;
using TelriRo.Web.Shared.Measure;
using TelriRo.Web.Support.Components.Base;

namespace TelriRo.Web.Components.Sales.Control.Tabs;

/// <summary>
/// Represents the tag for a measuring table.
/// </summary>
public partial class MeasureTable : BaseComponent<OrderMeasure, OrderMeasure>
{
    #region Methods

    /// <summary>
    /// Labels the fix.
    /// </summary>
    private void LabelsFix()
    {
        // Six empty slots, so any slot that no matching branch fills shows as a blank guide label.
        // Slot meaning comes from the mapping at the end: 4, 3, 5, 0, 1, 2 feed guide positions 0
        // to 5.
        var labels = new List<string> { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
        // Set by every branch; it decides whether the guide reads the labels array or the _labelN
        // fields.
        var fix = false;

        // Doors
        if (ModelItem.Concept.To<SaleConcept>() == SaleConcept.FinishedMeasure && SystemModel.Uid is 19 or 50)
        {
            labels[4] = _label1 = Loc.Form["Modal_DoorWidth"];
            // _showGuide swaps the text of several array slots, so the same slot can name a
            // different measure in guide mode.
            labels[3] = _showGuide ? Loc.Form["Modal_FixedHeight"] : Loc.Form["Modal_DoorHeight"];
            _label2 = Loc.Form["Modal_DoorHeight"];
            _label3 = Loc.Form["Modal_FixedWidth"];
            labels[2] = _showGuide ? Loc.Form["Modal_TapeHeight"] : Loc.Form["Modal_FixedHeight"];
            _label4 = Loc.Form["Modal_FixedHeight"];
            _label5 = Loc.Form["Modal_TapeWidth"];
            labels[0] = _showGuide ? Loc.Form["Modal_TapeWidth"] : Loc.Form["Modal_DoorHeight"];
            labels[1] = _showGuide ? Loc.Form["Modal_DoorHeight"] : Loc.Form["Modal_TapeWidth"];
            _label6 = Loc.Form["Modal_TapeHeight"];
            fix = true;
        }

        // Fixed doors
        if (ModelItem.Concept.To<SaleConcept>() == SaleConcept.GapMeasure && SystemModel.Uid is 20 or 41 or 43 or 46 or 49)
        {
            labels[4] = _label1 = Loc.Form["Modal_TotalWidth"];
            labels[3] = _label2 = _label7 = Loc.Form["Modal_TotalHeight"];
            labels[5] = _label3 = Loc.Form["Modal_DoorWidth"];
            _label4 = Loc.Form["Modal_DoorWidth2"];
            labels[0] = _showGuide ? Loc.Form["Modal_DoorHeight2"] : Loc.Form["Modal_DoorWidth2"];
            _label5 = Loc.Form["Modal_TotalWidth2"];
            labels[1] = Loc.Form["Modal_TotalWidth2"];
            _label6 = Loc.Form["Modal_TotalHeight2"];
            labels[2] = _showGuide ? Loc.Form["Modal_DoorWidth2"] : Loc.Form["Modal_TotalHeight2"];
            _label8 = Loc.Form["Modal_TotalHeight2"];

            // These systems replace the door width labels set above with the second total width
            // and height. The override has to come after the shared assignments.
            if (SystemModel.Uid is 41 or 43 or 46 or 49)
            {
                _label3 = Loc.Form["Modal_TotalWidth2"];
                _label4 = Loc.Form["Modal_TotalHeight2"];
            }

            fix = true;
        }

        // Windows
        if (ModelItem.Concept.To<SaleConcept>() == SaleConcept.GapMeasure && SystemModel.Uid is 30 or 36 or 63)
        {
            labels[4] = _showGuide ? Loc.Form["Modal_DoorsWidth"] : Loc.Form["Modal_TotalWidth"];
            _label1 = Loc.Form["Modal_TotalWidth"];
            labels[3] = _showGuide ? Loc.Form["Modal_DoorsHeight"] : Loc.Form["Modal_TotalHeight"];
            _label2 = Loc.Form["Modal_TotalHeight"];
            _label3 = Loc.Form["Modal_DoorsWidth"];
            labels[0] = _showGuide ? Loc.Form["Modal_TotalHeight"] : Loc.Form["Modal_DoorsHeight"];
            _label4 = Loc.Form["Modal_DoorsHeight"];
            _label7 = Loc.Form["Modal_TotalWidth"];
            fix = true;
        }
        
        // Vertical sliding
        if (ModelItem.Concept.To<SaleConcept>() == SaleConcept.FinishedMeasure && SystemModel.Uid is 30 or 36 or 63)
        {
            labels[4] = _label1 = Loc.Form["Modal_DoorsWidth"];
            labels[3] = _label2 = Loc.Form["Modal_DoorsHeight"];

            // System 63 keeps the DoorsWidth and DoorsHeight text in array slots 4 and 3 but shows
            // the single-door labels in the fields.
            if (SystemModel.Uid == 63)
            {
                _label1 = Loc.Form["Modal_DoorWidth"];
                _label2 = Loc.Form["Modal_DoorHeight"];
            }

            labels[5] = labels[1] = _label3 = _label5 = Loc.Form["Modal_FixedWidth"];
            labels[0] = labels[2] = _label4 = _label6 = Loc.Form["Modal_FixedHeight"];
            _label7 = Loc.Form["Modal_LedgeWidth"];
            _label8 = Loc.Form["Modal_LedgeHeight"];
            fix = true;
        }

        // PVC
        if (ModelItem.Concept.To<SaleConcept>() == SaleConcept.GapMeasure && SystemModel.SubType == SystemSubType.PvcSeries)
        {
            labels[4] = _label1 = Loc.Form["Modal_TotalWidth"];
            labels[3] = _showGuide ? Loc.Form["Modal_FixedHeight"] : Loc.Form["Modal_TotalHeight"];
            _label2 = Loc.Form["Modal_TotalHeight"];
            labels[5] = _label3 = Loc.Form["Modal_DoorWidth"];

            // For these systems, guide mode shows the door height in slot 3, and slot 0 holds the
            // fixed height whether or not the guide is shown. Other PVC series swap slot 0 only.
            if (SystemModel.Uid is 34 or 48 or 55 or 70)
            {
                labels[3] = _showGuide ? Loc.Form["Modal_DoorHeight"] : Loc.Form["Modal_TotalHeight"];
                labels[0] = _label4 = Loc.Form["Modal_FixedHeight"];
            }
            else
            {
                labels[0] = _showGuide ? Loc.Form["Modal_DoorHeight"] : Loc.Form["Modal_FixedHeight"];
                _label4 = Loc.Form["Modal_FixedHeight"];
            }

            fix = true;
        }

        // PVC
        if (ModelItem.Concept.To<SaleConcept>() == SaleConcept.GapMeasure && SystemModel.SubType == SystemSubType.PvcDoors)
        {
            labels[4] = _label1 = Loc.Form["Modal_TotalWidth"];
            labels[0] = _label2 = Loc.Form["Modal_TotalHeight"];
            labels[1] = _label3 = Loc.Form["Modal_DoorWidth"];
            labels[3] = _label4 = Loc.Form["Modal_DoorHeight"];
            fix = true;
        }

        // Balcony
        if (ModelItem.Concept.To<SaleConcept>() == SaleConcept.GapMeasure && SystemModel.Uid is 12 or 13 or 14 or 26 or 27 or 35 or 56)
        {
            // These two values are replaced two lines below, so only the total width and height
            // remain.
            _label1 = Loc.Form["Modal_DoorWidth"];
            _label2 = Loc.Form["Modal_DoorHeight"];
            labels[4] = _label1 = Loc.Form["Modal_TotalWidth"];
            // One label fills several slots, so guide positions 1, 3 and 5 all read the total
            // height.
            labels[0] = labels[2] = labels[3] = _label2 = _label6 = _label5 = Loc.Form["Modal_TotalHeight"];
            labels[5] = _label3 = Loc.Form["Modal_DoorWidth"];
            labels[1] = _label4 = Loc.Form["Modal_FixedWidth"];
            fix = true;
        }

        // Mosquito net
        if (ModelItem.Concept.To<SaleConcept>() == SaleConcept.FinishedMeasure && SystemModel.Uid is 18 or 19 or 50)
        {
            labels[5] = _label1 = Loc.Form["Modal_DoorWidth"];
            labels[3] = _label2 = Loc.Form["Modal_DoorHeight"];
            labels[4] = _label3 = Loc.Form["Modal_FixedWidth"];
            labels[1] = _label4 = Loc.Form["Modal_FixedHeight"];
            labels[0] = _label5 = Loc.Form["Modal_TapeWidth"];
            labels[2] = _label6 = Loc.Form["Modal_TapeHeight"];

            // Systems 19 and 50 swap the slot order of door and fixed measures. Since this block
            // runs after the Doors block above, its values are the ones kept for those systems.
            if (SystemModel.Uid is 19 or 50)
            {
                labels[4] = _label1 = Loc.Form["Modal_DoorWidth"];
                labels[1] = _label2 = Loc.Form["Modal_DoorHeight"];
                labels[5] = _label3 = Loc.Form["Modal_FixedWidth"];
                labels[3] = _label4 = Loc.Form["Modal_FixedHeight"];
            }

            fix = true;
        }

        // Roller
        if (ModelItem.Concept.To<SaleConcept>() == SaleConcept.GapMeasure && SystemModel.Uid is 29)
        {
            labels[1] = _label1 = Loc.Form["Modal_TotalWidth"];
            labels[3] = _label2 = Loc.Form["Modal_TotalHeight"];
            labels[5] = _label3 = Loc.Form["Modal_DoorWidth"];
            labels[0] = _label4 = Loc.Form["Modal_DoorHeight"];

            _label7 = Loc.Form["Modal_LedgeWidth"];
            // Slots 2 and 4 share the fixed width label, so guide positions 4 and 0 show the same
            // text.
            labels[2] = labels[4] = _label5 = Loc.Form["Modal_FixedWidth"];
            _label6 = Loc.Form["Modal_LedgeHeight"];
            fix = true;
        }

        // Systems Guide
        _systemLabelsGuide =
        [
            new KeyValuePair<int, string>(0, fix ? labels[4] : _label1!),
            new KeyValuePair<int, string>(1, fix ? labels[3] : _label2!),
            new KeyValuePair<int, string>(2, fix ? labels[5] : _label3!),
            new KeyValuePair<int, string>(3, fix ? labels[0] : _label4!),
            new KeyValuePair<int, string>(4, fix ? labels[1] : _label5),
            new KeyValuePair<int, string>(5, fix ? labels[2] : _label6),
            new KeyValuePair<int, string>(6, _label7),
            new KeyValuePair<int, string>(7, _label8),
        ];
        // The second pane's height shows where the model's labels name it; the price rules read it.
        _secondRowDoorHeight = _label4 != string.Empty;
    }

    /// <summary>
    /// Shows the disaggregated measures.
    /// </summary>
    /// <returns>
    /// A Task representing the asynchronous operation.
    /// </returns>
    private async Task ShowDisaggregatedMeasures()
    {
        if (ModelItem.IsNull())
        {
            return;
        }

        // The labels have to be refreshed before Calculate, because SetSystemLabels also runs the
        // disaggregation that splits the overall measures.
        SetSystemLabels();
        await Calculate();
        _showMeasures = false;
    }

    /// <summary>
    /// Sets the system labels.
    /// </summary>
    private void SetSystemLabels()
    {
        if (ModelItem.IsNull())
        {
            return;
        }

        // The indices here follow the model fields: 0 to 3 are fixed and door, 4 and 5 are the
        // overall size, 6 and 7 are extra. This is not the same order as the guide labels.
        _systemLabels =
        [
            new KeyValuePair<int, float?>(0, ModelItem.FixedWidth),
            new KeyValuePair<int, float?>(1, ModelItem.FixedHeight),
            new KeyValuePair<int, float?>(2, ModelItem.DoorWidth),
            new KeyValuePair<int, float?>(3, ModelItem.DoorHeight),
            new KeyValuePair<int, float?>(4, ModelItem.Width),
            new KeyValuePair<int, float?>(5, ModelItem.Height),
            new KeyValuePair<int, float?>(6, ModelItem.ExtraWidth),
            new KeyValuePair<int, float?>(7, ModelItem.ExtraHeight)
        ];

        // The component reference is null until it has rendered, so the split is skipped on the
        // first pass.
        _disaggregatedMeasures?.Disaggregate();
    }

    /// <summary>
    /// Called when frosted glass type is changed.
    /// </summary>
    /// <param name="value">
    /// The value.
    /// </param>
    private void OnFrostedGlassTypeChanged(int? value)
    {
        if (ModelItem.IsNull())
        {
            return;
        }

        // Clearing the type also clears the side, so a side is never kept without a type. A
        // non-null value leaves the stored side unchanged.
        if (value == null)
        {
            ModelItem.FrostedGlassSide = null;
        }

        ModelItem.FrostedGlassType = value;
    }

    /// <summary>
    /// Opens the frosted glass modal.
    /// </summary>
    /// <returns>
    /// A Task representing the asynchronous operation.
    /// </returns>
    private async Task OpenFrostedGlassModal()
    {
        if (ModelItem.IsNull())
        {
            return;
        }

        // The frosted glass list is loaded before the modal opens, so the choices are ready when
        // it shows.
        await ListService.GetFrostedGlasses();
        await _modalFrostedGlass.ShowAsync();
    }

    /// <summary>
    /// Frosted glasses the save.
    /// </summary>
    /// <returns>
    /// A Task representing the asynchronous operation.
    /// </returns>
    private async Task FrostedGlassSave()
    {
        if (ModelItem.IsNull())
        {
            return;
        }

        // The grid is refreshed first and the price is recalculated after it. The modal closes
        // only once both have finished.
        await _grid.RefreshDataAsync();
        await Calculate();
        await _modalFrostedGlass.HideAsync();
    }

    /// <summary>
    /// Frosted glasses the clear.
    /// </summary>
    /// <returns>
    /// A Task representing the asynchronous operation.
    /// </returns>
    private async Task FrostedGlassClear()
    {
        if (ModelItem.IsNull())
        {
            return;
        }

        ModelItem.FrostedGlassType = null;
        ModelItem.FrostedGlassSide = null;

        await _grid.RefreshDataAsync();
        await Calculate();
    }

    /// <summary>
    /// Opens the glass design modal.
    /// </summary>
    /// <returns>
    /// A Task representing the asynchronous operation.
    /// </returns>
    private async Task OpenGlassDesignModal()
    {
        if (ModelItem.IsNull())
        {
            return;
        }

        await _modalGlassDesign.ShowAsync();
    }

    /// <summary>
    /// Glasses the design save.
    /// </summary>
    /// <returns>
    /// A Task representing the asynchronous operation.
    /// </returns>
    private async Task GlassDesignSave()
    {
        // Unlike the other handlers, this one has no null check on the model item.
        await _grid.RefreshDataAsync();
        await Calculate();
        await _modalGlassDesign.HideAsync();
    }

    /// <summary>
    /// Glasses the design clear.
    /// </summary>
    /// <returns>
    /// A Task representing the asynchronous operation.
    /// </returns>
    private async Task GlassDesignClear()
    {
        if (ModelItem.IsNull())
        {
            return;
        }

        // Removing the design clears both the per-meter price and the total price.
        ModelItem.MeterDesignPrice = null;
        ModelItem.TotalDesignPrice = null;
        await _grid.RefreshDataAsync();
        await Calculate();
    }

    /// <summary>
    /// Opens the drilling modal.
    /// </summary>
    /// <returns>
    /// A Task representing the asynchronous operation.
    /// </returns>
    private async Task OpenDrillingModal()
    {
        if (ModelItem.IsNull())
        {
            return;
        }

        await _modalDrilling.ShowAsync();
    }

    /// <summary>
    /// Drillings the save.
    /// </summary>
    /// <returns>
    /// A Task representing the asynchronous operation.
    /// </returns>
    private async Task DrillingSave()
    {
        await _grid.RefreshDataAsync();
        await Calculate();
        await _modalDrilling.HideAsync();
    }

    /// <summary>
    /// Drillings the clear.
    /// </summary>
    /// <returns>
    /// A Task representing the asynchronous operation.
    /// </returns>
    private async Task DrillingClear()
    {
        if (ModelItem.IsNull())
        {
            return;
        }

        ModelItem.DrillingType = null;
        ModelItem.DrillingNumber = null;
        // Unlike the type and number, the price is reset to zero here rather than to null.
        ModelItem.DrillingPrice = 0;
        await _grid.RefreshDataAsync();
        await Calculate();
    }

    /// <summary>
    /// Opens the perforation modal.
    /// </summary>
    /// <returns>
    /// A Task representing the asynchronous operation.
    /// </returns>
    private async Task OpenPerforationModal()
    {
        if (ModelItem.IsNull())
        {
            return;
        }

        await _modalPerforation.ShowAsync();
    }

    /// <summary>
    /// Perforations the save.
    /// </summary>
    /// <returns>
    /// A Task representing the asynchronous operation.
    /// </returns>
    private async Task PerforationSave()
    {
        await _grid.RefreshDataAsync();
        await Calculate();
        await _modalPerforation.HideAsync();
    }

    /// <summary>
    /// Perforations the clear.
    /// </summary>
    /// <returns>
    /// A Task representing the asynchronous operation.
    /// </returns>
    private async Task PerforationClear()
    {
        if (ModelItem.IsNull())
        {
            return;
        }

        // Type, number and price are all set back to null.
        ModelItem.PerforationType = null;
        ModelItem.PerforationNumber = null;
        ModelItem.PerforationPrice = null;
        await _grid.RefreshDataAsync();
        await Calculate();
    }

    /// <summary>
    /// Called when glass fitting is changed.
    /// </summary>
    /// <param name="glassFitting">
    /// The glass fitting view.
    /// </param>
    /// <returns>
    /// A Task representing the asynchronous operation.
    /// </returns>
    private async Task OnGlassFittingChanged(GlassFittingView glassFitting)
    {
        // The picker closes before the fitting is loaded, and the quick view opens only after the
        // draft below is built.
        await _modalGlassFittings.HideAsync();
        var fitting = await DataService.Get<GlassFitting>(glassFitting.Id);
        // If the fitting is not found, the quick view is not opened.
        if (fitting is null)
        {
            return;
        }

        // This draft starts at quantity 1 and uses the price without glass, so the total equals
        // the unit price. Id 0 together with the New status marks it as not yet saved.
        _orderGlassFitting = new OrderGlassFitting
        {
            Id = 0,
            PriceType = GlassFittingPriceType.PriceWithoutGlass.ToInt(),
            Price = fitting.PriceWithoutGlass ?? 0,
            Quantity = 1,
            Total = fitting.PriceWithoutGlass ?? 0,
            Status = OrderStatus.WithoutMeasuring.ToInt(),
            GlassFittingId = fitting.Id,
            GlassFitting = fitting,
            NoteId = 0,
            ItemStatus = ItemStatus.Added.ToInt(),
            IsActive = true
        };

        await _modalGlassFittingQuickView.ShowAsync();
    }

    /// <summary>
    /// Saves the glass fitting.
    /// </summary>
    /// <returns>
    /// A Task representing the asynchronous operation.
    /// </returns>
    private async Task SaveGlassFitting()
    {
        // Returns without doing anything unless a fitting has first been chosen through
        // OnGlassFittingChanged.
        if(_orderGlassFitting == null)
        {
            return;
        }

        // The parent receives the fitting in a tuple together with null and false. This component
        // only closes the modal afterwards.
        await OrderAdded.InvokeAsync((_orderGlassFitting, null, false));
        await _modalGlassFittingQuickView.HideAsync();
    }

    /// <summary>
    /// Measures the add.
    /// </summary>
    /// <returns>
    /// A Task representing the asynchronous operation.
    /// </returns>
    protected async Task MeasureAdd()
    {
        // Nothing is added while the parent list is missing.
        if (MeasureModels == null)
        {
            return;
        }

        var item = new OrderMeasure
        {
            PriceType = null,
            Quantity = 1,
            Concept = SaleConcept.FinishedMeasure.ToInt(),
            Adjustments = 0,
            Status = OrderStatus.WithMeasuring.ToInt()
        };

        // SystemModel may be null, which leaves the new row without a system.
        item.SystemModelId = SystemModel?.Id;
        item.SystemModel = SystemModel;
        // A new Guid tells this unsaved row apart from others, since its Id is not set yet.
        item.Guid = Guid.NewGuid();
        item.IsEditable = true;
        item.ItemStatus = ItemStatus.Added.ToInt();
        item.IsActive = true;
        item.LinearMeasure = LinearMeasure.M.ToInt();
        // The new row copies the Index of the first row. When the list is empty, the Index stays
        // null.
        item.Index = MeasureModels.FirstOrDefault()?.Index;
        item.MeasureType = MeasureType.Unit.ToInt();
        MeasureModels.Add(item);
    }

    #endregion
}
