/*
 * Runs one tab of a sales note that lists cut-to-size glass lines for a single SaleConcept. The
 * grid shows only lines whose Concept matches it. Most edits change the selected line and then
 * reprice the matching, non-deleted lines through PriceService. The line list belongs to the host
 * and is changed in place. ModelItem holds the line being edited, and the modals read and write
 * it, so it must be set before a modal opens. Deletion and restoration are confirmed here but
 * carried out by the host through events.
 */
using FluentValidation;

using Havit.Blazor.Components.Web;
using Havit.Blazor.Components.Web.Bootstrap;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;

using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Shared.Support;
using TelriRo.Web.Support.Components.Base;
using TelriRo.Web.Shared.DialogTemplates;
using TelriRo.Web.Shared.GridTemplates;
using TelriRo.Web.Shared.StatusTemplates;
using TelriRo.Web.Support.Validation;

using static TelriRo.Shared.Support.Constants;

namespace TelriRo.Web.Components.SalesLegacy.Control.Tabs;

public partial class CutToSizeLegacy : GridComponent<OrderCutToSize, OrderCutToSize>
{
    #region Props

    [Parameter]
    public SaleConcept   SaleConcept { get; set; }

    /// <summary>
    /// The host's list can hold lines of several concepts; this tab reads and edits only those
    /// whose Concept equals SaleConcept, and adds, clones and clears entries directly in this list.
    /// </summary>
    [Parameter]
    public List<OrderCutToSize> CutToSizeModels { get; set; }

    // Whether the glass form offers the thickness with its price; it does unless a host turns it off.
    [Parameter]
    public bool WithGlassPrice { get; set; } = true;

    #endregion


    #region Callbacks

    [Parameter]
    public EventCallback<TabType>                TabTypeChanged         { get; set; }

    [Parameter]
    public EventCallback<List<OrderCutToSize>>   CutToSizeModelsChanged { get; set; }

    /// <summary>
    /// The host does the actual delete or restore; this tab only asks for confirmation, raises the
    /// event and refreshes the grid.
    /// </summary>
    [Parameter]
    public EventCallback<IOrderModel>            OrderDeleted           { get; set; }

    [Parameter]
    public EventCallback<IOrderModel>            OrderRestored          { get; set; }

    #endregion


    #region Fields

    /// <summary>
    /// These hold the option picked in the laminate and Duovent modals; LaminateChosenSave and
    /// DuoventChosenSave map Option 0, 1 or 2 to a SaleConcept.
    /// </summary>
    private readonly Laminate       _laminateModel = new();
    private readonly Duovent        _duoventModel = new();
    private          HxModal        _modalGlassSpecs;
    private          HxModal        _modalGlassDimensions;
    private          HxModal        _modalBevel;
    private          HxModal        _modalLaminate;
    private          HxModal        _modalDuovent;
    private          HxModal        _modalFrostedGlass;
    private          HxModal        _modalExtras;
    private          HxModal        _modalSeparation;
    private          HxModal        _modalStatus;

    private readonly List<int>      _corner = new() { 1, 2, 3, 4 };
    /// <summary>
    /// One price type is shared by all lines of this concept: it is read from the first matching
    /// line on start, written into new lines by AddToList and pushed to every matching line by
    /// OnPriceTypeChanged.
    /// </summary>
    private          int            _priceType;

    /// <summary>
    /// Each validator checks one section of a line. The All validator gates pricing in Calculate,
    /// while the thickness and measures validators decide whether closing a modal keeps or clears
    /// its inputs.
    /// </summary>
    private          CutToSizeValidator _validator;
    private          CutToSizeValidator _validatorThickness;
    private          CutToSizeValidator _validatorMeasures;
    private          CutToSizeValidator _validatorBevelEdge;
    private          CutToSizeValidator _validatorFrostedGlass;
    private          CutToSizeValidator _validatorExtras;
    private          CutToSizeValidator _validatorQuantity;
    private          CutToSizeValidator _validatorAdjustments;
    /// <summary>
    /// Remembers the list instance last given to the grid, so a refresh happens only when the host
    /// passes a different list object, not when the same list is changed in place.
    /// </summary>
    private          List<OrderCutToSize> _shownModels;

