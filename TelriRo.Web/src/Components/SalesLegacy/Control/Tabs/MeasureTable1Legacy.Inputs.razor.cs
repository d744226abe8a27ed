/*
 * Handles the input side of an editable grid of order measure lines, where ModelItem is the line
 * currently being edited and is shared by every handler. Each change handler returns early when no
 * line is selected. Otherwise it writes the new value onto ModelItem, refreshes the dependent
 * flags or labels where needed, and then awaits Calculate. OnInitializedAsync builds one
 * MeasureValidator per validator type and runs Labels once for every line before clearing the
 * selection. LabelsFix picks the label texts from the line's sale concept and its system Uid or
 * subtype, and fills _systemLabelsGuide from them.
 */
using TelriRo.Web.Shared.Measure;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.Extensions.Localization;
using ObjectsComparer;
using Microsoft.AspNetCore.Components;
using TelriRo.Web.Support.Validation;
using TelriRo.Core.Models;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Support.Components.Base;
using TelriRo.Web.Shared.Systems;

namespace TelriRo.Web.Components.SalesLegacy.Control.Tabs;

public partial class MeasureTable1Legacy : GridComponent<OrderMeasure, OrderMeasure>
{
    /// <summary>
    /// Required: OnInitializedAsync walks this list without a null check, and OnPriceTypeChanged
    /// filters it.
    /// </summary>
    [Parameter, EditorRequired]
    public required List<OrderMeasure> MeasureModels { get; set; }

    [Parameter]
    public SystemModel SystemModel { get; set; }

    [Parameter]
    public EventCallback<TabType> TabTypeChanged { get; set; }

    [Parameter]
    public EventCallback<IOrderModel> OrderDeleted { get; set; }

    [Parameter]
    public EventCallback OrderAdd { get; set; }

    [Parameter]
    public EventCallback<(IOrderModel, IOrderModel, bool)> OrderAdded { get; set; }

    [Parameter]
    public EventCallback<List<OrderMeasure>> MeasureModelsChanged { get; set; }

    [Parameter]
    public EventCallback<IOrderModel> OrderRestored { get; set; }

    [Parameter]
    public EventCallback MeasuresChanged { get; set; }
    
    /// <summary>
    /// Returns false when no line is selected; otherwise runs the thickness validator on the line.
    /// Both checks depend on the validators built in OnInitializedAsync.
    /// </summary>
    private bool ValidTypeThickness()
        => ModelItem != null && _validatorThickness.Validate(ModelItem).IsValid;
    private bool ValidMeasures()
        => ModelItem != null && _validatorMeasures.Validate(ModelItem).IsValid;

    /// <summary>
    /// All validators stay null until OnInitializedAsync assigns them.
    /// </summary>
    private MeasureValidator _validatorThickness;

    private MeasureValidator _validator;
    private MeasureValidator _validatorMeasures;
    private MeasureValidator _validatorQuantity;
    private MeasureValidator _validatorAdjustments;
    private MeasureValidator _validatorFrostedGlass;
    private MeasureValidator _validatorExtras;

    private OrderGlassFitting _orderGlassFitting;
    private DisaggregatedMeasures _disaggregatedMeasures;
    private SystemGenerator _systemGenerator;
    private Havit.Blazor.Components.Web.Bootstrap.HxModal _modalGlassFittings;
    private HxModal _modalGlassFittingQuickView;

    private bool _isChecked;
    /// <summary>
    /// Holds the last value passed to OnPriceTypeChanged, which also copies it onto each Measure or
    /// Budget line.
    /// </summary>
    private int _priceType;

    private List<KeyValuePair<int, float?>> _systemLabels;

    /// <summary>
    /// Rebuilt by LabelsFix as eight entries keyed 0 to 7.
    /// </summary>
    private List<KeyValuePair<int, string>> _systemLabelsGuide;

    private bool _secondRowDoorHeight,
        _thirdRow,
        _fourthRow;

    private bool _showDisaggregatedMeasures = false;

    private bool _showGuide;

    private HxModal _modalGlassSpecs;
    private HxModal _modalGlassDimensions;
    private HxModal _modalFrostedGlass;
    private HxModal _modalExtras;

