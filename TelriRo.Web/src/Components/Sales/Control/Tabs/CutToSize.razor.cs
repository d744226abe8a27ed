/*
 * Drives an editable grid of cut-to-size order lines for one sale concept, working on a list
 * shared with the parent through CutToSizeModels and CutToSizeModelsChanged. The grid shows only
 * lines whose Concept matches SaleConcept, and the selected line becomes ModelItem, which the
 * modal editors for glass specs, dimensions, bevel, frosting, extras and separation read and
 * write. Each edit sets flags on the line, keeps the edge options exclusive, and then calls
 * Calculate, which prices every non-deleted line of the concept that passes the full validator.
 * Lookup lists are loaded from ListService before the matching modal opens, and FinalTotal sums
 * the visible lines and rounds the footer amount.
 */
using Havit.Blazor.Components.Web;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using System.Linq.Expressions;
using TelriRo.Core.Localization;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Shared.Support;
using TelriRo.Web.Shared.DialogTemplates;
using TelriRo.Web.Shared.GridTemplates;
using TelriRo.Web.Support.Components.Base;
using TelriRo.Web.Support.Validation;

namespace TelriRo.Web.Components.Sales.Control.Tabs;

public partial class CutToSize : GridComponent<OrderCutToSize, OrderCutToSize>
{
    #region Init Methods
    /// <summary>
    /// Modal references; each is filled from the markup, so they are only usable after the first
    /// render.
    /// </summary>
    private HxModal _modalGlassSpecs;
    private HxModal _modalGlassDimensions;
    private HxModal _modalBevel;
    private HxModal _modalLaminate;
    private HxModal _modalDuovent;
    private HxModal _modalFrostedGlass;
    private HxModal _modalExtras;
    private HxModal _modalSeparation;
    private HxModal _modalStatus;

    /// <summary>
    /// Price type shared by every line of the current concept; new lines copy it and
    /// OnPriceTypeChanged writes it back to all of them.
    /// </summary>
    private int _priceType;
    /// <summary>
    /// Each validator checks one CutToSizeValidatorType section. _validator checks them all and
    /// decides in Calculate whether a line is priced, while the thickness and measures validators
    /// decide whether the glass modals keep or clear their values on close.
    /// </summary>
    private CutToSizeValidator _validator;
    private CutToSizeValidator _validatorThickness;
    private CutToSizeValidator _validatorMeasures;
    private CutToSizeValidator _validatorBevelEdge;
    private CutToSizeValidator _validatorFrostedGlass;
    private CutToSizeValidator _validatorExtras;
    private CutToSizeValidator _validatorQuantity;
    private CutToSizeValidator _validatorAdjustments;

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();

        // ShouldCall stays false while the validators and price type are set up, and is set back
        // to true once setup is done.
        ShouldCall = false;

        _validator = new (Loc, CutToSizeValidatorType.All);
        _validatorThickness = new (Loc, CutToSizeValidatorType.GlassTypeThickness);
        _validatorMeasures = new (Loc, CutToSizeValidatorType.GlassMeasures);
        _validatorBevelEdge = new (Loc, CutToSizeValidatorType.BevelEdge);
        _validatorFrostedGlass = new (Loc, CutToSizeValidatorType.FrostedGlass);
        _validatorExtras = new (Loc, CutToSizeValidatorType.Extras);
        _validatorQuantity = new (Loc, CutToSizeValidatorType.Quantity);
        _validatorAdjustments = new (Loc, CutToSizeValidatorType.Adjustments);

        OrderCutToSize model = CutToSizeModels.FirstOrDefault(i => i.Concept == SaleConcept.ToInt());
        // Seeds the shared price type from the first line of this concept. CutToSize lines carry it
        // in PriceType, the others in PriceTypeNoProcess. With no such line it is 0.
        _priceType = model?.Concept.To<SaleConcept>() == SaleConcept.CutToSize ? model.PriceType ?? default : model?.PriceTypeNoProcess ?? default;

        ShouldCall = true;

