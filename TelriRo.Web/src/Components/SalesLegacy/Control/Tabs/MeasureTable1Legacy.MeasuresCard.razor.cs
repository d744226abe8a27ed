/*
 * Renders the measures area of the order measure tab as one row with two half-width columns. The
 * left column shows a drawing of the item's system when it has a system model. The right column is
 * a card for entering or reviewing the item's dimensions. The card header shows a validity badge,
 * a switch to the disaggregated view and, for most system models, a measure type selector. The
 * body shows either the disaggregated measures component or an edit form whose inputs send each
 * change to its own handler and whose valid submit saves glass dimensions. Which rows appear and
 * what the labels say come from component fields that must already hold their values when this
 * renders.
 */
using Blazored.FluentValidation;
using Havit.Blazor.Components.Web;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using TelriRo.Core.Models;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Shared.Services.ModelServices;
using TelriRo.Shared.Support.Components;
using TelriRo.Shared.Support.Helpers;
using TelriRo.Shared.Templates.Systems;
using TelriRo.Web.Components.SalesLegacy.Control.Support;
using TelriRo.Web.Shared.Measure;

namespace TelriRo.Web.Components.SalesLegacy.Control.Tabs
{
  public partial class MeasureTable1Legacy : GridComponent<OrderMeasure, OrderMeasure>
  {
    /// <summary>
    /// Writes into the builder passed in by the enclosing render, so it must be called while that
    /// render is still open. Every OpenElement or OpenComponent is matched by a Close call in
    /// nesting order; moving a branch without its matching close corrupts the tree. The integer
    /// first arguments are sequence numbers that Blazor's diffing uses to match nodes between
    /// renders. Keep them hardcoded, and in increasing order within this method.
    /// </summary>
    private void RenderMeasuresCard(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2)
    {
      __builder2.OpenElement(249, "div");
      __builder2.AddAttribute(250, "class", "row d-flex");
      __builder2.OpenElement(251, "div");
      __builder2.AddAttribute(252, "class", "col-6 mb-3 mx-auto");
      // The cast to object and the null-conditional skip the drawing when either ModelItem or its
      // SystemModel is null. The empty left column div is still emitted, so the card stays in the
      // right half.
      if ((object?)ModelItem?.SystemModel is not null)
      {
        __builder2.OpenComponent<SystemGenerator>(253);
        __builder2.AddAttribute(254, "SystemModel", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<SystemModel>(ModelItem.SystemModel));
        __builder2.AddAttribute(255, "LabelSystemsMeasure", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<List<KeyValuePair<int, float?>>>(_systemLabels));
        __builder2.AddAttribute(256, "ShowGuide", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_showGuide));
        __builder2.AddAttribute(257, "StringSystemsMeasure", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<List<KeyValuePair<int, string>>>(_systemLabelsGuide));
        // True only when the item's Concept, converted to SaleConcept, equals SetMeasure. Any
        // other concept passes false.
        __builder2.AddAttribute(258, "FinishedMeasure", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(ModelItem.Concept.To<SaleConcept>() == SaleConcept.SetMeasure));
        // The drawing component reports its image as a byte array. Wrapping
        // OnSystemModelImageChanged in an EventCallback with this component as receiver makes
        // Blazor re-render this component after the handler runs.
        __builder2.AddAttribute(259, "SystemModelImage", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<byte[]>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<byte[]>((object)this, new Action<byte[]?>(OnSystemModelImageChanged))));
        // Assigns _systemGenerator only when this branch renders. While SystemModel is null no
        // assignment happens here.
        __builder2.AddComponentReferenceCapture(260, (__value) => {
          _systemGenerator = (TelriRo.Shared.Templates.Systems.SystemGenerator)__value;
        }
        );
        __builder2.CloseComponent();
      }
      __builder2.CloseElement();
      __builder2.AddMarkupContent(261, "\n            ");
      __builder2.OpenElement(262, "div");
      __builder2.AddAttribute(263, "class", "col-6 mb-3 mx-auto");
      __builder2.OpenComponent<HxCard>(264);
      __builder2.AddAttribute(265, "HeaderCssClass", "d-flex justify-content-between");
      __builder2.AddAttribute(266, "FooterCssClass", "d-flex justify-content-between");
      // The header fragment is re-evaluated on each render of the card. This means ValidMeasures()
      // and the validator call further down run again every time.
      __builder2.AddAttribute(267, "HeaderTemplate", (RenderFragment)((__builder3) => {
        __builder3.OpenComponent<TelriRo.Shared.Templates.StatusTemplates.StatusBadge>(268);
        __builder3.AddAttribute(269, "Text", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(base.Loc.Form[@"Header_Measures"]));
        // The tooltip is a nullable pair. Only the first string is supplied here, and the second
        // is explicitly null.
        __builder3.AddAttribute(270, "Tooltip", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<(string, string?)?>(((base.Loc.Form[@"OrderInvalid_Tooltip"], null))));
        // The icon and color pairs line up by position: thumbs-down goes with Danger and thumbs-up
        // goes with Success. The badge's boolean Value below is the result of ValidMeasures().
        __builder3.AddAttribute(271, "Icon", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<(IconBase, IconBase)?>(((BootstrapIcon.HandThumbsDown,BootstrapIcon.HandThumbsUp))));
        __builder3.AddAttribute(272, "IconColor", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<(Havit.Blazor.Components.Web.Bootstrap.ThemeColor, Havit.Blazor.Components.Web.Bootstrap.ThemeColor)?>(((ThemeColor.Danger,ThemeColor.Success))));
        __builder3.AddAttribute(273, "Value", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(ValidMeasures()));
        __builder3.CloseComponent();
        __builder3.AddMarkupContent(274, "\n\n                            ");
        __builder3.OpenElement(275, "div");
        __builder3.AddAttribute(276, "class", "d-flex justify-content-end gap-2");
        __builder3.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxSwitch>(277);
        __builder3.AddAttribute(278, "Value", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_showDisaggregatedMeasures));
        // The field is updated before ShowDisaggregatedMeasures is awaited, so that method already
        // sees the new switch state. Because the callback's receiver is this component, it
        // re-renders once the await completes. The body below then picks its branch from the
        // updated field.
        __builder3.AddAttribute(279, "ValueChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<bool>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, async (bool i) => {
          _showDisaggregatedMeasures = i;
          await ShowDisaggregatedMeasures();
        }
        )));
        __builder3.AddAttribute(280, "ValueExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<bool>>>(() => _showDisaggregatedMeasures));
        // The switch is enabled only when _validatorMeasures reports ModelItem as valid. Until the
        // measures pass validation the user cannot move to the disaggregated view. This is the
        // same validator the edit form uses further down.
        __builder3.AddAttribute(281, "Enabled", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool?>(_validatorMeasures.Validate(ModelItem).IsValid));
        __builder3.CloseComponent();
        __builder3.CloseElement();
        // The pattern is also true when ModelItem, SystemModel or Uid is null, so the selector
        // shows in those cases. For example, Uid 65 or 67 hides it, while Uid 20 or a null Uid
        // shows it.
        if (ModelItem?.SystemModel?.Uid is not (65 or 67))
        {
          __builder3.OpenElement(282, "div");
          __builder3.AddAttribute(283, "class", "d-flex gap-2");
          __builder3.OpenElement(284, "h6");
          __builder3.AddAttribute(285, "class", "col-form-label");
          __builder3.AddContent(286, base.Loc.Form[@"Label_MeasureType"]);
          __builder3.CloseElement();
          __builder3.AddMarkupContent(287, "\n                                    ");
          __builder3.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxSelect<int?, KeyValuePair<int, string>>>(288);
          __builder3.AddAttribute(289, "AutoSort", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
          __builder3.AddAttribute(290, "Nullable", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool?>(false));
          // Options come from the localized MeasureType enum as key/text pairs. AutoSort false
          // keeps the collection's own order, and Nullable false offers no empty choice.
          __builder3.AddAttribute(291, "Data", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IEnumerable<KeyValuePair<int, string>>>(base.Loc.ToCollection<MeasureType>()));
          __builder3.AddAttribute(292, "Value", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(ModelItem.MeasureType));
          __builder3.AddAttribute(293, "ValueExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<int?>>>(() => ModelItem.MeasureType));
          // The select does not assign ModelItem.MeasureType itself. The chosen key is handed to
          // OnMeasureTypeChanged, and the property changes only if that handler sets it.
          __builder3.AddAttribute(294, "ValueChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<int?>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int?>(this, OnMeasureTypeChanged)));
          // The int key is the stored value and the localized string is what the user sees.
          __builder3.AddAttribute(295, "ValueSelector", ((Func<KeyValuePair<int, string>, int?>)((i) => i.Key)));
          __builder3.AddAttribute(296, "TextSelector", ((Func<KeyValuePair<int, string>, string>)((i) => i.Value)));
          __builder3.CloseComponent();
          __builder3.CloseElement();
        }
      }
      ));
      // The body shows exactly one of two views, chosen by _showDisaggregatedMeasures. That field
      // is set by the header switch.
      __builder2.AddAttribute(297, "BodyTemplate", (RenderFragment)((__builder3) => {
        if (_showDisaggregatedMeasures)
        {
          __builder3.OpenComponent<DisaggregatedMeasures>(298);
          __builder3.AddAttribute(299, "MeasureModel", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<OrderMeasure>(ModelItem));
          // The callback ignores the OrderMeasure argument the child sends and just awaits
          // Calculate.
          __builder3.AddAttribute(300, "MeasureModelChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<OrderMeasure>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<OrderMeasure>(this, async () => {
            await Calculate();
          }
          )));
          __builder3.AddAttribute(301, "SaleConcept", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<SaleConcept>(ModelItem.Concept.To<SaleConcept>()));
          __builder3.AddAttribute(302, "SystemModel", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<SystemModel>(ModelItem.SystemModel));
          // Sets _showMeasures only. It does not clear _showDisaggregatedMeasures, so the body
          // stays on this view after the click.
          __builder3.AddAttribute(303, "EditClicked", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, () => {
            _showMeasures = true;
          }
          )));
          __builder3.AddAttribute(304, "IsSalesControl", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
          // _isChecked is the same field that the tape switch further down edits in the form view.
          // Both views therefore see the same tape side.
          __builder3.AddAttribute(305, "IsChecked", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_isChecked));
          // Assigns _disaggregatedMeasures only when this branch renders.
          __builder3.AddComponentReferenceCapture(306, (__value) => {
            _disaggregatedMeasures = (TelriRo.Web.Shared.Measure.DisaggregatedMeasures)__value;
          }
          );
          __builder3.CloseComponent();
        }
        else
        {
          // The tape side switch appears only for Uid 20; any other value, including null, skips
          // it.
          if (ModelItem?.SystemModel?.Uid is 20)
          {
            __builder3.OpenComponent<HxSwitch>(307);
            // The label follows the switch state: true shows Tape_right and false shows Tape_left.
            // The re-render after a toggle swaps the text.
            __builder3.AddAttribute(308, "Text", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_isChecked ? base.Loc.Form[@"Tape_right"] : base.Loc.Form[@"Tape_left"]));
            __builder3.AddAttribute(309, "Reverse", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
            __builder3.AddAttribute(310, "Value", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_isChecked));
            // Two-way binding writes the new value straight into _isChecked. No other handler runs
            // and nothing on ModelItem changes here.
            __builder3.AddAttribute(311, "ValueChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<bool>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => _isChecked = __value, _isChecked))));
            __builder3.AddAttribute(312, "ValueExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<bool>>>(() => _isChecked));
            __builder3.CloseComponent();
          }
          // The form's model is ModelItem. GlassDimensionsSave is awaited only on a valid submit,
          // meaning after the validators below accept the model.
          __builder3.OpenComponent<EditForm>(313);
          __builder3.AddAttribute(314, "Model", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<object>((object)ModelItem));
          __builder3.AddAttribute(315, "OnValidSubmit", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<EditContext>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<EditContext>(this, async () => {
            await GlassDimensionsSave();
          }
          )));
          __builder3.AddAttribute(316, "AdditionalAttributes", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyDictionary<string, object>?>(EditFormAttributes6));
          // The child content receives the form's EditContext as context, but the markup below
          // does not use it.
          __builder3.AddAttribute(317, "ChildContent", (RenderFragment<EditContext>)((context) => (__builder4) => {
            // Hooks _validatorMeasures into the form's validation. Because the header switch uses
            // the same validator, the form and the switch agree on what counts as valid.
            __builder4.OpenComponent<FluentValidationValidator>(318);
            __builder4.AddAttribute(319, "Validator", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::FluentValidation.IValidator>(_validatorMeasures));
            __builder4.AddAttribute(320, "DisableAssemblyScanning", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
            __builder4.CloseComponent();
            __builder4.AddMarkupContent(321, "\n                                        ");
            __builder4.OpenElement(322, "div");
            __builder4.AddAttribute(323, "class", "row");
            __builder4.OpenElement(324, "div");
            __builder4.AddAttribute(325, "class", "col-12 col-sm-6 mb-3");
            // None of the number inputs bind directly to ModelItem. Each ValueChanged awaits its
            // own handler with the new nullable value, and the model property changes only if that
            // handler assigns it. Clearing an input passes null.
            __builder4.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxInputNumber<float?>>(326);
            __builder4.AddAttribute(327, "Label", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_label1));
            __builder4.AddAttribute(328, "Value", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<float?>(ModelItem.FixedWidth));
            __builder4.AddAttribute(329, "ValueExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<float?>>>(() => ModelItem.FixedWidth));
            __builder4.AddAttribute(330, "ValueChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<float?>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<float?>(this, async (float? i) => {
              await OnFixedWidthChanged(i);
            }
            )));
            // Gives this input a fixed DOM id, fixedWidth. No other input in this form sets one.
            __builder4.AddAttribute(331, "AdditionalAttributes", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyDictionary<string, object>?>(new Dictionary<string, object>() { { "id",@"fixedWidth"} }));
            __builder4.CloseComponent();
            __builder4.CloseElement();
            __builder4.AddMarkupContent(332, "\n                                            ");
            __builder4.OpenElement(333, "div");
            __builder4.AddAttribute(334, "class", "col-12 col-sm-6 mb-3");
            __builder4.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxInputNumber<float?>>(335);
            __builder4.AddAttribute(336, "Label", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_label2));
            __builder4.AddAttribute(337, "Value", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<float?>(ModelItem.FixedHeight));
            __builder4.AddAttribute(338, "ValueExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<float?>>>(() => ModelItem.FixedHeight));
            __builder4.AddAttribute(339, "ValueChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<float?>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<float?>(this, async (float? i) => {
              await OnFixedHeightChanged(i);
            }
            )));
            __builder4.CloseComponent();
            __builder4.CloseElement();
            __builder4.CloseElement();
            // The door row appears only when _secondRow is true. The door height input inside it
            // also needs _secondRowDoorHeight, so door height never shows without door width.
            if (_secondRow)
            {
              __builder4.OpenElement(340, "div");
              __builder4.AddAttribute(341, "class", "row");
              __builder4.OpenElement(342, "div");
              __builder4.AddAttribute(343, "class", "col-12 col-sm-6 mb-3");
              __builder4.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxInputNumber<float?>>(344);
              __builder4.AddAttribute(345, "Label", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_label3));
              __builder4.AddAttribute(346, "Value", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<float?>(ModelItem.DoorWidth));
              __builder4.AddAttribute(347, "ValueExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<float?>>>(() => ModelItem.DoorWidth));
              __builder4.AddAttribute(348, "ValueChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<float?>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<float?>(this, async (float? i) => {
                await OnDoorWidthChanged(i);
              }
              )));
              __builder4.CloseComponent();
              __builder4.CloseElement();
              // When false, the door row holds only the width column, which takes half the row
              // width.
              if (_secondRowDoorHeight)
              {
                __builder4.OpenElement(349, "div");
                __builder4.AddAttribute(350, "class", "col-12 col-sm-6 mb-3");
                __builder4.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxInputNumber<float?>>(351);
                __builder4.AddAttribute(352, "Label", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_label4));
                __builder4.AddAttribute(353, "Value", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<float?>(ModelItem.DoorHeight));
                __builder4.AddAttribute(354, "ValueExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<float?>>>(() => ModelItem.DoorHeight));
                __builder4.AddAttribute(355, "ValueChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<float?>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<float?>(this, async (float? i) => {
                  await OnDoorHeightChanged(i);
                }
                )));
                __builder4.CloseComponent();
                __builder4.CloseElement();
              }
              // Closes the door row div, whether it holds one input or two.
              __builder4.CloseElement();
            }
            // The third row holds the plain width and height, which go through OnWidthChanged and
            // OnHeightChanged.
            if (_thirdRow)
            {
              __builder4.OpenElement(356, "div");
              __builder4.AddAttribute(357, "class", "row");
              __builder4.OpenElement(358, "div");
              __builder4.AddAttribute(359, "class", "col-12 col-sm-6 mb-3");
              __builder4.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxInputNumber<float?>>(360);
              // Like every input here, its label comes from a field rather than a localized key.
              __builder4.AddAttribute(361, "Label", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_label5));
              __builder4.AddAttribute(362, "Value", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<float?>(ModelItem.Width));
              __builder4.AddAttribute(363, "ValueExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<float?>>>(() => ModelItem.Width));
              __builder4.AddAttribute(364, "ValueChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<float?>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<float?>(this, async (float? i) => {
                await OnWidthChanged(i);
              }
              )));
              __builder4.CloseComponent();
              __builder4.CloseElement();
              __builder4.AddMarkupContent(365, "\n                                                ");
              __builder4.OpenElement(366, "div");
              __builder4.AddAttribute(367, "class", "col-12 col-sm-6 mb-3");
              __builder4.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxInputNumber<float?>>(368);
              __builder4.AddAttribute(369, "Label", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_label6));
              __builder4.AddAttribute(370, "Value", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<float?>(ModelItem.Height));
              __builder4.AddAttribute(371, "ValueExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<float?>>>(() => ModelItem.Height));
              __builder4.AddAttribute(372, "ValueChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<float?>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<float?>(this, async (float? i) => {
                await OnHeightChanged(i);
              }
              )));
              __builder4.CloseComponent();
              __builder4.CloseElement();
              __builder4.CloseElement();
            }
            // The fourth row holds the extra width and height. It shows only when _fourthRow is
            // true, independent of the second and third rows.
            if (_fourthRow)
            {
              __builder4.OpenElement(373, "div");
              __builder4.AddAttribute(374, "class", "row");
              __builder4.OpenElement(375, "div");
              __builder4.AddAttribute(376, "class", "col-12 col-sm-6 mb-3");
              __builder4.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxInputNumber<float?>>(377);
              __builder4.AddAttribute(378, "Label", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_label7));
              __builder4.AddAttribute(379, "Value", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<float?>(ModelItem.ExtraWidth));
              __builder4.AddAttribute(380, "ValueExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<float?>>>(() => ModelItem.ExtraWidth));
              __builder4.AddAttribute(381, "ValueChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<float?>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<float?>(this, async (float? i) => {
                await OnExtraWidthChanged(i);
              }
              )));
              __builder4.CloseComponent();
              __builder4.CloseElement();
              __builder4.AddMarkupContent(382, "\n                                                ");
              __builder4.OpenElement(383, "div");
              __builder4.AddAttribute(384, "class", "col-12 col-sm-6 mb-3");
              __builder4.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxInputNumber<float?>>(385);
              __builder4.AddAttribute(386, "Label", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_label8));
              __builder4.AddAttribute(387, "Value", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<float?>(ModelItem.ExtraHeight));
              __builder4.AddAttribute(388, "ValueExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<float?>>>(() => ModelItem.ExtraHeight));
              __builder4.AddAttribute(389, "ValueChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<float?>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<float?>(this, async (float? i) => {
                await OnExtraHeightChanged(i);
              }
              )));
              __builder4.CloseComponent();
              __builder4.CloseElement();
              // Closes the fourth row div. The form content ends after this.
              __builder4.CloseElement();
            }
          }
          ));
          // Closes the EditForm, which is emitted only in the non-disaggregated branch.
          __builder3.CloseComponent();
        }
      }
      ));
      // Closes the HxCard that was opened for the right column.
      __builder2.CloseComponent();
      // Closes the right column div.
      __builder2.CloseElement();
      // Closes the outer row div that holds both columns, balancing the first OpenElement in this
      // method.
      __builder2.CloseElement();
    }
  }
}