    /// <summary>
    /// Applies only to system Uid 20; a missing SystemModel gives a null Uid and also returns. The
    /// two conditions below are complementary, so exactly one of them runs. For example, entering
    /// Width 100 makes width, height and door height all required, and clearing it again while the
    /// other two are null makes none of them required.
    /// </summary>
    private void ExtraValidation()
    {
        if (ModelItem == null
            || ModelItem.SystemModel?.Uid != 20)
            return;

        if (ModelItem.DoorHeight != null || ModelItem.Width != null || ModelItem.Height != null)
            ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.DoorHeightNeeded = true;

        if (ModelItem.DoorHeight == null && ModelItem.Width == null && ModelItem.Height == null)
            ModelItem.WidthNeeded = ModelItem.HeightNeeded = ModelItem.DoorHeightNeeded = false;
    }

    /// <summary>
    /// Each block below is a separate if, so when several match, the later block overwrites
    /// whatever it sets. For example, a Budget line with Uid 19 matches the first block and the
    /// 18/19/50 block. It ends with the last block's texts, so the first block's _showGuide choices
    /// do not survive.
    /// </summary>
    private void LabelsFix()
    {
        if (ModelItem == null)
            return;

        // Six text slots, indexed 0 to 5, that feed the guide. A slot that the matching block
        // never sets keeps its initial value.
        var localization = new List<string> {string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty};

        // If no block matches, the guide falls back to _label1 through _label6 as they currently
        // stand.
        var isChange = false;

        // These conditions read SystemModel.Uid directly, so a line must have a SystemModel by
        // this point.
        if (ModelItem.Concept.To<SaleConcept>() == SaleConcept.Budget && ModelItem.SystemModel.Uid is 19 or 50)
        {
            localization[4] = _label1 = Loc.Form["Modal_DoorWidth"];
            // _showGuide only swaps the text placed in a slot; _label2 gets the same text either
            // way.
            localization[3] = _showGuide ? Loc.Form["Modal_FixedHeight"] : Loc.Form["Modal_DoorHeight"];
            _label2 = Loc.Form["Modal_DoorHeight"];
            _label3 = Loc.Form["Modal_FixedWidth"];
            localization[2] = _showGuide ? Loc.Form["Modal_TapeHeight"] : Loc.Form["Modal_FixedHeight"];
            _label4 = Loc.Form["Modal_FixedHeight"];
            _label5 = Loc.Form["Modal_TapeWidth"];
            localization[0] = _showGuide ? Loc.Form["Modal_TapeWidth"] : Loc.Form["Modal_DoorHeight"];
            localization[1] = _showGuide ? Loc.Form["Modal_DoorHeight"]: Loc.Form["Modal_TapeWidth"];
            _label6 = Loc.Form["Modal_TapeHeight"];
            isChange = true;
        }

        if (ModelItem.Concept.To<SaleConcept>() == SaleConcept.Measure &&
            ModelItem.SystemModel.Uid is 20 or 41 or 43 or 46 or 49)
        {
            localization[4] = _label1 = Loc.Form["Modal_TotalWidth"];
            localization[3] = _label2 = _label7 = Loc.Form["Modal_TotalHeight"];
            localization[5] = _label3 = Loc.Form["Modal_DoorWidth"];
            _label4 = Loc.Form["Modal_DoorWidth2"];

            localization[0] = _showGuide ? Loc.Form["Modal_DoorHeight2"] : Loc.Form["Modal_DoorWidth2"];
            _label5 = Loc.Form["Modal_TotalWidth2"];
            localization[1] = Loc.Form["Modal_TotalWidth2"];
            _label6 = Loc.Form["Modal_TotalHeight2"];
            localization[2] = _showGuide ? Loc.Form["Modal_DoorWidth2"] : Loc.Form["Modal_TotalHeight2"];
            _label8 = Loc.Form["Modal_TotalHeight2"];

            // This inner case changes only _label3 and _label4. The slots keep the outer texts, so
            // Uid 20 alone keeps the door-width labels.
            if (ModelItem.SystemModel.Uid is 41 or 43 or 46
                    or 49)
            {
                _label3 = Loc.Form["Modal_TotalWidth2"];
                _label4 = Loc.Form["Modal_TotalHeight2"];
            }

            isChange = true;
        }

        if (ModelItem.Concept.To<SaleConcept>() == SaleConcept.Measure &&
            ModelItem.SystemModel.Uid is 30 or 36 or 63)
        {
            localization[4] = _showGuide ? Loc.Form["Modal_DoorsWidth"] : Loc.Form["Modal_TotalWidth"];
            _label1 = Loc.Form["Modal_TotalWidth"];
            localization[3] = _showGuide ? Loc.Form["Modal_DoorsHeight"] : Loc.Form["Modal_TotalHeight"];
            _label2 = Loc.Form["Modal_TotalHeight"];
            _label3 = Loc.Form["Modal_DoorsWidth"];
            localization[0] = _showGuide ? Loc.Form["Modal_TotalHeight"] : Loc.Form["Modal_DoorsHeight"];
            _label4 = Loc.Form["Modal_DoorsHeight"];
            _label7 = Loc.Form["Modal_TotalWidth"];
            isChange = true;
        }

        if (ModelItem.Concept.To<SaleConcept>() == SaleConcept.Budget &&
            ModelItem.SystemModel.Uid is 30 or 36 or 63)
        {
            localization[4] = _label1 = Loc.Form["Modal_DoorsWidth"];
            localization[3] = _label2 = Loc.Form["Modal_DoorsHeight"];

            // For Uid 63 the slots keep the plural doors texts, while _label1 and _label2 switch
            // to the single-door texts.
            if (ModelItem.SystemModel.Uid == 63)
            {
                _label1 = Loc.Form["Modal_DoorWidth"];
                _label2 = Loc.Form["Modal_DoorHeight"];
            }


            localization[5] = localization[1] = _label3 = _label5 = Loc.Form["Modal_FixedWidth"];
            localization[0] = localization[2] = _label4 = _label6 = Loc.Form["Modal_FixedHeight"];
            _label7 = Loc.Form["Modal_LedgeWidth"];
            _label8 = Loc.Form["Modal_LedgeHeight"];
            isChange = true;
        }

        if (ModelItem.Concept.To<SaleConcept>() == SaleConcept.Measure
            && ModelItem.SystemModel.SubType == SystemSubType.CompleteSet)
        {
            // For these four Uids, slot 0 is always the fixed-height text. For other complete sets
            // it toggles with _showGuide.
            if (ModelItem.SystemModel.Uid
                is 34
                or 48
                or 55
                or 70)
            {
                localization[4] = _label1 = Loc.Form["Modal_TotalWidth"];
                localization[3] = _showGuide ? Loc.Form["Modal_DoorHeight"] : Loc.Form["Modal_TotalHeight"];
                _label2 = Loc.Form["Modal_TotalHeight"];
                localization[5] = _label3 = Loc.Form["Modal_DoorWidth"];
                localization[0] = _label4 = Loc.Form["Modal_FixedHeight"];
            }
            else
            {
                localization[4] = _label1 = Loc.Form["Modal_TotalWidth"];
                localization[3] = _showGuide ? Loc.Form["Modal_FixedHeight"] : Loc.Form["Modal_TotalHeight"];
                _label2 = Loc.Form["Modal_TotalHeight"];
                localization[5] = _label3 = Loc.Form["Modal_DoorWidth"];
                localization[0] = _showGuide ? Loc.Form["Modal_DoorHeight"] : Loc.Form["Modal_FixedHeight"];
                _label4 = Loc.Form["Modal_FixedHeight"];
            }

            isChange = true;
        }

        if (ModelItem.Concept.To<SaleConcept>() == SaleConcept.Measure
            && ModelItem.SystemModel.SubType == SystemSubType.Kit)
        {
            localization[4] = _label1 = Loc.Form["Modal_TotalWidth"];
            localization[0] = _label2 = Loc.Form["Modal_TotalHeight"];
            localization[1] = _label3 = Loc.Form["Modal_DoorWidth"];
            localization[3] = _label4 = Loc.Form["Modal_DoorHeight"];
            isChange = true;
        }

        if (ModelItem.Concept.To<SaleConcept>() == SaleConcept.Measure &&
            ModelItem.SystemModel.Uid is 12 or 13
                or 14 or 26 or 27
                or 35 or 56)
        {
            _label1 = Loc.Form["Modal_DoorWidth"];
            _label2 = Loc.Form["Modal_DoorHeight"];
            localization[4] = _label1 = Loc.Form["Modal_TotalWidth"];
            // One chained assignment puts the total-height text into slots 0, 2 and 3 and into
            // _label2, _label5 and _label6.
            localization[0] = localization[2] = localization[3] = _label2 = _label6 = _label5 = Loc.Form["Modal_TotalHeight"];
            localization[5] = _label3 = Loc.Form["Modal_DoorWidth"];
            localization[1] = _label4 = Loc.Form["Modal_FixedWidth"];
            isChange = true;
        }

        if (ModelItem.Concept.To<SaleConcept>() == SaleConcept.Budget &&
            ModelItem.SystemModel.Uid is 18 or 19 or 50)
        {
            localization[5] = _label1 = Loc.Form["Modal_DoorWidth"];
            localization[3] = _label2 = Loc.Form["Modal_DoorHeight"];
            localization[4] = _label3 = Loc.Form["Modal_FixedWidth"];
            localization[1] = _label4 = Loc.Form["Modal_FixedHeight"];
            localization[0] = _label5 = Loc.Form["Modal_TapeWidth"];
            localization[2] = _label6 = Loc.Form["Modal_TapeHeight"];

            // Uid 19 and 50 reorder four of the six slots set just above. For example, slot 4
            // becomes the door-width text instead of the fixed-width text.
            if (ModelItem.SystemModel.Uid is 19 or 50)
            {
                localization[4] = _label1 = Loc.Form["Modal_DoorWidth"];
                localization[1] = _label2 = Loc.Form["Modal_DoorHeight"];
                localization[5] = _label3 = Loc.Form["Modal_FixedWidth"];
                localization[3] = _label4 = Loc.Form["Modal_FixedHeight"];
            }

            isChange = true;
        }

        // Uid 29 puts the fixed-width text into both slot 2 and slot 4, and sets both ledge
        // labels.
        if (ModelItem.Concept.To<SaleConcept>() == SaleConcept.Measure 
            && ModelItem.SystemModel.Uid == 29)
        {
            localization[1] = _label1 = Loc.Form["Modal_TotalWidth"];
            localization[3] = _label2 = Loc.Form["Modal_TotalHeight"];
            localization[5] = _label3 = Loc.Form["Modal_DoorWidth"];
            localization[0] = _label4 = Loc.Form["Modal_DoorHeight"];
            _label7 = Loc.Form["Modal_LedgeWidth"];
            localization[2] = localization[4] = _label5 = Loc.Form["Modal_FixedWidth"];
            _label6 = Loc.Form["Modal_LedgeHeight"];
            isChange = true;
        }

        // Guide entries read the slots in the order 4, 3, 5, 0, 1, 2; for example, entry 0 shows
        // slot 4 and entry 3 shows slot 0. Entries 6 and 7 always come from _label7 and _label8.
        _systemLabelsGuide = new List<KeyValuePair<int, string>>
        {
            new(0, isChange ? localization[4] : _label1),
            new(1, isChange ? localization[3] : _label2),
            new(2, isChange ? localization[5] : _label3),
            new(3, isChange ? localization[0] : _label4),
            new(4, isChange ? localization[1] : _label5),
            new(5, isChange ? localization[2] : _label6),
            new(6, _label7),
            new(7, _label8)
        };
    }