    #endregion


    #region Lifecycle

    protected override async Task OnInitializedAsync()
    {
        // Initialization
        await base.OnInitializedAsync();
        // ShouldCall stays false while the validators are built and the price type is read, and is
        // set again before the progress indicator is hidden.
        ShouldCall          = false;

        _validator            = new CutToSizeValidator(Loc, CutToSizeValidatorType.All);
        _validatorThickness   = new CutToSizeValidator(Loc, CutToSizeValidatorType.GlassTypeThickness);
        _validatorMeasures    = new CutToSizeValidator(Loc, CutToSizeValidatorType.GlassMeasures);
        _validatorBevelEdge   = new CutToSizeValidator(Loc, CutToSizeValidatorType.BevelEdge);
        _validatorFrostedGlass= new CutToSizeValidator(Loc, CutToSizeValidatorType.FrostedGlass);
        _validatorExtras      = new CutToSizeValidator(Loc, CutToSizeValidatorType.Extras);
        _validatorQuantity    = new CutToSizeValidator(Loc, CutToSizeValidatorType.Quantity);
        _validatorAdjustments = new CutToSizeValidator(Loc, CutToSizeValidatorType.Adjustments);

        // The first line of this concept supplies the price type. FixedToSize keeps it in
        // PriceType and other concepts keep it in PriceTypeNoProcess; no matching line, or a null
        // value, gives 0.
        var firstOrDefault = CutToSizeModels.FirstOrDefault(i => i.Concept == SaleConcept.ToInt()); 
        _priceType = firstOrDefault != null
            ? ((firstOrDefault.Concept.To<SaleConcept>() == SaleConcept.FixedToSize ? firstOrDefault.PriceType : firstOrDefault.PriceTypeNoProcess) ?? 0)
            : 0;

        ShouldCall = true;
        HideProgress();
    }

