/*
 * Blazor component that edits one order measure line in a sales tab: glass type and thickness, the
 * system's measures, four optional extras, glass fittings and the price. OnInitializedAsync picks
 * the working item through SalesControl.MeasureToOpen, fills the input and diagram labels with
 * LabelsFix and the diagram values with SetSystemLabels, then loads the glass lists. Each input
 * handler writes one field of ModelItem, refreshes the diagram values where a measure changed, and
 * ends in Calculate, which validates the whole item, reloads the price lists it needs, prices it
 * through PriceService and hands it to the parent through OrderMeasureChanged. The extras are
 * edited in modals whose footer submit buttons reach their body forms by form id, and their save
 * and clear handlers refresh the extras grid before recalculating. A picked glass fitting is built
 * into a new OrderGlassFitting and handed to the parent through OrderAdded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Blazored.FluentValidation;
using Havit.Blazor.Components.Web;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Shared.Support;
using TelriRo.Web.Support.Components.Base;
using TelriRo.Web.Shared.DialogTemplates;
using TelriRo.Web.Shared.StatusTemplates;
using TelriRo.Web.Shared.Systems;
using TelriRo.Web.Components.Inventory;
using TelriRo.Web.Components.Sales.Control;
using TelriRo.Web.Shared.Measure;
using TelriRo.Web.Support.Validation;

namespace TelriRo.Web.Components.SalesLegacy.Control.Tabs
{
    public partial class MeasureLegacy : BaseComponent<OrderMeasure, OrderMeasure>
    {
        /// <summary>
        /// Shared by every badge drawn through RenderStatusBadge. The pair is ordered thumbs-down
        /// then thumbs-up, the same order as the danger-then-success pair in StatusColors, so the
        /// two tuples must keep matching positions.
        /// </summary>
        private static readonly (IconBase, IconBase) StatusIcons = (BootstrapIcon.HandThumbsDown, BootstrapIcon.HandThumbsUp);
        private static readonly (ThemeColor, ThemeColor) StatusColors = (ThemeColor.Danger, ThemeColor.Success);
        /// <summary>
        /// Both elements are the same filled circle, so in the extras grid only the colour pair in
        /// CircleColors tells a set extra from an unset one.
        /// </summary>
        private static readonly (IconBase, IconBase) CircleIcons = (BootstrapIcon.CircleFill, BootstrapIcon.CircleFill);
        /// <summary>
        /// Secondary then Primary matches the extras grid buttons, which also turn Primary when a
        /// row's Value is true and Secondary otherwise.
        /// </summary>
        private static readonly (ThemeColor, ThemeColor) CircleColors = (ThemeColor.Secondary, ThemeColor.Primary);
        /// <summary>
        /// Shared by every enum-backed select whose Data comes from Loc.ToCollection: the key is
        /// the number stored on the model and the value is the display text. Being static, the same
        /// delegate instances are handed over on every render.
        /// </summary>
        private static readonly Func<KeyValuePair<int, string>, int?> EnumValueSelector = i => i.Key;
        private static readonly Func<KeyValuePair<int, string>, string> EnumTextSelector = i => i.Value;

        /// <summary>
        /// Modal references are filled by the reference captures in BuildRenderTree, so they stay
        /// null until the first render has completed; the Open and Save handlers use them only
        /// after that.
        /// </summary>
        private HxModal _modalGlassDesign;
        private HxModal _modalFrostedGlass;
        private HxModal _modalGlassFittings;
        private HxModal _modalGlassFittingQuickView;
        private HxModal _modalDrilling;
        private HxModal _modalPerforation;
        /// <summary>
        /// Captured in RenderExtraSpecsBody, which renders only while the extras card is expanded.
        /// The save and clear handlers that call RefreshDataAsync on it are reached from that
        /// grid's own row buttons or from modals those buttons open.
        /// </summary>
        private HxGrid<Model> _grid;
        /// <summary>
        /// Tape side chosen with the switch shown for Uid 20; it is passed to the disaggregated
        /// view as IsChecked and changes the switch text between right and left.
        /// </summary>
        private bool _isChecked;
        private SystemGenerator _systemGenerator;
        /// <summary>
        /// Captured in RenderMainForm, where the disaggregated view is always rendered, hidden or
        /// not. SetSystemLabels uses it to ask that view to redo its split whenever the measure
        /// values are rebuilt.
        /// </summary>
        private DisaggregatedMeasures _disaggregatedMeasures;
        /// <summary>
        /// Measure values in slot order 0 to 7, rebuilt by SetSystemLabels and handed to
        /// SystemGenerator as LabelSystemsMeasure. Its index order must match _systemLabelsGuide.
        /// </summary>
        private List<KeyValuePair<int, float?>> _systemLabels;
        /// <summary>
        /// Measure names in the same slot order as _systemLabels, rebuilt by LabelsFix and handed
        /// to SystemGenerator as StringSystemsMeasure.
        /// </summary>
        private List<KeyValuePair<int, string>> _systemLabelsGuide;
        /// <summary>
        /// The All validator gates Calculate: any failure zeroes Subtotal and Total. The six
        /// section validators below drive the status badges, the extras rows and the
        /// FluentValidation component inside each form.
        /// </summary>
        private MeasureValidator _validator;
        private MeasureValidator _validatorMeasures;
        private MeasureValidator _validatorFrostedGlass;
        private MeasureValidator _validatorGlassDesign;
        private MeasureValidator _validatorDrilling;
        private MeasureValidator _validatorPerforation;
        private MeasureValidator _validatorPrice;
        /// <summary>
        /// Built fresh in OnGlassFittingChanged, edited through the quick view form and handed to
        /// the parent in SaveGlassFitting. It stays null until a fitting is picked, and
        /// SaveGlassFitting returns early while it is null.
        /// </summary>
        private OrderGlassFitting _orderGlassFitting;
        /// <summary>
        /// Set by LabelsFix to whether _label4 has text; while false the door height input is left
        /// out of the second row.
        /// </summary>
        private bool _secondRowDoorHeight;
        /// <summary>
        /// The third row holds the Width and Height inputs and the fourth row the ExtraWidth and
        /// ExtraHeight inputs; each row renders only while its flag is true.
        /// </summary>
        private bool _thirdRow;
        private bool _fourthRow;
        /// <summary>
        /// Enables the thickness select; it follows whether the item has a glass type, both at
        /// start and after every type change.
        /// </summary>
        private bool _thicknessListLoaded;
        /// <summary>
        /// Toggled by the eye button in the measures footer. LabelsFix reads it to choose several
        /// guide texts, and SystemGenerator receives it as ShowGuide.
        /// </summary>
        private bool _showGuide;
        /// <summary>
        /// False shows the extras card as a header only; true shows the full card with the extras
        /// grid and the add fitting button.
        /// </summary>
        private bool _showExtraSpecs;
        /// <summary>
        /// The eight labels follow the input order in RenderMeasuresForm: 1 FixedWidth, 2
        /// FixedHeight, 3 DoorWidth, 4 DoorHeight, 5 Width, 6 Height, 7 ExtraWidth, 8 ExtraHeight.
        /// They start empty, so for a system no LabelsFix block matches the inputs show no label
        /// and _secondRowDoorHeight stays false.
        /// </summary>
        private string _label1 = string.Empty;
        private string _label2 = string.Empty;
        private string _label3 = string.Empty;
        private string _label4 = string.Empty;
        private string _label5 = string.Empty;
        private string _label6 = string.Empty;
        private string _label7 = string.Empty;
        private string _label8 = string.Empty;
        /// <summary>
        /// The second row with the door width input is shown from the start.
        /// </summary>
        private bool _secondRow = true;
        /// <summary>
        /// The measures card shows first; a valid submit of its form switches to the disaggregated
        /// view, and that view's edit button switches back.
        /// </summary>
        private bool _showMeasures = true;

        /// <summary>
        /// Read only in OnInitializedAsync, so a later change to this parameter does not replace
        /// ModelItem.
        /// </summary>
        [Parameter]
        public OrderMeasure OrderMeasure { get; set; }

        /// <summary>
        /// Uid and SubType pick the label texts in LabelsFix, Type decides whether kit prices load
        /// in Calculate, and Uid 20 turns on the tape switch and the linked door height, width and
        /// height rule. LabelsFix, Calculate and RenderMeasuresBody read it without a null check,
        /// so it has to be set before the component initializes.
        /// </summary>
        [Parameter]
        public SystemModel SystemModel { get; set; }

        /// <summary>
        /// FinishedMeasure or GapMeasure picks which LabelsFix blocks apply; SystemGenerator
        /// receives only whether it equals FinishedMeasure.
        /// </summary>
        [Parameter]
        public SaleConcept SaleConcept { get; set; }

        [Parameter]
        public EventCallback<TabType> TabTypeChanged { get; set; }

        /// <summary>
        /// Raised by Calculate only after a successful pricing, with ModelItem as the argument; an
        /// item that fails validation is zeroed locally without raising it.
        /// </summary>
        [Parameter]
        public EventCallback<OrderMeasure> OrderMeasureChanged { get; set; }

        /// <summary>
        /// Raised by SaveGlassFitting with the new fitting first, null second and false as the
        /// flag.
        /// </summary>
        [Parameter]
        public EventCallback<(IOrderModel, IOrderModel, bool)> OrderAdded { get; set; }

        [Parameter]
        public EventCallback<IOrderModel> OrderDeleted { get; set; }

        /// <summary>
        /// The tab opens on the line the note handed over when it is one of the chosen system, else
        /// on a new line of that system and concept, started as SalesControl.NewMeasure starts one.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            // All seven validators exist before the first render, because the forms, the status
            // badges and Calculate all read them.
            _validator = new MeasureValidator(Loc, MeasureValidatorType.All);
            _validatorMeasures = new MeasureValidator(Loc, MeasureValidatorType.GlassMeasures);
            _validatorFrostedGlass = new MeasureValidator(Loc, MeasureValidatorType.FrostedGlass);
            _validatorGlassDesign = new MeasureValidator(Loc, MeasureValidatorType.GlassDesign);
            _validatorDrilling = new MeasureValidator(Loc, MeasureValidatorType.Drilling);
            _validatorPerforation = new MeasureValidator(Loc, MeasureValidatorType.Perforation);
            _validatorPrice = new MeasureValidator(Loc, MeasureValidatorType.Price);

            // Every later handler edits this ModelItem in place.
            ModelItem = SalesControl.MeasureToOpen(OrderMeasure, SystemModel, SaleConcept);
            // Labels are built first because they depend only on SaleConcept, SystemModel and
            // _showGuide; SetSystemLabels then reads the item's measures. At this point
            // _disaggregatedMeasures is still null, so SetSystemLabels only builds the value list.
            LabelsFix();
            SetSystemLabels();

            // The glass type list feeds the type select. The thickness list is loaded only when
            // the item already has a type, so an existing line opens with its thickness select
            // filled and enabled, as after OnGlassTypeChanged.
            await ListService.GetGlassTypes();
            if (ModelItem.GlassTypeId.HasValue)
            {
                await ListService.GetGlassSpecs(true, ModelItem.GlassTypeId);
                _thicknessListLoaded = true;
            }
        }

        /// <summary>
        /// The four rows always appear in this fixed order. Value drives both the enabled clear
        /// button and the highlight colour. Task.Delay(1) keeps this as a real asynchronous method,
        /// matching the grid's provider signature.
        /// </summary>
        private async Task<GridDataProviderResult<Model>> SpecsProvider(GridDataProviderRequest<Model> request)
        {
            await Task.Delay(1);
            // The rows are rebuilt from ModelItem on every call, so their texts and set flags are
            // only as current as the last grid refresh; this is why every extra's save and clear
            // handler calls RefreshDataAsync.
            var items = new List<Model>
            {
                new Model
                {
                    // Each row carries its own open and clear callbacks, so the single column
                    // template in RenderExtraSpecsBody can drive all four extras.
                    ButtonText = Loc.Form["Label_FrostedGlass"],
                    Text = FrostedGlassSelector(),
                    Value = ValidFrostedGlass(),
                    OnClick = EventCallback.Factory.Create(this, OpenFrostedGlassModal),
                    OnClearClick = EventCallback.Factory.Create(this, FrostedGlassClear)
                },
                new Model
                {
                    ButtonText = Loc.Form["Label_Design"],
                    Text = GlassDesignSelector(),
                    Value = ValidGlassDesign(),
                    OnClick = EventCallback.Factory.Create(this, OpenGlassDesignModal),
                    OnClearClick = EventCallback.Factory.Create(this, GlassDesignClear)
                },
                new Model
                {
                    ButtonText = Loc.Form["Label_Drilling"],
                    Text = DrillingSelector(),
                    Value = ValidDrilling(),
                    OnClick = EventCallback.Factory.Create(this, OpenDrillingModal),
                    OnClearClick = EventCallback.Factory.Create(this, DrillingClear)
                },
                new Model
                {
                    ButtonText = Loc.Form["Label_Perforation"],
                    Text = PerforationSelector(),
                    Value = ValidPerforation(),
                    OnClick = EventCallback.Factory.Create(this, OpenPerforationModal),
                    OnClearClick = EventCallback.Factory.Create(this, PerforationClear)
                }
            };
            // TotalCount equals the list size, four, so the grid holds every row on one page.
            return new GridDataProviderResult<Model> { Data = items, TotalCount = items.Count };
        }

        /// <summary>
        /// This is the single recalculation entry point. If validation fails, Subtotal and Total
        /// are forced to 0, so an incomplete item never shows a stale price.
        /// </summary>
        private async Task Calculate()
        {
            // A null ModelItem simply returns; an item that fails the All validator takes the
            // zeroing path below.
            if (ModelItem == null || !_validator.Validate(ModelItem).IsValid)
            {
                // OrderMeasureChanged is not raised on this path, so the parent hears only about
                // successful prices.
                if (ModelItem != null)
                {
                    // The chained assignment zeroes both values before the texts are rebuilt, so
                    // the overlays show the zeroed figures rather than the last price.
                    ModelItem.Subtotal = ModelItem.Total = 0f;
                    ModelItem.SubtotalText = ModelItem.Selector("Subtotal", Loc);
                    ModelItem.TotalText = ModelItem.Selector("Total", Loc);
                }
                return;
            }
            // Each price list is reloaded only when the matching extra is fully set: both frosted
            // type and side, or both drilling type and number. The reload has to finish before
            // GetPrice reads the list.
            if (ModelItem.FrostedGlassType.HasValue && ModelItem.FrostedGlassSide.HasValue)
            {
                // The arguments passed here and to the two other list loads are the same pair,
                // true and false.
                await ListService.GetFrostedGlasses(true, false);
            }
            if (ModelItem.DrillingType.HasValue && ModelItem.DrillingNumber.HasValue)
            {
                await ListService.GetExtraPrices(true, false);
            }
            // Kit prices are loaded only for these three system types. Other types are priced
            // without that list.
            if (SystemModel.Type is SystemType.ShowerStall or SystemType.Railing or SystemType.Door)
            {
                await ListService.GetPriceWithKit(true, false);
            }
            // Order matters here. The price is computed first, then the parent is notified with
            // the updated item, and only then are the display texts built from the new Subtotal
            // and Total.
            await PriceService.GetPrice(ModelItem);
            await OrderMeasureChanged.InvokeAsync(ModelItem);
            ModelItem.SubtotalText = ModelItem.Selector("Subtotal", Loc);
            ModelItem.TotalText = ModelItem.Selector("Total", Loc);
            // Requests a render so the new Subtotal and Total texts and the refreshed badges show.
            StateHasChanged();
        }

        /// <summary>
        /// SystemGenerator reports the drawn image through this callback. It is stored on the item
        /// without recalculating, since it takes no part in the price.
        /// </summary>
        private void OnSystemModelImageChanged(byte[] value)
        {
            if (ModelItem == null)
            {
                return;
            }
            ModelItem.SystemModelImage = value;
        }

        /// <summary>
        /// A thickness belongs to a glass type, so a new type drops the chosen thickness and
        /// reloads the thickness list for it. The thickness select is enabled only while a type is
        /// chosen.
        /// </summary>
        private async Task OnGlassTypeChanged(int? value)
        {
            if (ModelItem == null)
            {
                return;
            }
            // SalesControl.ChangeGlassType does the work described above: it sets the type, drops
            // the thickness and reloads the thickness list for the new type.
            await SalesControl.ChangeGlassType(ModelItem, value, ListService);
            // Clearing the type to null sets the flag false, which disables the thickness select
            // until a type is chosen again.
            _thicknessListLoaded = ModelItem.GlassTypeId.HasValue;
        }

        /// <summary>
        /// GlassSpecs is looked up in the loaded list. A value that is not in the list leaves
        /// GlassSpecs null while GlassSpecsId keeps the value.
        /// </summary>
        private async Task OnThicknessChanged(int? value)
        {
            if (ModelItem == null)
            {
                return;
            }
            ModelItem.GlassSpecsId = value;
            ModelItem.GlassSpecs = ListService.GlassSpecs.FirstOrDefault(i => i.Id == ModelItem.GlassSpecsId);
            // A thickness change alters the glass, so the price is recalculated at once.
            await Calculate();
        }

        /// <summary>
        /// Reached only from the measure type select, which RenderMeasuresHeader shows when the
        /// item needs a measure type and the Uid is not 65 or 67.
        /// </summary>
        private async Task OnMeasureTypeChanged(int? value)
        {
            if (ModelItem == null)
            {
                return;
            }
            ModelItem.MeasureType = value;
            await Calculate();
        }

        /// <summary>
        /// The price type select is not nullable, so this handler receives an entry from
        /// PriceTypeNoProcess and recalculates with it.
        /// </summary>
        private async Task OnPriceTypeChanged(int? value)
        {
            if (ModelItem == null)
            {
                return;
            }
            ModelItem.PriceType = value;
            await Calculate();
        }

        /// <summary>
        /// A null, zero or negative quantity is stored as 1. For example, 0 becomes 1 and -3
        /// becomes 1, so pricing never multiplies by less than one.
        /// </summary>
        private async Task OnQuantityChanged(int? value)
        {
            if (ModelItem == null)
            {
                return;
            }
            // The ?? turns a cleared input into 1; the next line lifts 0 and negatives to 1.
            ModelItem.Quantity = value ?? 1;
            ModelItem.Quantity = ModelItem.Quantity < 1 ? 1 : ModelItem.Quantity;
            await Calculate();
        }

        /// <summary>
        /// A negative adjustment is capped at minus the current Subtotal, so the adjustment alone
        /// can never push the total below zero. For example, with Subtotal 120 an input of -150
        /// becomes -120, while -50 stays -50. Positive values are not capped. A null value becomes
        /// 0.
        /// </summary>
        private async Task OnAdjustmentsChanged(float? value)
        {
            if (ModelItem == null)
            {
                return;
            }
            // A cleared input arrives as null and is stored as 0, which removes any adjustment.
            ModelItem.Adjustments = value.GetValueOrDefault();
            if (ModelItem.Adjustments < 0f)
            {
                // The cap uses the Subtotal from before this recalculation. If Calculate then
                // changes the Subtotal, the stored adjustment is not checked again.
                ModelItem.Adjustments = ModelItem.Adjustments < -ModelItem.Subtotal ? -ModelItem.Subtotal : ModelItem.Adjustments;
            }
            await Calculate();
        }

        /// <summary>
        /// Drilling type and number recalculate as soon as they change, while the modal is still
        /// open; the frosted glass and perforation fields only store their values until the modal
        /// is saved.
        /// </summary>
        private async Task OnDrillingTypeChanged(int? value)
        {
            if (ModelItem == null)
            {
                return;
            }
            ModelItem.DrillingType = value;
            await Calculate();
        }

        /// <summary>
        /// When both drilling type and number have values, Calculate also reloads the extra prices
        /// before pricing.
        /// </summary>
        private async Task OnDrillingNumberChanged(int? value)
        {
            if (ModelItem == null)
            {
                return;
            }
            ModelItem.DrillingNumber = value;
            await Calculate();
        }

        /// <summary>
        /// Each measure change refreshes the diagram values before recalculating, so the drawing
        /// and the price both reflect the new input.
        /// </summary>
        private async Task OnFixedWidthChanged(float? value)
        {
            // Fixed width and fixed height are the diagram's slots 0 and 1; SetSystemLabels
            // rebuilds all eight slots, not only the changed one.
            if (ModelItem == null)
            {
                return;
            }
            ModelItem.FixedWidth = value;
            SetSystemLabels();
            await Calculate();
        }

        /// <summary>
        /// Same pattern as OnFixedWidthChanged, for slot 1.
        /// </summary>
        private async Task OnFixedHeightChanged(float? value)
        {
            if (ModelItem == null)
            {
                return;
            }
            ModelItem.FixedHeight = value;
            SetSystemLabels();
            await Calculate();
        }

        /// <summary>
        /// Door width is slot 2; it has no part in the Uid 20 rule, so ExtraValidation is not
        /// called.
        /// </summary>
        private async Task OnDoorWidthChanged(float? value)
        {
            if (ModelItem == null)
            {
                return;
            }
            ModelItem.DoorWidth = value;
            SetSystemLabels();
            await Calculate();
        }

        /// <summary>
        /// Only door height, width and height call ExtraValidation, because those are the three
        /// fields tied together for Uid 20.
        /// </summary>
        private async Task OnDoorHeightChanged(float? value)
        {
            if (ModelItem == null)
            {
                return;
            }
            // The value is stored before ExtraValidation so the rule sees the new door height, for
            // example clearing the last of the three values turns all three requirements off.
            ModelItem.DoorHeight = value;
            ExtraValidation();
            SetSystemLabels();
            await Calculate();
        }

        private async Task OnWidthChanged(float? value)
        {
            if (ModelItem == null)
            {
                return;
            }
            // Width is slot 4 of the diagram values and one of the three linked fields for Uid 20.
            ModelItem.Width = value;
            ExtraValidation();
            SetSystemLabels();
            await Calculate();
        }

        private async Task OnHeightChanged(float? value)
        {
            if (ModelItem == null)
            {
                return;
            }
            // Height is slot 5 and the third linked field for Uid 20.
            ModelItem.Height = value;
            ExtraValidation();
            SetSystemLabels();
            await Calculate();
        }

        /// <summary>
        /// Extra width and extra height are slots 6 and 7; like the fixed and door width handlers,
        /// they do not run ExtraValidation.
        /// </summary>
        private async Task OnExtraWidthChanged(float? value)
        {
            if (ModelItem == null)
            {
                return;
            }
            ModelItem.ExtraWidth = value;
            SetSystemLabels();
            await Calculate();
        }

        private async Task OnExtraHeightChanged(float? value)
        {
            if (ModelItem == null)
            {
                return;
            }
            ModelItem.ExtraHeight = value;
            SetSystemLabels();
            await Calculate();
        }

        /// <summary>
        /// This applies only to Uid 20. If any one of DoorHeight, Width or Height has a value, all
        /// three become required together. Clearing all three removes the requirement. It runs
        /// before Calculate so the validator sees the updated flags.
        /// </summary>
        private void ExtraValidation()
        {
            // SystemModel?.Uid is null when SystemModel is null, which fails the comparison with
            // 20 and returns without touching the flags.
            if (ModelItem == null || SystemModel?.Uid != 20)
            {
                return;
            }
            if (ModelItem.DoorHeight.HasValue || ModelItem.Width.HasValue || ModelItem.Height.HasValue)
            {
                // For Uid 20, entering only a height of 210 sets all three Needed flags, so the
                // validator then asks for door height and width as well.
                ModelItem.DoorHeightNeeded = ModelItem.WidthNeeded = ModelItem.HeightNeeded = true;
            }
            else
            {
                ModelItem.DoorHeightNeeded = ModelItem.WidthNeeded = ModelItem.HeightNeeded = false;
            }
        }

        /// <summary>
        /// Only checks that a glass type and a thickness id are set; no validator runs. It feeds
        /// the glass specs badge, which therefore shows valid even when GlassSpecs itself was not
        /// found in the loaded list.
        /// </summary>
        private bool ValidSpecs()
        {
            return ModelItem != null && ModelItem.GlassTypeId.HasValue && ModelItem.GlassSpecsId.HasValue;
        }

        /// <summary>
        /// Feeds the measures badge in the measures header.
        /// </summary>
        private bool ValidMeasures()
        {
            return ModelItem != null && _validatorMeasures.Validate(ModelItem).IsValid;
        }

        /// <summary>
        /// An extra is considered set only when its key fields all have values and its own
        /// validator passes. Any missing key field reports false without running the validator.
        /// </summary>
        private bool ValidFrostedGlass()
        {
            if (ModelItem == null)
            {
                return false;
            }
            if (ModelItem.FrostedGlassType.HasValue && ModelItem.FrostedGlassSide.HasValue)
            {
                return _validatorFrostedGlass.Validate(ModelItem).IsValid;
            }
            return false;
        }

        private bool ValidGlassDesign()
        {
            if (ModelItem == null)
            {
                return false;
            }
            // The design extra counts as present when either price is filled in, not only when
            // both are.
            if (ModelItem.MeterDesignPrice.HasValue || ModelItem.TotalDesignPrice.HasValue)
            {
                return _validatorGlassDesign.Validate(ModelItem).IsValid;
            }
            return false;
        }

        /// <summary>
        /// Drilling counts as set only when both number and type have values, the same pair that
        /// makes Calculate reload the extra prices.
        /// </summary>
        private bool ValidDrilling()
        {
            if (ModelItem == null)
            {
                return false;
            }
            if (ModelItem.DrillingNumber.HasValue && ModelItem.DrillingType.HasValue)
            {
                return _validatorDrilling.Validate(ModelItem).IsValid;
            }
            return false;
        }

        /// <summary>
        /// Perforation counts as set when number and price have values; the free-text type is not
        /// required.
        /// </summary>
        private bool ValidPerforation()
        {
            if (ModelItem == null)
            {
                return false;
            }
            if (ModelItem.PerforationNumber.HasValue && ModelItem.PerforationPrice.HasValue)
            {
                return _validatorPerforation.Validate(ModelItem).IsValid;
            }
            return false;
        }

        /// <summary>
        /// Feeds the badge in the price card header.
        /// </summary>
        private bool ValidPrice()
        {
            return ModelItem != null && _validatorPrice.Validate(ModelItem).IsValid;
        }

        private string GlassMeasuresSelector()
        {
            return ValidMeasures() ? Loc.Form["Label_MeasuresValid"] : Loc.Shared["Not_Applicable"];
        }

        /// <summary>
        /// The four selectors below fill the Text of the extras grid rows and fall back to
        /// Not_Applicable when their extra is not set.
        /// </summary>
        private string FrostedGlassSelector()
        {
            if (!ValidFrostedGlass())
            {
                return Loc.Shared["Not_Applicable"];
            }
            // If the stored type is not in the loaded list, a placeholder named Not_Applicable is
            // used, so the text still renders as "name, side".
            var frostedGlass = ListService.FrostedGlasses.FirstOrDefault(i => i.Id == ModelItem.FrostedGlassType)
                ?? new FrostedGlass { Name = Loc.Shared["Not_Applicable"] };
            string name = frostedGlass.Name ?? Loc.Shared["Not_Applicable"];
            // The side text comes from the stored side number through the FrostedGlassSide enum
            // with localized text, not from the loaded list.
            string side = ModelItem?.FrostedGlassSide.To<FrostedGlassSide>().ToString(Loc, true);
            return string.Concat(name, ", ", side);
        }

        private string GlassDesignSelector()
        {
            if (!ValidGlassDesign())
            {
                return Loc.Shared["Not_Applicable"];
            }
            // The design row shows only that the extra applies and points to the check sheet;
            // neither price appears in the text.
            return $"{Loc.Shared["Applicable"]} — {Loc.Shared["Check_Sheet"]}";
        }

        private string DrillingSelector()
        {
            if (!ValidDrilling())
            {
                return Loc.Shared["Not_Applicable"];
            }
            // The text joins the localized drilling type and the count; with DrillingNumber 4 it
            // ends in " — 4".
            return $"{ModelItem.DrillingType.To<DrillingType>().ToString(Loc, true)} — {ModelItem.DrillingNumber}";
        }

        private string PerforationSelector()
        {
            if (!ValidPerforation())
            {
                return Loc.Shared["Not_Applicable"];
            }
            // PerforationType is free text from the modal's text area. When it is null the row
            // still shows the number, after Not_Applicable.
            return $"{ModelItem.PerforationType ?? Loc.Shared["Not_Applicable"]} — {ModelItem.PerforationNumber}";
        }

        /// <summary>
        /// Labels are fields and are never reset here. When no block matches, or a block skips a
        /// label, that label keeps the text from an earlier call, or string.Empty on the first
        /// call.
        /// </summary>
        private void LabelsFix()
        {
            // Six guide slots are filled by whichever block matches. A slot that no block assigns
            // stays empty and shows as a blank label in the guide.
            var guide = new List<string> { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
            // Any block that matches sets this. While it stays false, the diagram names fall back
            // to _label1 to _label6 instead of the guide slots.
            bool useGuide = false;

            // The blocks below are not exclusive and run in order, so when more than one matches,
            // the later one wins for every label or guide slot it assigns. For example,
            // FinishedMeasure with Uid 19 matches this block and the one for 18, 19 or 50 further
            // down, and that later block overwrites both the labels and the guide slots set here.
            if (SaleConcept == SaleConcept.FinishedMeasure && SystemModel.Uid is 19 or 50)
            {
                guide[4] = _label1 = Loc.Form["Modal_DoorWidth"];
                // Several guide texts switch with _showGuide. Here, for example, guide[3], which
                // names the fixed height slot, reads fixed height with the guide on and door
                // height with it off.
                guide[3] = _showGuide ? Loc.Form["Modal_FixedHeight"] : Loc.Form["Modal_DoorHeight"];
                _label2 = Loc.Form["Modal_DoorHeight"];
                _label3 = Loc.Form["Modal_FixedWidth"];
                guide[2] = _showGuide ? Loc.Form["Modal_TapeHeight"] : Loc.Form["Modal_FixedHeight"];
                _label4 = Loc.Form["Modal_FixedHeight"];
                _label5 = Loc.Form["Modal_TapeWidth"];
                guide[0] = _showGuide ? Loc.Form["Modal_TapeWidth"] : Loc.Form["Modal_DoorHeight"];
                guide[1] = _showGuide ? Loc.Form["Modal_DoorHeight"] : Loc.Form["Modal_TapeWidth"];
                _label6 = Loc.Form["Modal_TapeHeight"];
                useGuide = true;
            }

            // For these five Uids, _label7 gets the same total height text as _label2, while
            // _label8 gets the second total height text.
            if (SaleConcept == SaleConcept.GapMeasure && SystemModel.Uid is 20 or 41 or 43 or 46 or 49)
            {
                guide[4] = _label1 = Loc.Form["Modal_TotalWidth"];
                guide[3] = _label2 = _label7 = Loc.Form["Modal_TotalHeight"];
                guide[5] = _label3 = Loc.Form["Modal_DoorWidth"];
                _label4 = Loc.Form["Modal_DoorWidth2"];
                guide[0] = _showGuide ? Loc.Form["Modal_DoorHeight2"] : Loc.Form["Modal_DoorWidth2"];
                _label5 = Loc.Form["Modal_TotalWidth2"];
                guide[1] = Loc.Form["Modal_TotalWidth2"];
                _label6 = Loc.Form["Modal_TotalHeight2"];
                guide[2] = _showGuide ? Loc.Form["Modal_DoorWidth2"] : Loc.Form["Modal_TotalHeight2"];
                _label8 = Loc.Form["Modal_TotalHeight2"];
                // For these Uids, the third and fourth labels are replaced after the shared
                // assignments above, while guide[5] keeps the door-width text.
                if (SystemModel.Uid is 41 or 43 or 46 or 49)
                {
                    _label3 = Loc.Form["Modal_TotalWidth2"];
                    _label4 = Loc.Form["Modal_TotalHeight2"];
                }
                useGuide = true;
            }

            // This block leaves _label5, _label6 and _label8 and guide slots 1, 2 and 5 untouched.
            // With the guide on, slots 2, 4 and 5 of the diagram names therefore read an empty
            // string unless a later block fills them.
            if (SaleConcept == SaleConcept.GapMeasure && SystemModel.Uid is 30 or 36 or 63)
            {
                guide[4] = _showGuide ? Loc.Form["Modal_DoorsWidth"] : Loc.Form["Modal_TotalWidth"];
                _label1 = Loc.Form["Modal_TotalWidth"];
                guide[3] = _showGuide ? Loc.Form["Modal_DoorsHeight"] : Loc.Form["Modal_TotalHeight"];
                _label2 = Loc.Form["Modal_TotalHeight"];
                _label3 = Loc.Form["Modal_DoorsWidth"];
                guide[0] = _showGuide ? Loc.Form["Modal_TotalHeight"] : Loc.Form["Modal_DoorsHeight"];
                _label4 = Loc.Form["Modal_DoorsHeight"];
                _label7 = Loc.Form["Modal_TotalWidth"];
                useGuide = true;
            }

            // The chained assignments give the two fixed widths and the two fixed heights one text
            // each, and the same text goes to guide slots 5 and 1 and to 0 and 2.
            if (SaleConcept == SaleConcept.FinishedMeasure && SystemModel.Uid is 30 or 36 or 63)
            {
                guide[4] = _label1 = Loc.Form["Modal_DoorsWidth"];
                guide[3] = _label2 = Loc.Form["Modal_DoorsHeight"];
                // Uid 63 keeps door-style text in the guide slots but switches its own first two
                // labels to singular door names. This works because guide[4] and guide[3] were
                // assigned before this override.
                if (SystemModel.Uid == 63)
                {
                    _label1 = Loc.Form["Modal_DoorWidth"];
                    _label2 = Loc.Form["Modal_DoorHeight"];
                }
                guide[5] = guide[1] = _label3 = _label5 = Loc.Form["Modal_FixedWidth"];
                guide[0] = guide[2] = _label4 = _label6 = Loc.Form["Modal_FixedHeight"];
                _label7 = Loc.Form["Modal_LedgeWidth"];
                _label8 = Loc.Form["Modal_LedgeHeight"];
                useGuide = true;
            }

            // This block tests SubType rather than Uid, so it can also match a model a Uid block
            // above already handled. It then overwrites labels 1 to 4 and guide slots 0, 3, 4 and
            // 5.
            if (SaleConcept == SaleConcept.GapMeasure && SystemModel.SubType == SystemSubType.Sliding)
            {
                // These four Uids keep fixed height in guide[0] whatever the guide state; the
                // other sliding models show door height there when the guide is on.
                if (SystemModel.Uid is 34 or 48 or 55 or 70)
                {
                    guide[4] = _label1 = Loc.Form["Modal_TotalWidth"];
                    guide[3] = _showGuide ? Loc.Form["Modal_DoorHeight"] : Loc.Form["Modal_TotalHeight"];
                    _label2 = Loc.Form["Modal_TotalHeight"];
                    guide[5] = _label3 = Loc.Form["Modal_DoorWidth"];
                    guide[0] = _label4 = Loc.Form["Modal_FixedHeight"];
                }
                else
                {
                    guide[4] = _label1 = Loc.Form["Modal_TotalWidth"];
                    guide[3] = _showGuide ? Loc.Form["Modal_FixedHeight"] : Loc.Form["Modal_TotalHeight"];
                    _label2 = Loc.Form["Modal_TotalHeight"];
                    guide[5] = _label3 = Loc.Form["Modal_DoorWidth"];
                    guide[0] = _showGuide ? Loc.Form["Modal_DoorHeight"] : Loc.Form["Modal_FixedHeight"];
                    _label4 = Loc.Form["Modal_FixedHeight"];
                }
                useGuide = true;
            }

            // The folding guide slots do not line up with the labels. With the guide on, the fixed
            // height slot (slot 1, from guide[3]) is named door height, while the FixedHeight
            // input itself is labelled total height.
            if (SaleConcept == SaleConcept.GapMeasure && SystemModel.SubType == SystemSubType.Folding)
            {
                guide[4] = _label1 = Loc.Form["Modal_TotalWidth"];
                guide[0] = _label2 = Loc.Form["Modal_TotalHeight"];
                guide[1] = _label3 = Loc.Form["Modal_DoorWidth"];
                guide[3] = _label4 = Loc.Form["Modal_DoorHeight"];
                useGuide = true;
            }

            // One total height text goes to labels 2, 5 and 6 and to guide slots 0, 2 and 3 in a
            // single chained assignment.
            if (SaleConcept == SaleConcept.GapMeasure && SystemModel.Uid is 12 or 13 or 14 or 26 or 27 or 35 or 56)
            {
                guide[4] = _label1 = Loc.Form["Modal_TotalWidth"];
                guide[0] = guide[2] = guide[3] = _label2 = _label6 = _label5 = Loc.Form["Modal_TotalHeight"];
                guide[5] = _label3 = Loc.Form["Modal_DoorWidth"];
                guide[1] = _label4 = Loc.Form["Modal_FixedWidth"];
                useGuide = true;
            }

            // For Uid 18 the door width text lands in guide[5] and names slot 2; for 19 and 50 the
            // override below moves it to guide[4], which names slot 0.
            if (SaleConcept == SaleConcept.FinishedMeasure && SystemModel.Uid is 18 or 19 or 50)
            {
                guide[5] = _label1 = Loc.Form["Modal_DoorWidth"];
                guide[3] = _label2 = Loc.Form["Modal_DoorHeight"];
                guide[4] = _label3 = Loc.Form["Modal_FixedWidth"];
                guide[1] = _label4 = Loc.Form["Modal_FixedHeight"];
                guide[0] = _label5 = Loc.Form["Modal_TapeWidth"];
                guide[2] = _label6 = Loc.Form["Modal_TapeHeight"];
                // For 19 and 50, this overwrites all four first labels and their guide slots that
                // were set just above. Tape width and tape height stay as they were.
                if (SystemModel.Uid is 19 or 50)
                {
                    guide[4] = _label1 = Loc.Form["Modal_DoorWidth"];
                    guide[1] = _label2 = Loc.Form["Modal_DoorHeight"];
                    guide[5] = _label3 = Loc.Form["Modal_FixedWidth"];
                    guide[3] = _label4 = Loc.Form["Modal_FixedHeight"];
                }
                useGuide = true;
            }

            // Uid 29 puts total width in guide[1], so with the guide on that text names slot 4,
            // the Width value, rather than slot 0.
            if (SaleConcept == SaleConcept.GapMeasure && SystemModel.Uid == 29)
            {
                guide[1] = _label1 = Loc.Form["Modal_TotalWidth"];
                guide[3] = _label2 = Loc.Form["Modal_TotalHeight"];
                guide[5] = _label3 = Loc.Form["Modal_DoorWidth"];
                guide[0] = _label4 = Loc.Form["Modal_DoorHeight"];
                _label7 = Loc.Form["Modal_LedgeWidth"];
                guide[2] = guide[4] = _label5 = Loc.Form["Modal_FixedWidth"];
                _label6 = Loc.Form["Modal_LedgeHeight"];
                useGuide = true;
            }

            // Slot order here must match SetSystemLabels: 0 FixedWidth, 1 FixedHeight, 2
            // DoorWidth, 3 DoorHeight, 4 Width, 5 Height, 6 ExtraWidth, 7 ExtraHeight. With the
            // guide on, slots 0 to 5 read the guide array in the order 4, 3, 5, 0, 1, 2, not 0 to
            // 5. Slots 6 and 7 always use _label7 and _label8, even when the guide is on.
            _systemLabelsGuide = new List<KeyValuePair<int, string>>
            {
                new KeyValuePair<int, string>(0, useGuide ? guide[4] : _label1),
                new KeyValuePair<int, string>(1, useGuide ? guide[3] : _label2),
                new KeyValuePair<int, string>(2, useGuide ? guide[5] : _label3),
                new KeyValuePair<int, string>(3, useGuide ? guide[0] : _label4),
                new KeyValuePair<int, string>(4, useGuide ? guide[1] : _label5),
                new KeyValuePair<int, string>(5, useGuide ? guide[2] : _label6),
                new KeyValuePair<int, string>(6, _label7),
                new KeyValuePair<int, string>(7, _label8)
            };
            // The second pane's height shows where the model's labels name it; the price rules read it.
            _secondRowDoorHeight = _label4 != string.Empty;
        }

        /// <summary>
        /// This is the valid-submit handler of the measures form. It pushes values to the diagram
        /// and recalculates before hiding the measures card, so the disaggregated view appears with
        /// current numbers.
        /// </summary>
        private async Task ShowDisaggregatedMeasures()
        {
            if (ModelItem == null)
            {
                return;
            }
            SetSystemLabels();
            await Calculate();
            _showMeasures = false;
        }

        private void SetSystemLabels()
        {
            // Without an item there are no values, and the previous list and disaggregated split
            // are left as they were.
            if (ModelItem == null)
            {
                return;
            }
            // This rebuilds the value list in the same slot order that LabelsFix uses for names,
            // so index N in both lists describes the same measure.
            _systemLabels = new List<KeyValuePair<int, float?>>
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
            // The disaggregated view is refreshed only when it has already been captured. Before
            // its first render the reference is null and the call is skipped.
            _disaggregatedMeasures?.Disaggregate();
        }

        /// <summary>
        /// Clearing the type also clears the side, so a side cannot remain without a type. This
        /// handler does not recalculate; the price updates when the modal's form is saved.
        /// </summary>
        private void OnFrostedGlassTypeChanged(int? value)
        {
            if (ModelItem == null)
            {
                return;
            }
            if (!value.HasValue)
            {
                // Clearing the side first keeps the type and side pair consistent even if the type
                // is then set to null.
                ModelItem.FrostedGlassSide = null;
            }
            ModelItem.FrostedGlassType = value;
        }

        private async Task OpenFrostedGlassModal()
        {
            if (ModelItem == null)
            {
                return;
            }
            // The frosted glass list is reloaded before the modal opens so its type select shows
            // current entries. The other extras' modals open without loading, because their
            // choices come from enums or free input.
            await ListService.GetFrostedGlasses(true, false);
            await _modalFrostedGlass.ShowAsync();
        }

        /// <summary>
        /// The grid is refreshed before recalculating, so the extras row shows the new state even
        /// if pricing changes nothing. The modal closes last.
        /// </summary>
        private async Task FrostedGlassSave()
        {
            if (ModelItem == null)
            {
                return;
            }
            // After saving, the frosted glass row switches to set only if both type and side have
            // values and _validatorFrostedGlass passes.
            await _grid.RefreshDataAsync();
            await Calculate();
            await _modalFrostedGlass.HideAsync();
        }

        /// <summary>
        /// Both fields are cleared together, because the extra counts as set only when both have
        /// values.
        /// </summary>
        private async Task FrostedGlassClear()
        {
            if (ModelItem == null)
            {
                return;
            }
            // With both fields null, ValidFrostedGlass reports false, so after the refresh the row
            // shows Not_Applicable and its clear button turns disabled.
            ModelItem.FrostedGlassType = null;
            ModelItem.FrostedGlassSide = null;
            await _grid.RefreshDataAsync();
            await Calculate();
        }

        private async Task OpenGlassDesignModal()
        {
            if (ModelItem == null)
            {
                return;
            }
            await _modalGlassDesign.ShowAsync();
        }

        /// <summary>
        /// Runs as the design form's valid submit, after _validatorGlassDesign has passed, in the
        /// same refresh, recalculate, close order as FrostedGlassSave.
        /// </summary>
        private async Task GlassDesignSave()
        {
            await _grid.RefreshDataAsync();
            await Calculate();
            await _modalGlassDesign.HideAsync();
        }

        private async Task GlassDesignClear()
        {
            if (ModelItem == null)
            {
                return;
            }
            // Both prices are cleared because the design extra counts as set when either one has a
            // value.
            ModelItem.MeterDesignPrice = null;
            ModelItem.TotalDesignPrice = null;
            await _grid.RefreshDataAsync();
            await Calculate();
        }

        private async Task OpenDrillingModal()
        {
            if (ModelItem == null)
            {
                return;
            }
            await _modalDrilling.ShowAsync();
        }

        /// <summary>
        /// The drilling fields already recalculated while edited; this recalculates once more with
        /// the final values before closing.
        /// </summary>
        private async Task DrillingSave()
        {
            await _grid.RefreshDataAsync();
            await Calculate();
            await _modalDrilling.HideAsync();
        }

        /// <summary>
        /// The drilling price is reset to 0 rather than null, unlike perforation, which clears its
        /// price to null.
        /// </summary>
        private async Task DrillingClear()
        {
            if (ModelItem == null)
            {
                return;
            }
            ModelItem.DrillingType = null;
            ModelItem.DrillingNumber = null;
            // With type and number null, ValidDrilling reports false and Calculate no longer
            // reloads the extra prices.
            ModelItem.DrillingPrice = 0f;
            await _grid.RefreshDataAsync();
            await Calculate();
        }

        private async Task OpenPerforationModal()
        {
            if (ModelItem == null)
            {
                return;
            }
            await _modalPerforation.ShowAsync();
        }

        /// <summary>
        /// The perforation fields only stored their values while edited, so this is where they
        /// first reach the price.
        /// </summary>
        private async Task PerforationSave()
        {
            await _grid.RefreshDataAsync();
            await Calculate();
            await _modalPerforation.HideAsync();
        }

        private async Task PerforationClear()
        {
            if (ModelItem == null)
            {
                return;
            }
            // All three fields are cleared, including the free-text type, so the row falls back to
            // Not_Applicable.
            ModelItem.PerforationType = null;
            ModelItem.PerforationNumber = null;
            ModelItem.PerforationPrice = null;
            await _grid.RefreshDataAsync();
            await Calculate();
        }

        /// <summary>
        /// The picker is hidden before the fitting is loaded. If the fitting is not found, the
        /// quick view is not opened. Each pick starts a new OrderGlassFitting with
        /// quantity 1, where Total equals the without-glass price.
        /// </summary>
        private async Task OnGlassFittingChanged(GlassFittingView glassFittingView)
        {
            // The picker closes before the lookup, so it is already gone even when no fitting is
            // found.
            await _modalGlassFittings.HideAsync();
            var glassFitting = await DataService.Get<GlassFitting>(glassFittingView.Id, null);
            if (glassFitting == null)
            {
                return;
            }
            // Price and Total both start at PriceWithoutGlass, or 0 when it is null, so with
            // quantity 1 they agree; a fitting priced 35 starts with Price 35 and Total 35. The
            // quick view edits only PriceType and Quantity, and Total keeps the value set here.
            _orderGlassFitting = new OrderGlassFitting
            {
                Id = 0,
                PriceType = GlassFittingPriceType.PriceWithoutGlass.ToInt(),
                Price = glassFitting.PriceWithoutGlass ?? 0f,
                Quantity = 1,
                Total = glassFitting.PriceWithoutGlass ?? 0f,
                Status = OrderStatus.Pending.ToInt(),
                GlassFittingId = glassFitting.Id,
                GlassFitting = glassFitting,
                NoteId = 0,
                ItemStatus = ItemStatus.Added.ToInt(),
                IsActive = true
            };
            // The quick view opens only after _orderGlassFitting is set, because its body reads
            // the fitting's key and name.
            await _modalGlassFittingQuickView.ShowAsync();
        }

        /// <summary>
        /// This does nothing when no fitting has been picked. The second tuple element is null and
        /// the flag is false when the fitting is handed to the parent.
        /// </summary>
        private async Task SaveGlassFitting()
        {
            if (_orderGlassFitting == null)
            {
                return;
            }
            // The modal closes only after the parent has handled the new fitting.
            await OrderAdded.InvokeAsync((_orderGlassFitting, null, false));
            await _modalGlassFittingQuickView.HideAsync();
        }

        /// <summary>
        /// Sequence numbers are fixed and must stay unique and increasing within each builder. Gaps
        /// such as 12 to 339 are left for the fragments rendered through RenderMainForm, which use
        /// 18 to 338.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // A two-column row: the system diagram on the left and the main form on the right.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "col-12 col-md-7 mb-3");
            // Without a SystemModel the left column stays empty and no diagram reference is
            // captured.
            if (SystemModel != null)
            {
                builder.OpenComponent<SystemGenerator>(4);
                builder.AddAttribute(5, "SystemModel", SystemModel);
                builder.AddAttribute(6, "LabelSystemsMeasure", _systemLabels);
                builder.AddAttribute(7, "ShowGuide", _showGuide);
                builder.AddAttribute(8, "StringSystemsMeasure", _systemLabelsGuide);
                builder.AddAttribute(9, "FinishedMeasure", SaleConcept == SaleConcept.FinishedMeasure);
                builder.AddAttribute(10, "SystemModelImage", EventCallback.Factory.Create<byte[]>(this, OnSystemModelImageChanged));
                // The reference is captured only when SystemModel is not null.
                builder.AddComponentReferenceCapture(11, value => _systemGenerator = (SystemGenerator)value);
                builder.CloseComponent();
            }
            builder.CloseElement();
            builder.AddMarkupContent(12, "\n");
            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "col-12 col-md-5 mb-3");
            // The outer form wraps the whole right column with ModelItem as its model; the
            // measures card and each modal have their own forms with their own submit handlers.
            builder.OpenComponent<EditForm>(15);
            builder.AddAttribute(16, "Model", ModelItem);
            // The EditContext is ignored; the content is always RenderMainForm.
            builder.AddAttribute(17, "ChildContent", (RenderFragment<EditContext>)(context => RenderMainForm));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            // Each modal footer's submit button is outside its body form. The FormId passed here
            // must equal the id of the form that the matching body renders through its
            // EditFormAttributes.
            builder.AddMarkupContent(339, "\n\n");
            // The close button is hidden, so the footer offers only the accept button.
            builder.OpenComponent<HxModal>(340);
            builder.AddAttribute(341, "Title", Loc.Modal["FrostedGlass_Title"].Value);
            builder.AddAttribute(342, "ShowCloseButton", false);
            builder.AddAttribute(343, "BodyTemplate", (RenderFragment)RenderFrostedGlassModalBody);
            // The footer helper takes 385 to 388, so the reference capture that follows uses 389.
            builder.AddAttribute(384, "FooterTemplate", (RenderFragment)(b => RenderAcceptSubmit(b, 385, "EnTEtermiKAdINdWInCE")));
            builder.AddComponentReferenceCapture(389, value => _modalFrostedGlass = (HxModal)value);
            builder.CloseComponent();

            builder.AddMarkupContent(390, "\n\n");
            builder.OpenComponent<HxModal>(391);
            builder.AddAttribute(392, "Title", Loc.Modal["GlassDesign_Title"].Value);
            builder.AddAttribute(393, "ShowCloseButton", false);
            builder.AddAttribute(394, "BodyTemplate", (RenderFragment)RenderGlassDesignModalBody);
            builder.AddAttribute(423, "FooterTemplate", (RenderFragment)(b => RenderAcceptSubmit(b, 424, "YadykUHBvQiKZVxlEEVd")));
            builder.AddComponentReferenceCapture(428, value => _modalGlassDesign = (HxModal)value);
            builder.CloseComponent();

            builder.AddMarkupContent(429, "\n\n");
            builder.OpenComponent<HxModal>(430);
            builder.AddAttribute(431, "Title", Loc.Modal["Drilling_Title"].Value);
            builder.AddAttribute(432, "ShowCloseButton", false);
            builder.AddAttribute(433, "BodyTemplate", (RenderFragment)RenderDrillingModalBody);
            builder.AddAttribute(479, "FooterTemplate", (RenderFragment)(b => RenderAcceptSubmit(b, 480, "OHCLSRqQYZWtQUOQTCPP")));
            builder.AddComponentReferenceCapture(484, value => _modalDrilling = (HxModal)value);
            builder.CloseComponent();

            builder.AddMarkupContent(485, "\n\n");
            builder.OpenComponent<HxModal>(486);
            builder.AddAttribute(487, "Title", Loc.Modal["Perforation_Title"].Value);
            builder.AddAttribute(488, "ShowCloseButton", false);
            builder.AddAttribute(489, "BodyTemplate", (RenderFragment)RenderPerforationModalBody);
            builder.AddAttribute(525, "FooterTemplate", (RenderFragment)(b => RenderAcceptSubmit(b, 526, "iLTNsbYtqxBGPduotOfi")));
            builder.AddComponentReferenceCapture(530, value => _modalPerforation = (HxModal)value);
            builder.CloseComponent();

            builder.AddMarkupContent(531, "\n\n");
            builder.OpenComponent<HxModal>(532);
            // The fitting picker uses the default close button and a large size; choosing a row in
            // the GlassFittings list calls OnGlassFittingChanged.
            builder.AddAttribute(533, "Title", Loc.Modal[ModalComponentType.GlassFittings.GetName(false, false) + "_Title"].Value);
            builder.AddAttribute(534, "Size", ModalSize.Large);
            builder.AddAttribute(535, "BodyTemplate", (RenderFragment)(b =>
            {
                // The list is rendered in modal display mode, and ItemSelected is the only way
                // this component learns of a pick.
                b.OpenComponent<GlassFittings>(536);
                b.AddAttribute(537, "DisplayMode", ComponentDisplayMode.Modal);
                b.AddAttribute(538, "ItemSelected", EventCallback.Factory.Create<GlassFittingView>(this, OnGlassFittingChanged));
                b.CloseComponent();
            }));
            builder.AddComponentReferenceCapture(539, value => _modalGlassFittings = (HxModal)value);
            builder.CloseComponent();

            builder.AddMarkupContent(540, "\n\n");
            builder.OpenComponent<HxModal>(541);
            // The quick view title is built from the localized singular name of a glass fitting.
            builder.AddAttribute(542, "Title", Loc.Modal["QuickView_Title", Component.GlassFittings.Singular(Loc, false)].Value);
            builder.AddAttribute(543, "ShowCloseButton", false);
            builder.AddAttribute(544, "BodyTemplate", (RenderFragment)RenderGlassFittingQuickViewBody);
            // The quick view's footer has its own cancel and accept buttons instead of the shared
            // accept helper.
            builder.AddAttribute(594, "FooterTemplate", (RenderFragment)RenderGlassFittingQuickViewFooter);
            builder.AddComponentReferenceCapture(604, value => _modalGlassFittingQuickView = (HxModal)value);
            builder.CloseComponent();

            builder.AddMarkupContent(605, "\n\n");
            builder.OpenComponent<GridDialog<OrderMeasure>>(606);
            builder.AddAttribute(607, "Item", ModelItem);
            builder.AddAttribute(608, "Type", GridDialogType);
            builder.AddAttribute(609, "Settings", Settings);
            builder.AddComponentReferenceCapture(610, value => GridDialog = (GridDialog<OrderMeasure>)value);
            builder.CloseComponent();
        }

        /// <summary>
        /// This uses sequence through sequence + 5, so a caller must leave six numbers free. For
        /// example, 20 is followed by the next attribute at 26.
        /// </summary>
        private void RenderStatusBadge(RenderTreeBuilder builder, int sequence, string text, bool value)
        {
            // Text, tooltip, icon pair, colour pair and the valid flag are all the badge receives;
            // Value is recomputed from the validators on every render.
            builder.OpenComponent<StatusBadge>(sequence);
            builder.AddAttribute(sequence + 1, "Text", text);
            builder.AddAttribute(sequence + 2, "Tooltip", (Loc.Form["OrderInvalid_Tooltip"].Value, (string)null));
            builder.AddAttribute(sequence + 3, "Icon", StatusIcons);
            builder.AddAttribute(sequence + 4, "IconColor", StatusColors);
            builder.AddAttribute(sequence + 5, "Value", value);
            builder.CloseComponent();
        }

        /// <summary>
        /// This uses sequence through sequence + 3.
        /// </summary>
        private void RenderAcceptSubmit(RenderTreeBuilder builder, int sequence, string formId)
        {
            builder.OpenComponent<HxSubmit>(sequence);
            builder.AddAttribute(sequence + 1, "Text", Loc.Shared["ButtonAccept_Text"].Value);
            builder.AddAttribute(sequence + 2, "Color", ThemeColor.Primary);
            // The FormId ties this button, rendered in a modal footer, to the form rendered in
            // that modal's body.
            builder.AddAttribute(sequence + 3, "FormId", formId);
            builder.CloseComponent();
        }

        private void RenderMainForm(RenderTreeBuilder builder)
        {
            builder.OpenComponent<HxCard>(18);
            // The badge takes sequence numbers 20 to 25, and the body template follows at 26.
            builder.AddAttribute(19, "HeaderTemplate", (RenderFragment)(b => RenderStatusBadge(b, 20, Loc.Form["Header_GlassSpecs"], ValidSpecs())));
            builder.AddAttribute(26, "BodyTemplate", (RenderFragment)RenderGlassSpecsBody);
            builder.CloseComponent();

            // The measures card is removed from the tree while the disaggregated view is shown.
            if (_showMeasures)
            {
                // The measures card's header, body and footer fragments use sequence numbers 62 to
                // 177.
                builder.OpenComponent<HxCard>(58);
                builder.AddAttribute(59, "HeaderCssClass", "d-flex justify-content-between");
                builder.AddAttribute(60, "FooterCssClass", "d-flex justify-content-between");
                builder.AddAttribute(61, "HeaderTemplate", (RenderFragment)RenderMeasuresHeader);
                builder.AddAttribute(83, "BodyTemplate", (RenderFragment)RenderMeasuresBody);
                builder.AddAttribute(167, "FooterTemplate", (RenderFragment)RenderMeasuresFooter);
                builder.CloseComponent();
            }

            // The disaggregated view always stays in the tree and is only visually hidden, so its
            // captured reference stays available to SetSystemLabels while the measures card is
            // shown.
            builder.OpenElement(178, "div");
            builder.AddAttribute(179, "class", _showMeasures ? "visually-hidden" : string.Empty);
            builder.OpenComponent<DisaggregatedMeasures>(180);
            builder.AddAttribute(181, "MeasureModel", ModelItem);
            // Calculate takes no argument, so the OrderMeasure the view passes back is ignored and
            // ModelItem is priced as it stands.
            builder.AddAttribute(182, "MeasureModelChanged", EventCallback.Factory.Create<OrderMeasure>(this, Calculate));
            builder.AddAttribute(183, "SaleConcept", SaleConcept);
            builder.AddAttribute(184, "SystemModel", SystemModel);
            // Edit brings the measures card back. The disaggregated component stays mounted under
            // the hidden class.
            builder.AddAttribute(185, "EditClicked", EventCallback.Factory.Create(this, () => { _showMeasures = true; }));
            builder.AddAttribute(186, "IsSalesControl", true);
            // Flipping the Uid 20 tape switch changes only this attribute; the price is not
            // recalculated.
            builder.AddAttribute(187, "IsChecked", _isChecked);
            builder.AddComponentReferenceCapture(188, value => _disaggregatedMeasures = (DisaggregatedMeasures)value);
            builder.CloseComponent();
            builder.CloseElement();

            // While collapsed, a plain card shows only the header. The expand button sets
            // _showExtraSpecs to true, and the expanded header's button sets it back to false.
            if (!_showExtraSpecs)
            {
                builder.OpenElement(189, "div");
                builder.AddAttribute(190, "class", "card");
                builder.OpenElement(191, "div");
                builder.AddAttribute(192, "class", "card-header d-flex justify-content-between");
                // The header helper uses 193 to 200, which is why the expanded HxCard starts at
                // 201.
                RenderExtraSpecsHeader(builder, 193, Loc.Shared["ButtonExtras_Tooltip"], true);
                builder.CloseElement();
                builder.CloseElement();
            }
            else
            {
                builder.OpenComponent<HxCard>(201);
                builder.AddAttribute(202, "HeaderCssClass", "d-flex justify-content-between");
                builder.AddAttribute(203, "FooterCssClass", "d-flex justify-content-end");
                // Here the helper uses 205 to 212, and the body template follows at 213.
                builder.AddAttribute(204, "HeaderTemplate", (RenderFragment)(b => RenderExtraSpecsHeader(b, 205, Loc.Shared["ButtonExtrasHide_Tooltip"], false)));
                builder.AddAttribute(213, "BodyTemplate", (RenderFragment)RenderExtraSpecsBody);
                builder.AddAttribute(250, "FooterTemplate", (RenderFragment)(b =>
                {
                    b.OpenComponent<HxButton>(251);
                    b.AddAttribute(252, "Text", Loc.Shared["ButtonAdd_Text", Loc.Component["GlassFittings_Singular"].Value.ToLower()].Value);
                    b.AddAttribute(253, "Color", ThemeColor.Secondary);
                    // Opens the fitting picker; the fitting itself is built when a row is chosen.
                    b.AddAttribute(254, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _modalGlassFittings.ShowAsync()));
                    b.CloseComponent();
                }));
                builder.CloseComponent();
            }

            // The price card's badge uses 257 to 262 and its body starts at 263.
            builder.OpenComponent<HxCard>(255);
            builder.AddAttribute(256, "HeaderTemplate", (RenderFragment)(b => RenderStatusBadge(b, 257, Loc.Form["Header_Price"], ValidPrice())));
            builder.AddAttribute(263, "BodyTemplate", (RenderFragment)RenderPriceBody);
            builder.CloseComponent();
        }

        private void RenderGlassSpecsBody(RenderTreeBuilder builder)
        {
            builder.OpenElement(27, "div");
            builder.AddAttribute(28, "class", "row mb-3");
            builder.OpenElement(29, "div");
            builder.AddAttribute(30, "class", "col-12 col-sm-6 col-md-6 mb-3");
            // The type select is nullable; choosing its null entry sends null to
            // OnGlassTypeChanged, which drops the thickness and disables the thickness select.
            builder.OpenComponent<HxSelect<int?, GlassType>>(31);
            builder.AddAttribute(32, "Label", Loc.Form["Label_GlassType"].Value);
            // GlassTypes is loaded once in OnInitializedAsync.
            builder.AddAttribute(33, "Data", ListService.GlassTypes);
            builder.AddAttribute(34, "Value", ModelItem.GlassTypeId);
            builder.AddAttribute(35, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.GlassTypeId));
            builder.AddAttribute(36, "ValueChanged", EventCallback.Factory.Create<int?>(this, OnGlassTypeChanged));
            builder.AddAttribute(37, "ValueSelector", (Func<GlassType, int?>)(i => i.Id));
            builder.AddAttribute(38, "TextSelector", (Func<GlassType, string>)(i => i.Name));
            builder.AddAttribute(39, "Nullable", true);
            builder.AddAttribute(40, "NullText", Loc.Form["Select_NullItem"].Value);
            builder.AddAttribute(41, "NullDataText", Loc.Form["Select_NullData"].Value);
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(42, "\n            ");
            builder.OpenElement(43, "div");
            builder.AddAttribute(44, "class", "col-12 col-sm-6 col-md-6 mb-3");
            builder.OpenComponent<HxSelect<int?, GlassSpecs>>(45);
            builder.AddAttribute(46, "Label", Loc.Form["Label_Thickness"].Value);
            // GlassSpecs is the list reloaded for the current glass type, so its entries change
            // whenever the type changes.
            builder.AddAttribute(47, "Data", ListService.GlassSpecs);
            builder.AddAttribute(48, "Value", ModelItem.GlassSpecsId);
            builder.AddAttribute(49, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.GlassSpecsId));
            builder.AddAttribute(50, "ValueChanged", EventCallback.Factory.Create<int?>(this, OnThicknessChanged));
            builder.AddAttribute(51, "ValueSelector", (Func<GlassSpecs, int?>)(i => i.Id));
            builder.AddAttribute(52, "AutoSort", false);
            // AutoSort is off, so thicknesses appear in list order. The text is the thickness
            // formatted in millimetres.
            builder.AddAttribute(53, "TextSelector", (Func<GlassSpecs, string>)(i => LinearMeasure.MM.FromValue(Loc, i.Thickness?.Value)));
            builder.AddAttribute(54, "Nullable", true);
            builder.AddAttribute(55, "NullText", Loc.Form["Select_NullItem"].Value);
            builder.AddAttribute(56, "NullDataText", Loc.Form["Select_NullData"].Value);
            // The thickness select stays disabled until _thicknessListLoaded is true.
            builder.AddAttribute(57, "Enabled", _thicknessListLoaded);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }

        private void RenderMeasuresHeader(RenderTreeBuilder builder)
        {
            // The badge uses 62 to 67, so the measure type block starts at 68.
            RenderStatusBadge(builder, 62, Loc.Form["Header_Measures"], ValidMeasures());
            // The measure-type selector appears only when the item requires it, and never for Uid
            // 65 or 67.
            bool showMeasureType = (ModelItem?.MeasureTypeNeeded ?? false) && SystemModel?.Uid is not (65 or 67);
            if (showMeasureType)
            {
                builder.OpenElement(68, "div");
                builder.AddAttribute(69, "class", "d-flex gap-2");
                builder.OpenElement(70, "h6");
                builder.AddAttribute(71, "class", "col-form-label");
                builder.AddContent(72, Loc.Form["Label_MeasureType"].Value);
                builder.CloseElement();
                builder.AddMarkupContent(73, "\n                    ");
                builder.OpenComponent<HxSelect<int?, KeyValuePair<int, string>>>(74);
                builder.AddAttribute(75, "AutoSort", false);
                // Not nullable, so once shown the select always holds one of the MeasureType
                // entries.
                builder.AddAttribute(76, "Nullable", false);
                builder.AddAttribute(77, "Data", Loc.ToCollection<MeasureType>());
                builder.AddAttribute(78, "Value", ModelItem.MeasureType);
                builder.AddAttribute(79, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.MeasureType));
                builder.AddAttribute(80, "ValueChanged", EventCallback.Factory.Create<int?>(this, OnMeasureTypeChanged));
                builder.AddAttribute(81, "ValueSelector", EnumValueSelector);
                builder.AddAttribute(82, "TextSelector", EnumTextSelector);
                builder.CloseComponent();
                builder.CloseElement();
            }
        }

        private void RenderMeasuresBody(RenderTreeBuilder builder)
        {
            // The tape side switch appears only for Uid 20. It only flips _isChecked, which the
            // disaggregated view receives as IsChecked.
            if (SystemModel.Uid == 20)
            {
                builder.OpenComponent<HxSwitch>(84);
                // The switch text shows the side currently chosen.
                builder.AddAttribute(85, "Text", _isChecked ? Loc.Form["Tape_right"].Value : Loc.Form["Tape_left"].Value);
                builder.AddAttribute(86, "Reverse", true);
                builder.AddAttribute(87, "Value", _isChecked);
                builder.AddAttribute(88, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => { _isChecked = value; }));
                builder.AddAttribute(89, "ValueExpression", (Expression<Func<bool>>)(() => _isChecked));
                builder.CloseComponent();
            }
            // The card footer's submit button reaches this form through its FormId, so a valid
            // submit here runs ShowDisaggregatedMeasures.
            builder.OpenComponent<EditForm>(90);
            builder.AddAttribute(91, "Model", ModelItem);
            builder.AddAttribute(92, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, ShowDisaggregatedMeasures));
            // The extra attributes give the form the id the footer's submit targets.
            builder.AddAttribute(93, "AdditionalAttributes", (Dictionary<string, object>)EditFormAttributes6);
            builder.AddAttribute(94, "ChildContent", (RenderFragment<EditContext>)(context => RenderMeasuresForm));
            builder.CloseComponent();
        }

        private void RenderMeasuresForm(RenderTreeBuilder builder)
        {
            // Only _validatorMeasures checks this form; assembly scanning is turned off so no
            // other validator is picked up.
            builder.OpenComponent<FluentValidationValidator>(95);
            builder.AddAttribute(96, "Validator", _validatorMeasures);
            builder.AddAttribute(97, "DisableAssemblyScanning", true);
            builder.CloseComponent();
            builder.AddMarkupContent(98, "\n                    ");
            builder.OpenElement(99, "div");
            builder.AddAttribute(100, "class", "row");
            // Only this input gets an element id.
            RenderMeasureInput(builder, this, 101, "col-12 col-sm-6 col-md-6 mb-3", _label1, ModelItem.FixedWidth, () => ModelItem.FixedWidth, OnFixedWidthChanged, "fixedWidth");
            builder.AddMarkupContent(109, "\n                        ");
            // RenderMeasureInput takes 101 to 108, the markup line takes 109, and the next input
            // starts at 110.
            RenderMeasureInput(builder, this, 110, "col-12 col-sm-6 col-md-6 mb-3", _label2, ModelItem.FixedHeight, () => ModelItem.FixedHeight, OnFixedHeightChanged);
            builder.CloseElement();
            // Door width always sits in this row; the door height input joins it only when
            // LabelsFix gave _label4 text.
            if (_secondRow)
            {
                builder.OpenElement(117, "div");
                builder.AddAttribute(118, "class", "row");
                RenderMeasureInput(builder, this, 119, "col-12 col-sm-6 col-md-6 mb-3", _label3, ModelItem.DoorWidth, () => ModelItem.DoorWidth, OnDoorWidthChanged);
                // The door height input sits inside the second row and is shown only when both
                // _secondRow and _secondRowDoorHeight are true.
                if (_secondRowDoorHeight)
                {
                    RenderMeasureInput(builder, this, 126, "col-12 col-sm-6 col-md-6 mb-3", _label4, ModelItem.DoorHeight, () => ModelItem.DoorHeight, OnDoorHeightChanged);
                }
                builder.CloseElement();
            }
            // Width and height use the wider md-6 layout, the same as the fourth row.
            if (_thirdRow)
            {
                builder.OpenElement(133, "div");
                builder.AddAttribute(134, "class", "row");
                RenderMeasureInput(builder, this, 135, "col-12 col-sm-12 col-md-6 mb-3", _label5, ModelItem.Width, () => ModelItem.Width, OnWidthChanged);
                builder.AddMarkupContent(142, "\n                            ");
                RenderMeasureInput(builder, this, 143, "col-12 col-sm-12 col-md-6 mb-3", _label6, ModelItem.Height, () => ModelItem.Height, OnHeightChanged);
                builder.CloseElement();
            }
            // Extra width and extra height take their labels from _label7 and _label8, the only
            // labels that also name diagram slots 6 and 7.
            if (_fourthRow)
            {
                builder.OpenElement(150, "div");
                builder.AddAttribute(151, "class", "row");
                RenderMeasureInput(builder, this, 152, "col-12 col-sm-12 col-md-6 mb-3", _label7, ModelItem.ExtraWidth, () => ModelItem.ExtraWidth, OnExtraWidthChanged);
                builder.AddMarkupContent(159, "\n                            ");
                RenderMeasureInput(builder, this, 160, "col-12 col-sm-12 col-md-6 mb-3", _label8, ModelItem.ExtraHeight, () => ModelItem.ExtraHeight, OnExtraHeightChanged);
                builder.CloseElement();
            }
        }

        /// <summary>
        /// This uses sequence through sequence + 7, so callers space calls 8 or more apart. For
        /// example, 101 is followed by 109. The id attribute is added only when an id is given.
        /// </summary>
        /// <summary>
        /// A measure's number input in its column; the legacy measure list draws its inputs with
        /// it too, handing itself as the receiver of the change.
        /// </summary>
        internal static void RenderMeasureInput(RenderTreeBuilder builder, object receiver, int sequence, string cssClass, string label, float? value,
            Expression<Func<float?>> valueExpression, Func<float?, Task> valueChanged, string id = null)
        {
            builder.OpenElement(sequence, "div");
            builder.AddAttribute(sequence + 1, "class", cssClass);
            builder.OpenComponent<HxInputNumber<float?>>(sequence + 2);
            builder.AddAttribute(sequence + 3, "Label", label);
            builder.AddAttribute(sequence + 4, "Value", value);
            builder.AddAttribute(sequence + 5, "ValueExpression", valueExpression);
            // The callback is bound to the given receiver, so the component passed as receiver
            // handles the change and renders again after it.
            builder.AddAttribute(sequence + 6, "ValueChanged", EventCallback.Factory.Create<float?>(receiver, valueChanged));
            if (id != null)
            {
                // Sequence + 7 is used only when an id is given; otherwise the slot stays unused.
                builder.AddAttribute(sequence + 7, "AdditionalAttributes", new Dictionary<string, object> { { "id", id } });
            }
            builder.CloseComponent();
            builder.CloseElement();
        }

        private void RenderMeasuresFooter(RenderTreeBuilder builder)
        {
            builder.OpenComponent<HxButton>(168);
            builder.AddAttribute(169, "Tooltip", Loc.Form["ButtonGuide_Text"].Value);
            builder.AddAttribute(170, "Color", ThemeColor.Secondary);
            // A filled eye shows while the guide is on, a slashed eye while it is off.
            builder.AddAttribute(171, "Icon", _showGuide ? BootstrapIcon.EyeFill : BootstrapIcon.EyeSlashFill);
            // Toggling the guide must rerun LabelsFix, because several guide texts depend on
            // _showGuide.
            builder.AddAttribute(172, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
            {
                _showGuide = !_showGuide;
                LabelsFix();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(173, "\n            ");
            builder.OpenComponent<HxSubmit>(174);
            builder.AddAttribute(175, "Text", Loc.Shared["ButtonDisaggregatedMeasures_Text"].Value);
            builder.AddAttribute(176, "Color", ThemeColor.Secondary);
            // This id must match the id the measures form gets through EditFormAttributes6.
            builder.AddAttribute(177, "FormId", "QfzjmWiUYswxnKZnJrrr");
            builder.CloseComponent();
        }

        /// <summary>
        /// The button sets _showExtraSpecs to the passed value rather than toggling it. The
        /// collapsed header passes true and the expanded header passes false.
        /// </summary>
        private void RenderExtraSpecsHeader(RenderTreeBuilder builder, int sequence, string tooltip, bool showExtraSpecs)
        {
            builder.OpenElement(sequence, "div");
            builder.AddAttribute(sequence + 1, "class", "my-auto");
            builder.AddContent(sequence + 2, Loc.Form["Header_ExtraSpecs"].Value);
            builder.CloseElement();
            builder.AddMarkupContent(sequence + 3, "\n            ");
            builder.OpenComponent<HxButton>(sequence + 4);
            builder.AddAttribute(sequence + 5, "Settings", Constants.ButtonSettingsMap[ButtonType.Expand]);
            builder.AddAttribute(sequence + 6, "Tooltip", tooltip);
            // Because each header passes a fixed value, the collapsed header can only open the
            // card and the expanded header can only close it.
            builder.AddAttribute(sequence + 7, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _showExtraSpecs = showExtraSpecs; }));
            builder.CloseComponent();
        }

        private void RenderExtraSpecsBody(RenderTreeBuilder builder)
        {
            builder.OpenComponent<HxGrid<Model>>(214);
            // The grid pulls its four rows from SpecsProvider each time it loads or
            // RefreshDataAsync runs.
            builder.AddAttribute(215, "DataProvider", new GridDataProviderDelegate<Model>(SpecsProvider));
            // The header row is hidden, so the column header texts never show.
            builder.AddAttribute(216, "HeaderRowCssClass", "visually-hidden");
            builder.AddAttribute(217, "ItemRowCssClass", "h-100");
            builder.AddAttribute(218, "SelectionEnabled", false);
            builder.AddAttribute(219, "Columns", (RenderFragment)(columns =>
            {
                columns.OpenComponent<HxGridColumn<Model>>(220);
                columns.AddAttribute(221, "HeaderText", "Specs");
                columns.AddAttribute(222, "ItemTemplate", (RenderFragment<Model>)(item => b =>
                {
                    b.OpenComponent<HxButtonGroup>(223);
                    b.AddAttribute(224, "CssClass", "w-100");
                    b.AddAttribute(225, "ChildContent", (RenderFragment)(group =>
                    {
                        group.OpenComponent<HxButton>(226);
                        group.AddAttribute(227, "Icon", BootstrapIcon.X);
                        // The clear button is enabled only for a set extra, so an unset extra
                        // cannot be cleared.
                        group.AddAttribute(228, "Enabled", item.Value);
                        // Each button runs the callback stored on its row, so one template serves
                        // all four extras.
                        group.AddAttribute(229, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, item.OnClearClick));
                        group.AddAttribute(230, "Color", item.Value ? ThemeColor.Primary : ThemeColor.Secondary);
                        group.CloseComponent();
                        group.AddMarkupContent(231, "\n                                ");
                        group.OpenComponent<HxButton>(232);
                        group.AddAttribute(233, "Text", item.ButtonText);
                        group.AddAttribute(234, "CssClass", "w-100");
                        group.AddAttribute(235, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, item.OnClick));
                        group.AddAttribute(236, "Color", item.Value ? ThemeColor.Primary : ThemeColor.Secondary);
                        group.CloseComponent();
                    }));
                    b.CloseComponent();
                }));
                columns.CloseComponent();
                columns.AddMarkupContent(237, "\n                    ");
                columns.OpenComponent<HxGridColumn<Model>>(238);
                columns.AddAttribute(239, "HeaderText", "Description");
                columns.AddAttribute(240, "ItemCssClass", "h-100");
                columns.AddAttribute(241, "ItemTemplate", (RenderFragment<Model>)(item => b =>
                {
                    // The Description column shows the row's text with a circle whose colour
                    // follows the row's set flag.
                    b.OpenComponent<StatusBadge>(242);
                    b.AddAttribute(243, "Icon", CircleIcons);
                    b.AddAttribute(244, "ShowingInGrid", true);
                    b.AddAttribute(245, "IconColor", CircleColors);
                    b.AddAttribute(246, "Text", item.Text);
                    b.AddAttribute(247, "TextColor", CircleColors);
                    b.AddAttribute(248, "Value", item.Value);
                    b.CloseComponent();
                }));
                columns.CloseComponent();
            }));
            // The reference is captured each time this grid renders, which is only while the
            // extras card is open.
            builder.AddComponentReferenceCapture(249, value => _grid = (HxGrid<Model>)value);
            builder.CloseComponent();
        }

        private void RenderPriceBody(RenderTreeBuilder builder)
        {
            builder.OpenElement(264, "div");
            builder.AddAttribute(265, "class", "row d-flex");
            builder.OpenElement(266, "div");
            builder.AddAttribute(267, "class", "col-4 col-md-3 mb-3");
            // Edits go through OnQuantityChanged, which lifts values below 1 to 1 before
            // recalculating.
            builder.OpenComponent<HxInputNumber<int?>>(268);
            builder.AddAttribute(269, "Label", Loc.Form["Label_Quantity"].Value);
            builder.AddAttribute(270, "Value", ModelItem.Quantity);
            builder.AddAttribute(271, "ValueChanged", EventCallback.Factory.Create<int?>(this, OnQuantityChanged));
            builder.AddAttribute(272, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.Quantity));
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(273, "\n            ");
            builder.OpenElement(274, "div");
            builder.AddAttribute(275, "class", "col-8 col-md-3 mb-3");
            builder.OpenComponent<HxSelect<int?, KeyValuePair<int, string>>>(276);
            // Price types come from PriceTypeNoProcess, not from the enum the fitting quick view
            // uses.
            builder.AddAttribute(277, "Data", Loc.ToCollection<PriceTypeNoProcess>());
            builder.AddAttribute(278, "Label", Loc.Form["Label_PriceType"].Value);
            builder.AddAttribute(279, "Value", ModelItem.PriceType);
            builder.AddAttribute(280, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.PriceType));
            builder.AddAttribute(281, "ValueChanged", EventCallback.Factory.Create<int?>(this, OnPriceTypeChanged));
            builder.AddAttribute(282, "ValueSelector", EnumValueSelector);
            builder.AddAttribute(283, "TextSelector", EnumTextSelector);
            builder.AddAttribute(284, "Nullable", false);
            builder.AddAttribute(285, "AutoSort", false);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(286, "\n        ");
            builder.OpenElement(287, "div");
            builder.AddAttribute(288, "class", "row d-flex mt-3");

            builder.OpenElement(289, "div");
            builder.AddAttribute(290, "class", "col-4 col-md-4 mb-3");
            builder.OpenElement(291, "div");
            builder.AddAttribute(292, "class", "position-relative w-100 h-100");
            // The raw Subtotal input is disabled and sits under the overlay text box drawn right
            // after it.
            builder.OpenComponent<HxInputNumber<float?>>(293);
            builder.AddAttribute(294, "Label", Loc.Form["Label_Subtotal"].Value);
            builder.AddAttribute(295, "Value", ModelItem.Subtotal);
            builder.AddAttribute(296, "ValueExpression", (Expression<Func<float?>>)(() => ModelItem.Subtotal));
            builder.AddAttribute(297, "InputCssClass", "text-white bg-transparent");
            builder.AddAttribute(298, "CssClass", "position-absolute bottom-0 start-0 w-100");
            builder.AddAttribute(299, "Enabled", false);
            builder.CloseComponent();
            builder.AddMarkupContent(300, "\n                    ");
            // The overlay uses 301 to 308, so the next markup takes 309.
            RenderOverlayText(builder, 301, ModelItem.SubtotalText, value => ModelItem.SubtotalText = value, () => ModelItem.SubtotalText);
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(309, "\n            ");
            builder.OpenElement(310, "div");
            builder.AddAttribute(311, "class", "col-4 col-md-4 mb-3");
            builder.OpenComponent<HxInputNumber<float?>>(312);
            builder.AddAttribute(313, "Label", Loc.Form["Label_Adjustments"].Value);
            builder.AddAttribute(314, "Value", ModelItem.Adjustments);
            // Edits go through OnAdjustmentsChanged, which caps a negative value at minus the
            // current Subtotal before recalculating.
            builder.AddAttribute(315, "ValueChanged", EventCallback.Factory.Create<float?>(this, OnAdjustmentsChanged));
            builder.AddAttribute(316, "ValueExpression", (Expression<Func<float?>>)(() => ModelItem.Adjustments));
            builder.AddAttribute(317, "InputGroupStartText", "$");
            builder.CloseComponent();
            builder.CloseElement();

            builder.AddMarkupContent(318, "\n            ");
            builder.OpenElement(319, "div");
            builder.AddAttribute(320, "class", "col-4 col-md-4 mb-3");
            builder.OpenElement(321, "div");
            builder.AddAttribute(322, "class", "position-relative w-100 h-100");
            // Total is a non-nullable float here, unlike Subtotal, so the input binds to float
            // rather than float?.
            builder.OpenComponent<HxInputNumber<float>>(323);
            builder.AddAttribute(324, "Label", Loc.Form["Label_Total"].Value);
            builder.AddAttribute(325, "Value", ModelItem.Total);
            builder.AddAttribute(326, "ValueExpression", (Expression<Func<float>>)(() => ModelItem.Total));
            builder.AddAttribute(327, "InputCssClass", "text-white bg-transparent");
            builder.AddAttribute(328, "CssClass", "position-absolute bottom-0 start-0 w-100");
            builder.AddAttribute(329, "Enabled", false);
            builder.CloseComponent();
            builder.AddMarkupContent(330, "\n                    ");
            // The same overlay pattern as Subtotal, using 331 to 338, which closes the range
            // RenderMainForm may use.
            RenderOverlayText(builder, 331, ModelItem.TotalText, value => ModelItem.TotalText = value, () => ModelItem.TotalText);
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// This is a disabled text box laid over the disabled numeric field, so the formatted
        /// SubtotalText or TotalText shows in place of the raw number.
        /// </summary>
        private void RenderOverlayText(RenderTreeBuilder builder, int sequence, string value, Action<string> valueChanged, Expression<Func<string>> valueExpression)
        {
            builder.OpenComponent<HxInputText>(sequence);
            builder.AddAttribute(sequence + 1, "Enabled", false);
            builder.AddAttribute(sequence + 2, "CssClass", "position-absolute bottom-0 start-0 w-100");
            builder.AddAttribute(sequence + 3, "InputCssClass", "border-0");
            // The one-pixel margin and the two-pixel shorter width keep the overlay inside the
            // border of the input beneath it.
            builder.AddAttribute(sequence + 4, "style", "margin: 1px; width: calc(100% - 2px);");
            builder.AddAttribute(sequence + 5, "Value", value);
            builder.AddAttribute(sequence + 6, "ValueChanged", EventCallback.Factory.Create<string>(this, valueChanged));
            builder.AddAttribute(sequence + 7, "ValueExpression", valueExpression);
            builder.CloseComponent();
        }

        private void RenderFrostedGlassModalBody(RenderTreeBuilder builder)
        {
            builder.OpenComponent<EditForm>(344);
            builder.AddAttribute(345, "Model", ModelItem);
            builder.AddAttribute(346, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, FrostedGlassSave));
            // The extra attributes give this form the id that the frosted glass footer's submit
            // targets.
            builder.AddAttribute(347, "AdditionalAttributes", (Dictionary<string, object>)EditFormAttributes);
            builder.AddAttribute(348, "ChildContent", (RenderFragment<EditContext>)(context => RenderFrostedGlassForm));
            builder.CloseComponent();
        }

        /// <summary>
        /// The frosted glass type and side, bound to ModelItem; a cleared type also clears the
        /// side (OnFrostedGlassTypeChanged).
        /// </summary>
        private void RenderFrostedGlassForm(RenderTreeBuilder builder)
        {
            // The validator helper uses 349 to 351, so the markup line follows at 352.
            RenderFluentValidator(builder, 349, _validatorFrostedGlass);
            builder.AddMarkupContent(352, "\n            ");
            builder.OpenElement(353, "div");
            builder.AddAttribute(354, "class", "row");
            builder.OpenElement(355, "div");
            builder.AddAttribute(356, "class", "col-12 col-md-6 mb-3");
            builder.OpenComponent<HxSelect<int?, FrostedGlass>>(357);
            builder.AddAttribute(358, "Label", Loc.Form["Select_FrostedGlass_Type"].Value);
            builder.AddAttribute(359, "Data", ListService.FrostedGlasses);
            builder.AddAttribute(360, "Value", ModelItem.FrostedGlassType);
            builder.AddAttribute(361, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.FrostedGlassType));
            builder.AddAttribute(362, "ValueChanged", EventCallback.Factory.Create<int?>(this, OnFrostedGlassTypeChanged));
            builder.AddAttribute(363, "ValueSelector", (Func<FrostedGlass, int?>)(i => i.Id));
            builder.AddAttribute(364, "TextSelector", (Func<FrostedGlass, string>)(i => i.Name));
            // Not nullable here, so once the modal holds a type, only another type can be chosen;
            // clearing goes through FrostedGlassClear.
            builder.AddAttribute(365, "Nullable", false);
            builder.AddAttribute(366, "NullText", Loc.Form["Select_NullItem"].Value);
            builder.AddAttribute(367, "NullDataText", Loc.Form["Select_NullData"].Value);
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(368, "\n                ");
            builder.OpenElement(369, "div");
            builder.AddAttribute(370, "class", "col-12 col-md-6 mb-3");
            builder.OpenComponent<HxSelect<int?, KeyValuePair<int, string>>>(371);
            builder.AddAttribute(372, "AutoSort", false);
            builder.AddAttribute(373, "Label", Loc.Form["Select_FrostedGlass_Side"].Value);
            builder.AddAttribute(374, "Data", Loc.ToCollection<FrostedGlassSide>());
            builder.AddAttribute(375, "Value", ModelItem.FrostedGlassSide);
            // The side is stored directly, without recalculating; the price updates when the modal
            // is saved.
            builder.AddAttribute(376, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => { ModelItem.FrostedGlassSide = value; }));
            builder.AddAttribute(377, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.FrostedGlassSide));
            builder.AddAttribute(378, "ValueSelector", EnumValueSelector);
            builder.AddAttribute(379, "TextSelector", EnumTextSelector);
            builder.AddAttribute(380, "Nullable", false);
            builder.AddAttribute(381, "NullText", Loc.Form["Select_NullItem"].Value);
            builder.AddAttribute(382, "NullDataText", Loc.Form["Select_NullData"].Value);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }

        private void RenderGlassDesignModalBody(RenderTreeBuilder builder)
        {
            builder.OpenComponent<EditForm>(395);
            builder.AddAttribute(396, "Model", ModelItem);
            builder.AddAttribute(397, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, GlassDesignSave));
            builder.AddAttribute(398, "AdditionalAttributes", (Dictionary<string, object>)EditFormAttributes2);
            builder.AddAttribute(399, "ChildContent", (RenderFragment<EditContext>)(context => b =>
            {
                // The design form is checked by _validatorGlassDesign only.
                RenderFluentValidator(b, 400, _validatorGlassDesign);
                b.AddMarkupContent(403, "\n            ");
                b.OpenElement(404, "div");
                b.AddAttribute(405, "class", "row");
                b.OpenElement(406, "div");
                b.AddAttribute(407, "class", "col-12 col-md-6 mb-3");
                // Both design prices are stored directly on change; the price updates on save
                // through GlassDesignSave.
                RenderPriceInput(b, 408, Loc.Form["Label_MeterPrice"], null, ModelItem.MeterDesignPrice, value => ModelItem.MeterDesignPrice = value, () => ModelItem.MeterDesignPrice);
                b.CloseElement();
                b.AddMarkupContent(414, "\n                ");
                b.OpenElement(415, "div");
                b.AddAttribute(416, "class", "col-12 col-md-6 mb-3");
                RenderPriceInput(b, 417, Loc.Form["Label_TotalDesignPrice"], null, ModelItem.TotalDesignPrice, value => ModelItem.TotalDesignPrice = value, () => ModelItem.TotalDesignPrice);
                b.CloseElement();
                b.CloseElement();
            }));
            builder.CloseComponent();
        }

        private void RenderFluentValidator(RenderTreeBuilder builder, int sequence, MeasureValidator validator)
        {
            builder.OpenComponent<FluentValidationValidator>(sequence);
            builder.AddAttribute(sequence + 1, "Validator", validator);
            builder.AddAttribute(sequence + 2, "DisableAssemblyScanning", true);
            builder.CloseComponent();
        }

        /// <summary>
        /// Enabled is set only when a value is given. With null, the component keeps its default,
        /// which is the case for every price input except drilling.
        /// </summary>
        private void RenderPriceInput(RenderTreeBuilder builder, int sequence, string label, bool? enabled, float? value,
            Action<float?> valueChanged, Expression<Func<float?>> valueExpression)
        {
            builder.OpenComponent<HxInputNumber<float?>>(sequence);
            builder.AddAttribute(sequence + 1, "Label", label);
            if (enabled.HasValue)
            {
                // With no value, sequence + 2 is simply left unused.
                builder.AddAttribute(sequence + 2, "Enabled", enabled.Value);
            }
            builder.AddAttribute(sequence + 3, "InputGroupStartText", "$");
            builder.AddAttribute(sequence + 4, "Value", value);
            builder.AddAttribute(sequence + 5, "ValueChanged", EventCallback.Factory.Create<float?>(this, valueChanged));
            builder.AddAttribute(sequence + 6, "ValueExpression", valueExpression);
            builder.CloseComponent();
        }

        private void RenderDrillingModalBody(RenderTreeBuilder builder)
        {
            builder.OpenComponent<EditForm>(434);
            builder.AddAttribute(435, "Model", ModelItem);
            builder.AddAttribute(436, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, DrillingSave));
            builder.AddAttribute(437, "AdditionalAttributes", (Dictionary<string, object>)EditFormAttributes3);
            builder.AddAttribute(438, "ChildContent", (RenderFragment<EditContext>)(context => b =>
            {
                RenderFluentValidator(b, 439, _validatorDrilling);
                b.AddMarkupContent(442, "\n            ");
                b.OpenElement(443, "div");
                b.AddAttribute(444, "class", "row");
                b.OpenElement(445, "div");
                b.AddAttribute(446, "class", "col-12 col-md-6 mb-3");
                b.OpenComponent<HxSelect<int?, KeyValuePair<int, string>>>(447);
                b.AddAttribute(448, "AutoSort", false);
                b.AddAttribute(449, "Data", Loc.ToCollection<DrillingType>());
                b.AddAttribute(450, "Label", Loc.Form["Label_DrillingType"].Value);
                b.AddAttribute(451, "Value", ModelItem.DrillingType);
                b.AddAttribute(452, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.DrillingType));
                // Changing the type recalculates at once and, on the next render, enables or
                // disables the drilling price input.
                b.AddAttribute(453, "ValueChanged", EventCallback.Factory.Create<int?>(this, OnDrillingTypeChanged));
                b.AddAttribute(454, "ValueSelector", EnumValueSelector);
                b.AddAttribute(455, "TextSelector", EnumTextSelector);
                // Nullable, so the type can be cleared inside the modal, which makes ValidDrilling
                // report false.
                b.AddAttribute(456, "Nullable", true);
                b.AddAttribute(457, "NullText", Loc.Form["Select_NullItem"].Value);
                b.AddAttribute(458, "NullDataText", Loc.Form["Select_NullData"].Value);
                b.CloseComponent();
                b.CloseElement();
                b.AddMarkupContent(459, "\n                ");
                b.OpenElement(460, "div");
                b.AddAttribute(461, "class", "col-12 col-md-6 mb-3");
                b.OpenComponent<HxInputNumber<int?>>(462);
                b.AddAttribute(463, "Label", Loc.Form["Label_DrillingNumber"].Value);
                b.AddAttribute(464, "Value", ModelItem.DrillingNumber);
                b.AddAttribute(465, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.DrillingNumber));
                b.AddAttribute(466, "ValueChanged", EventCallback.Factory.Create<int?>(this, OnDrillingNumberChanged));
                b.CloseComponent();
                b.CloseElement();
                b.CloseElement();
                b.AddMarkupContent(467, "\n            ");
                b.OpenElement(468, "div");
                b.AddAttribute(469, "class", "row");
                b.OpenElement(470, "div");
                b.AddAttribute(471, "class", "col-12 col-md-6 mb-3");
                // The drilling price can be edited only when DrillingType is 2. For any other
                // type, including none, the input is disabled.
                RenderPriceInput(b, 472, Loc.Form["Label_DrillingPrice"], ModelItem.DrillingType == 2, ModelItem.DrillingPrice, value => ModelItem.DrillingPrice = value, () => ModelItem.DrillingPrice);
                b.CloseElement();
                b.CloseElement();
            }));
            builder.CloseComponent();
        }

        private void RenderPerforationModalBody(RenderTreeBuilder builder)
        {
            builder.OpenComponent<EditForm>(490);
            builder.AddAttribute(491, "Model", ModelItem);
            builder.AddAttribute(492, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, PerforationSave));
            builder.AddAttribute(493, "AdditionalAttributes", (Dictionary<string, object>)EditFormAttributes4);
            builder.AddAttribute(494, "ChildContent", (RenderFragment<EditContext>)(context => b =>
            {
                RenderFluentValidator(b, 495, _validatorPerforation);
                b.AddMarkupContent(498, "\n            ");
                b.OpenElement(499, "div");
                b.AddAttribute(500, "class", "row");
                b.OpenElement(501, "div");
                b.AddAttribute(502, "class", "col-12 col-md-6 mb-3");
                b.OpenComponent<HxInputNumber<int?>>(503);
                b.AddAttribute(504, "Label", Loc.Form["Label_PerforationNumber"].Value);
                b.AddAttribute(505, "Value", ModelItem.PerforationNumber);
                // Perforation edits only store values. Recalculation happens when the modal is
                // submitted through PerforationSave.
                b.AddAttribute(506, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => { ModelItem.PerforationNumber = value; }));
                b.AddAttribute(507, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.PerforationNumber));
                b.CloseComponent();
                b.CloseElement();
                b.AddMarkupContent(508, "\n                ");
                b.OpenElement(509, "div");
                b.AddAttribute(510, "class", "col-12 col-md-6 mb-3");
                // The perforation price is stored directly on change, like the number above.
                RenderPriceInput(b, 511, Loc.Form["Label_PerforationPrice"], null, ModelItem.PerforationPrice, value => ModelItem.PerforationPrice = value, () => ModelItem.PerforationPrice);
                b.CloseElement();
                b.CloseElement();
                b.AddMarkupContent(517, "\n            ");
                b.OpenElement(518, "div");
                b.AddAttribute(519, "class", "row");
                b.OpenComponent<HxInputTextArea>(520);
                b.AddAttribute(521, "Label", Loc.Form["Label_PerforationType"].Value);
                b.AddAttribute(522, "Value", ModelItem.PerforationType);
                // The type is free text and not needed for the extra to count as set.
                b.AddAttribute(523, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { ModelItem.PerforationType = value; }));
                b.AddAttribute(524, "ValueExpression", (Expression<Func<string>>)(() => ModelItem.PerforationType));
                b.CloseComponent();
                b.CloseElement();
            }));
            builder.CloseComponent();
        }

        private void RenderGlassFittingQuickViewBody(RenderTreeBuilder builder)
        {
            builder.OpenComponent<EditForm>(545);
            // The model is the fitting built by OnGlassFittingChanged, not ModelItem.
            builder.AddAttribute(546, "Model", _orderGlassFitting);
            builder.AddAttribute(547, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, SaveGlassFitting));
            builder.AddAttribute(548, "AdditionalAttributes", (Dictionary<string, object>)EditFormAttributes5);
            builder.AddAttribute(549, "ChildContent", (RenderFragment<EditContext>)(context => b =>
            {
                // The fitting form uses data annotations, not one of the MeasureValidator
                // instances.
                b.OpenComponent<DataAnnotationsValidator>(550);
                b.CloseComponent();
                b.AddMarkupContent(551, "\n            ");
                b.OpenElement(552, "div");
                b.AddAttribute(553, "class", "row");
                b.OpenElement(554, "div");
                b.AddAttribute(555, "class", "col-4 col-md-4 mb-3");
                b.OpenComponent<HxInputText>(556);
                b.AddAttribute(557, "Label", Loc.Form["Label_Key"].Value);
                b.AddAttribute(558, "Enabled", false);
                // Key and name are shown disabled, only to identify the picked fitting.
                b.AddAttribute(559, "Value", _orderGlassFitting.GlassFitting.Key);
                b.AddAttribute(560, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { _orderGlassFitting.GlassFitting.Key = value; }));
                b.AddAttribute(561, "ValueExpression", (Expression<Func<string>>)(() => _orderGlassFitting.GlassFitting.Key));
                b.CloseComponent();
                b.CloseElement();
                b.AddMarkupContent(562, "\n                ");
                b.OpenElement(563, "div");
                b.AddAttribute(564, "class", "col-12 col-md-8");
                b.OpenComponent<HxInputText>(565);
                b.AddAttribute(566, "Label", Loc.Form["Label_Name"].Value);
                b.AddAttribute(567, "Enabled", false);
                b.AddAttribute(568, "Value", _orderGlassFitting.GlassFitting.Name);
                b.AddAttribute(569, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { _orderGlassFitting.GlassFitting.Name = value; }));
                b.AddAttribute(570, "ValueExpression", (Expression<Func<string>>)(() => _orderGlassFitting.GlassFitting.Name));
                b.CloseComponent();
                b.CloseElement();
                b.CloseElement();
                b.AddMarkupContent(571, "\n            ");
                b.OpenElement(572, "div");
                b.AddAttribute(573, "class", "row");
                b.OpenElement(574, "div");
                b.AddAttribute(575, "class", "col-12 col-md-8 mb-3");
                // A non-nullable int select, because the fitting's PriceType is an int and always
                // starts as the without-glass price.
                b.OpenComponent<HxSelect<int, KeyValuePair<int, string>>>(576);
                b.AddAttribute(577, "Label", Loc.Form["Label_PriceType"].Value);
                b.AddAttribute(578, "Data", Loc.ToCollection<GlassFittingPriceType>());
                b.AddAttribute(579, "ValueSelector", (Func<KeyValuePair<int, string>, int>)(i => i.Key));
                b.AddAttribute(580, "TextSelector", EnumTextSelector);
                b.AddAttribute(581, "Nullable", false);
                b.AddAttribute(582, "AutoSort", false);
                b.AddAttribute(583, "Value", _orderGlassFitting.PriceType);
                b.AddAttribute(584, "ValueChanged", EventCallback.Factory.Create<int>(this, value => { _orderGlassFitting.PriceType = value; }));
                b.AddAttribute(585, "ValueExpression", (Expression<Func<int>>)(() => _orderGlassFitting.PriceType));
                b.CloseComponent();
                b.CloseElement();
                b.AddMarkupContent(586, "\n                ");
                b.OpenElement(587, "div");
                b.AddAttribute(588, "class", "col-8 col-md-4 mb-3");
                b.OpenComponent<HxInputNumber<int?>>(589);
                b.AddAttribute(590, "Label", Loc.Form["Label_Quantity"].Value);
                b.AddAttribute(591, "Value", _orderGlassFitting.Quantity);
                // The quantity is stored as typed; unlike the line quantity it is not lifted to 1.
                b.AddAttribute(592, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => { _orderGlassFitting.Quantity = value; }));
                b.AddAttribute(593, "ValueExpression", (Expression<Func<int?>>)(() => _orderGlassFitting.Quantity));
                b.CloseComponent();
                b.CloseElement();
                b.CloseElement();
            }));
            builder.CloseComponent();
        }

        private void RenderGlassFittingQuickViewFooter(RenderTreeBuilder builder)
        {
            builder.OpenComponent<HxButton>(595);
            builder.AddAttribute(596, "Color", ThemeColor.Secondary);
            builder.AddAttribute(597, "Text", Loc.Shared["ButtonCancel_Text"].Value);
            // Cancel closes the quick view without raising OrderAdded.
            builder.AddAttribute(598, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _modalGlassFittingQuickView.HideAsync()));
            builder.CloseComponent();
            builder.AddMarkupContent(599, "\n        ");
            builder.OpenComponent<HxSubmit>(600);
            builder.AddAttribute(601, "Color", ThemeColor.Primary);
            builder.AddAttribute(602, "Text", Loc.Shared["ButtonAccept_Text"].Value);
            // This id must match the id the quick view form gets through EditFormAttributes5.
            builder.AddAttribute(603, "FormId", "mDRPHjEhUUcWvozYdSKA");
            builder.CloseComponent();
        }

        /// <summary>
        /// This is a row of the extras grid. Value marks the extra as set, which drives button
        /// colours, the clear button and the status badge.
        /// </summary>
        private class Model
        {
            public string ButtonText { get; set; }

            public bool Value { get; set; }

            public EventCallback OnClick { get; set; }

            public EventCallback OnClearClick { get; set; }

            /// <summary>
            /// Text starts empty so the Description badge has a string even before a selector fills
            /// it.
            /// </summary>
            public string Text { get; set; } = string.Empty;
        }
    }
}