    /// <summary>
    /// Order matters here: ShouldCall is held false while the loop points ModelItem at each line in
    /// turn. ModelItem is then cleared so that no line is selected, and ShouldCall is restored
    /// before the progress indicator is hidden.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();

        ShouldCall = false;
        // Each validator is built for one validator type so that each section of the form can be
        // checked on its own; a line is priced only once all of it is valid, as the price service
        // needs its glass, measures and price type.
        _validator = new MeasureValidator(Loc, MeasureValidatorType.All);
        _validatorThickness = new MeasureValidator(Loc, MeasureValidatorType.GlassTypeThickness);
        _validatorMeasures = new MeasureValidator(Loc, MeasureValidatorType.GlassMeasures);
        _validatorFrostedGlass = new MeasureValidator(Loc, MeasureValidatorType.FrostedGlass);
        _validatorExtras = new MeasureValidator(Loc, MeasureValidatorType.Extras);
        _validatorQuantity = new MeasureValidator(Loc, MeasureValidatorType.Quantity);
        _validatorAdjustments = new MeasureValidator(Loc, MeasureValidatorType.Adjustment);

        // This loop changes the shared ModelItem; the line after it resets it to null.
        MeasureModels.ForEach(i =>
        {
            ModelItem = i;
            Labels();
        });

