/*
 * Backs the measure tab of a sale. It holds one order line, ModelItem, for the chosen system and
 * sale concept, lets the user edit its glass, dimensions, quantity and adjustments, and reprices
 * it after most edits. Most change handlers write the new value onto ModelItem, rebuild the
 * dimension value list when a measure moved, and then call Calculate. Calculate validates the
 * whole line, loads the price lists the line needs, asks PriceService for the price and reports
 * the line to the parent through OrderMeasureChanged. The optional extras (frosted glass, design,
 * drilling, perforation) appear as four grid rows, each edited in its own modal; the grid is
 * refreshed before repricing. Glass fittings take a separate path: picking one builds a new
 * pending fitting line, which is shown in a quick view and passed to the parent through
 * OrderAdded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Core.Support.Systems;
using TelriRo.Shared.Support;
using TelriRo.Web.Shared.DialogTemplates;
using TelriRo.Web.Shared.Measure;
using TelriRo.Web.Shared.StatusTemplates;
using TelriRo.Web.Shared.Systems;
using TelriRo.Web.Support.Components.Base;
using TelriRo.Web.Support.Validation;

namespace TelriRo.Web.Components.Sales.Control.Tabs;

public partial class Measure
{
    /// <summary>
    /// Texts for the eight measure inputs, set by LabelsFix from the sale concept and the system
    /// Uid. A label that no matching block assigns stays empty, and an empty _label4 makes
    /// _secondRowDoorHeight false.
    /// </summary>
    private string _label1 = string.Empty;
    private string _label2 = string.Empty;
    private string _label3 = string.Empty;
    private string _label4 = string.Empty;
    private string _label5 = string.Empty;
    private string _label6 = string.Empty;
    private string _label7 = string.Empty;
    private string _label8 = string.Empty;
    private bool _secondRow = true;

    private HxModal _modalGlassDesign = null!;
    private HxModal _modalFrostedGlass = null!;
    private HxModal _modalGlassFittings = null!;
    private HxModal _modalGlassFittingQuickView = null!;
    private HxModal _modalDrilling = null!;
    private HxModal _modalPerforation = null!;
    /// <summary>
    /// Lists the four extras rows from SpecsProvider. Handlers call RefreshDataAsync on it so that
    /// the row texts and validity flags are rebuilt from ModelItem.
    /// </summary>
    private HxGrid<Model> _grid = null!;
    private bool _isChecked;
    private bool _showMeasures = true;
    private SystemGenerator? _systemGenerator;
    /// <summary>
    /// SetSystemLabels calls Disaggregate on this only when it is not null.
    /// </summary>
    private DisaggregatedMeasures? _disaggregatedMeasures;
    /// <summary>
    /// _systemLabels holds the eight current dimension values and _systemLabelsGuide the eight
    /// label texts, both keyed 0 to 7. SetSystemLabels and LabelsFix replace them as whole lists.
    /// </summary>
    private List<KeyValuePair<int, float?>>? _systemLabels;
    private List<KeyValuePair<int, string>>? _systemLabelsGuide;
    /// <summary>
    /// One validator per MeasureValidatorType, built in OnInitializedAsync. _validator checks the
    /// whole line and gates Calculate; the others back the per-section checks in the Valid methods.
    /// </summary>
    private MeasureValidator _validator = null!;
    private MeasureValidator _validatorMeasures = null!;
    private MeasureValidator _validatorFrostedGlass = null!;
    private MeasureValidator _validatorGlassDesign = null!;
    private MeasureValidator _validatorDrilling = null!;
    private MeasureValidator _validatorPerforation = null!;
    private MeasureValidator _validatorPrice = null!;
    /// <summary>
    /// The fitting line being prepared in the quick view. It is null until a fitting is loaded, and
    /// SaveGlassFitting does nothing while it is null.
    /// </summary>
    private OrderGlassFitting? _orderGlassFitting;
    private bool _secondRowDoorHeight;
    private bool _thirdRow;
    private bool _fourthRow;
    /// <summary>
    /// True while the line has a glass type, so thickness options can be offered. It is set at
    /// start and after each glass type change.
    /// </summary>
    private bool _thicknessListLoaded;
    /// <summary>
    /// Picks the alternative guide texts in LabelsFix; its value at the moment LabelsFix runs
    /// decides them.
    /// </summary>
    private bool _showGuide;
    private bool _showExtraSpecs;
    
    #region [ _Init_ ]

    /// <summary>
    /// The tab opens on the line the note handed over when it is one of the chosen system, else on
    /// a new line of that system and concept, started as SalesControl.MeasureAdd starts one.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        _validator = new MeasureValidator(Loc, MeasureValidatorType.All);
        _validatorMeasures = new MeasureValidator(Loc, MeasureValidatorType.GlassMeasures);
        _validatorFrostedGlass = new MeasureValidator(Loc, MeasureValidatorType.FrostedGlass);
        _validatorGlassDesign = new MeasureValidator(Loc, MeasureValidatorType.GlassDesign);
        _validatorDrilling = new MeasureValidator(Loc, MeasureValidatorType.Drilling);
        _validatorPerforation = new MeasureValidator(Loc, MeasureValidatorType.Perforation);
        _validatorPrice = new MeasureValidator(Loc, MeasureValidatorType.Price);

        // ModelItem must be set before SetSystemLabels, which returns early on a null line and
        // would leave _systemLabels unset.
        ModelItem = SalesControl.MeasureToOpen(OrderMeasure, SystemModel, SaleConcept);
        LabelsFix();
        SetSystemLabels();

        // Glass types are always loaded. Thicknesses are loaded only when the opened line already
        // has a glass type, because GetGlassSpecs is asked for that type.
        await ListService.GetGlassTypes();
        if (ModelItem.GlassTypeId is not null)
        {
            await ListService.GetGlassSpecs(true, ModelItem.GlassTypeId);
            _thicknessListLoaded = true;
        }
    }

    /// <summary>
    /// Builds the four extras rows on every grid refresh, reading ModelItem afresh each time, so a
    /// row shows new data only after _grid.RefreshDataAsync. The one-millisecond delay is the
    /// method's only await.
    /// </summary>
    private async Task<GridDataProviderResult<Model>> SpecsProvider(GridDataProviderRequest<Model> request)
    {
        await Task.Delay(1);

        List<Model> data = new()
                           {
                               new Model()
                               {
                                   // Each row pairs the summary text and validity flag from the
                                   // matching Selector and Valid methods with callbacks that open
                                   // the section's modal or clear its fields.
                                   ButtonText = Loc.Form["Label_FrostedGlass"],
                                   Text = FrostedGlassSelector(),
                                   Value = ValidFrostedGlass(),
                                   OnClick = EventCallback.Factory.Create(this, OpenFrostedGlassModal),
                                   OnClearClick = EventCallback.Factory.Create(this, FrostedGlassClear)
                               },
                               new Model()
                               {
                                   ButtonText = Loc.Form["Label_Design"],
                                   Text = GlassDesignSelector(),
                                   Value = ValidGlassDesign(),
                                   OnClick = EventCallback.Factory.Create(this, OpenGlassDesignModal),
                                   OnClearClick = EventCallback.Factory.Create(this, GlassDesignClear)
                               },
                               new Model()
                               {
                                   ButtonText = Loc.Form["Label_Drilling"],
                                   Text = DrillingSelector(),
                                   Value = ValidDrilling(),
                                   OnClick = EventCallback.Factory.Create(this,  OpenDrillingModal),
                                   OnClearClick = EventCallback.Factory.Create(this, DrillingClear)
                               },
                               new Model()
                               {
                                   ButtonText = Loc.Form["Label_Perforation"],
                                   Text = PerforationSelector(),
                                   Value = ValidPerforation(),
                                   OnClick = EventCallback.Factory.Create(this, OpenPerforationModal),
                                   OnClearClick = EventCallback.Factory.Create(this, PerforationClear)
                               }
                           };

        // TotalCount equals the row count, four, since every row is returned at once.
        return new GridDataProviderResult<Model>
               {
                   Data = data,
                   TotalCount = data.Count
               };
    }
    #endregion
    
    #region [ _Calculate_ ]

    /// <summary>
    /// Recomputes the line's price. A null or invalid line returns early. With a line present,
    /// Subtotal and Total are zeroed and their texts refreshed, but OrderMeasureChanged is not
    /// raised.
    /// </summary>
    private async Task Calculate()
    {
        if (ModelItem is null || !_validator.Validate(ModelItem).IsValid)
        {
            if (ModelItem is not null)
            {
                ModelItem.Subtotal = ModelItem.Total = 0;
                ModelItem.SubtotalText = ModelItem.Selector("Subtotal", Loc);
                ModelItem.TotalText = ModelItem.Selector("Total", Loc);
            }
            return;
        }

        // Lists are loaded only for the parts the line uses: frosted glasses when both type and
        // side are set, extra prices when drilling type and number are set, and kit prices for the
        // three system types below. Each of them is awaited before GetPrice.
        if (ModelItem.FrostedGlassType is not null && ModelItem.FrostedGlassSide is not null)
        {
            await ListService.GetFrostedGlasses(true, false);
        }

        if (ModelItem.DrillingType is not null && ModelItem.DrillingNumber is not null)
        {
            await ListService.GetExtraPrices(true, false);
        }

        if (SystemModel.Type is (SystemType.Corrugan or SystemType.Fachalum or SystemType.FixedFix))
        {
            await ListService.GetPriceWithKit(true, false);
        }
        
        // GetPrice is passed the line itself. The parent is notified only after it completes, and
        // the subtotal and total texts are rebuilt afterwards, before the re-render.
        await PriceService.GetPrice(ModelItem);

        await OrderMeasureChanged.InvokeAsync(ModelItem);
        
        ModelItem.SubtotalText = ModelItem.Selector("Subtotal", Loc);
        ModelItem.TotalText = ModelItem.Selector("Total", Loc);

        StateHasChanged();
    }

    #endregion

    #region [ _Parameters_ ]

    [Parameter]
    public OrderMeasure OrderMeasure { get; set; } = default!;

    [Parameter]
    public SystemModel SystemModel { get; set; } = default!;

    [Parameter]
    public SaleConcept SaleConcept { get; set; }

    [Parameter]
    public EventCallback<TabType> TabTypeChanged { get; set; }

    /// <summary>
    /// Raised by Calculate with ModelItem after each successful pricing, and not when validation
    /// fails.
    /// </summary>
    [Parameter]
    public EventCallback<OrderMeasure> OrderMeasureChanged { get; set; }

    /// <summary>
    /// Raised by SaveGlassFitting with the new fitting line, null and false.
    /// </summary>
    [Parameter]
    public EventCallback<(IOrderModel Item1, IOrderModel? Item2, bool Item3)> OrderAdded { get; set; }

    [Parameter]
    public EventCallback<IOrderModel> OrderDeleted { get; set; }
    #endregion

    #region [ _Changed_ ]

    /// <summary>
    /// Stores the image bytes on the line without recalculating.
    /// </summary>
    private void OnSystemModelImageChanged(byte[] value)
    {
        if (ModelItem is null)
        {
            return;
        }

        ModelItem!.SystemModelImage = value;
    }

    /// <summary>
    /// Glass type changes go through SalesControl.ChangeGlassType with the list service; this
    /// handler itself does not call Calculate.
    /// </summary>
    private async Task OnGlassTypeChanged(int? value)
    {
        if (ModelItem is null)
        {
            return;
        }

        await SalesControl.ChangeGlassType(ModelItem, value, ListService);
        // The thickness select is enabled only while a type is chosen.
        _thicknessListLoaded = ModelItem.GlassTypeId is not null;
    }

    /// <summary>
    /// The chosen thickness is looked up in the loaded GlassSpecs. A null value, or an Id not in
    /// the list, leaves GlassSpecs null.
    /// </summary>
    private async Task OnThicknessChanged(int? value)
    {
        if (ModelItem is null)
        {
            return;
        }

        ModelItem.GlassSpecsId = value;
        ModelItem.GlassSpecs = ListService.GlassSpecs.FirstOrDefault(i => i.Id == ModelItem.GlassSpecsId);
        await Calculate();
    }

    private async Task OnMeasureTypeChanged(int? value)
    {
        if (ModelItem is null)
        {
            return;
        }

        ModelItem.MeasureType = value;
        await Calculate();
    }

    private async Task OnPriceTypeChanged(int? value)
    {
        if (ModelItem is null)
        {
            return;
        }

        ModelItem.PriceType = value;
        await Calculate();
    }

    /// <summary>
    /// Quantity is kept at 1 or more: null becomes 1, 0 and -3 also become 1, and 4 stays 4.
    /// </summary>
    private async Task OnQuantityChanged(int? value)
    {
        if (ModelItem is null)
        {
            return;
        }

        ModelItem.Quantity = value ?? 1;
        ModelItem.Quantity = ModelItem.Quantity < 1 ? 1 : ModelItem.Quantity;
        await Calculate();
    }

    /// <summary>
    /// Adjustments may lower the line but never below minus the current Subtotal. Positive values
    /// pass unchanged and null becomes 0. With Subtotal 100, -150 becomes -100 and -40 stays -40.
    /// Subtotal here is the value from the previous Calculate, read before the new one runs.
    /// </summary>
    private async Task OnAdjustmentsChanged(float? value)
    {
        if (ModelItem is null)
        {
            return;
        }

        ModelItem.Adjustments = value ?? 0;
        ModelItem.Adjustments = ModelItem.Adjustments < 0
                                ? ModelItem.Adjustments < -ModelItem.Subtotal
                                      ? -ModelItem.Subtotal
                                      : ModelItem.Adjustments
                                : ModelItem.Adjustments;
        await Calculate();
    }

    /// <summary>
    /// Drilling fields are set one at a time. ValidDrilling needs both, so the drilling row stays
    /// not applicable until both are chosen.
    /// </summary>
    private async Task OnDrillingTypeChanged(int? value)
    {
        if (ModelItem is null)
        {
            return;
        }

        ModelItem.DrillingType = value;
        await Calculate();
    }

    private async Task OnDrillingNumberChanged(int? value)
    {
        if (ModelItem is null)
        {
            return;
        }

        ModelItem.DrillingNumber = value;
        await Calculate();
    }

    /// <summary>
    /// Each dimension handler stores the value and rebuilds _systemLabels, because its pairs hold
    /// copies of the nullable floats and would otherwise keep the old value. It then recalculates.
    /// </summary>
    private async Task OnFixedWidthChanged(float? i)
    {
        if (ModelItem is null)
        {
            return;
        }

        ModelItem.FixedWidth = i;
        SetSystemLabels();
        await Calculate();
    }

    private async Task OnFixedHeightChanged(float? i)
    {
        if (ModelItem is null)
        {
            return;
        }

        ModelItem.FixedHeight = i;
        SetSystemLabels();
        await Calculate();
    }

    private async Task OnDoorWidthChanged(float? i)
    {
        if (ModelItem is null)
        {
            return;
        }

        ModelItem.DoorWidth = i;
        SetSystemLabels();
        await Calculate();
    }

    /// <summary>
    /// Door height, width and height also run ExtraValidation first, so the required flags are set
    /// before Calculate validates the line.
    /// </summary>
    private async Task OnDoorHeightChanged(float? i)
    {
        if (ModelItem is null)
        {
            return;
        }

        ModelItem.DoorHeight = i;
        ExtraValidation();
        SetSystemLabels();
        await Calculate();
    }

    private async Task OnWidthChanged(float? i)
    {
        if (ModelItem is null)
        {
            return;
        }

        ModelItem.Width = i;
        ExtraValidation();
        SetSystemLabels();
        await Calculate();
    }

    private async Task OnHeightChanged(float? i)
    {
        if (ModelItem is null)
        {
            return;
        }

        ModelItem.Height = i;
        ExtraValidation();
        SetSystemLabels();
        await Calculate();
    }

    private async Task OnExtraWidthChanged(float? i)
    {
        if (ModelItem is null)
        {
            return;
        }

        ModelItem.ExtraWidth = i;
        SetSystemLabels();
        await Calculate();
    }

    private async Task OnExtraHeightChanged(float? i)
    {
        if (ModelItem is null)
        {
            return;
        }

        ModelItem.ExtraHeight = i;
        SetSystemLabels();
        await Calculate();
    }
    #endregion

    #region [ _Additional_ ]

    /// <summary>
    /// Applies only to the system with Uid 20. Entering any of door height, width or height makes
    /// all three required, and clearing all three removes the requirement. For example, setting
    /// only Width to 150 sets DoorHeightNeeded, WidthNeeded and HeightNeeded to true. The two
    /// conditions exclude each other, so exactly one applies.
    /// </summary>
    private void ExtraValidation()
    {
        if (ModelItem is null || SystemModel?.Uid != 20)
        {
            return;
        }

        if (ModelItem.DoorHeight is not null || ModelItem.Width is not null || ModelItem.Height is not null)
        {
            ModelItem.DoorHeightNeeded = ModelItem.WidthNeeded = ModelItem.HeightNeeded = true;
        }

        if (ModelItem.DoorHeight is null && ModelItem.Width is null && ModelItem.Height is null)
        {
            ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.DoorHeightNeeded = false;
        }
    }
    #endregion

    #region [ _Validation_ ]

    /// <summary>
    /// True only when both a glass type and a thickness are chosen; no validator is consulted.
    /// </summary>
    private bool ValidSpecs()
    {
        return ModelItem?.GlassTypeId is not null && ModelItem.GlassSpecsId is not null;
    }

    /// <summary>
    /// Measures are judged by the GlassMeasures validator alone, and a null line is never valid.
    /// </summary>
    private bool ValidMeasures()
    {
        return ModelItem is not null && _validatorMeasures.Validate(ModelItem).IsValid;
    }

    /// <summary>
    /// Each section is valid only when its own fields are filled and its section validator passes.
    /// The field checks come first, so an empty section reads as not valid even if its validator
    /// would accept it.
    /// </summary>
    private bool ValidFrostedGlass()
    {
        if (ModelItem is null)
        {
            return false;
        }

        return ModelItem.FrostedGlassType is not null && ModelItem.FrostedGlassSide is not null &&
               _validatorFrostedGlass.Validate(ModelItem).IsValid;
    }

    /// <summary>
    /// The design needs either a per-meter price or a total price; one of them is enough.
    /// </summary>
    private bool ValidGlassDesign()
    {
        if (ModelItem is null)
        {
            return false;
        }

        return (ModelItem.MeterDesignPrice is not null || ModelItem.TotalDesignPrice is not null) &&
               _validatorGlassDesign.Validate(ModelItem).IsValid;
    }

    private bool ValidDrilling()
    {
        if (ModelItem is null)
        {
            return false;
        }

        return ModelItem.DrillingNumber is not null && ModelItem.DrillingType is not null &&
               _validatorDrilling.Validate(ModelItem).IsValid;
    }

    /// <summary>
    /// PerforationType is not required here; when it is null, PerforationSelector shows
    /// Not_Applicable in its place.
    /// </summary>
    private bool ValidPerforation()
    {
        if (ModelItem is null)
        {
            return false;
        }

        return ModelItem.PerforationNumber is not null && ModelItem.PerforationPrice is not null &&
               _validatorPerforation.Validate(ModelItem).IsValid;
    }

    private bool ValidPrice()
    {
        return ModelItem is not null && _validatorPrice.Validate(ModelItem).IsValid;
    }
    #endregion

    #region [ _Selectors_ ]

    private string GlassMeasuresSelector()
    {
        return ValidMeasures() ? Loc.Form["Label_MeasuresValid"] : Loc.Shared["Not_Applicable"];
    }

    /// <summary>
    /// Text for the frosted glass row: Not_Applicable when the section is not valid, otherwise the
    /// frosted glass name and the side, joined by a comma.
    /// </summary>
    private string FrostedGlassSelector()
    {
        if (!ValidFrostedGlass())
        {
            return Loc.Shared["Not_Applicable"];
        }

        // Relies on FrostedGlasses having been loaded by OpenFrostedGlassModal or Calculate. If
        // the type is not in the list, a placeholder named Not_Applicable stands in, so the text
        // reads Not_Applicable followed by the side.
        var t = ListService.FrostedGlasses.FirstOrDefault(i => i.Id == ModelItem!.FrostedGlassType);

        if (t is null)
        {
            t = new FrostedGlass();
            t.Name = Loc.Shared["Not_Applicable"];
        }

        var name = t.Name ?? Loc.Shared["Not_Applicable"];
        // The side number is converted to the FrostedGlassSide enum and written through
        // ToString(Loc, true).
        var side = ModelItem?.FrostedGlassSide.To<FrostedGlassSide>().ToString(Loc, true);

        return $"{name}, {side}";
    }

    private string GlassDesignSelector()
    {
        return !ValidGlassDesign() ? Loc.Shared["Not_Applicable"] : $"{Loc.Shared["Applicable"]} — {Loc.Shared["Check_Sheet"]}";
    }

    private string DrillingSelector()
    {
        if (!ValidDrilling())
        {
            return Loc.Shared["Not_Applicable"];
        }

        // The drilling text is the type's enum text and DrillingNumber, joined by a dash.
        var type = ModelItem!.DrillingType.To<DrillingType>().ToString(Loc, true);
        var number = ModelItem.DrillingNumber;

        return $"{type} — {number}";
    }

    private string PerforationSelector()
    {
        if (!ValidPerforation())
        {
            return Loc.Shared["Not_Applicable"];
        }

        var type = ModelItem!.PerforationType ?? Loc.Shared["Not_Applicable"];
        var number = ModelItem.PerforationNumber;

        return $"{type} — {number}";
    }
    #endregion

    #region [ _Extras_ ]

    /// <summary>
    /// Rebuilds the eight guide labels for the measure inputs from the sale concept, the system Uid
    /// and whether the guide is shown. temp1 holds six guide-only texts, and temp2 records that
    /// some branch matched. The blocks are independent ifs, not else-ifs. When a Uid meets several
    /// conditions, the later block overwrites the earlier one. For example, Doors with Uid 19
    /// passes through the first block and then the block for 18, 19 and 50, which wins.
    /// </summary>
    private void LabelsFix()
    {
        // Six guide slots, all empty until a block fills them. A slot that no matching block sets
        // stays empty in the guide.
        List<string> temp1 = new() {string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty};
        var temp2 = false;

        // Every text this block sets for FinishedMeasure with Uid 19 or 50 is later replaced by
        // the block for 18, 19 and 50, which assigns all of _label1 to _label6 and every temp1
        // slot. Changing this block alone does not alter the result for those Uids.
        if (SaleConcept == SaleConcept.FinishedMeasure && SystemModel.Uid is 19 or 50)
        {
            temp1[4] = _label1 = Loc.Form["Modal_DoorWidth"];
            temp1[3] = _showGuide
                           ? Loc.Form["Modal_FixedHeight"]
                           : Loc.Form["Modal_DoorHeight"];
            _label2 = Loc.Form["Modal_DoorHeight"];
            _label3 = Loc.Form["Modal_FixedWidth"];
            temp1[2] = _showGuide
                           ? Loc.Form["Modal_TapeHeight"]
                           : Loc.Form["Modal_FixedHeight"];
            _label4 = Loc.Form["Modal_FixedHeight"];
            _label5 = Loc.Form["Modal_TapeWidth"];
            temp1[0] = _showGuide
                           ? Loc.Form["Modal_TapeWidth"]
                           : Loc.Form["Modal_DoorHeight"];
            temp1[1] = _showGuide
                           ? Loc.Form["Modal_DoorHeight"]
                           : Loc.Form["Modal_TapeWidth"];
            _label6 = Loc.Form["Modal_TapeHeight"];
            temp2 = true;
        }

        if (SaleConcept == SaleConcept.GapMeasure && SystemModel.Uid is 20 or 41 or 43 or 46 or 49)
        {
            temp1[4] = _label1 = Loc.Form["Modal_TotalWidth"];
            temp1[3] = _label2 = _label7 = Loc.Form["Modal_TotalHeight"];
            temp1[5] = _label3 = Loc.Form["Modal_DoorWidth"];
            _label4 = Loc.Form["Modal_DoorWidth2"];
            temp1[0] = _showGuide
                           ? Loc.Form["Modal_DoorHeight2"]
                           : Loc.Form["Modal_DoorWidth2"];
            _label5 = Loc.Form["Modal_TotalWidth2"];
            temp1[1] = Loc.Form["Modal_TotalWidth2"];
            _label6 = Loc.Form["Modal_TotalHeight2"];
            temp1[2] = _showGuide
                           ? Loc.Form["Modal_DoorWidth2"]
                           : Loc.Form["Modal_TotalHeight2"];
            _label8 = Loc.Form["Modal_TotalHeight2"];
            // These Uids reuse the Systems block above but relabel the door fields as a second total
            // width and height.
            if (SystemModel.Uid is 41 or 43 or 46 or 49)
            {
                _label3 = Loc.Form["Modal_TotalWidth2"];
                _label4 = Loc.Form["Modal_TotalHeight2"];
            }

            temp2 = true;
        }

        if (SaleConcept == SaleConcept.GapMeasure && SystemModel.Uid is 30 or 36 or 63)
        {
            temp1[4] = _showGuide
                           ? Loc.Form["Modal_DoorsWidth"]
                           : Loc.Form["Modal_TotalWidth"];
            _label1 = Loc.Form["Modal_TotalWidth"];
            temp1[3] = _showGuide
                           ? Loc.Form["Modal_DoorsHeight"]
                           : Loc.Form["Modal_TotalHeight"];

            _label2 = Loc.Form["Modal_TotalHeight"];
            _label3 = Loc.Form["Modal_DoorsWidth"];
            temp1[0] = _showGuide
                           ? Loc.Form["Modal_TotalHeight"]
                           : Loc.Form["Modal_DoorsHeight"];
            _label4 = Loc.Form["Modal_DoorsHeight"];
            _label7 = Loc.Form["Modal_TotalWidth"];
            temp2 = true;
        }

        if (SaleConcept == SaleConcept.FinishedMeasure && SystemModel.Uid is 30 or 36 or 63)
        {
            temp1[4] = _label1 = Loc.Form["Modal_DoorsWidth"];
            temp1[3] = _label2 = Loc.Form["Modal_DoorsHeight"];
            // Uid 63 replaces only the input labels with single-door names; its guide texts keep
            // the plural door names set just above.
            if (SystemModel.Uid == 63)
            {
                _label1 = Loc.Form["Modal_DoorWidth"];
                _label2 = Loc.Form["Modal_DoorHeight"];
            }

            // Chained assignment: both guide slots and both labels get the same text.
            temp1[5] = temp1[1] = _label3 = _label5 = Loc.Form["Modal_FixedWidth"];
            temp1[0] = temp1[2] = _label4 = _label6 = Loc.Form["Modal_FixedHeight"];
            _label7 = Loc.Form["Modal_LedgeWidth"];
            _label8 = Loc.Form["Modal_LedgeHeight"];
            temp2 = true;
        }

        // Matched by subtype rather than by Uid. Both branches give the same input labels and
        // differ only in guide texts. With _showGuide on, the four Uids show a door height in
        // guide position 1, while the others show a fixed height there and a door height in
        // position 3.
        if (SaleConcept == SaleConcept.GapMeasure &&
            SystemModel.SubType == SystemSubType.TwoPlateNoGridPratic)
        {
            if (SystemModel.Uid is 34 or 48 or 55 or 70)
            {
                temp1[4] = _label1 = Loc.Form["Modal_TotalWidth"];
                temp1[3] = _showGuide
                               ? Loc.Form["Modal_DoorHeight"]
                               : Loc.Form["Modal_TotalHeight"];

                _label2 = Loc.Form["Modal_TotalHeight"];
                temp1[5] = _label3 = Loc.Form["Modal_DoorWidth"];
                temp1[0] = _label4 = Loc.Form["Modal_FixedHeight"];
            }
            else
            {
                temp1[4] = _label1 = Loc.Form["Modal_TotalWidth"];
                temp1[3] = _showGuide
                               ? Loc.Form["Modal_FixedHeight"]
                               : Loc.Form["Modal_TotalHeight"];

                _label2 = Loc.Form["Modal_TotalHeight"];
                temp1[5] = _label3 = Loc.Form["Modal_DoorWidth"];
                temp1[0] = _showGuide
                               ? Loc.Form["Modal_DoorHeight"]
                               : Loc.Form["Modal_FixedHeight"];
                _label4 = Loc.Form["Modal_FixedHeight"];
            }

            temp2 = true;
        }

        if (SaleConcept == SaleConcept.GapMeasure &&
            SystemModel.SubType == SystemSubType.DoorFrame)
        {
            temp1[4] = _label1 = Loc.Form["Modal_TotalWidth"];
            temp1[0] = _label2 = Loc.Form["Modal_TotalHeight"];
            temp1[1] = _label3 = Loc.Form["Modal_DoorWidth"];
            temp1[3] = _label4 = Loc.Form["Modal_DoorHeight"];
            temp2 = true;
        }

        if (SaleConcept == SaleConcept.GapMeasure && SystemModel.Uid is 12 or 13 or 14 or 26 or 27 or 35 or 56)
        {
            _label1 = Loc.Form["Modal_DoorWidth"];
            _label2 = Loc.Form["Modal_DoorHeight"];
            // The two lines above are replaced at once, so in this block _label1 and _label2 end
            // as total width and total height.
            temp1[4] = _label1 = Loc.Form["Modal_TotalWidth"];
            temp1[0] = temp1[2] = temp1[3] = _label2 = _label6 = _label5 = Loc.Form["Modal_TotalHeight"];
            temp1[5] = _label3 = Loc.Form["Modal_DoorWidth"];
            temp1[1] = _label4 = Loc.Form["Modal_FixedWidth"];
            temp2 = true;
        }

        if (SaleConcept == SaleConcept.FinishedMeasure && SystemModel.Uid is 18 or 19 or 50)
        {
            temp1[5] = _label1 = Loc.Form["Modal_DoorWidth"];
            temp1[3] = _label2 = Loc.Form["Modal_DoorHeight"];
            temp1[4] = _label3 = Loc.Form["Modal_FixedWidth"];
            temp1[1] = _label4 = Loc.Form["Modal_FixedHeight"];
            temp1[0] = _label5 = Loc.Form["Modal_TapeWidth"];
            temp1[2] = _label6 = Loc.Form["Modal_TapeHeight"];
            // Uids 19 and 50 keep the same input labels as 18 but move the door and fixed names to
            // other guide slots.
            if (SystemModel.Uid is 19 or 50)
            {
                temp1[4] = _label1 = Loc.Form["Modal_DoorWidth"];
                temp1[1] = _label2 = Loc.Form["Modal_DoorHeight"];
                temp1[5] = _label3 = Loc.Form["Modal_FixedWidth"];
                temp1[3] = _label4 = Loc.Form["Modal_FixedHeight"];
            }

            temp2 = true;
        }

        if (SaleConcept == SaleConcept.GapMeasure && SystemModel.Uid == 29)
        {
            temp1[1] = _label1 = Loc.Form["Modal_TotalWidth"];
            temp1[3] = _label2 = Loc.Form["Modal_TotalHeight"];
            temp1[5] = _label3 = Loc.Form["Modal_DoorWidth"];
            temp1[0] = _label4 = Loc.Form["Modal_DoorHeight"];
            _label7 = Loc.Form["Modal_LedgeWidth"];
            temp1[2] = temp1[4] = _label5 = Loc.Form["Modal_FixedWidth"];
            _label6 = Loc.Form["Modal_LedgeHeight"];
            temp2 = true;
        }

        // When a block matched, guide positions 0 to 5 read temp1 slots 4, 3, 5, 0, 1 and 2;
        // otherwise they repeat _label1 to _label6. Positions 6 and 7 always take _label7 and
        // _label8. For Uid 18 with a finished measure, the guide reads fixed width, door height,
        // door width, tape width, fixed height and tape height. The inputs read door width, door
        // height, fixed width, fixed height, tape width and tape height.
        _systemLabelsGuide = new List<KeyValuePair<int, string>>()
                             {
                                 new KeyValuePair<int, string>(0, temp2 ? temp1[4] : _label1),
                                 new KeyValuePair<int, string>(1, temp2 ? temp1[3] : _label2),
                                 new KeyValuePair<int, string>(2, temp2 ? temp1[5] : _label3),
                                 new KeyValuePair<int, string>(3, temp2 ? temp1[0] : _label4),
                                 new KeyValuePair<int, string>(4, temp2 ? temp1[1] : _label5),
                                 new KeyValuePair<int, string>(5, temp2 ? temp1[2] : _label6),
                                 new KeyValuePair<int, string>(6, _label7),
                                 new KeyValuePair<int, string>(7, _label8)
                             };
        // The second pane's height shows where the model's labels name it; the price rules read it.
        _secondRowDoorHeight = _label4 != string.Empty;
    }

    /// <summary>
    /// Rebuilds the value list and recalculates before turning _showMeasures off, so the values are
    /// current at that point.
    /// </summary>
    private async Task ShowDisaggregatedMeasures()
    {
        if (ModelItem is null)
        {
            return;
        }

        SetSystemLabels();
        await Calculate();
        _showMeasures = false;
    }

    /// <summary>
    /// Keys 0 to 7 hold fixed width, fixed height, door width, door height, width, height, extra
    /// width and extra height. A null line leaves the previous list in place.
    /// </summary>
    private void SetSystemLabels()
    {
        if (ModelItem is null)
        {
            return;
        }

        _systemLabels = new List<KeyValuePair<int, float?>>()
                        {
                            new KeyValuePair<int, float?>(0, ModelItem.FixedWidth),
                            new KeyValuePair<int, float?>(1, ModelItem.FixedHeight),
                            new KeyValuePair<int, float?>(2, ModelItem.DoorWidth),
                            new KeyValuePair<int, float?>(3, ModelItem.DoorHeight),
                            new KeyValuePair<int, float?>(4, ModelItem.Width),
                            new KeyValuePair<int, float?>(5, ModelItem.Height),
                            new KeyValuePair<int, float?>(6, ModelItem.ExtraWidth),
                            new KeyValuePair<int, float?>(7, ModelItem.ExtraHeight)
                        };

        _disaggregatedMeasures?.Disaggregate();
    }
    #endregion

    #region [ _To_Modals_ ]

    /// <summary>
    /// Clearing the frosted glass type also clears its side, so a side never remains without a
    /// type. This handler does not recalculate; FrostedGlassSave does.
    /// </summary>
    private void OnFrostedGlassTypeChanged(int? value)
    {
        if (ModelItem is null)
        {
            return;
        }

        if (!value.HasValue)
        {
            ModelItem.FrostedGlassSide = null;
        }

        ModelItem.FrostedGlassType = value;
    }

    /// <summary>
    /// The frosted glass list is loaded before the modal shows, so FrostedGlassSelector has names
    /// to match.
    /// </summary>
    private async Task OpenFrostedGlassModal()
    {
        if (ModelItem is null)
        {
            return;
        }

        await ListService.GetFrostedGlasses(true, false);
        await _modalFrostedGlass.ShowAsync();
    }

    /// <summary>
    /// Saving refreshes the grid row from the edited line, recalculates, then closes the modal. The
    /// design, drilling and perforation saves follow the same order.
    /// </summary>
    private async Task FrostedGlassSave()
    {
        if (ModelItem is null)
        {
            return;
        }

        await _grid.RefreshDataAsync();
        await Calculate();
        await _modalFrostedGlass.HideAsync();
    }

    /// <summary>
    /// Clearing empties the section's fields, so its row turns Not_Applicable on refresh, and then
    /// reprices the line.
    /// </summary>
    private async Task FrostedGlassClear()
    {
        if (ModelItem is null)
        {
            return;
        }

        ModelItem.FrostedGlassType = null;
        ModelItem.FrostedGlassSide = null;
        await _grid.RefreshDataAsync();
        await Calculate();
    }

    private async Task OpenGlassDesignModal()
    {
        if (ModelItem is null)
        {
            return;
        }

        await _modalGlassDesign.ShowAsync();
    }

    private async Task GlassDesignSave()
    {
        await _grid.RefreshDataAsync();
        await Calculate();
        await _modalGlassDesign.HideAsync();
    }

    private async Task GlassDesignClear()
    {
        if (ModelItem is null)
        {
            return;
        }

        ModelItem.MeterDesignPrice = null;
        ModelItem.TotalDesignPrice = null;
        await _grid.RefreshDataAsync();
        await Calculate();
    }

    private async Task OpenDrillingModal()
    {
        if (ModelItem is null)
        {
            return;
        }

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
        if (ModelItem is null)
        {
            return;
        }

        // Drilling also resets DrillingPrice to 0, whereas the perforation clear sets its price to
        // null.
        ModelItem.DrillingType = null;
        ModelItem.DrillingNumber = null;
        ModelItem.DrillingPrice = 0;
        await _grid.RefreshDataAsync();
        await Calculate();
    }

    private async Task OpenPerforationModal()
    {
        if (ModelItem is null)
        {
            return;
        }

        await _modalPerforation.ShowAsync();
    }

    private async Task PerforationSave()
    {
        await _grid.RefreshDataAsync();
        await Calculate();
        await _modalPerforation.HideAsync();
    }

    private async Task PerforationClear()
    {
        if (ModelItem is null)
        {
            return;
        }

        ModelItem.PerforationType = null;
        ModelItem.PerforationNumber = null;
        ModelItem.PerforationPrice = null;
        await _grid.RefreshDataAsync();
        await Calculate();
    }
    #endregion

    #region [ _Glass_Fitting_ ]

    /// <summary>
    /// Closes the fitting list first, then loads the full fitting by the picked view's Id before
    /// building the line.
    /// </summary>
    private async Task OnGlassFittingChanged(GlassFittingView glassFitting)
    {
        await _modalGlassFittings.HideAsync();

        var fitting = await DataService.Get<GlassFitting>(glassFitting.Id);
        // If no fitting is returned, the quick view is not opened.
        if (fitting is null)
        {
            return;
        }

        // A new fitting line starts with quantity 1 and, unless the quick view changes it, the
        // fitting-only price. Price and Total both equal PriceWithoutGlass; for example, 120 gives
        // Price 120 and Total 120.
        _orderGlassFitting = new OrderGlassFitting()
                             {
                                 Id = 0,
                                 PriceType = (int)GlassFittingPriceType.PriceWithoutGlass,
                                 Price = fitting.PriceWithoutGlass ?? 0,
                                 Quantity = 1,
                                 Total = fitting.PriceWithoutGlass ?? 0,
                                 Status = (int)OrderStatus.Pending,
                                 GlassFittingId = fitting.Id,
                                 GlassFitting = fitting,
                                 NoteId = 0,
                                 ItemStatus = (int)ItemStatus.Added,
                                 IsActive = true
                             };

        await _modalGlassFittingQuickView.ShowAsync();
    }

    /// <summary>
    /// Passes the line, as it stands after the quick view, to the parent with null and false as the
    /// other tuple members. The quick view closes only after the parent's handler completes.
    /// _orderGlassFitting is not cleared here and stays set until another fitting is loaded.
    /// </summary>
    private async Task SaveGlassFitting()
    {
        if (_orderGlassFitting is null)
        {
            return;
        }

        await OrderAdded.InvokeAsync((_orderGlassFitting, null, false));
        await _modalGlassFittingQuickView.HideAsync();
    }
    #endregion

    #region [ _Temporal_ ]

    /// <summary>
    /// One row of the extras grid: ButtonText names the section, Value marks it valid, and the two
    /// callbacks open its modal or clear it.
    /// </summary>
    private class Model
    {
        /// <summary> Descripción del spec. </summary>
        public string Text { get; set; } = string.Empty;

        public string ButtonText { get; set; } = string.Empty;

        public bool Value { get; set; }

        public EventCallback OnClick { get; set; } = default!;

        public EventCallback OnClearClick { get; set; } = default!;
    }
    #endregion
}
