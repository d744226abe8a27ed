/*
 * Builds the captions and values for the eight measure slots of the current line (ModelItem) and
 * runs the modals for that line's extras: frosted glass, glass design, drilling, perforation and
 * glass fittings. LabelsFix writes the shared fields _label1 to _label8 and _systemLabelsGuide,
 * and SetSystemLabels pairs the same slot keys 0–7 with the line's measures. Each Save handler
 * refreshes _grid, then runs Calculate, then hides its modal. Each Clear handler resets the line's
 * fields and recalculates, but leaves the modal open. MeasureAdd appends a new editable line to
 * MeasureModels.
 */
#nullable disable

using Havit.Blazor.Components.Web.Bootstrap;

using ObjectsComparer;

using TelriRo.Core.Models;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;

namespace TelriRo.Web.Components.SalesLegacy.Control.Tabs;

public partial class MeasureTableLegacy
{
    #region Actions
    /// <summary>
    /// Fills _systemLabelsGuide, eight (slot, caption) pairs for the measure inputs, from the
    /// line's concept and the system Uid or SubType. The blocks are not exclusive: a later matching
    /// block overwrites what an earlier one set, so block order decides the result (a finished
    /// measure with Uid 19 or 50 is rewritten by the Uid 18/19/50 block).
    /// </summary>
    private void LabelsFix()
    {
        // With no line, both the fields and _systemLabelsGuide keep their earlier values.
        if (ModelItem == null) return;

        // The six entries feed guide slots 0–5 in a shuffled order: slot 0 reads labels[4], slot 3
        // reads labels[0]. An entry that a matching block leaves unset stays empty, so its slot
        // shows a blank caption. The _label fields are not reset here, so any field a block does
        // not assign keeps its value from an earlier call.
        var labels = new List<string> { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
        // Once any block matches, slots 0–5 come from labels; otherwise they fall back to
        // _label1–_label6.
        var hasLabels = false;

        // The finished-measure 19/50 captions assigned here are overwritten later by the
        // finished-measure 18/19/50 block; only _label7 and _label8 stay untouched by it.
        if (ModelItem.Concept.To<SaleConcept>() == SaleConcept.FinishedMeasure && SystemModel.Uid is 19 or 50)
        {
            labels[4] = _label1 = Loc.Form["Modal_DoorWidth"];
            // When _showGuide is set, the guide captions follow a different order from the _label
            // fields, which keep one order either way.
            labels[3] = _showGuide ? Loc.Form["Modal_FixedHeight"] : Loc.Form["Modal_DoorHeight"];
            _label2 = Loc.Form["Modal_DoorHeight"];
            _label3 = Loc.Form["Modal_FixedWidth"];
            labels[2] = _showGuide ? Loc.Form["Modal_TapeHeight"] : Loc.Form["Modal_FixedHeight"];
            _label4 = Loc.Form["Modal_FixedHeight"];
            _label5 = Loc.Form["Modal_TapeWidth"];
            labels[0] = _showGuide ? Loc.Form["Modal_TapeWidth"] : Loc.Form["Modal_DoorHeight"];
            labels[1] = _showGuide ? Loc.Form["Modal_DoorHeight"] : Loc.Form["Modal_TapeWidth"];
            _label6 = Loc.Form["Modal_TapeHeight"];
            hasLabels = true;
        }
        // Example with Uid 20 and _showGuide set: slot 0 shows TotalWidth, 1 TotalHeight, 2
        // DoorWidth, 3 DoorHeight2, 4 TotalWidth2, 5 DoorWidth2, 6 TotalHeight and 7 TotalHeight2.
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
            // Only _label3 and _label4 change here, so the guide captions for these systems are
            // the same as for Uid 20.
            if (SystemModel.Uid is 41 or 43 or 46 or 49)
            {
                _label3 = Loc.Form["Modal_TotalWidth2"];
                _label4 = Loc.Form["Modal_TotalHeight2"];
            }
            hasLabels = true;
        }
        // labels[1], labels[2] and labels[5] stay empty here, so guide slots 4, 5 and 2 are blank
        // for these systems. The _label fields keep the total captions even while the guide shows
        // door captions.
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
            hasLabels = true;
        }
        if (ModelItem.Concept.To<SaleConcept>() == SaleConcept.FinishedMeasure && SystemModel.Uid is 30 or 36 or 63)
        {
            labels[4] = _label1 = Loc.Form["Modal_DoorsWidth"];
            labels[3] = _label2 = Loc.Form["Modal_DoorsHeight"];
            // Uid 63 renames only _label1 and _label2. labels[4] and labels[3] were already
            // assigned, so guide slots 0 and 1 still read DoorsWidth and DoorsHeight.
            if (SystemModel.Uid == 63)
            {
                _label1 = Loc.Form["Modal_DoorWidth"];
                _label2 = Loc.Form["Modal_DoorHeight"];
            }
            // The chained assignment gives one caption to four targets: slots 2 and 4 and the
            // fields _label3 and _label5.
            labels[5] = labels[1] = _label3 = _label5 = Loc.Form["Modal_FixedWidth"];
            labels[0] = labels[2] = _label4 = _label6 = Loc.Form["Modal_FixedHeight"];
            _label7 = Loc.Form["Modal_LedgeWidth"];
            _label8 = Loc.Form["Modal_LedgeHeight"];
            hasLabels = true;
        }
        if (ModelItem.Concept.To<SaleConcept>() == SaleConcept.GapMeasure && SystemModel.SubType == SystemSubType.Shower)
        {
            // Both branches set the same four slots. They differ only in which caption slot 3
            // (labels[0]) and slot 1 show under _showGuide.
            if (SystemModel.Uid is 34 or 48 or 55 or 70)
            {
                labels[4] = _label1 = Loc.Form["Modal_TotalWidth"];
                labels[3] = _showGuide ? Loc.Form["Modal_DoorHeight"] : Loc.Form["Modal_TotalHeight"];
                _label2 = Loc.Form["Modal_TotalHeight"];
                labels[5] = _label3 = Loc.Form["Modal_DoorWidth"];
                labels[0] = _label4 = Loc.Form["Modal_FixedHeight"];
            }
            else
            {
                labels[4] = _label1 = Loc.Form["Modal_TotalWidth"];
                labels[3] = _showGuide ? Loc.Form["Modal_FixedHeight"] : Loc.Form["Modal_TotalHeight"];
                _label2 = Loc.Form["Modal_TotalHeight"];
                labels[5] = _label3 = Loc.Form["Modal_DoorWidth"];
                labels[0] = _showGuide ? Loc.Form["Modal_DoorHeight"] : Loc.Form["Modal_FixedHeight"];
                _label4 = Loc.Form["Modal_FixedHeight"];
            }
            hasLabels = true;
        }
        if (ModelItem.Concept.To<SaleConcept>() == SaleConcept.GapMeasure && SystemModel.SubType == SystemSubType.Transparent)
        {
            labels[4] = _label1 = Loc.Form["Modal_TotalWidth"];
            labels[0] = _label2 = Loc.Form["Modal_TotalHeight"];
            labels[1] = _label3 = Loc.Form["Modal_DoorWidth"];
            labels[3] = _label4 = Loc.Form["Modal_DoorHeight"];
            hasLabels = true;
        }
        if (ModelItem.Concept.To<SaleConcept>() == SaleConcept.GapMeasure && SystemModel.Uid is 12 or 13 or 14 or 26 or 27 or 35 or 56)
        {
            _label1 = Loc.Form["Modal_DoorWidth"];
            _label2 = Loc.Form["Modal_DoorHeight"];
            // The guide then reads TotalWidth, TotalHeight, DoorWidth, TotalHeight, FixedWidth and
            // TotalHeight for slots 0–5.
            labels[4] = _label1 = Loc.Form["Modal_TotalWidth"];
            labels[0] = labels[2] = labels[3] = _label2 = _label6 = _label5 = Loc.Form["Modal_TotalHeight"];
            labels[5] = _label3 = Loc.Form["Modal_DoorWidth"];
            labels[1] = _label4 = Loc.Form["Modal_FixedWidth"];
            hasLabels = true;
        }
        if (ModelItem.Concept.To<SaleConcept>() == SaleConcept.FinishedMeasure && SystemModel.Uid is 18 or 19 or 50)
        {
            // For Uid 18 slots 0–5 read FixedWidth, DoorHeight, DoorWidth, TapeWidth, FixedHeight
            // and TapeHeight.
            labels[5] = _label1 = Loc.Form["Modal_DoorWidth"];
            labels[3] = _label2 = Loc.Form["Modal_DoorHeight"];
            labels[4] = _label3 = Loc.Form["Modal_FixedWidth"];
            labels[1] = _label4 = Loc.Form["Modal_FixedHeight"];
            labels[0] = _label5 = Loc.Form["Modal_TapeWidth"];
            labels[2] = _label6 = Loc.Form["Modal_TapeHeight"];
            // For 19 and 50 this yields DoorWidth, FixedHeight, FixedWidth, TapeWidth, DoorHeight
            // and TapeHeight for slots 0–5, and it replaces whatever the first block set.
            if (SystemModel.Uid is 19 or 50)
            {
                labels[4] = _label1 = Loc.Form["Modal_DoorWidth"];
                labels[1] = _label2 = Loc.Form["Modal_DoorHeight"];
                labels[5] = _label3 = Loc.Form["Modal_FixedWidth"];
                labels[3] = _label4 = Loc.Form["Modal_FixedHeight"];
            }
            hasLabels = true;
        }
        // Every one of the six guide entries is assigned here. _label8 is not, so slot 7 keeps its
        // earlier caption.
        if (ModelItem.Concept.To<SaleConcept>() == SaleConcept.GapMeasure && SystemModel.Uid == 29)
        {
            labels[1] = _label1 = Loc.Form["Modal_TotalWidth"];
            labels[3] = _label2 = Loc.Form["Modal_TotalHeight"];
            labels[5] = _label3 = Loc.Form["Modal_DoorWidth"];
            labels[0] = _label4 = Loc.Form["Modal_DoorHeight"];
            _label7 = Loc.Form["Modal_LedgeWidth"];
            labels[2] = labels[4] = _label5 = Loc.Form["Modal_FixedWidth"];
            _label6 = Loc.Form["Modal_LedgeHeight"];
            hasLabels = true;
        }

