/*
 * Builds the measurement section of an order form as a hand-built render tree, in five parts: a
 * card for concept, glass type and thickness; an optional card of dimension inputs inside a
 * validated form; the DisaggregatedMeasures breakdown; a collapsible extra-specs grid; and a price
 * card. Most inputs are given the current ModelItem value and send changes to an On...Changed
 * method of the class, so no input writes ModelItem on its own, except the two text overlays,
 * which assign directly. Fields such as _showMeasures, _showExtraSpecs, _showGuide, _isChecked and
 * the row flags are read on every render to decide which blocks appear. Event lambdas flip those
 * fields, and the re-render that follows each event shows the change. References to the
 * DisaggregatedMeasures child and the grid are captured into fields so other members of the class
 * can reach them.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Havit.Blazor.Components.Web;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Shared.Support;
using TelriRo.Web.Components.Sales.Control;
using TelriRo.Web.Support.Components.Base;
using TelriRo.Web.Shared.StatusTemplates;
using TelriRo.Web.Shared.Measure;
using OrderMeasure = TelriRo.Core.Models.OrderMeasure;
using FluentValidation.Results;
using ObjectsComparer;
using Blazored.FluentValidation;

namespace TelriRo.Web.Components.SalesLegacy.Control.Tabs
{
    public partial class MeasureTableLegacy : BaseComponent<OrderMeasure, OrderMeasure>
    {
        /// <summary>
        /// Produces the whole section as one RenderFragment. The lambda runs each time the fragment
        /// is rendered, so ModelItem fields, flags and localized strings are read at render time,
        /// not when this method is called.
        /// </summary>
        RenderFragment RenderMeasurementsSection(EditContext context)
        {
            // Each integer passed to a builder call is a sequence number that Blazor's diff uses
            // to match frames between renders. They are literals in source order and unique across
            // the method, so a new element needs its own unused number. They must stay fixed per
            // source position, even when blocks are toggled on and off, and must not be computed
            // in loops.
            return builder =>
            {
                // First card, always rendered. Its header shows whether the glass specs are valid,
                // and its body holds the selectors that define what is measured.
                builder.OpenComponent<HxCard>(0);
                builder.AddAttribute(1, "HeaderTemplate", (RenderFragment)(header =>
                {
                    header.OpenComponent<StatusBadge>(2);
                    header.AddAttribute(3, "Text", (string)Loc.Form["Header_GlassSpecs"]);
                    // Tooltip, Icon and IconColor are passed as two-item tuples. The first item
                    // pairs thumbs-down with Danger, and the second pairs thumbs-up with Success;
                    // the tooltip's second item is null. Value receives ValidSpecs(), so the badge
                    // is given both variants together with the result to pick from.
                    header.AddAttribute(4, "Tooltip", ((string, string)?)((string)Loc.Form["OrderInvalid_Tooltip"], null));
                    header.AddAttribute(5, "Icon", ((IconBase, IconBase)?)(BootstrapIcon.HandThumbsDown, BootstrapIcon.HandThumbsUp));
                    header.AddAttribute(6, "IconColor", ((ThemeColor, ThemeColor)?)(ThemeColor.Danger, ThemeColor.Success));
                    // ValidSpecs() is evaluated each time the header fragment renders, so the
                    // badge follows the latest ModelItem state without any explicit refresh call
                    // here.
                    header.AddAttribute(7, "Value", ValidSpecs());
                    header.CloseComponent();
                }));
                builder.AddAttribute(8, "BodyTemplate", (RenderFragment)(body =>
                {
                    body.OpenElement(9, "div");
                    body.AddAttribute(10, "class", "row mb-3");

                    body.OpenElement(11, "div");
                    body.AddAttribute(12, "class", "col-12 col-sm-6 mb-3");
                    // Concept select. Each MeasureConcepts pair supplies the stored int through
                    // its Key and the shown text through its Value.
                    body.OpenComponent<HxSelect<int, KeyValuePair<int, string>>>(13);
                    body.AddAttribute(14, "Data", SalesControl.MeasureConcepts);
                    body.AddAttribute(15, "Label", (string)Loc.Form["Label_MeasurementType"]);
                    // Value and ValueChanged are wired separately instead of by two-way binding,
                    // so choosing an option only calls OnMeasurementTypeChanged. ModelItem.Concept
                    // changes only if that handler assigns it. ValueExpression tells the select
                    // which ModelItem field it stands for when validation messages are looked up.
                    body.AddAttribute(16, "Value", ModelItem.Concept);
                    body.AddAttribute(17, "ValueExpression", (Expression<Func<int>>)(() => ModelItem.Concept));
                    body.AddAttribute(18, "ValueChanged", EventCallback.Factory.Create<int>(this, OnMeasurementTypeChanged));
                    body.AddAttribute(19, "ValueSelector", (Func<KeyValuePair<int, string>, int>)(i => i.Key));
                    body.AddAttribute(20, "TextSelector", (Func<KeyValuePair<int, string>, string>)(i => i.Value));
                    // AutoSort is off so the options stay in the order of Data, not in
                    // alphabetical order.
                    body.AddAttribute(21, "AutoSort", false);
                    body.CloseComponent();
                    body.CloseElement();
                    // A newline text node between sibling columns keeps whitespace between them,
                    // as in markup written by hand.
                    body.AddMarkupContent(22, "\n");

                    body.OpenElement(23, "div");
                    body.AddAttribute(24, "class", "col-12 col-sm-6 mb-3");
                    // Glass type is nullable. With Nullable true, Havit's select adds an empty
                    // choice labelled NullText, and it shows NullDataText while
                    // ListService.GlassTypes is null.
                    body.OpenComponent<HxSelect<int?, GlassType>>(25);
                    body.AddAttribute(26, "Label", (string)Loc.Form["Label_GlassType"]);
                    body.AddAttribute(27, "Data", ListService.GlassTypes);
                    body.AddAttribute(28, "Value", ModelItem.GlassTypeId);
                    body.AddAttribute(29, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.GlassTypeId));
                    // The lambda awaits OnGlassTypeChanged, so the EventCallback's task completes
                    // only after that handler does, and Blazor re-renders this component again at
                    // that point.
                    body.AddAttribute(30, "ValueChanged", EventCallback.Factory.Create<int?>(this, async (int? value) => await OnGlassTypeChanged(value)));
                    body.AddAttribute(31, "ValueSelector", (Func<GlassType, int?>)(i => i.Id));
                    body.AddAttribute(32, "TextSelector", (Func<GlassType, string>)(i => i.Name));
                    body.AddAttribute(33, "Nullable", (bool?)true);
                    body.AddAttribute(34, "NullText", (string)Loc.Form["Select_NullItem"]);
                    body.AddAttribute(35, "NullDataText", (string)Loc.Form["Select_NullData"]);
                    body.CloseComponent();
                    body.CloseElement();
                    body.AddMarkupContent(36, "\n");

                    body.OpenElement(37, "div");
                    body.AddAttribute(38, "class", "col-12 col-sm-6 mb-3");
                    // Thickness select over ListService.GlassSpecs. Enabled is taken from
                    // _thicknessListLoaded on every render, so the select stays disabled until
                    // that flag is set and a render follows.
                    body.OpenComponent<HxSelect<int?, GlassSpecs>>(39);
                    body.AddAttribute(40, "Label", (string)Loc.Form["Label_Thickness"]);
                    body.AddAttribute(41, "Data", ListService.GlassSpecs);
                    body.AddAttribute(42, "Value", ModelItem.GlassSpecsId);
                    body.AddAttribute(43, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.GlassSpecsId));
                    body.AddAttribute(44, "ValueChanged", EventCallback.Factory.Create<int?>(this, async (int? value) => await OnThicknessChanged(value)));
                    body.AddAttribute(45, "ValueSelector", (Func<GlassSpecs, int?>)(i => i.Id));
                    body.AddAttribute(46, "AutoSort", false);
                    // Option text is the spec's thickness formatted by FromValue, called on a
                    // default LinearMeasure with the localizer. A spec whose Thickness is null
                    // passes null through the ?. operator instead of throwing.
                    body.AddAttribute(47, "TextSelector", (Func<GlassSpecs, string>)(i => default(LinearMeasure).FromValue(Loc, i.Thickness?.Value)));
                    body.AddAttribute(48, "Nullable", (bool?)true);
                    body.AddAttribute(49, "NullText", (string)Loc.Form["Select_NullItem"]);
                    body.AddAttribute(50, "NullDataText", (string)Loc.Form["Select_NullData"]);
                    body.AddAttribute(51, "Enabled", (bool?)_thicknessListLoaded);
                    body.CloseComponent();
                    body.CloseElement();
                    body.AddMarkupContent(52, "\n");

                    body.OpenElement(53, "div");
                    body.AddAttribute(54, "class", "col-12 col-sm-6 mb-3");
                    body.OpenComponent<HxButton>(55);
                    body.AddAttribute(56, "Tooltip", (string)Loc.Shared["ButtonExtras_Tooltip"]);
                    // Icon-only plus button. A click awaits MeasureAdd, and the component
                    // re-renders when that task ends.
                    body.AddAttribute(57, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await MeasureAdd()));
                    body.AddAttribute(58, "Color", (ThemeColor?)ThemeColor.Secondary);
                    body.AddAttribute(59, "Icon", (IconBase)BootstrapIcon.Plus);
                    body.CloseComponent();
                    body.CloseElement();

                    body.CloseElement();
                }));
                builder.CloseComponent();

                // _showMeasures gates the dimension card. DisaggregatedMeasures' EditClicked
                // callback below sets it to true, and nothing in this method sets it back to
                // false.
                if (_showMeasures)
                {
                    builder.OpenComponent<HxCard>(60);
                    builder.AddAttribute(61, "HeaderCssClass", "d-flex justify-content-between");
                    builder.AddAttribute(62, "FooterCssClass", "d-flex justify-content-between");
                    builder.AddAttribute(63, "HeaderTemplate", (RenderFragment)(header =>
                    {
                        // The measure-type selector is hidden when SystemModel.Uid is 65 or 67. If
                        // SystemModel is null, the ?. gives null, which matches neither value, so
                        // the selector is shown.
                        if (SystemModel?.Uid is not (65 or 67))
                        {
                            header.OpenElement(64, "div");
                            header.AddAttribute(65, "class", "d-flex gap-2");
                            header.OpenElement(66, "h6");
                            header.AddAttribute(67, "class", "col-form-label");
                            header.AddContent(68, (string)Loc.Form["Label_MeasureType"]);
                            header.CloseElement();
                            header.AddMarkupContent(69, "\n");
                            header.OpenComponent<HxSelect<int?, KeyValuePair<int, string>>>(70);
                            header.AddAttribute(71, "AutoSort", false);
                            header.AddAttribute(72, "Nullable", (bool?)false);
                            // Options are the localized MeasureType enum as int and text pairs.
                            // Nullable false means no empty entry is offered, so the user always
                            // sees a concrete type.
                            header.AddAttribute(73, "Data", Loc.ToCollection<MeasureType>());
                            header.AddAttribute(74, "Value", ModelItem.MeasureType);
                            header.AddAttribute(75, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.MeasureType));
                            header.AddAttribute(76, "ValueChanged", EventCallback.Factory.Create<int?>(this, OnMeasureTypeChanged));
                            header.AddAttribute(77, "ValueSelector", (Func<KeyValuePair<int, string>, int?>)(i => i.Key));
                            header.AddAttribute(78, "TextSelector", (Func<KeyValuePair<int, string>, string>)(i => i.Value));
                            header.CloseComponent();
                            header.CloseElement();
                        }
                    }));
                    builder.AddAttribute(79, "BodyTemplate", (RenderFragment)(body =>
                    {
                        // Only when SystemModel.Uid equals 20 does the body start with a switch
                        // for the tape side. Its text swaps between Tape_right and Tape_left
                        // according to _isChecked.
                        if (SystemModel.Uid == 20)
                        {
                            body.OpenComponent<HxSwitch>(80);
                            body.AddAttribute(81, "Text", (string)(_isChecked ? Loc.Form["Tape_right"] : Loc.Form["Tape_left"]));
                            body.AddAttribute(82, "Reverse", true);
                            body.AddAttribute(83, "Value", _isChecked);
                            // The switch writes _isChecked directly. The same field is passed to
                            // DisaggregatedMeasures as IsChecked further down, so toggling it
                            // re-renders that child with the new value.
                            body.AddAttribute(84, "ValueChanged", EventCallback.Factory.Create<bool>(this, (bool value) => { _isChecked = value; }));
                            body.AddAttribute(85, "ValueExpression", (Expression<Func<bool>>)(() => _isChecked));
                            body.CloseComponent();
                        }

                        // The dimension inputs sit in an EditForm over ModelItem. OnValidSubmit
                        // means ShowDisaggregatedMeasures is awaited only when validation passes;
                        // an invalid submit does not call it.
                        body.OpenComponent<EditForm>(86);
                        body.AddAttribute(87, "Model", (object)ModelItem);
                        body.AddAttribute(88, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, async () => await ShowDisaggregatedMeasures()));
                        // The form element's extra HTML attributes come from EditFormAttributes6.
                        // The footer's submit button reaches this form only by its id, through
                        // FormId.
                        body.AddAttribute(89, "AdditionalAttributes", (Dictionary<string, object>)EditFormAttributes6);
                        body.AddAttribute(90, "ChildContent", (RenderFragment<EditContext>)(editContext => form =>
                        {
                            // FluentValidationValidator attaches _validatorMeasures to the form's
                            // EditContext, so that validator's rules decide whether OnValidSubmit
                            // runs.
                            form.OpenComponent<FluentValidationValidator>(91);
                            form.AddAttribute(92, "Validator", _validatorMeasures);
                            form.AddAttribute(93, "DisableAssemblyScanning", false);
                            form.CloseComponent();
                            form.AddMarkupContent(94, "\n");

                            form.OpenElement(95, "div");
                            form.AddAttribute(96, "class", "row");
                            form.OpenElement(97, "div");
                            form.AddAttribute(98, "class", "col-12 col-sm-6 mb-3");
                            // The fixed width and height pair is always shown inside the form.
                            // Labels _label1 to _label8 are plain fields, so each shows whatever
                            // text was last assigned to it; the guide button in the footer calls
                            // LabelsFix.
                            form.OpenComponent<HxInputNumber<float?>>(99);
                            form.AddAttribute(100, "Label", _label1);
                            form.AddAttribute(101, "Value", ModelItem.FixedWidth);
                            form.AddAttribute(102, "ValueExpression", (Expression<Func<float?>>)(() => ModelItem.FixedWidth));
                            form.AddAttribute(103, "ValueChanged", EventCallback.Factory.Create<float?>(this, async (float? value) => await OnFixedWidthChanged(value)));
                            // Only this input gets an explicit HTML id, fixedWidth, which gives it
                            // a fixed DOM id to look it up by.
                            form.AddAttribute(104, "AdditionalAttributes", new Dictionary<string, object> { { "id", "fixedWidth" } });
                            form.CloseComponent();
                            form.CloseElement();
                            form.AddMarkupContent(105, "\n");
                            form.OpenElement(106, "div");
                            form.AddAttribute(107, "class", "col-12 col-sm-6 mb-3");
                            form.OpenComponent<HxInputNumber<float?>>(108);
                            form.AddAttribute(109, "Label", _label2);
                            form.AddAttribute(110, "Value", ModelItem.FixedHeight);
                            form.AddAttribute(111, "ValueExpression", (Expression<Func<float?>>)(() => ModelItem.FixedHeight));
                            form.AddAttribute(112, "ValueChanged", EventCallback.Factory.Create<float?>(this, async (float? value) => await OnFixedHeightChanged(value)));
                            form.CloseComponent();
                            form.CloseElement();
                            form.CloseElement();

                            // _secondRow adds the door width input. Door height is nested in the
                            // same row and also needs _secondRowDoorHeight. For example, with
                            // _secondRowDoorHeight true and _secondRow false, neither door field
                            // appears.
                            if (_secondRow)
                            {
                                form.OpenElement(113, "div");
                                form.AddAttribute(114, "class", "row");
                                form.OpenElement(115, "div");
                                form.AddAttribute(116, "class", "col-12 col-sm-6 mb-3");
                                form.OpenComponent<HxInputNumber<float?>>(117);
                                form.AddAttribute(118, "Label", _label3);
                                form.AddAttribute(119, "Value", ModelItem.DoorWidth);
                                form.AddAttribute(120, "ValueExpression", (Expression<Func<float?>>)(() => ModelItem.DoorWidth));
                                form.AddAttribute(121, "ValueChanged", EventCallback.Factory.Create<float?>(this, async (float? value) => await OnDoorWidthChanged(value)));
                                form.CloseComponent();
                                form.CloseElement();
                                if (_secondRowDoorHeight)
                                {
                                    form.OpenElement(122, "div");
                                    form.AddAttribute(123, "class", "col-12 col-sm-6 mb-3");
                                    form.OpenComponent<HxInputNumber<float?>>(124);
                                    form.AddAttribute(125, "Label", _label4);
                                    form.AddAttribute(126, "Value", ModelItem.DoorHeight);
                                    form.AddAttribute(127, "ValueExpression", (Expression<Func<float?>>)(() => ModelItem.DoorHeight));
                                    form.AddAttribute(128, "ValueChanged", EventCallback.Factory.Create<float?>(this, async (float? value) => await OnDoorHeightChanged(value)));
                                    form.CloseComponent();
                                    form.CloseElement();
                                }
                                form.CloseElement();
                            }

                            // _thirdRow adds overall Width and Height inputs. Their changes go to
                            // OnWidthChanged and OnHeightChanged.
                            if (_thirdRow)
                            {
                                form.OpenElement(129, "div");
                                form.AddAttribute(130, "class", "row");
                                form.OpenElement(131, "div");
                                form.AddAttribute(132, "class", "col-12 col-sm-6 mb-3");
                                form.OpenComponent<HxInputNumber<float?>>(133);
                                form.AddAttribute(134, "Label", _label5);
                                form.AddAttribute(135, "Value", ModelItem.Width);
                                form.AddAttribute(136, "ValueExpression", (Expression<Func<float?>>)(() => ModelItem.Width));
                                form.AddAttribute(137, "ValueChanged", EventCallback.Factory.Create<float?>(this, async (float? value) => await OnWidthChanged(value)));
                                form.CloseComponent();
                                form.CloseElement();
                                form.AddMarkupContent(138, "\n");
                                form.OpenElement(139, "div");
                                form.AddAttribute(140, "class", "col-12 col-sm-6 mb-3");
                                form.OpenComponent<HxInputNumber<float?>>(141);
                                form.AddAttribute(142, "Label", _label6);
                                form.AddAttribute(143, "Value", ModelItem.Height);
                                form.AddAttribute(144, "ValueExpression", (Expression<Func<float?>>)(() => ModelItem.Height));
                                form.AddAttribute(145, "ValueChanged", EventCallback.Factory.Create<float?>(this, async (float? value) => await OnHeightChanged(value)));
                                form.CloseComponent();
                                form.CloseElement();
                                form.CloseElement();
                            }

                            // _fourthRow adds ExtraWidth and ExtraHeight. The row flags are read
                            // independently, so any mix of rows can render, and each row closes
                            // its own div.
                            if (_fourthRow)
                            {
                                form.OpenElement(146, "div");
                                form.AddAttribute(147, "class", "row");
                                form.OpenElement(148, "div");
                                form.AddAttribute(149, "class", "col-12 col-sm-6 mb-3");
                                form.OpenComponent<HxInputNumber<float?>>(150);
                                form.AddAttribute(151, "Label", _label7);
                                form.AddAttribute(152, "Value", ModelItem.ExtraWidth);
                                form.AddAttribute(153, "ValueExpression", (Expression<Func<float?>>)(() => ModelItem.ExtraWidth));
                                form.AddAttribute(154, "ValueChanged", EventCallback.Factory.Create<float?>(this, async (float? value) => await OnExtraWidthChanged(value)));
                                form.CloseComponent();
                                form.CloseElement();
                                form.AddMarkupContent(155, "\n");
                                form.OpenElement(156, "div");
                                form.AddAttribute(157, "class", "col-12 col-sm-6 mb-3");
                                form.OpenComponent<HxInputNumber<float?>>(158);
                                form.AddAttribute(159, "Label", _label8);
                                form.AddAttribute(160, "Value", ModelItem.ExtraHeight);
                                form.AddAttribute(161, "ValueExpression", (Expression<Func<float?>>)(() => ModelItem.ExtraHeight));
                                form.AddAttribute(162, "ValueChanged", EventCallback.Factory.Create<float?>(this, async (float? value) => await OnExtraHeightChanged(value)));
                                form.CloseComponent();
                                form.CloseElement();
                                form.CloseElement();
                            }
                        }));
                        body.CloseComponent();
                    }));
                    builder.AddAttribute(163, "FooterTemplate", (RenderFragment)(footer =>
                    {
                        footer.OpenComponent<HxButton>(164);
                        footer.AddAttribute(165, "Tooltip", (string)Loc.Form["ButtonGuide_Text"]);
                        footer.AddAttribute(166, "Color", (ThemeColor?)ThemeColor.Secondary);
                        footer.AddAttribute(167, "Icon", (IconBase)(_showGuide ? BootstrapIcon.EyeFill : BootstrapIcon.EyeSlashFill));
                        // The guide button flips _showGuide and then calls LabelsFix in the same
                        // click, so LabelsFix runs with the new value. The eye icon follows
                        // _showGuide on the next render.
                        footer.AddAttribute(168, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _showGuide = !_showGuide; LabelsFix(); }));
                        footer.CloseComponent();
                        footer.AddMarkupContent(169, "\n");
                        footer.OpenComponent<HxSubmit>(170);
                        footer.AddAttribute(171, "Text", (string)Loc.Shared["ButtonDisaggregatedMeasures_Text"]);
                        footer.AddAttribute(172, "Color", (ThemeColor?)ThemeColor.Secondary);
                        // HxSubmit sits in the card footer, outside the form element, so the HTML
                        // form attribute set by FormId is what links it to the form. This value
                        // has to equal the id the EditForm's element carries, or clicking it
                        // submits nothing.
                        footer.AddAttribute(173, "FormId", "QfzjmWiUYswxnKZnJrrr");
                        footer.CloseComponent();
                    }));
                    builder.CloseComponent();
                }

                // DisaggregatedMeasures is rendered on every pass, whether or not the dimension
                // card is shown. It reports model changes through MeasureModelChanged, which
                // awaits Calculate, and its EditClicked callback reopens the dimension card.
                builder.OpenElement(174, "div");
                builder.AddAttribute(175, "class", string.Empty);
                builder.OpenComponent<DisaggregatedMeasures>(176);
                builder.AddAttribute(177, "MeasureModel", (object)ModelItem);
                builder.AddAttribute(178, "MeasureModelChanged", EventCallback.Factory.Create<OrderMeasure>(this, async () => await Calculate()));
                // SaleConcept is derived by converting the int ModelItem.Concept with
                // To<SaleConcept>(). A concept picked in the first select reaches this child on
                // the next render, if its handler has stored it.
                builder.AddAttribute(179, "SaleConcept", ModelItem.Concept.To<SaleConcept>());
                builder.AddAttribute(180, "SystemModel", (object)SystemModel);
                builder.AddAttribute(181, "EditClicked", EventCallback.Factory.Create(this, () => { _showMeasures = true; }));
                builder.AddAttribute(182, "IsSalesControl", true);
                builder.AddAttribute(183, "IsChecked", _isChecked);
                // Blazor fills _disaggregatedMeasures only after this child has rendered, so the
                // field is null before the first render completes. The capture runs again if the
                // child instance is ever recreated.
                builder.AddComponentReferenceCapture(184, value => _disaggregatedMeasures = (DisaggregatedMeasures)value);
                builder.CloseComponent();
                builder.CloseElement();

                // _showExtraSpecs chooses between a collapsed header-only card built from plain
                // divs and a full HxCard with the grid. The search-styled button in each header
                // flips the flag, so the two branches swap back and forth.
                if (!_showExtraSpecs)
                {
                    builder.OpenElement(185, "div");
                    builder.AddAttribute(186, "class", "card");
                    builder.OpenElement(187, "div");
                    builder.AddAttribute(188, "class", "card-header d-flex justify-content-between");
                    builder.OpenElement(189, "div");
                    builder.AddAttribute(190, "class", "my-auto");
                    builder.AddContent(191, (string)Loc.Form["Header_ExtraSpecs"]);
                    builder.CloseElement();
                    builder.AddMarkupContent(192, "\n");
                    builder.OpenComponent<HxButton>(193);
                    // Both header buttons take their appearance from the shared ButtonType.Search
                    // entry of Constants.ButtonSettingsMap, not from local Color or Icon values.
                    builder.AddAttribute(194, "Settings", Constants.ButtonSettingsMap[ButtonType.Search]);
                    builder.AddAttribute(195, "Tooltip", (string)Loc.Shared["ButtonExtras_Tooltip"]);
                    builder.AddAttribute(196, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _showExtraSpecs = true; }));
                    builder.CloseComponent();
                    builder.CloseElement();
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenComponent<HxCard>(197);
                    builder.AddAttribute(198, "HeaderCssClass", "d-flex justify-content-between");
                    builder.AddAttribute(199, "FooterCssClass", "d-flex justify-content-end");
                    builder.AddAttribute(200, "HeaderTemplate", (RenderFragment)(header =>
                    {
                        header.OpenElement(201, "div");
                        header.AddAttribute(202, "class", "my-auto");
                        header.AddContent(203, (string)Loc.Form["Header_ExtraSpecs"]);
                        header.CloseElement();
                        header.AddMarkupContent(204, "\n");
                        header.OpenComponent<HxButton>(205);
                        header.AddAttribute(206, "Settings", Constants.ButtonSettingsMap[ButtonType.Search]);
                        header.AddAttribute(207, "Tooltip", (string)Loc.Shared["ButtonExtrasHide_Tooltip"]);
                        header.AddAttribute(208, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _showExtraSpecs = false; }));
                        header.CloseComponent();
                    }));
                    builder.AddAttribute(209, "BodyTemplate", (RenderFragment)(body =>
                    {
                        // Rows come from SpecsProvider through the grid's data-provider delegate.
                        // The header row is rendered but given visually-hidden, so it stays
                        // available to screen readers, and row selection is off.
                        body.OpenComponent<HxGrid<Model>>(210);
                        body.AddAttribute(211, "DataProvider", new GridDataProviderDelegate<Model>(SpecsProvider));
                        body.AddAttribute(212, "HeaderRowCssClass", "visually-hidden");
                        body.AddAttribute(213, "ItemRowCssClass", "h-100");
                        body.AddAttribute(214, "SelectionEnabled", false);
                        body.AddAttribute(215, "Columns", (RenderFragment)(columns =>
                        {
                            columns.OpenComponent<HxGridColumn<Model>>(216);
                            columns.AddAttribute(217, "HeaderText", "Specs");
                            columns.AddAttribute(218, "ItemTemplate", (RenderFragment<Model>)(i => cell =>
                            {
                                // Each row shows a clear button and a main button in one
                                // full-width group. The clear button is enabled only while the
                                // row's Value is true, and both buttons are Primary when Value is
                                // true and Secondary otherwise.
                                cell.OpenComponent<HxButtonGroup>(219);
                                cell.AddAttribute(220, "CssClass", "w-100");
                                cell.AddAttribute(221, "ChildContent", (RenderFragment)(group =>
                                {
                                    group.OpenComponent<HxButton>(222);
                                    group.AddAttribute(223, "Icon", (IconBase)BootstrapIcon.X);
                                    group.AddAttribute(224, "Enabled", (bool?)i.Value);
                                    // Click handlers come from each row object through
                                    // OnClearClick and OnClick, so what a click changes is set by
                                    // whatever SpecsProvider put into that Model.
                                    group.AddAttribute(225, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, i.OnClearClick));
                                    group.AddAttribute(226, "Color", (ThemeColor?)(i.Value ? ThemeColor.Primary : ThemeColor.Secondary));
                                    group.CloseComponent();
                                    group.AddMarkupContent(227, "\n");
                                    group.OpenComponent<HxButton>(228);
                                    group.AddAttribute(229, "Text", i.ButtonText);
                                    group.AddAttribute(230, "CssClass", "w-100");
                                    group.AddAttribute(231, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, i.OnClick));
                                    group.AddAttribute(232, "Color", (ThemeColor?)(i.Value ? ThemeColor.Primary : ThemeColor.Secondary));
                                    group.CloseComponent();
                                }));
                                cell.CloseComponent();
                            }));
                            columns.CloseComponent();
                            columns.AddMarkupContent(233, "\n");
                            columns.OpenComponent<HxGridColumn<Model>>(234);
                            columns.AddAttribute(235, "HeaderText", "Description");
                            columns.AddAttribute(236, "ItemCssClass", "h-100");
                            columns.AddAttribute(237, "ItemTemplate", (RenderFragment<Model>)(i => cell =>
                            {
                                // The description cell shows a StatusBadge in grid mode. Its icon
                                // and text colors pair Secondary with Primary, and it is driven by
                                // the same Value as the row's buttons.
                                cell.OpenComponent<StatusBadge>(238);
                                cell.AddAttribute(239, "Icon", ((IconBase, IconBase)?)(BootstrapIcon.CircleFill, BootstrapIcon.CircleFill));
                                cell.AddAttribute(240, "ShowingInGrid", true);
                                cell.AddAttribute(241, "IconColor", ((ThemeColor, ThemeColor)?)(ThemeColor.Secondary, ThemeColor.Primary));
                                cell.AddAttribute(242, "Text", i.Text);
                                cell.AddAttribute(243, "TextColor", ((ThemeColor, ThemeColor)?)(ThemeColor.Secondary, ThemeColor.Primary));
                                cell.AddAttribute(244, "Value", i.Value);
                                cell.CloseComponent();
                            }));
                            columns.CloseComponent();
                        }));
                        // _grid is captured so other members of the class can reach the grid
                        // instance. It is null until the grid first renders, and when
                        // _showExtraSpecs hides the grid the field keeps pointing at the removed
                        // instance.
                        body.AddComponentReferenceCapture(245, value => _grid = (HxGrid<Model>)value);
                        body.CloseComponent();
                    }));
                    builder.AddAttribute(246, "FooterTemplate", (RenderFragment)(footer =>
                    {
                        footer.OpenComponent<HxButton>(247);
                        // The text fills Loc.Shared's ButtonAdd_Text with the singular fittings
                        // name, lower-cased. string.ToLower() uses the current culture's casing
                        // rules.
                        footer.AddAttribute(248, "Text", (string)Loc.Shared["ButtonAdd_Text", Loc.Component["GlassFittings_Singular"].Value.ToLower()]);
                        footer.AddAttribute(249, "Color", (ThemeColor?)ThemeColor.Secondary);
                        // Awaits ShowAsync on _modalGlassFittings, so that reference must already
                        // be set by the time this button is clicked.
                        footer.AddAttribute(250, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await _modalGlassFittings.ShowAsync()));
                        footer.CloseComponent();
                    }));
                    builder.CloseComponent();
                }

                // Price card, always rendered. Its header badge works like the specs badge above,
                // but it is driven by ValidPrice().
                builder.OpenComponent<HxCard>(251);
                builder.AddAttribute(252, "HeaderTemplate", (RenderFragment)(header =>
                {
                    header.OpenComponent<StatusBadge>(253);
                    header.AddAttribute(254, "Text", (string)Loc.Form["Header_Price"]);
                    header.AddAttribute(255, "Tooltip", ((string, string)?)((string)Loc.Form["OrderInvalid_Tooltip"], null));
                    header.AddAttribute(256, "Icon", ((IconBase, IconBase)?)(BootstrapIcon.HandThumbsDown, BootstrapIcon.HandThumbsUp));
                    header.AddAttribute(257, "IconColor", ((ThemeColor, ThemeColor)?)(ThemeColor.Danger, ThemeColor.Success));
                    header.AddAttribute(258, "Value", ValidPrice());
                    header.CloseComponent();
                }));
                builder.AddAttribute(259, "BodyTemplate", (RenderFragment)(body =>
                {
                    body.OpenElement(260, "div");
                    body.AddAttribute(261, "class", "row d-flex");

                    body.OpenElement(262, "div");
                    body.AddAttribute(263, "class", "col-4 col-md-3 mb-3");
                    body.OpenComponent<HxInputNumber<int?>>(264);
                    body.AddAttribute(265, "Label", (string)Loc.Form["Label_Quantity"]);
                    body.AddAttribute(266, "Value", ((OrderModel)ModelItem).Quantity);
                    // Quantity changes go to OnQuantityChanged. The displayed value is read
                    // through an OrderModel cast of ModelItem.
                    body.AddAttribute(267, "ValueChanged", EventCallback.Factory.Create<int?>(this, OnQuantityChanged));
                    body.AddAttribute(268, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.Quantity));
                    body.CloseComponent();
                    body.CloseElement();
                    body.AddMarkupContent(269, "\n");

                    body.OpenElement(270, "div");
                    body.AddAttribute(271, "class", "col-8 col-md-3 mb-3");
                    body.OpenComponent<HxSelect<int?, KeyValuePair<int, string>>>(272);
                    // Price type options come from the localized PriceTypeNoProcess enum. With
                    // Nullable false, the select offers no empty entry.
                    body.AddAttribute(273, "Data", Loc.ToCollection<PriceTypeNoProcess>());
                    body.AddAttribute(274, "Label", (string)Loc.Form["Label_PriceType"]);
                    body.AddAttribute(275, "Value", ModelItem.PriceType);
                    body.AddAttribute(276, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.PriceType));
                    body.AddAttribute(277, "ValueChanged", EventCallback.Factory.Create<int?>(this, OnPriceTypeChanged));
                    body.AddAttribute(278, "ValueSelector", (Func<KeyValuePair<int, string>, int?>)(i => i.Key));
                    body.AddAttribute(279, "TextSelector", (Func<KeyValuePair<int, string>, string>)(i => i.Value));
                    body.AddAttribute(280, "Nullable", (bool?)false);
                    body.AddAttribute(281, "AutoSort", false);
                    body.CloseComponent();
                    body.CloseElement();

                    body.CloseElement();
                    body.AddMarkupContent(282, "\n");

                    body.OpenElement(283, "div");
                    body.AddAttribute(284, "class", "row d-flex mt-3");

                    // Subtotal column. A numeric input and a text input are both absolutely
                    // positioned at the bottom-left of one relative wrapper. The text input comes
                    // later, so it is drawn over the numeric one, which supplies the label and
                    // frame while its own transparent-background value stays underneath.
                    body.OpenElement(285, "div");
                    body.AddAttribute(286, "class", "col-4 col-md-4 mb-3");
                    body.OpenElement(287, "div");
                    body.AddAttribute(288, "class", "position-relative w-100 h-100");
                    body.OpenComponent<HxInputNumber<float?>>(289);
                    body.AddAttribute(290, "Label", (string)Loc.Form["Label_Subtotal"]);
                    body.AddAttribute(291, "Value", ModelItem.Subtotal);
                    body.AddAttribute(292, "ValueExpression", (Expression<Func<float?>>)(() => ModelItem.Subtotal));
                    body.AddAttribute(293, "InputCssClass", "text-white bg-transparent");
                    body.AddAttribute(294, "CssClass", "position-absolute bottom-0 start-0 w-100");
                    body.AddAttribute(295, "Enabled", (bool?)false);
                    body.CloseComponent();
                    body.AddMarkupContent(296, "\n");
                    body.OpenComponent<HxInputText>(297);
                    body.AddAttribute(298, "Enabled", (bool?)false);
                    body.AddAttribute(299, "CssClass", "position-absolute bottom-0 start-0 w-100");
                    body.AddAttribute(300, "InputCssClass", "border-0");
                    // Inset by one pixel on each side and two pixels narrower, so the text overlay
                    // sits inside the numeric input's border instead of covering it.
                    body.AddAttribute(301, "style", "margin: 1px; width: calc(100% - 2px);");
                    body.AddAttribute(302, "Value", ModelItem.SubtotalText);
                    // SubtotalText is assigned straight from the lambda rather than through a
                    // handler. The input is disabled, so the user cannot edit it here.
                    body.AddAttribute(303, "ValueChanged", EventCallback.Factory.Create<string>(this, (string value) => { ModelItem.SubtotalText = value; }));
                    body.AddAttribute(304, "ValueExpression", (Expression<Func<string>>)(() => ModelItem.SubtotalText));
                    body.CloseComponent();
                    body.CloseElement();
                    body.CloseElement();
                    body.AddMarkupContent(305, "\n");

                    body.OpenElement(306, "div");
                    body.AddAttribute(307, "class", "col-4 col-md-4 mb-3");
                    body.OpenComponent<HxInputNumber<float?>>(308);
                    body.AddAttribute(309, "Label", (string)Loc.Form["Label_Adjustments"]);
                    body.AddAttribute(310, "Value", ModelItem.Adjustments);
                    // Adjustments is the one editable amount in this row, and its changes go to
                    // OnAdjustmentsChanged. The $ is group text shown beside the input and is not
                    // part of the value.
                    body.AddAttribute(311, "ValueChanged", EventCallback.Factory.Create<float?>(this, OnAdjustmentsChanged));
                    body.AddAttribute(312, "ValueExpression", (Expression<Func<float?>>)(() => ModelItem.Adjustments));
                    body.AddAttribute(313, "InputGroupStartText", "$");
                    body.CloseComponent();
                    body.CloseElement();
                    body.AddMarkupContent(314, "\n");

                    body.OpenElement(315, "div");
                    body.AddAttribute(316, "class", "col-4 col-md-4 mb-3");
                    body.OpenElement(317, "div");
                    body.AddAttribute(318, "class", "position-relative w-100 h-100");
                    // Total uses a non-nullable float input read through the OrderModel cast. It
                    // is stacked under a TotalText overlay, built the same way as the subtotal
                    // pair.
                    body.OpenComponent<HxInputNumber<float>>(319);
                    body.AddAttribute(320, "Label", (string)Loc.Form["Label_Total"]);
                    body.AddAttribute(321, "Value", ((OrderModel)ModelItem).Total);
                    body.AddAttribute(322, "ValueExpression", (Expression<Func<float>>)(() => ModelItem.Total));
                    body.AddAttribute(323, "InputCssClass", "text-white bg-transparent");
                    body.AddAttribute(324, "CssClass", "position-absolute bottom-0 start-0 w-100");
                    body.AddAttribute(325, "Enabled", (bool?)false);
                    body.CloseComponent();
                    body.AddMarkupContent(326, "\n");
                    body.OpenComponent<HxInputText>(327);
                    body.AddAttribute(328, "Enabled", (bool?)false);
                    body.AddAttribute(329, "CssClass", "position-absolute bottom-0 start-0 w-100");
                    body.AddAttribute(330, "InputCssClass", "border-0");
                    body.AddAttribute(331, "style", "margin: 1px; width: calc(100% - 2px);");
                    body.AddAttribute(332, "Value", ModelItem.TotalText);
                    body.AddAttribute(333, "ValueChanged", EventCallback.Factory.Create<string>(this, (string value) => { ModelItem.TotalText = value; }));
                    body.AddAttribute(334, "ValueExpression", (Expression<Func<string>>)(() => ModelItem.TotalText));
                    body.CloseComponent();
                    body.CloseElement();
                    body.CloseElement();

                    body.CloseElement();
                }));
                builder.CloseComponent();
            };
        }
    }
}