        HideProgress();
    }

    private async Task OnProcessChanged(OrderCutToSize item, bool value)
    {
        // The new value is stored first, so the checks below can still override it.
        item.Processed = value;

        // Processed is exclusive with flat, bevel and seamed edge. In TemplateTempered, unchecking is
        // reverted, so a TemplateTempered line always stays processed.
        if (item.Processed)
        {
            item.FlatEdge = item.BevelEdge = item.SeamedEdge = false;
        }
        else if (SaleConcept == SaleConcept.TemplateTempered)
        {
            item.Processed = true;
        }

        await Calculate();
    }
    #endregion

    #region Properties
    [Parameter] 
    public SaleConcept SaleConcept { get; set; }

    [Parameter]
    public List<OrderCutToSize> CutToSizeModels { set; get; }

    [Parameter]
    public EventCallback<TabType> TabTypeChanged { get; set; }

    [Parameter]
    public EventCallback<List<OrderCutToSize>> CutToSizeModelsChanged { get; set; }

    [Parameter]
    public EventCallback<IOrderModel> OrderDeleted { get; set; }

    [Parameter]
    public EventCallback<IOrderModel> OrderRestored { get; set; }
    #endregion

    #region List Methods
    /// <summary>
    /// Option holders bound to the laminate and duovent choice modals; their Option is compared
    /// with LaminateType values on save.
    /// </summary>
    readonly Laminate _laminateModel = new();

    private class Laminate
    {
        public int Option { get; set; }
    }

    readonly Duovent _duoventModel = new();

    private class Duovent
    {
        public int Option { get; set; }
    }

    readonly List<int> _corner = new() { 1, 2, 3, 4 };

    /// <summary>
    /// Both helpers are false when no line is selected, which makes the close handlers below clear
    /// the selection's fields or do nothing.
    /// </summary>
    private bool ValidTypeThickness() => ModelItem != null && _validatorThickness.Validate(ModelItem).IsValid;

    private bool ValidMeasures() => ModelItem != null && _validatorMeasures.Validate(ModelItem).IsValid;

    private async Task AddToList()
    {
        // Defaults depend on the concept: the price type goes into PriceType for CutToSize and into
        // PriceTypeNoProcess otherwise, and the edge, processed and laminate flags are preset per
        // concept.
        var model = new OrderCutToSize
        {
            Quantity = 1,
            Subtotal = 0,
            Adjustments = 0,
            Total = 0,
            Concept = SaleConcept.ToInt(),
            PriceType = SaleConcept == SaleConcept.CutToSize ? _priceType : null,
            PriceTypeNoProcess = SaleConcept != SaleConcept.CutToSize ? _priceType : null,
            Status = OrderStatus.NotApplicable.ToInt(),

            SeamedEdge = SaleConcept is SaleConcept.TemplateTempered or SaleConcept.SeamedEdgeTempered,
            FlatEdge = SaleConcept == SaleConcept.Mirror,
            Processed = SaleConcept == SaleConcept.ProcessTempered,
            Laminate = SaleConcept is SaleConcept.LaminateTempered or SaleConcept.LaminateArmored,

            IsActive = true,
            Guid = Guid.NewGuid(),
            ItemStatus = ItemStatus.Added.ToInt(),
            IsEditable = true,
            Visibility = new(false, true, true),

            LinearMeasure = LinearMeasure.CM.ToInt()
        };

        // The new line is appended to the shared list, and the parent is told through
        // CutToSizeModelsChanged before the grid re-reads the list.
        CutToSizeModels.Add(model);

        // Clears the selection so the grid does not stay on a previously edited line.
        ModelItem = null;

        await CutToSizeModelsChanged.InvokeAsync(CutToSizeModels);
        await RefreshGrid();
    }

    private async Task CloneItemInList(OrderCutToSize order)
    {
        if (order == null)
            return;

        // The clone is inserted right after its source. If the source is not in the list, IndexOf
        // gives -1 and the clone goes to the front.
        int itemIndex = CutToSizeModels.IndexOf(order);

        var clone = order.CloneItem();
        // A fresh Guid keeps the clone distinct from its source.
        clone.Guid = Guid.NewGuid();

        CutToSizeModels.Insert(itemIndex + 1, clone);

        await RefreshGrid();
    }

    private async Task DeleteItemFromNote(OrderCutToSize order)
    {
        if (order == null)
            return;
 
        // The line is made ModelItem only while the confirmation dialog is shown; it is cleared
        // and ShouldCall is restored afterwards whether or not the user confirms.
        ShouldCall = false;
        ModelItem = order;
        GridDialogType = GridDialogType.Delete;

        if ((await GridDialog.ShowAsync()).Successful)
        {
            // The actual removal is left to the parent through OrderDeleted; this component only
            // refreshes the grid afterwards.
            await OrderDeleted.InvokeAsync(order);

            await RefreshGrid();
        }

        GridDialogType = GridDialogType.None;
        ModelItem = null;
        ShouldCall = true;
    }

    private async Task RestoreItemToNote(OrderCutToSize order)
    {
        if (order == null)
            return;

        ShouldCall = false;
        ModelItem = order;
        GridDialogType = GridDialogType.Restore;

        if ((await GridDialog.ShowAsync()).Successful)
        {
            // The restore is likewise handled by the parent through OrderRestored; if the dialog
            // is cancelled, nothing changes.
            await OrderRestored.InvokeAsync(order);

            await RefreshGrid();
        }

        GridDialogType = GridDialogType.None;
        ModelItem = null;
        ShouldCall = true;
    }

    private async Task OnPriceTypeChanged(int value)
    {
        _priceType = value;

        foreach (OrderCutToSize model in CutToSizeModels.Where(i => i.Concept == SaleConcept.ToInt()))
        {
            // These five concepts keep the price type in PriceType; every other concept keeps it
            // in PriceTypeNoProcess.
            switch (SaleConcept)
            {
                case SaleConcept.CutToSize or SaleConcept.TemplateNotTempered or SaleConcept.LaminateNotTempered
                    or SaleConcept.LaminateArmored or SaleConcept.DuoventNotTempered:
                    model.PriceType = _priceType;
                    break;
                default:
                    model.PriceTypeNoProcess = _priceType;
                    break;
            }
        }

        // Prices depend on the price type, so every line of the concept is priced again.
        await Calculate();
    }

    private async Task OnQuantityChanged(int? value)
    {
        if (ModelItem == null)
            return;

        // A null entry becomes 1, and anything below 1 is raised to 1; for example 0 or -3 both
        // give 1.
        ModelItem.Quantity = value ?? 1;
        ModelItem.Quantity = ModelItem.Quantity < 1 ? 1 : ModelItem.Quantity;

        await Calculate();
    }

    private async Task OnAdjustmentsChanged(float? value)
    {
        if (ModelItem == null)
            return;

        ModelItem.Adjustments = value ?? default;
        // A negative adjustment may not exceed the subtotal. With Subtotal 200, an entry of -250
        // becomes -200, while -50 or any positive value is kept.
        ModelItem.Adjustments = ModelItem.Adjustments < default(float) 
            && ModelItem.Adjustments < -ModelItem.Subtotal 
            ? -ModelItem.Subtotal 
            : ModelItem.Adjustments;

        await Calculate();
    }

    private async Task<GridDataProviderResult<OrderCutToSize>> CutToSizeDataProvider(GridDataProviderRequest<OrderCutToSize> request)
    {
        // Tempered price lists are loaded first for concepts that need them, so Calculate can use
        // them.
        if (SaleConcept.RequiresTemperedPrices())
            await ListService.GetTemperedPrices(true);

        List<OrderCutToSize> data = CutToSizeModels
            .Where(i => i.Concept.To<SaleConcept>() == SaleConcept).ToList();

        // Every grid read recalculates the concept's lines before the sort and paging of the
        // request are applied to the filtered list.
        await Calculate();

        return await Task.FromResult(request.ApplyTo(data));
    }

    private void OnSelectedDataItemChanged(OrderCutToSize order)
    {
        if (order == null)
        {
            ModelItem = null;

            return;
        }

        // A non-editable line cannot be selected; clicking it leaves the current ModelItem
        // unchanged.
        if (order.IsEditable)
            ModelItem = order;
    }

    private async Task Calculate()
    {
        // Deleted lines and lines of other concepts are skipped. Lines that fail any validator
        // section are not sent to PriceService.
        foreach (var model in CutToSizeModels.Where(i => i.Concept == SaleConcept.ToInt() 
            && i.ItemStatus.To<ItemStatus>() != ItemStatus.Deleted))
        {
            if (_validator.Validate(model).IsValid)
                await PriceService.GetPrice(model);
        }
    }

    private MarkupString FinalTotal()
    {
        float amount = 0;
        float addinTotal = 0;
        float width = 0;
        float height = 0;

        // Only the concept's non-deleted lines count toward the footer, the same set that
        // Calculate prices.
        var lines = CutToSizeModels.Where(i => i.Concept.To<SaleConcept>() == SaleConcept
            && i.ItemStatus.To<ItemStatus>() != ItemStatus.Deleted).ToList();
        lines.ForEach(i =>
        {
            amount += i.Total;
            width = (i.Width ?? default) / 100;
            height = (i.Height ?? default) / 100;
        });

        // Laminate concepts add an area-based surcharge. With width 150 and height 200, read as
        // 1.5 and 2.0, and 3 lines, LaminateNotTempered adds 1.5*2*3*1000 = 9000, LaminateTempered
        // adds 11700, and LaminateArmored uses one line fewer, giving 6000.
        addinTotal = SaleConcept switch
        {
            SaleConcept.LaminateArmored => width * height * (lines.Count - 1) * 1000,
            SaleConcept.LaminateNotTempered => width * height * lines.Count * 1000,
            SaleConcept.LaminateTempered => width * height * lines.Count * 1300,
            _ => addinTotal
        };

        // The sum is first rounded up to a whole number, then to the next multiple of 5. For
        // example, 123.4 gives 124, remainder 4, so 125; 127 gives 130; and 130 stays 130.
        float total = (float)Math.Ceiling(amount + addinTotal);
        float result = total % 10;

        float roundTotal = total + (result == 0 ? 0 : result <= 5 ? 5 : 10) - result;

        return (MarkupString)Loc.Grid["Footer_Total", roundTotal.ToCurrency()].Value;
    }
    #endregion

    #region Modal Methods
    private async Task OpenGlassSpecsModal()
    {
        // The type and spec lists are only reloaded for the CutToSize component; in that case
        // ModelItem must be set, because its GlassTypeId selects the specs.
        if (Settings.Component == Component.CutToSize)
        {
            await ListService.GetGlassTypes(true, SaleConcept);
            await ListService.GetGlassSpecs(true, ModelItem.GlassTypeId);
        }

        await _modalGlassSpecs.ShowAsync();
    }

    private async Task OnGlassTypeChanged(int? value)
    {
        if (ModelItem == null)
            return;

        ModelItem.GlassTypeId = value;
        // Specs belong to a glass type, so changing the type drops the chosen spec and reloads the
        // spec list for the new type.
        ModelItem.GlassSpecsId = null;

        ModelItem.GlassType = ListService.GlassTypes.FirstOrDefault(i => i.Id == ModelItem.GlassTypeId);
        ModelItem.GlassSpecs = null;

        await ListService.GetGlassSpecs(true, ModelItem.GlassTypeId);
    }

    private void OnGlassThicknessChanged(int? value)
    {
        if (ModelItem == null)
            return;

        ModelItem.GlassSpecsId = value;

        // The spec object is looked up in the list loaded for the current type; if no Id matches,
        // GlassSpecs becomes null.
        ModelItem.GlassSpecs = ListService.GlassSpecs.FirstOrDefault(i => i.Id == ModelItem.GlassSpecsId);
    }

    private async Task GlassSpecsSave()
    {
        await _modalGlassSpecs.HideAsync();

        await Calculate();
    }

    private void GlassSpecsClosed(bool forceClear = false)
    {
        // On close, a valid type and thickness are kept unless forceClear is set; otherwise both
        // Ids and their objects are cleared together, so a half-filled choice never stays.
        if (!forceClear && ValidTypeThickness())
            return;

        if (ModelItem == null)
            return;

        ModelItem.GlassTypeId = null;
        ModelItem.GlassSpecsId = null;
        ModelItem.GlassType = null;
        ModelItem.GlassSpecs = null;
    }

    private RenderFragment GlassSpecsFormContent(EditContext context) => new RenderFragment(GlassSpecsFormBody);

    private async Task OpenGlassDimensionsModal() => await _modalGlassDimensions.ShowAsync();

    private async Task GlassDimensionsSave()
    {
        if (ModelItem == null)
            return;

        await _modalGlassDimensions.HideAsync();

        await Calculate();
    }

    private void GlassMeasuresClosed(bool forceClear = false)
    {
        // Same rule for the dimensions: width and height are both cleared unless they pass the
        // measures validator or forceClear is false and they are valid.
        if (!forceClear && ValidMeasures())
            return;

        if (ModelItem == null)
            return;

        ModelItem.Width = ModelItem.Height = null;
    }

    private void OnBevelEdgeProcessChanged(int? value)
    {
        if (ModelItem == null)
            return;

        // Clearing the bevel process also clears its type, because the type depends on the
        // process.
        if (value == null)
            ModelItem.BevelEdgeType = null;

        ModelItem.BevelEdgeProcess = value;
    }

    private async Task OnBevelEdgeChanged(OrderCutToSize item)
    {
        ModelItem = item;

        await _modalBevel.ShowAsync();
    }

    private async Task GlassBevelSave()
    {
        if (ModelItem == null)
            return;

        // The bevel counts only when both process and type are set. A bevel implies a flat edge
        // and rules out processed and seamed; FlatType is 1 for TemplateNotTempered and 0
        // otherwise.
        if (ModelItem.BevelEdgeProcess != null && ModelItem.BevelEdgeType != null)
        {
            ModelItem.Processed = ModelItem.SeamedEdge = false;
            ModelItem.FlatEdge = ModelItem.BevelEdge = true;
            ModelItem.FlatType = SaleConcept == SaleConcept.TemplateNotTempered ? 1 : 0;
        }
        else
        {
            // Without a complete bevel, only BevelEdge and FlatType are reset; FlatEdge keeps its
            // current value.
            ModelItem.BevelEdge = false;
            ModelItem.FlatType = null;
        }

        await Calculate();
        await _modalBevel.HideAsync();

        await RefreshGrid();
    }

    private RenderFragment BevelFormContent(EditContext context) => new RenderFragment(BevelFormBody);

    private void OnFrostedGlassTypeChanged(int? value)
    {
        if (ModelItem == null)
            return;

        // Clearing the frosting type also clears the chosen side.
        if (value == null)
            ModelItem.FrostedGlassSide = null;

        ModelItem.FrostedGlassType = value;
    }

    private async Task OnFrostedGlassChanged(OrderCutToSize item)
    {
        ModelItem = item;

        await ListService.GetFrostedGlasses(true);
        await _modalFrostedGlass.ShowAsync();
    }

    private async Task FrostedGlassSave()
    {
        if (ModelItem == null)
            return;

        // As with the bevel, the frosting counts only once its type and side are both chosen.
        ModelItem.FrostedGlass = ModelItem.FrostedGlassType != null && ModelItem.FrostedGlassSide != null;

        await _modalFrostedGlass.HideAsync();

        await Calculate();
    }

    private RenderFragment FrostedGlassFormContent(EditContext context) => new RenderFragment(FrostedGlassFormBody);

    private async Task OpenExtraModal(OrderCutToSize value)
    {
        ModelItem = value;

        // The extras modal needs both the frosted glass list and the rounded corner list before it
        // opens.
        await ListService.GetFrostedGlasses(true);
        await ListService.GetRoundedCorners(true);
        await _modalExtras.ShowAsync();
    }

    private async Task ExtrasSave()
    {
        if (ModelItem == null)
            return;

        // A perforation type on its own is dropped when neither a perforation number nor a
        // perforation price was entered.
        if (ModelItem.PerforationNumber == null && ModelItem.PerforationPrice == null)
        {
            ModelItem.PerforationType = null;
        }

        await Calculate();

        await _modalExtras.HideAsync();

        await RefreshGrid();
    }

    private async Task OnSeamedEdgeChanged(OrderCutToSize item, bool value)
    {
        item.SeamedEdge = value;

        // Seamed edge clears every other edge option and its bevel and flat details. In TemplateTempered
        // the box cannot be unchecked.
        if (item.SeamedEdge)
        {
            item.BevelEdge = item.Processed = item.FlatEdge = false;
            item.BevelEdgeType = item.BevelEdgeProcess = item.FlatType = null;
        }
        else if (SaleConcept == SaleConcept.TemplateTempered)
            item.SeamedEdge = true;

        await Calculate();
    }

    private async Task OnFlatEdgeChanged(OrderCutToSize item, bool value)
    {
        item.FlatEdge = value || (item != null && !item.FlatEdge && item.BevelEdge);
        // FlatType is 1 for TemplateNotTempered and 0 otherwise, and null when the box is unchecked.
        item.FlatType = value == false ? null : SaleConcept == SaleConcept.TemplateNotTempered ? 1 : 0;

        // A flat edge rules out seamed and processed. In TemplateTempered the flat edge is forced
        // back on when it would otherwise end up unchecked.
        if (item.FlatEdge)
            item.SeamedEdge = item.Processed = false;
        else if (SaleConcept == SaleConcept.TemplateTempered)
            item.FlatEdge = true;

        await Calculate();
    }

    private async Task OnDuoventButtonClicked()
    {
        // Only laminate and duovent concepts have a choice modal; for any other concept this does
        // nothing.
        if (SaleConcept is SaleConcept.LaminateTempered or SaleConcept.LaminateNotTempered or SaleConcept.LaminateArmored)
            await _modalLaminate.ShowAsync();

        if (SaleConcept is SaleConcept.DuoventTempered or SaleConcept.DuoventNotTempered)
            await _modalDuovent.ShowAsync();
    }

    private async Task LaminateChosenSave()
    {
        // Saving a choice switches the component's SaleConcept and empties the shared list of
        // lines.
        if (_laminateModel.Option == (int)LaminateType.Tempered)
        {
            SaleConcept = SaleConcept.LaminateTempered;
        }

        CutToSizeModels.Clear();

        if (_laminateModel.Option == (int)LaminateType.NotTempered)
        {
            SaleConcept = SaleConcept.LaminateNotTempered;
        }

        CutToSizeModels.Clear();

        if (_laminateModel.Option == (int)LaminateType.Armored)
        {
            SaleConcept = SaleConcept.LaminateArmored;
        }

        CutToSizeModels.Clear();

        await _modalLaminate.HideAsync();

        await RefreshGrid();
    }

    private async Task DuoventChosenSave()
    {
        // Duovent options are compared with the LaminateType values; a tempered choice switches to
        // DuoventTempered and a not-tempered choice to DuoventNotTempered, each emptying the
        // shared list.
        if (_duoventModel.Option == (int)LaminateType.Tempered)
        {
            SaleConcept = SaleConcept.DuoventTempered;
            CutToSizeModels.Clear();
        }

        if (_duoventModel.Option == (int)LaminateType.NotTempered)
        {
            SaleConcept = SaleConcept.DuoventNotTempered;
            CutToSizeModels.Clear();
        }

        await _modalDuovent.HideAsync();

        await RefreshGrid();
    }

    private async Task OnSeparationChanged(OrderCutToSize item, bool value)
    {
        // The clicked line becomes the selection, because the separation modal edits ModelItem.
        ModelItem = item;
        ModelItem.HasSeparation = value;

        // Unchecking drops the separation value. The line is priced again before the modal opens,
        // and extra prices are loaded only when the separation is turned on.
        if (!ModelItem.HasSeparation)
        {
            ModelItem.Separation = null;
        }

        await Calculate();

        if (ModelItem.HasSeparation)
        {
            await ListService.GetExtraPrices(true);
            await _modalSeparation.ShowAsync();
        }
    }

    private async Task SeparationSave()
    {
        if (ModelItem == null)
            return;

        // Saving without a separation value turns the separation off again, so HasSeparation is
        // never true without a value.
        if (!ModelItem.Separation.HasValue)
        {
            ModelItem.HasSeparation = false;
        }

        await Calculate();

        await _modalSeparation.HideAsync();

        await RefreshGrid();
    }

    private async Task OnGasChanged(OrderCutToSize item, bool value)
    {
        // Gas is a plain flag with no linked options; the line is priced again right away.
        item.Gas = value;

        await Calculate();
    }
    #endregion
}