        // Slots 6 and 7 always come from _label7 and _label8, whether or not a block matched.
        _systemLabelsGuide = new List<KeyValuePair<int, string>>
        {
            new(0, hasLabels ? labels[4] : _label1),
            new(1, hasLabels ? labels[3] : _label2),
            new(2, hasLabels ? labels[5] : _label3),
            new(3, hasLabels ? labels[0] : _label4),
            new(4, hasLabels ? labels[1] : _label5),
            new(5, hasLabels ? labels[2] : _label6),
            new(6, _label7),
            new(7, _label8),
        };
        // The second pane's height shows where the model's labels name it; the price rules read it.
        _secondRowDoorHeight = _label4 != string.Empty;
    }

    /// <summary>
    /// The labels are built before Calculate runs, and the measures view is closed only after the
    /// calculation finishes.
    /// </summary>
    private async Task ShowDisaggregatedMeasures()
    {
        if (ModelItem == null) return;

        SetSystemLabels();

        await Calculate();

        _showMeasures = false;
    }

    private void SetSystemLabels()
    {
        if (ModelItem == null) return;

        // Uses the same keys 0–7 as _systemLabelsGuide; a measure not yet entered gives a null
        // value.
        _systemLabels = new List<KeyValuePair<int, float?>>
        {
            new(0, ModelItem.FixedWidth),
            new(1, ModelItem.FixedHeight),
            new(2, ModelItem.DoorWidth),
            new(3, ModelItem.DoorHeight),
            new(4, ModelItem.Width),
            new(5, ModelItem.Height),
            new(6, ModelItem.ExtraWidth),
            new(7, ModelItem.ExtraHeight)
        };

        // Skipped when the disaggregated-measures component reference is not set.
        _disaggregatedMeasures?.Disaggregate();
    }
    #endregion
    #region FrostedGlass

    private void OnFrostedGlassTypeChanged(int? value)
    {
        if (ModelItem == null) return;

        // Clearing the type also clears the side, but choosing a new type keeps the side already
        // set.
        if (!value.HasValue)
            ModelItem.FrostedGlassSide = null;

        ModelItem.FrostedGlassType = value;
    }

    private async Task OpenFrostedGlassModal()
    {
        if (ModelItem == null) return;

        // The frosted-glass list load is awaited before the modal opens.
        await ListService.GetFrostedGlasses(true, false);
        await _modalFrostedGlass.ShowAsync();
    }

    private async Task FrostedGlassSave()
    {
        if (ModelItem == null) return;

        // The grid is refreshed before the line is recalculated, and the modal closes last.
        await _grid.RefreshDataAsync();
        await Calculate();
        await _modalFrostedGlass.HideAsync();
    }

    private async Task FrostedGlassClear()
    {
        if (ModelItem == null) return;

        // Both fields are set to null and the line is recalculated without the modal being
        // involved.
        ModelItem.FrostedGlassType = null;
        ModelItem.FrostedGlassSide = null;

        await _grid.RefreshDataAsync();
        await Calculate();
    }
    #endregion
    #region GlassDesign

    private async Task OpenGlassDesignModal()
    {
        if (ModelItem == null) return;

        await _modalGlassDesign.ShowAsync();
    }

    private async Task GlassDesignSave()
    {
        // Same save order as the frosted-glass modal: refresh the grid, recalculate, then hide.
        await _grid.RefreshDataAsync();
        await Calculate();
        await _modalGlassDesign.HideAsync();
    }

    private async Task GlassDesignClear()
    {
        if (ModelItem == null) return;

        // Both design prices become null before the recalculation.
        ModelItem.MeterDesignPrice = null;
        ModelItem.TotalDesignPrice = null;

        await _grid.RefreshDataAsync();
        await Calculate();
    }
    #endregion
    #region Drilling

    private async Task OpenDrillingModal()
    {
        if (ModelItem == null) return;

        await _modalDrilling.ShowAsync();
    }

    private async Task DrillingSave()
    {
        await _grid.RefreshDataAsync();
        await Calculate();
        await _modalDrilling.HideAsync();
    }

    private async Task DrillingClear()
    {
        if (ModelItem == null) return;

        ModelItem.DrillingType = null;
        ModelItem.DrillingNumber = null;
        // The drilling price is set to 0, not null, while type and number are set to null.
        ModelItem.DrillingPrice = 0;

        await _grid.RefreshDataAsync();
        await Calculate();
    }
    #endregion

    #region Perforation
    private async Task OpenPerforationModal()
    {
        if (ModelItem == null) return;

        await _modalPerforation.ShowAsync();
    }

    private async Task PerforationSave()
    {
        // Refreshes the grid, recalculates, then hides the perforation modal.
        await _grid.RefreshDataAsync();
        await Calculate();
        await _modalPerforation.HideAsync();
    }

    private async Task PerforationClear()
    {
        if (ModelItem == null) return;

        // All three perforation fields become null before the grid refresh and recalculation.
        ModelItem.PerforationType = null;
        ModelItem.PerforationNumber = null;
        ModelItem.PerforationPrice = null;

        await _grid.RefreshDataAsync();
        await Calculate();
    }
    #endregion
    #region GlassFitting

    /// <summary>
    /// Closes the picker first, then builds a new fitting with quantity 1 and total equal to the
    /// price without glass. If the fitting is not found, the quick view is not opened.
    /// </summary>
    private async Task OnGlassFittingChanged(GlassFittingView glassFitting)
    {
        await _modalGlassFittings.HideAsync();

        // The full fitting is loaded by the Id of the chosen view row.
        var source = await DataService.Get<GlassFitting>(glassFitting.Id);
        if (source == null)
        {
            return;
        }

        // Id 0 together with ItemStatus Added marks this fitting as not yet stored.
        _orderGlassFitting = new OrderGlassFitting
            {
                Id = 0,
                PriceType = (int)GlassFittingPriceType.PriceWithoutGlass,
                Price = source.PriceWithoutGlass ?? 0,
                Quantity = 1,
                Total = source.PriceWithoutGlass ?? 0,
                Status = (int)OrderStatus.WithoutMeasuring,
                GlassFittingId = source.Id,
                GlassFitting = source,
                NoteId = 0,
                ItemStatus = (int)ItemStatus.Added,
                IsActive = true
            };

        // The quick view shows the fitting just built, which is not yet passed to OrderAdded.
        await _modalGlassFittingQuickView.ShowAsync();
    }

    private async Task SaveGlassFitting()
    {
        // Nothing is sent when no fitting has been built.
        if (_orderGlassFitting == null) return;

        // The fitting goes out through OrderAdded as a three-value tuple, with null and false as
        // the other two values, and the quick view then closes.
        await OrderAdded.InvokeAsync((_orderGlassFitting, null, false));
        await _modalGlassFittingQuickView.HideAsync();
    }
    #endregion

    protected async Task MeasureAdd()
    {
        // The awaited delay makes the method return to its caller before the list changes.
        await Task.Delay(1);

        // When MeasureModels is null, no line is added.
        if (MeasureModels != null)
        {
            // A new line defaults to the finished-measure concept, with no price type chosen yet,
            // in millimetres, being measured and editable, using the current system. It takes the
            // Index of the first line, or null when the list is empty.
            MeasureModels.Add(new OrderMeasure { PriceType = null, Quantity = 1, Concept = (int)SaleConcept.FinishedMeasure, Adjustments = 0, Status = (int)OrderStatus.WithMeasuring, SystemModelId = SystemModel?.Id, SystemModel = SystemModel, Guid = Guid.NewGuid(), IsEditable = true, ItemStatus = (int)ItemStatus.Added, IsActive = true, LinearMeasure = (int)TelriRo.Core.Support.Enums.LinearMeasure.MM, Index = MeasureModels.FirstOrDefault()?.Index, MeasureType = (int)TelriRo.Core.Support.Enums.MeasureType.Unit });
        }
    }
}