    /// <summary>
    /// A note loaded after the tab was drawn hands it a new list, so the grid asks for its lines again.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        if (ReferenceEquals(_shownModels, CutToSizeModels)) return;
        _shownModels = CutToSizeModels;
        await RefreshGrid();
    }

    /// <summary>
    /// Marking a line processed clears its flat, bevel and seamed edges, so processing excludes
    /// them. For DishwasherShelfStep the flag cannot be cleared and is set back to true before
    /// repricing.
    /// </summary>
    private async Task OnProcessChanged(OrderCutToSize item, bool value)
    {
        item.Processed = value;

        if (item.Processed)
        {
            item.FlatEdge    = item.BevelEdge = item.SeamedEdge = false;
        }
        else
        {
            if (SaleConcept == SaleConcept.DishwasherShelfStep)
            {
                item.Processed = true;
            }
        }

        await Calculate();
    }

    #endregion

    #region Validations
    /// <summary>
    /// Both checks return false when no line is selected, which lets the Closed handlers fall
    /// through to their own null check.
    /// </summary>
    private bool ValidTypeThickness() 
        => ModelItem != null && _validatorThickness.Validate(ModelItem).IsValid;

    private bool ValidMeasures()
        => ModelItem != null && _validatorMeasures.Validate(ModelItem).IsValid;
    #endregion

    #region Service actions
    private async Task AddToList()
    {
        // A new line starts at quantity 1 with zero totals. The shared price type goes into
        // PriceType for FixedToSize and into PriceTypeNoProcess otherwise, and the edge, processed
        // and laminate flags are preset by concept. A fresh Guid identifies the line, and Added
        // marks it as new.
        var item = new OrderCutToSize()
        {
            Quantity             = 1,
            Subtotal             = 0,
            Adjustments          = 0,
            Total                = 0,
            Concept              = SaleConcept.ToInt(),
            PriceType            = SaleConcept != SaleConcept.FixedToSize ? null : _priceType,
            PriceTypeNoProcess   = SaleConcept == SaleConcept.FixedToSize ? null : _priceType,
            Status               = OrderStatus.NotApplicable.ToInt(),
            SeamedEdge           = SaleConcept is SaleConcept.Shelf or SaleConcept.DishwasherShelfStep,
            FlatEdge             = SaleConcept == SaleConcept.FixedToSizeWithRoundedCornerBevelOrTemper,
            Processed            = SaleConcept == SaleConcept.IceBoxPreChosenWall,
            Laminate             = SaleConcept is SaleConcept.FixedLaminate or SaleConcept.ConflexWithAddition,
            IsActive             = true,
            Guid                 = Guid.NewGuid(),
            ItemStatus           = ItemStatus.Added.ToInt(),
            IsEditable           = true,
            Visibility           = (false, true, true),
            LinearMeasure        = LinearMeasure.CM.ToInt()
        };

        CutToSizeModels.Add(item);
        // Clearing ModelItem leaves no line selected after the add; the host is then told about
        // the enlarged list before the grid reloads.
        ModelItem = null;

        await CutToSizeModelsChanged.InvokeAsync(CutToSizeModels);
        await RefreshGrid();
    }

    /// <summary>
    /// The clone gets its own Guid and is inserted directly after its source. If the order is not
    /// in the list, IndexOf gives -1 and the clone goes to the front.
    /// </summary>
    private async Task CloneItemInList(OrderCutToSize order)
    {
        if (order is null)
            return;

        var idx   = CutToSizeModels.IndexOf(order);
        var clone = order.CloneItem();
        clone.Guid = Guid.NewGuid();

        CutToSizeModels.Insert(idx + 1, clone);
        await RefreshGrid();
    }

    private async Task DeleteItemFromNote(OrderCutToSize order)
    {
        if (order is null)
            return;

        // ShouldCall stays false and ModelItem points at the line while the shared confirmation
        // dialog is open. Dialog type, selection and ShouldCall are reset afterwards whether or
        // not the user confirmed.
        ShouldCall = false;
        ModelItem  = order;

        GridDialogType = GridDialogType.Delete;
        var dialog     = await GridDialog.ShowAsync();

        if (dialog.Successful)
        {
            await OrderDeleted.InvokeAsync(order);
            await base.RefreshGrid();
        }

        GridDialogType = GridDialogType.None;
        ModelItem      = null;
        ShouldCall     = true;
    }

    private async Task RestoreItemToNote(OrderCutToSize order)
    {
        if (order is null)
            return;

        // Same flow as deletion, with the Restore dialog and the OrderRestored event.
        ShouldCall = false;
        ModelItem  = order;

        GridDialogType = GridDialogType.Restore;
        var dialog     = await GridDialog.ShowAsync();

        if (dialog.Successful)
        {
            await OrderRestored.InvokeAsync(order);
            await base.RefreshGrid();
        }

        GridDialogType = GridDialogType.None;
        ModelItem      = null;
        ShouldCall     = true;
    }

    /// <summary>
    /// FixedToSize, LightBox, both Conflex concepts and TripleGlass store the new value in
    /// PriceType, and all other concepts store it in PriceTypeNoProcess. Every line of this concept
    /// is then repriced.
    /// </summary>
    private async Task OnPriceTypeChanged(int value)
    {
        _priceType = value;

        foreach (var i in CutToSizeModels.Where(i => i.Concept == SaleConcept.ToInt()))
        {
            switch (SaleConcept)
            {
                case SaleConcept.FixedToSize:
                case SaleConcept.LightBox:
                case SaleConcept.ConflexNoAddition:
                case SaleConcept.ConflexWithAddition:
                case SaleConcept.TripleGlass:
                    i.PriceType = _priceType;
                    break;
                default:
                    i.PriceTypeNoProcess = _priceType;
                    break;
            }
        }

        await Calculate();
    }

    private async Task OnQuantityChanged(int? value)
    {
        if (ModelItem is null)
            return;

        // A cleared field gives 1, and any value below 1, such as 0 or -3, is raised to 1, so a
        // quantity is never below 1.
        ModelItem.Quantity = value ?? 1;
        ModelItem.Quantity = ModelItem.Quantity < 1 && ModelItem.Quantity.HasValue ? 1 : ModelItem.Quantity;

        await Calculate();
    }

    private async Task OnAdjustmentsChanged(float? value)
    {
        if (ModelItem is null)
            return;

        // A cleared field gives 0. A negative adjustment is capped at minus the subtotal: with a
        // subtotal of 120, an entry of -150 becomes -120 while -50 stays.
        ModelItem.Adjustments = value ?? 0;
        if (ModelItem.Adjustments < 0 && ModelItem.Adjustments.HasValue)
            ModelItem.Adjustments = ModelItem.Adjustments < -ModelItem.Subtotal ? -ModelItem.Subtotal : ModelItem.Adjustments;

        await Calculate();
    }
    #endregion

    #region Data Load
    /// <summary>
    /// Tempered prices are loaded first when the concept needs them, and all lines are repriced
    /// before the grid gets its rows, so each grid refresh recalculates totals. Deleted lines stay
    /// in the grid rows, unlike in Calculate and FinalTotal.
    /// </summary>
    private async Task<GridDataProviderResult<OrderCutToSize>> CutToSizeDataProvider(GridDataProviderRequest<OrderCutToSize> request)
    {
        if (SaleConcept.RequiresTemperedPrices())
            await ListService.GetTemperedPrices(true, false);

        var tempList = CutToSizeModels.Where(i => i.Concept.To<SaleConcept>() == SaleConcept).ToList();
        await Calculate();

        return await Task.FromResult(request.ApplyTo(tempList));
    }
    #endregion

    #region Events
    /// <summary>
    /// A null choice clears the selection. A non-editable line is not selected and leaves the
    /// previous ModelItem in place.
    /// </summary>
    private void OnSelectedDataItemChanged(OrderCutToSize order)
    {
        if (order is null)
        {
            ModelItem = null;
            return;
        }

        if (order.IsEditable)
            ModelItem = order;
    }
    #endregion

    #region Calculate
    /// <summary>
    /// Only lines of this concept that are not deleted and pass the full validator are priced; a
    /// line with any section unfinished is left untouched here.
    /// </summary>
    private async Task Calculate()
    {
        foreach (var i in CutToSizeModels.Where(i => i.Concept == SaleConcept.ToInt() && i.ItemStatus.To<ItemStatus>() != ItemStatus.Deleted))
        {
            if (_validator.Validate(i).IsValid)
                await PriceService.GetPrice(i);
        }
    }

    /// <summary>
    /// The footer sums Total over the non-deleted lines of this concept. For the laminate and
    /// Conflex concepts it adds a charge built from the last line's width and height, each divided
    /// by 100, times the line count (one fewer for ConflexWithAddition), times 1000 or 1300.
    /// </summary>
    private MarkupString FinalTotal()
    {
        var amount    = 0.0f;
        var laminated = 0.0f;
        var width     = 0.0f;
        var height    = 0.0f;

        var finalList = CutToSizeModels.Where(i => i.Concept.To<SaleConcept>() == SaleConcept && i.ItemStatus.To<ItemStatus>() != ItemStatus.Deleted).ToList();
        finalList.ForEach(i =>
        {
            amount  += i.Total;
            width    = i.Width.GetValueOrDefault() / 100f;
            height   = i.Height.GetValueOrDefault() / 100f;
        });

        laminated = SaleConcept switch
        {
            SaleConcept.ConflexWithAddition => width * height * (finalList.Count - 1) * 1000f,
            SaleConcept.ConflexNoAddition   => width * height * finalList.Count * 1000f,
            SaleConcept.FixedLaminate       => width * height * finalList.Count * 1300f,
            _                               => laminated
        };

        // The sum is rounded up to a multiple of 5. For example, 123.2 ceils to 124 with residue
        // 4, giving 124 + 5 - 4 = 125; 127 has residue 7, giving 127 + 10 - 7 = 130; and 130 stays
        // 130.
        var tmpToRoundeUp = (float)Math.Ceiling(amount + laminated);
        var tempResidue   = tmpToRoundeUp % 10;
        var roundValue    = tmpToRoundeUp + (tempResidue == 0 ? 0 : tempResidue <= 5 ? 5 : 10) - tempResidue;

        return (MarkupString)Loc.Grid["Footer_Total", roundValue.ToCurrency()].Value;
    }
    #endregion

    #region Modals (action to process the order)

    #region Glass specs
    /// <summary>
    /// Type and spec lists are reloaded only when the running component is CutToSizeLegacy.
    /// ModelItem must be set then, because its GlassTypeId selects the specs.
    /// </summary>
    private async Task OpenGlassSpecsModal()
    {
        if (Settings.Component == Component.CutToSizeLegacy)
        {
            await ListService.GetGlassTypes(true, SaleConcept, false);
            await ListService.GetGlassSpecs(true, ModelItem.GlassTypeId, false);
        }

        await _modalGlassSpecs.ShowAsync();
    }

    /// <summary>
    /// Changing the type drops the chosen spec and reloads the spec list for the new type id;
    /// repricing waits until the modal is saved.
    /// </summary>
    private async Task OnGlassTypeChanged(int? value)
    {
        if (ModelItem is null)
            return;

        ModelItem.GlassTypeId  = value;
        ModelItem.GlassSpecsId = null;
        ModelItem.GlassType    = ListService.GlassTypes.FirstOrDefault(i => i.Id == ModelItem.GlassTypeId);
        ModelItem.GlassSpecs   = null;

        await ListService.GetGlassSpecs(true, ModelItem.GlassTypeId, false);
    }

    /// <summary>
    /// An id not found in the loaded spec list leaves GlassSpecs null, which the thickness
    /// validator then sees.
    /// </summary>
    private void OnGlassThicknessChanged(int? value)
    {
        if (ModelItem is null)
            return;

        ModelItem.GlassSpecsId = value;
        ModelItem.GlassSpecs   = ListService.GlassSpecs.FirstOrDefault(i => i.Id == ModelItem.GlassSpecsId);
    }

    private async Task GlassSpecsSave()
    {
        await _modalGlassSpecs.HideAsync();
        await Calculate();
    }

    /// <summary>
    /// The choice is kept only when type and thickness validate. Otherwise, or with forceClear,
    /// type and spec are reset so an unfinished section is not left on the line.
    /// </summary>
    private void GlassSpecsClosed(bool forceClear = false)
    {
        if (!forceClear && ValidTypeThickness())
            return;

        if (ModelItem is null)
            return;

        ModelItem.GlassTypeId  = null;
        ModelItem.GlassSpecsId = null;
        ModelItem.GlassType    = null;
        ModelItem.GlassSpecs   = null;
    }
    #endregion

    #region Glass dimensions
    private async Task OpenGlassDimensionsModal()
    {
        await _modalGlassDimensions.ShowAsync();
    }

    private async Task GlassDimensionsSave()
    {
        // With no selected line the method returns before hiding, so the modal stays open.
        if (ModelItem is null)
            return;

        await _modalGlassDimensions.HideAsync();

        await Calculate();
    }

    private void GlassMeasuresClosed(bool forceClear = false)
    {
        // Width and height are kept only when the measures validate; otherwise, or with
        // forceClear, both are cleared together.
        if (!forceClear && ValidMeasures())
            return;

        if (ModelItem is null)
            return;

        ModelItem.Height = ModelItem.Width = null;
    }
    #endregion

    #region Bevel edge
    private void OnBevelEdgeProcessChanged(int? value)
    {
        if (ModelItem is null)
            return;

        // Clearing the process also clears the bevel type; GlassBevelSave needs both values to
        // mark a bevel.
        if (!value.HasValue)
            ModelItem.BevelEdgeType = null;

        ModelItem.BevelEdgeProcess = value;
    }

    private async Task OnBevelEdgeChanged(OrderCutToSize item)
    {
        // The clicked line becomes ModelItem before the modal opens, since the modal edits
        // ModelItem.
        ModelItem = item;
        await _modalBevel.ShowAsync();
    }

    private async Task GlassBevelSave()
    {
        if (ModelItem is null)
            return;

        // A bevel counts only when both its process and its type are set. It then turns on flat
        // and bevel edges, turns off processed and seamed edges, and sets the flat type to Slate
        // for LightBox or Grinding otherwise. With either value missing, the bevel flag and the
        // flat type are cleared.
        if (ModelItem.BevelEdgeProcess is not null && ModelItem.BevelEdgeType is not null)
        {
            ModelItem.Processed = ModelItem.SeamedEdge = false;
            ModelItem.FlatEdge     = ModelItem.BevelEdge = true;
            ModelItem.FlatType     = SaleConcept == SaleConcept.LightBox ? FlatType.Slate.ToInt() : FlatType.Grinding.ToInt();

        }
        else
        {
            ModelItem.BevelEdge = false;
            ModelItem.FlatType = null;
        }

        await Calculate();
        await _modalBevel.HideAsync();
        await base.RefreshGrid();
    }
    #endregion

    #region Frosted glass
    private void OnFrostedGlassTypeChanged(int? value)
    {
        if (ModelItem is null)
            return;

        // Clearing the frosted type also clears its side, so a side never remains without a type.
        if (!value.HasValue)
            ModelItem.FrostedGlassSide = null;

        ModelItem.FrostedGlassType = value;
    }

    private async Task OnFrostedGlassChanged(OrderCutToSize item)
    {
        ModelItem = item;
        await ListService.GetFrostedGlasses(true, false);
        await _modalFrostedGlass.ShowAsync();
    }

    private async Task FrostedGlassSave()
    {
        if (ModelItem is null)
            return;

        await _modalFrostedGlass.HideAsync();
        await Calculate();
        await RefreshGrid();
    }
    #endregion

    #region Extras modal
    private async Task OpenExtraModal(OrderCutToSize value)
    {
        // The line is selected and the frosted glass and rounded corner lists are loaded before
        // the modal is shown.
        ModelItem = value;

        await ListService.GetFrostedGlasses(true, false);
        await ListService.GetRoundedCorners(true, false);
        await _modalExtras.ShowAsync();
    }

    private async Task ExtrasSave()
    {
        if (ModelItem is null)
            return;

        // A perforation type with neither a count nor a price is dropped.
        if (ModelItem.PerforationNumber is null && ModelItem.PerforationPrice is null)
            ModelItem.PerforationType = null;

        await Calculate();
        await _modalExtras.HideAsync();
        await base.RefreshGrid();
    }
    #endregion

    // == OTHERS == //
    #region Seamed edge
    private async Task OnSeamedEdgeChanged(OrderCutToSize item, bool value)
    {
        // A seamed edge excludes bevel, processed and flat edges and clears their process, type
        // and flat type. For DishwasherShelfStep the seamed edge cannot be turned off.
        item.SeamedEdge = value;

        if (item.SeamedEdge)
        {
            item.BevelEdge = item.Processed = item.FlatEdge = false;
            item.BevelEdgeProcess = item.BevelEdgeType = item.FlatType = null;
        }
        else
        {
            if (SaleConcept == SaleConcept.DishwasherShelfStep)
                item.SeamedEdge = true;
        }

        await Calculate();
    }
    #endregion

    #region Flat edge
    private async Task OnFlatEdgeChanged(OrderCutToSize item, bool value)
    {
        item.FlatEdge = value || (item != null && !item.FlatEdge && item.BevelEdge);
        // FlatType follows the checkbox: Slate for LightBox, Grinding for other concepts, and null
        // when unchecked.
        item.FlatType = value ? SaleConcept == SaleConcept.LightBox ? FlatType.Slate.ToInt() : FlatType.Grinding.ToInt() : null;

        // A flat edge excludes seamed and processed edges. For DishwasherShelfStep the flat edge
        // is forced back on.
        if (item.FlatEdge)
        {
            item.SeamedEdge = item.Processed = false;
        }
        else
        {
            if (SaleConcept == SaleConcept.DishwasherShelfStep)
                item.FlatEdge = true;
        }

        await Calculate();
    }
    #endregion

    #region Laminate
    private async Task OnDuoventButtonClicked()
    {
        // One button serves two modals: laminate for FixedLaminate and the Conflex concepts, and
        // Duovent for DoubleGlass and TripleGlass. Other concepts open nothing.
        if (SaleConcept is SaleConcept.FixedLaminate or SaleConcept.ConflexNoAddition or SaleConcept.ConflexWithAddition)
            await _modalLaminate.ShowAsync();

        if (SaleConcept is SaleConcept.DoubleGlass or SaleConcept.TripleGlass)
            await _modalDuovent.ShowAsync();
    }

    private async Task LaminateChosenSave()
    {
        // Option 0, 1 or 2 selects FixedLaminate, ConflexNoAddition or ConflexWithAddition. The
        // host's list is emptied whatever option is chosen, so lines of every concept are removed.
        if (_laminateModel.Option == 0)
        {
            SaleConcept = SaleConcept.FixedLaminate;
        }
        CutToSizeModels.Clear();

        if (_laminateModel.Option == 1)
        {
            SaleConcept = SaleConcept.ConflexNoAddition;
        }
        CutToSizeModels.Clear();

        if (_laminateModel.Option == 2)
        {
            SaleConcept = SaleConcept.ConflexWithAddition;
        }
        CutToSizeModels.Clear();

        await _modalLaminate.HideAsync();
        await RefreshGrid();
    }

    private async Task DuoventChosenSave()
    {
        // Here the list is emptied only when the option is 0 (DoubleGlass) or 1 (TripleGlass).
        if (_duoventModel.Option == 0)
        {
            SaleConcept = SaleConcept.DoubleGlass;
            CutToSizeModels.Clear();
        }

        if (_duoventModel.Option == 1)
        {
            SaleConcept = SaleConcept.TripleGlass;
            CutToSizeModels.Clear();
        }

        await _modalDuovent.HideAsync();
        await RefreshGrid();
    }

    #endregion

    #region Separation
    private async Task OnSeparationChanged(OrderCutToSize item, bool value)
    {
        ModelItem               = item;
        ModelItem.HasSeparation = value;

        // Unchecking removes the separation value before repricing. Checking loads extra prices
        // and opens the modal, whose save turns the flag back off if no separation was picked.
        if (!ModelItem.HasSeparation)
            ModelItem.Separation = null;

        await Calculate();

        if (ModelItem.HasSeparation)
        {
            await ListService.GetExtraPrices(true, false);
            await _modalSeparation.ShowAsync();
        }
    }

    private async Task SeparationSave()
    {
        if (ModelItem is null)
            return;

        if (ModelItem.Separation is null)
            ModelItem.HasSeparation = false;

        await Calculate();
        await _modalSeparation.HideAsync();
        await RefreshGrid();
    }
    #endregion

    #region Gas
    private async Task OnGasChanged(OrderCutToSize item, bool value)
    {
        // Gas is a plain flag on the line; it only triggers repricing.
        item.Gas = value;
        await Calculate();
    }
    #endregion

    #endregion

    #region Models
    /// <summary>
    /// Option is an int, so it starts at 0, which picks FixedLaminate or DoubleGlass unless the
    /// modal changes it.
    /// </summary>
    private class Laminate
    {
        public int Option { get; set; }
    }

    private class Duovent
    {
        public int Option { get; set; }
    }
    #endregion
}
