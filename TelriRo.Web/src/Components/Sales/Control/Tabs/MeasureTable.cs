/*
 * Builds the order-measure tab as a hand-written render tree. It has five parts: a glass-specs
 * card with concept, glass type, thickness and an add button; an optional measures card holding an
 * EditForm; an always-present DisaggregatedMeasures child; an extra-specs card that is either
 * collapsed or expanded into a grid; and a price card. Every input is bound to ModelItem through a
 * Value, ValueExpression and ValueChanged triple. Edits go through the component's On...Changed
 * handlers rather than being written straight into the model. Fields such as _showMeasures,
 * _secondRow, _showExtraSpecs, _isChecked and the _label fields are read each time the fragment
 * runs, so changing one only shows after the next render.
 */
using System.Linq.Expressions;
using Blazored.FluentValidation;
using FluentValidation;
using Havit.Blazor.Components.Web;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using TelriRo.Core.Models;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Shared.Support;
using TelriRo.Web.Shared.Measure;
using TelriRo.Web.Shared.StatusTemplates;
using TelriRo.Web.Support.Components.Base;

namespace TelriRo.Web.Components.Sales.Control.Tabs;
public partial class MeasureTable : BaseComponent<OrderMeasure, OrderMeasure>
{
    #region TemplateForm
    /// <summary>
    /// Returns a delegate, so nothing is built until Blazor invokes it during render. Each Open/Add
    /// call carries a literal sequence number that Blazor's diffing uses to match frames between
    /// renders. The numbers must stay unique and fixed, and each number keeps its place in the tree
    /// even inside conditional blocks. If they were renumbered at runtime or reused, toggling a
    /// block would make the differ reuse the wrong frames and lose input state.
    /// </summary>
    private RenderFragment CreateTemplateForm(EditContext context) => builder =>
    {
        // First card: glass specs. Its header badge reports whether the spec choices are complete.
        builder.OpenComponent<HxCard>(0);
        builder.AddAttribute(1, "HeaderTemplate", (RenderFragment)(header =>
        {
            header.OpenComponent<StatusBadge>(2);
            header.AddAttribute(3, "Text", (string)Loc.Form["Header_GlassSpecs"]);
            // The badge pairs line up by position. The first items of each pair are the invalid
            // tooltip, the thumbs-down icon and Danger. The second items are no tooltip, the
            // thumbs-up icon and Success.
            header.AddAttribute(4, "Tooltip", ((string, string)?)((string)Loc.Form["OrderInvalid_Tooltip"], null));
            header.AddAttribute(5, "Icon", ((IconBase, IconBase)?)(BootstrapIcon.HandThumbsDown, BootstrapIcon.HandThumbsUp));
            header.AddAttribute(6, "IconColor", ((ThemeColor, ThemeColor)?)(ThemeColor.Danger, ThemeColor.Success));
            // ValidSpecs() is evaluated while this frame is built, so the badge reflects the model
            // only as of the latest render.
            header.AddAttribute(7, "Value", ValidSpecs());
            header.CloseComponent();
        }));
        builder.AddAttribute(8, "BodyTemplate", (RenderFragment)(body =>
        {
            body.OpenElement(9, "div");
            body.AddAttribute(10, "class", "row mb-3");

            body.OpenElement(11, "div");
            body.AddAttribute(12, "class", "col-12 col-sm-6 mb-3");
            // The measurement-type select is keyed by int, and its options are KeyValuePair items
            // whose Key is stored and whose Value is shown.
            body.OpenComponent<HxSelect<int, KeyValuePair<int, string>>>(13);
            // SalesControl.MeasureConcepts supplies the option pairs, and the chosen key ends up
            // in ModelItem.Concept.
            body.AddAttribute(14, "Data", SalesControl.MeasureConcepts);
            body.AddAttribute(15, "Label", (string)Loc.Form["Label_MeasurementType"]);
            body.AddAttribute(16, "Value", ModelItem.Concept);
            // ValueExpression tells the form which model field this input represents, which
            // validation messages and field state depend on. Its type, Func<int>, must match the
            // select's int value type.
            body.AddAttribute(17, "ValueExpression", (Expression<Func<int>>)(() => ModelItem.Concept));
            // Changes are not written to ModelItem.Concept here. OnMeasurementTypeChanged receives
            // the new int and decides what to update.
            body.AddAttribute(18, "ValueChanged", EventCallback.Factory.Create<int>(this, OnMeasurementTypeChanged));
            body.AddAttribute(19, "ValueSelector", (Func<KeyValuePair<int, string>, int>)(i => i.Key));
            body.AddAttribute(20, "TextSelector", (Func<KeyValuePair<int, string>, string>)(i => i.Value));
            // AutoSort is off so the options keep the order of Data rather than being sorted by
            // their localized text.
            body.AddAttribute(21, "AutoSort", false);
            body.CloseComponent();
            body.CloseElement();

            body.OpenElement(22, "div");
            body.AddAttribute(23, "class", "col-12 col-sm-6 mb-3");
            // Glass type is nullable, so the select shows NullText as an empty choice and
            // NullDataText when GlassTypes has no items.
            body.OpenComponent<HxSelect<int?, GlassType>>(24);
            body.AddAttribute(25, "Label", (string)Loc.Form["Label_GlassType"]);
            body.AddAttribute(26, "Data", ListService.GlassTypes);
            body.AddAttribute(27, "Value", ModelItem.GlassTypeId);
            body.AddAttribute(28, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.GlassTypeId));
            // The async handler is wrapped in a lambda so it fits EventCallback<int?>. Awaiting it
            // lets Blazor re-render after OnGlassTypeChanged finishes.
            body.AddAttribute(29, "ValueChanged", EventCallback.Factory.Create<int?>(this, async (int? i) => { await OnGlassTypeChanged(i); }));
            body.AddAttribute(30, "ValueSelector", (Func<GlassType, int?>)(i => i.Id));
            body.AddAttribute(31, "TextSelector", (Func<GlassType, string>)(i => i.Name));
            body.AddAttribute(32, "Nullable", (bool?)true);
            body.AddAttribute(33, "NullText", (string)Loc.Form["Select_NullItem"]);
            body.AddAttribute(34, "NullDataText", (string)Loc.Form["Select_NullData"]);
            body.CloseComponent();
            body.CloseElement();

            body.OpenElement(35, "div");
            body.AddAttribute(36, "class", "col-12 col-sm-6 mb-3");
            // Thickness options come from ListService.GlassSpecs and store the spec Id, while the
            // visible text is the thickness formatted in millimetres.
            body.OpenComponent<HxSelect<int?, GlassSpecs>>(37);
            body.AddAttribute(38, "Label", (string)Loc.Form["Label_Thickness"]);
            body.AddAttribute(39, "Data", ListService.GlassSpecs);
            body.AddAttribute(40, "Value", ModelItem.GlassSpecsId);
            body.AddAttribute(41, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.GlassSpecsId));
            // OnThicknessChanged receives the picked GlassSpecs Id, or null when the null item is
            // chosen.
            body.AddAttribute(42, "ValueChanged", EventCallback.Factory.Create<int?>(this, async (int? i) => { await OnThicknessChanged(i); }));
            body.AddAttribute(43, "ValueSelector", (Func<GlassSpecs, int?>)(i => i.Id));
            body.AddAttribute(44, "AutoSort", false);
            // Thickness may be null; the value is passed through as is and
            // LinearMeasure.MM formats it with the current localizer.
            body.AddAttribute(45, "TextSelector", (Func<GlassSpecs, string>)(i => LinearMeasure.MM.FromValue(Loc, i.Thickness?.Value)));
            body.AddAttribute(46, "Nullable", (bool?)true);
            body.AddAttribute(47, "NullText", (string)Loc.Form["Select_NullItem"]);
            body.AddAttribute(48, "NullDataText", (string)Loc.Form["Select_NullData"]);
            // The thickness select stays disabled until _thicknessListLoaded is true, so a
            // thickness cannot be picked before its list is ready.
            body.AddAttribute(49, "Enabled", (bool?)_thicknessListLoaded);
            body.CloseComponent();
            body.CloseElement();

            body.OpenElement(50, "div");
            body.AddAttribute(51, "class", "col-12 col-sm-6 mb-3");
            body.OpenComponent<HxButton>(52);
            body.AddAttribute(53, "Tooltip", (string)Loc.Shared["ButtonExtras_Tooltip"]);
            // Runs MeasureAdd synchronously inside an async lambda, and the click is followed by a
            // re-render of this component.
            body.AddAttribute(54, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => { MeasureAdd(); }));
            body.AddAttribute(55, "Color", (ThemeColor?)ThemeColor.Secondary);
            body.AddAttribute(56, "Icon", (IconBase)BootstrapIcon.Plus);
            body.CloseComponent();
            body.CloseElement();

            body.CloseElement();
        }));
        builder.CloseComponent();

        // The measures card is rendered only while _showMeasures is true. Setting it false removes
        // the whole EditForm, and its validation state goes with it.
        if (_showMeasures)
        {
            builder.OpenComponent<HxCard>(57);
            builder.AddAttribute(58, "HeaderCssClass", "d-flex justify-content-between");
            builder.AddAttribute(59, "FooterCssClass", "d-flex justify-content-between");
            builder.AddAttribute(60, "HeaderTemplate", (RenderFragment)(header =>
            {
                // The measure-type selector is hidden only when Uid is 65 or 67. If SystemModel is
                // null, Uid is null, the pattern "is not (65 or 67)" is true, and the selector is
                // shown.
                if (SystemModel?.Uid is not (65 or 67))
                {
                    header.OpenElement(61, "div");
                    header.AddAttribute(62, "class", "d-flex gap-2");
                    header.OpenElement(63, "h6");
                    header.AddAttribute(64, "class", "col-form-label");
                    header.AddContent(65, (string)Loc.Form["Label_MeasureType"]);
                    header.CloseElement();
                    header.OpenComponent<HxSelect<int?, KeyValuePair<int, string>>>(66);
                    header.AddAttribute(67, "AutoSort", false);
                    header.AddAttribute(68, "Nullable", (bool?)false);
                    // Options come from the MeasureType enum localized into key/text pairs.
                    // Nullable false means no empty option is offered.
                    header.AddAttribute(69, "Data", Loc.ToCollection<MeasureType>());
                    header.AddAttribute(70, "Value", ModelItem.MeasureType);
                    header.AddAttribute(71, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.MeasureType));
                    // OnMeasureTypeChanged receives the selected enum value as int? and handles
                    // the model update.
                    header.AddAttribute(72, "ValueChanged", EventCallback.Factory.Create<int?>(this, OnMeasureTypeChanged));
                    header.AddAttribute(73, "ValueSelector", (Func<KeyValuePair<int, string>, int?>)(i => i.Key));
                    header.AddAttribute(74, "TextSelector", (Func<KeyValuePair<int, string>, string>)(i => i.Value));
                    header.CloseComponent();
                    header.CloseElement();
                }
            }));
            builder.AddAttribute(75, "BodyTemplate", (RenderFragment)(body =>
            {
                // The tape-side switch appears only when SystemModel.Uid is 20. Its label flips
                // between Tape_right and Tape_left according to _isChecked.
                if (SystemModel.Uid == 20)
                {
                    body.OpenComponent<HxSwitch>(76);
                    body.AddAttribute(77, "Text", (string)(_isChecked ? Loc.Form["Tape_right"] : Loc.Form["Tape_left"]));
                    body.AddAttribute(78, "Reverse", true);
                    body.AddAttribute(79, "Value", _isChecked);
                    // The switch writes only the component field _isChecked. That value reaches
                    // DisaggregatedMeasures through IsChecked on a later render.
                    body.AddAttribute(80, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => { _isChecked = value; }));
                    body.AddAttribute(81, "ValueExpression", (Expression<Func<bool>>)(() => _isChecked));
                    body.CloseComponent();
                }
                // The form edits ModelItem itself. ShowDisaggregatedMeasures runs only when a
                // submit passes validation, and a failing submit leaves the disaggregated view
                // unchanged.
                body.OpenComponent<EditForm>(82);
                body.AddAttribute(83, "Model", (object)ModelItem);
                body.AddAttribute(84, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, async () => { await ShowDisaggregatedMeasures(); }));
                // The submit button sits in the card footer, outside this form in the markup, and
                // points at the form through FormId. The attributes passed here must give the form
                // that same id, or the footer button submits nothing.
                body.AddAttribute(85, "AdditionalAttributes", (IReadOnlyDictionary<string, object>)EditFormAttributes6);
                body.AddAttribute(86, "ChildContent", (RenderFragment<EditContext>)(ctx => form =>
                {
                    // Validation uses the explicitly supplied _validatorMeasures instance, hooked
                    // into the form's EditContext.
                    form.OpenComponent<FluentValidationValidator>(87);
                    form.AddAttribute(88, "Validator", (IValidator)_validatorMeasures);
                    form.AddAttribute(89, "DisableAssemblyScanning", false);
                    form.CloseComponent();

                    form.OpenElement(90, "div");
                    form.AddAttribute(91, "class", "row");
                    form.OpenElement(92, "div");
                    form.AddAttribute(93, "class", "col-12 col-sm-6 mb-3");
                    // The input labels come from the _label1 to _label8 fields rather than
                    // localized keys. The guide toggle in the footer recomputes them through
                    // LabelsFix.
                    form.OpenComponent<HxInputNumber<float?>>(94);
                    form.AddAttribute(95, "Label", _label1);
                    form.AddAttribute(96, "Value", ModelItem.FixedWidth);
                    form.AddAttribute(97, "ValueExpression", (Expression<Func<float?>>)(() => ModelItem.FixedWidth));
                    // Each dimension input routes through its own async handler instead of
                    // assigning ModelItem directly, so the handlers can react to a change.
                    form.AddAttribute(98, "ValueChanged", EventCallback.Factory.Create<float?>(this, async (float? i) => { await OnFixedWidthChanged(i); }));
                    // Only this first input gets a fixed DOM id, "fixedWidth"; the other dimension
                    // inputs have no explicit id.
                    form.AddAttribute(99, "AdditionalAttributes", (IReadOnlyDictionary<string, object>)new Dictionary<string, object>() { { "id", "fixedWidth" } });
                    form.CloseComponent();
                    form.CloseElement();
                    form.OpenElement(100, "div");
                    form.AddAttribute(101, "class", "col-12 col-sm-6 mb-3");
                    form.OpenComponent<HxInputNumber<float?>>(102);
                    form.AddAttribute(103, "Label", _label2);
                    form.AddAttribute(104, "Value", ModelItem.FixedHeight);
                    form.AddAttribute(105, "ValueExpression", (Expression<Func<float?>>)(() => ModelItem.FixedHeight));
                    form.AddAttribute(106, "ValueChanged", EventCallback.Factory.Create<float?>(this, async (float? i) => { await OnFixedHeightChanged(i); }));
                    form.CloseComponent();
                    form.CloseElement();
                    form.CloseElement();

                    // Up to three optional rows follow, each behind its own flag. Door height sits
                    // inside the _secondRow block, so it never shows without the door-width row,
                    // even when _secondRowDoorHeight is true.
                    if (_secondRow)
                    {
                        form.OpenElement(107, "div");
                        form.AddAttribute(108, "class", "row");
                        form.OpenElement(109, "div");
                        form.AddAttribute(110, "class", "col-12 col-sm-6 mb-3");
                        form.OpenComponent<HxInputNumber<float?>>(111);
                        form.AddAttribute(112, "Label", _label3);
                        form.AddAttribute(113, "Value", ModelItem.DoorWidth);
                        form.AddAttribute(114, "ValueExpression", (Expression<Func<float?>>)(() => ModelItem.DoorWidth));
                        form.AddAttribute(115, "ValueChanged", EventCallback.Factory.Create<float?>(this, async (float? i) => { await OnDoorWidthChanged(i); }));
                        form.CloseComponent();
                        form.CloseElement();
                        if (_secondRowDoorHeight)
                        {
                            form.OpenElement(116, "div");
                            form.AddAttribute(117, "class", "col-12 col-sm-6 mb-3");
                            form.OpenComponent<HxInputNumber<float?>>(118);
                            form.AddAttribute(119, "Label", _label4);
                            form.AddAttribute(120, "Value", ModelItem.DoorHeight);
                            form.AddAttribute(121, "ValueExpression", (Expression<Func<float?>>)(() => ModelItem.DoorHeight));
                            form.AddAttribute(122, "ValueChanged", EventCallback.Factory.Create<float?>(this, async (float? i) => { await OnDoorHeightChanged(i); }));
                            form.CloseComponent();
                            form.CloseElement();
                        }
                        form.CloseElement();
                    }
                    // Third row: plain width and height, shown only while _thirdRow is true.
                    if (_thirdRow)
                    {
                        form.OpenElement(123, "div");
                        form.AddAttribute(124, "class", "row");
                        form.OpenElement(125, "div");
                        form.AddAttribute(126, "class", "col-12 col-sm-6 mb-3");
                        form.OpenComponent<HxInputNumber<float?>>(127);
                        form.AddAttribute(128, "Label", _label5);
                        form.AddAttribute(129, "Value", ModelItem.Width);
                        form.AddAttribute(130, "ValueExpression", (Expression<Func<float?>>)(() => ModelItem.Width));
                        form.AddAttribute(131, "ValueChanged", EventCallback.Factory.Create<float?>(this, async (float? i) => { await OnWidthChanged(i); }));
                        form.CloseComponent();
                        form.CloseElement();
                        form.OpenElement(132, "div");
                        form.AddAttribute(133, "class", "col-12 col-sm-6 mb-3");
                        form.OpenComponent<HxInputNumber<float?>>(134);
                        form.AddAttribute(135, "Label", _label6);
                        form.AddAttribute(136, "Value", ModelItem.Height);
                        form.AddAttribute(137, "ValueExpression", (Expression<Func<float?>>)(() => ModelItem.Height));
                        form.AddAttribute(138, "ValueChanged", EventCallback.Factory.Create<float?>(this, async (float? i) => { await OnHeightChanged(i); }));
                        form.CloseComponent();
                        form.CloseElement();
                        form.CloseElement();
                    }
                    // Fourth row: extra width and extra height, shown only while _fourthRow is
                    // true.
                    if (_fourthRow)
                    {
                        form.OpenElement(139, "div");
                        form.AddAttribute(140, "class", "row");
                        form.OpenElement(141, "div");
                        form.AddAttribute(142, "class", "col-12 col-sm-6 mb-3");
                        form.OpenComponent<HxInputNumber<float?>>(143);
                        form.AddAttribute(144, "Label", _label7);
                        form.AddAttribute(145, "Value", ModelItem.ExtraWidth);
                        form.AddAttribute(146, "ValueExpression", (Expression<Func<float?>>)(() => ModelItem.ExtraWidth));
                        form.AddAttribute(147, "ValueChanged", EventCallback.Factory.Create<float?>(this, async (float? i) => { await OnExtraWidthChanged(i); }));
                        form.CloseComponent();
                        form.CloseElement();
                        form.OpenElement(148, "div");
                        form.AddAttribute(149, "class", "col-12 col-sm-6 mb-3");
                        form.OpenComponent<HxInputNumber<float?>>(150);
                        form.AddAttribute(151, "Label", _label8);
                        form.AddAttribute(152, "Value", ModelItem.ExtraHeight);
                        form.AddAttribute(153, "ValueExpression", (Expression<Func<float?>>)(() => ModelItem.ExtraHeight));
                        form.AddAttribute(154, "ValueChanged", EventCallback.Factory.Create<float?>(this, async (float? i) => { await OnExtraHeightChanged(i); }));
                        form.CloseComponent();
                        form.CloseElement();
                        form.CloseElement();
                    }
                }));
                body.CloseComponent();
            }));
            // The footer holds the guide toggle and the submit button for the form above.
            builder.AddAttribute(155, "FooterTemplate", (RenderFragment)(footer =>
            {
                footer.OpenComponent<HxButton>(156);
                footer.AddAttribute(157, "Tooltip", (string)Loc.Form["ButtonGuide_Text"]);
                footer.AddAttribute(158, "Color", (ThemeColor?)ThemeColor.Secondary);
                footer.AddAttribute(159, "Icon", (IconBase)(_showGuide ? BootstrapIcon.EyeFill : BootstrapIcon.EyeSlashFill));
                // The toggle flips _showGuide and then calls LabelsFix, so the labels are
                // recomputed before the re-render that follows this event callback. The icon flips
                // between the filled eye and the slashed eye.
                footer.AddAttribute(160, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _showGuide = !_showGuide; LabelsFix(); }));
                footer.CloseComponent();
                footer.OpenComponent<HxSubmit>(161);
                footer.AddAttribute(162, "Text", (string)Loc.Shared["ButtonDisaggregatedMeasures_Text"]);
                footer.AddAttribute(163, "Color", (ThemeColor?)ThemeColor.Secondary);
                // FormId ties this HxSubmit to the EditForm by id, because the button is rendered
                // in the footer template and not inside the form.
                footer.AddAttribute(164, "FormId", "QfzjmWiUYswxnKZnJrrr");
                footer.CloseComponent();
            }));
            builder.CloseComponent();
        }

        // DisaggregatedMeasures is rendered whatever _showMeasures is, so the computed breakdown
        // stays visible while the input card is closed.
        builder.OpenElement(165, "div");
        builder.AddAttribute(166, "class", string.Empty);
        builder.OpenComponent<DisaggregatedMeasures>(167);
        builder.AddAttribute(168, "MeasureModel", ModelItem);
        // When the child reports a changed measure model, Calculate runs so the price card is
        // refreshed from the updated ModelItem.
        builder.AddAttribute(169, "MeasureModelChanged", EventCallback.Factory.Create<OrderMeasure>(this, async () => { await Calculate(); }));
        // Concept holds the SaleConcept picked above (FinishedMeasure or GapMeasure) as its int.
        builder.AddAttribute(170, "SaleConcept", ModelItem.Concept.To<SaleConcept>());
        builder.AddAttribute(171, "SystemModel", SystemModel);
        // The child's edit action sets _showMeasures to true, which brings the measures card back
        // on the next render.
        builder.AddAttribute(172, "EditClicked", EventCallback.Factory.Create(this, () => _showMeasures = true));
        builder.AddAttribute(173, "IsSalesControl", true);
        builder.AddAttribute(174, "IsChecked", _isChecked);
        // _disaggregatedMeasures is assigned only after the child is rendered, so it is null
        // before the first render has completed.
        builder.AddComponentReferenceCapture(175, value => _disaggregatedMeasures = (DisaggregatedMeasures)value);
        builder.CloseComponent();
        builder.CloseElement();

        // When _showExtraSpecs is false, a light plain-markup card with just a header and a show
        // button stands in for the full grid card.
        if (!_showExtraSpecs)
        {
            builder.OpenElement(176, "div");
            builder.AddAttribute(177, "class", "card");
            builder.OpenElement(178, "div");
            builder.AddAttribute(179, "class", "card-header d-flex justify-content-between");
            builder.OpenElement(180, "div");
            builder.AddAttribute(181, "class", "my-auto");
            builder.AddContent(182, (string)Loc.Form["Header_ExtraSpecs"]);
            builder.CloseElement();
            builder.OpenComponent<HxButton>(183);
            // Both the show and the hide buttons take their look from the same ButtonSettingsMap
            // entry and differ only in tooltip and in the value they assign.
            builder.AddAttribute(184, "Settings", Constants.ButtonSettingsMap[TelriRo.Core.Support.Enums.ButtonType.ShowExtras]);
            builder.AddAttribute(185, "Tooltip", (string)Loc.Shared["ButtonExtras_Tooltip"]);
            builder.AddAttribute(186, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _showExtraSpecs = true));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }
        else
        {
            // Expanded state: a card with a grid of spec rows and a footer button for adding glass
            // fittings.
            builder.OpenComponent<HxCard>(187);
            builder.AddAttribute(188, "HeaderCssClass", "d-flex justify-content-between");
            builder.AddAttribute(189, "FooterCssClass", "d-flex justify-content-end");
            builder.AddAttribute(190, "HeaderTemplate", (RenderFragment)(header =>
            {
                header.OpenElement(191, "div");
                header.AddAttribute(192, "class", "my-auto");
                header.AddContent(193, (string)Loc.Form["Header_ExtraSpecs"]);
                header.CloseElement();
                header.OpenComponent<HxButton>(194);
                header.AddAttribute(195, "Settings", Constants.ButtonSettingsMap[TelriRo.Core.Support.Enums.ButtonType.ShowExtras]);
                header.AddAttribute(196, "Tooltip", (string)Loc.Shared["ButtonExtrasHide_Tooltip"]);
                header.AddAttribute(197, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _showExtraSpecs = false));
                header.CloseComponent();
            }));
            builder.AddAttribute(198, "BodyTemplate", (RenderFragment)(body =>
            {
                // The grid loads rows through SpecsProvider. Row selection is off, so clicks only
                // reach the buttons inside each row.
                body.OpenComponent<HxGrid<Model>>(199);
                body.AddAttribute(200, "DataProvider", new GridDataProviderDelegate<Model>(SpecsProvider));
                // The header row is visually hidden, so the "Specs" and "Description" header texts
                // are kept for screen readers only.
                body.AddAttribute(201, "HeaderRowCssClass", "visually-hidden");
                body.AddAttribute(202, "ItemRowCssClass", "h-100");
                body.AddAttribute(203, "SelectionEnabled", false);
                body.AddAttribute(204, "Columns", (RenderFragment)(columns =>
                {
                    columns.OpenComponent<HxGridColumn<Model>>(205);
                    columns.AddAttribute(206, "HeaderText", "Specs");
                    columns.AddAttribute(207, "ItemTemplate", (RenderFragment<Model>)(i => cell =>
                    {
                        cell.OpenComponent<HxButtonGroup>(208);
                        cell.AddAttribute(209, "CssClass", "w-100");
                        cell.AddAttribute(210, "ChildContent", (RenderFragment)(group =>
                        {
                            group.OpenComponent<HxButton>(211);
                            group.AddAttribute(212, "Icon", (IconBase)BootstrapIcon.X);
                            // The clear button is enabled only when the row's Value is true. Both
                            // buttons turn Primary when set and Secondary otherwise.
                            group.AddAttribute(213, "Enabled", (bool?)i.Value);
                            // Each row supplies its own OnClearClick and OnClick handlers, so this
                            // template holds no per-row logic of its own.
                            group.AddAttribute(214, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, i.OnClearClick));
                            group.AddAttribute(215, "Color", (ThemeColor?)(i.Value ? ThemeColor.Primary : ThemeColor.Secondary));
                            group.CloseComponent();
                            group.OpenComponent<HxButton>(216);
                            group.AddAttribute(217, "Text", i.ButtonText);
                            group.AddAttribute(218, "CssClass", "w-100");
                            group.AddAttribute(219, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, i.OnClick));
                            group.AddAttribute(220, "Color", (ThemeColor?)(i.Value ? ThemeColor.Primary : ThemeColor.Secondary));
                            group.CloseComponent();
                        }));
                        cell.CloseComponent();
                    }));
                    columns.CloseComponent();
                    columns.OpenComponent<HxGridColumn<Model>>(221);
                    columns.AddAttribute(222, "HeaderText", "Description");
                    columns.AddAttribute(223, "ItemCssClass", "h-100");
                    columns.AddAttribute(224, "ItemTemplate", (RenderFragment<Model>)(i => cell =>
                    {
                        cell.OpenComponent<StatusBadge>(225);
                        // Both icon states use the same filled circle. Only the icon and text
                        // colours change with i.Value, from Secondary when false to Primary when
                        // true.
                        cell.AddAttribute(226, "Icon", ((IconBase, IconBase)?)(BootstrapIcon.CircleFill, BootstrapIcon.CircleFill));
                        cell.AddAttribute(227, "ShowingInGrid", true);
                        cell.AddAttribute(228, "IconColor", ((ThemeColor, ThemeColor)?)(ThemeColor.Secondary, ThemeColor.Primary));
                        cell.AddAttribute(229, "Text", i.Text);
                        cell.AddAttribute(230, "TextColor", ((ThemeColor, ThemeColor)?)(ThemeColor.Secondary, ThemeColor.Primary));
                        cell.AddAttribute(231, "Value", i.Value);
                        cell.CloseComponent();
                    }));
                    columns.CloseComponent();
                }));
                // _grid is captured so the grid can be accessed after rendering; it stays unset
                // until the expanded card has rendered once.
                body.AddComponentReferenceCapture(232, value => _grid = (HxGrid<Model>)value);
                body.CloseComponent();
            }));
            builder.AddAttribute(233, "FooterTemplate", (RenderFragment)(footer =>
            {
                footer.OpenComponent<HxButton>(234);
                // The localized add text takes the singular fittings name as an argument,
                // lower-cased before it is inserted.
                footer.AddAttribute(235, "Text", (string)Loc.Shared["ButtonAdd_Text", Loc.Component["GlassFittings_Singular"].Value.ToLower()]);
                footer.AddAttribute(236, "Color", (ThemeColor?)ThemeColor.Secondary);
                // Opening the fittings modal is awaited, and the component re-renders after
                // ShowAsync completes.
                footer.AddAttribute(237, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => { await _modalGlassFittings.ShowAsync(); }));
                footer.CloseComponent();
            }));
            builder.CloseComponent();
        }

        // Price card: its header badge uses the same paired icon, colour and tooltip scheme as the
        // specs card, driven by ValidPrice().
        builder.OpenComponent<HxCard>(238);
        builder.AddAttribute(239, "HeaderTemplate", (RenderFragment)(header =>
        {
            header.OpenComponent<StatusBadge>(240);
            header.AddAttribute(241, "Text", (string)Loc.Form["Header_Price"]);
            header.AddAttribute(242, "Tooltip", ((string, string)?)((string)Loc.Form["OrderInvalid_Tooltip"], null));
            header.AddAttribute(243, "Icon", ((IconBase, IconBase)?)(BootstrapIcon.HandThumbsDown, BootstrapIcon.HandThumbsUp));
            header.AddAttribute(244, "IconColor", ((ThemeColor, ThemeColor)?)(ThemeColor.Danger, ThemeColor.Success));
            header.AddAttribute(245, "Value", ValidPrice());
            header.CloseComponent();
        }));
        builder.AddAttribute(246, "BodyTemplate", (RenderFragment)(body =>
        {
            body.OpenElement(247, "div");
            body.AddAttribute(248, "class", "row d-flex");
            body.OpenElement(249, "div");
            body.AddAttribute(250, "class", "col-4 col-md-3 mb-3");
            // Quantity changes go through OnQuantityChanged rather than being assigned directly to
            // ModelItem.Quantity.
            body.OpenComponent<HxInputNumber<int?>>(251);
            body.AddAttribute(252, "Label", (string)Loc.Form["Label_Quantity"]);
            body.AddAttribute(253, "Value", ModelItem.Quantity);
            body.AddAttribute(254, "ValueChanged", EventCallback.Factory.Create<int?>(this, OnQuantityChanged));
            body.AddAttribute(255, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.Quantity));
            body.CloseComponent();
            body.CloseElement();

            body.OpenElement(256, "div");
            body.AddAttribute(257, "class", "col-8 col-md-3 mb-3");
            body.OpenComponent<HxSelect<int?, KeyValuePair<int, string>>>(258);
            // Price types come from the PriceTypeNoProcess enum. Nullable false means a price type
            // is always chosen from the list, with no empty entry.
            body.AddAttribute(259, "Data", Loc.ToCollection<PriceTypeNoProcess>());
            body.AddAttribute(260, "Label", (string)Loc.Form["Label_PriceType"]);
            body.AddAttribute(261, "Value", ModelItem.PriceType);
            body.AddAttribute(262, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.PriceType));
            body.AddAttribute(263, "ValueChanged", EventCallback.Factory.Create<int?>(this, OnPriceTypeChanged));
            body.AddAttribute(264, "ValueSelector", (Func<KeyValuePair<int, string>, int?>)(i => i.Key));
            body.AddAttribute(265, "TextSelector", (Func<KeyValuePair<int, string>, string>)(i => i.Value));
            body.AddAttribute(266, "Nullable", (bool?)false);
            body.AddAttribute(267, "AutoSort", false);
            body.CloseComponent();
            body.CloseElement();
            body.CloseElement();

            body.OpenElement(268, "div");
            body.AddAttribute(269, "class", "row d-flex mt-3");

            body.OpenElement(270, "div");
            body.AddAttribute(271, "class", "col-4 col-md-4 mb-3");
            body.OpenElement(272, "div");
            body.AddAttribute(273, "class", "position-relative w-100 h-100");
            // Subtotal is shown as two disabled inputs stacked at the same absolute position. The
            // number input supplies the label and frame, and the text input drawn after it lays
            // SubtotalText over the field.
            body.OpenComponent<HxInputNumber<float?>>(274);
            body.AddAttribute(275, "Label", (string)Loc.Form["Label_Subtotal"]);
            body.AddAttribute(276, "Value", ModelItem.Subtotal);
            body.AddAttribute(277, "ValueExpression", (Expression<Func<float?>>)(() => ModelItem.Subtotal));
            // The text-white and bg-transparent classes restyle the number input that sits under
            // the text overlay.
            body.AddAttribute(278, "InputCssClass", "text-white bg-transparent");
            body.AddAttribute(279, "CssClass", "position-absolute bottom-0 start-0 w-100");
            body.AddAttribute(280, "Enabled", (bool?)false);
            body.CloseComponent();
            body.OpenComponent<HxInputText>(281);
            body.AddAttribute(282, "Enabled", (bool?)false);
            body.AddAttribute(283, "CssClass", "position-absolute bottom-0 start-0 w-100");
            body.AddAttribute(284, "InputCssClass", "border-0");
            // The 1px margin and the 2px-narrower width keep the overlay inside the number input's
            // border, so that border stays visible around the text.
            body.AddAttribute(285, "style", "margin: 1px; width: calc(100% - 2px);");
            body.AddAttribute(286, "Value", ModelItem.SubtotalText);
            // The overlay is disabled, so users cannot type into it; this callback only keeps the
            // binding triple complete.
            body.AddAttribute(287, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { ModelItem.SubtotalText = value; }));
            body.AddAttribute(288, "ValueExpression", (Expression<Func<string>>)(() => ModelItem.SubtotalText));
            body.CloseComponent();
            body.CloseElement();
            body.CloseElement();

            body.OpenElement(289, "div");
            body.AddAttribute(290, "class", "col-4 col-md-4 mb-3");
            body.OpenComponent<HxInputNumber<float?>>(291);
            body.AddAttribute(292, "Label", (string)Loc.Form["Label_Adjustments"]);
            body.AddAttribute(293, "Value", ModelItem.Adjustments);
            // Adjustments is the one editable money field here; it shows a "$" prefix and goes
            // through OnAdjustmentsChanged.
            body.AddAttribute(294, "ValueChanged", EventCallback.Factory.Create<float?>(this, OnAdjustmentsChanged));
            body.AddAttribute(295, "ValueExpression", (Expression<Func<float?>>)(() => ModelItem.Adjustments));
            body.AddAttribute(296, "InputGroupStartText", "$");
            body.CloseComponent();
            body.CloseElement();

            body.OpenElement(297, "div");
            body.AddAttribute(298, "class", "col-4 col-md-4 mb-3");
            body.OpenElement(299, "div");
            body.AddAttribute(300, "class", "position-relative w-100 h-100");
            // Total is a non-nullable float, unlike Subtotal. The input is therefore
            // HxInputNumber<float>, matching its Func<float> ValueExpression.
            body.OpenComponent<HxInputNumber<float>>(301);
            body.AddAttribute(302, "Label", (string)Loc.Form["Label_Total"]);
            body.AddAttribute(303, "Value", ModelItem.Total);
            body.AddAttribute(304, "ValueExpression", (Expression<Func<float>>)(() => ModelItem.Total));
            body.AddAttribute(305, "InputCssClass", "text-white bg-transparent");
            body.AddAttribute(306, "CssClass", "position-absolute bottom-0 start-0 w-100");
            body.AddAttribute(307, "Enabled", (bool?)false);
            body.CloseComponent();
            // Same overlay technique as the subtotal: TotalText sits over the disabled Total
            // number input.
            body.OpenComponent<HxInputText>(308);
            body.AddAttribute(309, "Enabled", (bool?)false);
            body.AddAttribute(310, "CssClass", "position-absolute bottom-0 start-0 w-100");
            body.AddAttribute(311, "InputCssClass", "border-0");
            body.AddAttribute(312, "style", "margin: 1px; width: calc(100% - 2px);");
            body.AddAttribute(313, "Value", ModelItem.TotalText);
            body.AddAttribute(314, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { ModelItem.TotalText = value; }));
            body.AddAttribute(315, "ValueExpression", (Expression<Func<string>>)(() => ModelItem.TotalText));
            body.CloseComponent();
            body.CloseElement();
            body.CloseElement();

            body.CloseElement();
        }));
        builder.CloseComponent();
    };
    #endregion
}