        ModelItem = null;
        ShouldCall = true;
        HideProgress();
    }
    /// <summary>
    /// Stores the image bytes without recalculating.
    /// </summary>
    private void OnSystemModelImageChanged(byte[] value)
    {
        if (ModelItem == null)
            return;

        ModelItem.SystemModelImage = value;
    }
    private async Task OnMeasureTypeChanged(int? value)
    {
        if (ModelItem == null)
            return;

        ModelItem.MeasureType = value;
        await Calculate();
    }
    /// <summary>
    /// Ignores the current selection and applies the value to every line whose concept is Measure
    /// or Budget, awaiting Calculate for each line in turn. Afterwards ModelItem points at the last
    /// matching line, or stays unchanged if no line matched.
    /// </summary>
    private async Task OnPriceTypeChanged(int value)
    {
        _priceType = value;

        foreach (var order in MeasureModels.Where(i => i.Concept.To<SaleConcept>()
                                                             is SaleConcept.Measure or SaleConcept.Budget))
        {
            ModelItem = order;
            order.PriceType = value;
            await Calculate();
        }
    }
    private async Task OnQuantityChanged(int? value)
    {
        if (ModelItem == null)
            return;
        // Null becomes 1, and the next line raises zero or negative values to 1; for example, -3
        // becomes 1 and 5 stays 5.
        ModelItem.Quantity = value ?? 1;
        ModelItem.Quantity = ModelItem.Quantity < 1 ? 1 : ModelItem.Quantity;
        await Calculate();
    }

    /// <summary>
    /// The dimension handlers share one pattern: store the value, refresh the system labels, then
    /// recalculate so the price uses the new measure.
    /// </summary>
    private async Task OnFixedWidthChanged(float? i)
    {
        if (ModelItem == null)
            return;

        ModelItem.FixedWidth = i;
        SetSystemLabels();
        await Calculate();
    }

    private async Task OnFixedHeightChanged(float? i)
    {
        if (ModelItem == null)
            return;

        ModelItem.FixedHeight = i;
        SetSystemLabels();
        await Calculate();
    }

    private async Task OnDoorWidthChanged(float? i)
    {
        if (ModelItem == null)
            return;

        ModelItem.DoorWidth = i;
        SetSystemLabels();
        await Calculate();
    }

    /// <summary>
    /// Door height, width and height also run ExtraValidation before the labels, so the required
    /// flags are current when Calculate runs.
    /// </summary>
    private async Task OnDoorHeightChanged(float? i)
    {
        if (ModelItem == null)
            return;

        ModelItem.DoorHeight = i;
        ExtraValidation();
        SetSystemLabels();
        await Calculate();
    }

    private async Task OnWidthChanged(float? i)
    {
        if (ModelItem == null)
            return;

        ModelItem.Width = i;
        ExtraValidation();
        SetSystemLabels();
        await Calculate();
    }

    private async Task OnHeightChanged(float? i)
    {
        if (ModelItem == null)
            return;

        ModelItem.Height = i;
        ExtraValidation();
        SetSystemLabels();
        await Calculate();
    }

    private async Task OnExtraWidthChanged(float? i)
    {
        if (ModelItem == null)
            return;

        ModelItem.ExtraWidth = i;
        SetSystemLabels();
        await Calculate();
    }

    private async Task OnExtraHeightChanged(float? i)
    {
        if (ModelItem == null)
            return;

        ModelItem.ExtraHeight = i;
        SetSystemLabels();
        await Calculate();
    }
    /// <summary>
    /// Null becomes 0. A negative adjustment is capped at the current Subtotal. For example, with
    /// Subtotal 200 an input of -250 becomes -200, while -50 stays. If Subtotal is null, any
    /// negative value is kept, and positive values are never changed.
    /// </summary>
    private async Task OnAdjustmentsChanged(float? value)
    {
        if (ModelItem == null)
            return;

        ModelItem.Adjustments = value ?? 0;

        if (ModelItem.Adjustments < 0f)
        {
            ModelItem.Adjustments = ModelItem.Subtotal != null && ModelItem.Adjustments < -ModelItem.Subtotal 
                ? -ModelItem.Subtotal 
                : ModelItem.Adjustments;
        }

        await Calculate();
    }
}
