/*
 * Builds Blazor render trees by hand for the measure table's extra-work forms: frosted glass,
 * glass design, drilling and perforation. Each form renderer opens an EditForm over the same
 * shared ModelItem, so edits in one form change the object the others display. Inputs write
 * straight back to ModelItem and carry a ValueExpression so validation messages attach to the
 * right property. On a valid submit each form calls its own save method. The frosted glass, glass
 * design and drilling forms also have a submit-button renderer and a method that stores the
 * component reference of their HxModal.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Blazored.FluentValidation;
using FluentValidation;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using TelriRo.Core.Models;
using TelriRo.Core.Requests.Controls;
using TelriRo.Core.Support.Attributes;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Core.Support.Queries;
using TelriRo.Core.Support.Settings;
using TelriRo.Shared;
using TelriRo.Web.Helpers;
using TelriRo.Web.Support.Api;
using TelriRo.Web.Support.Components.Base;


namespace TelriRo.Web.Components.Sales.Control.Tabs
{
    public partial class MeasureTable : BaseComponent<OrderMeasure, OrderMeasure>
    {
        /// <summary>
        /// Renders the frosted glass EditForm; its child content is the RenderFrostedGlassFields
        /// fragment, and the EditContext passed to the lambda is ignored.
        /// </summary>
        private void RenderFrostedGlassForm(RenderTreeBuilder builder)
        {
            // Sequence numbers must stay constant for each call site, because the renderer matches
            // frames between renders by them; reusing or reordering them can make the diff reuse
            // the wrong component state.
            builder.OpenComponent<EditForm>(364);
            builder.AddAttribute(365, "Model", ModelItem);
            // OnValidSubmit fires only after every validator on the form passes, so
            // FrostedGlassSave never runs on an invalid model.
            builder.AddAttribute(366, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, () => FrostedGlassSave()));
            // The extra attributes are splatted onto the rendered form element, so any id a submit
            // button targets through FormId has to arrive through this dictionary.
            builder.AddAttribute(367, "AdditionalAttributes", EditFormAttributes);
            builder.AddAttribute(368, "ChildContent", (RenderFragment<EditContext>)(context => RenderFrostedGlassFields));
            builder.CloseComponent();
        }

        /// <summary>
        /// Stores the chosen side on the shared model; null clears it.
        /// </summary>
        private void SetFrostedGlassSide(int? value)
        {
            ModelItem.FrostedGlassSide = value;
        }

        /// <summary>
        /// The button is not nested inside an EditForm, so FormId sets the HTML form attribute and
        /// ties the button to whichever form element carries that id. If the id differs from the
        /// one the form receives, clicking the button submits nothing.
        /// </summary>
        private void RenderFrostedGlassSubmit(RenderTreeBuilder builder)
        {
            builder.OpenComponent<HxSubmit>(405);
            builder.AddAttribute(406, "Color", (ThemeColor?)ThemeColor.Primary);
            builder.AddAttribute(407, "Text", (string)Loc.Shared["ButtonAccept_Text"]);
            builder.AddAttribute(408, "FormId", "EnTEtermiKAdINdWInCE");
            builder.CloseComponent();
        }

        /// <summary>
        /// Component reference callback for the frosted glass modal; anything other than an HxModal
        /// makes the cast throw InvalidCastException.
        /// </summary>
        private void CaptureFrostedGlassModal(object value)
        {
            _modalFrostedGlass = (HxModal)value;
        }

        /// <summary>
        /// Renders the glass design form: a FluentValidation validator, then one Bootstrap row with
        /// two price inputs and a side selector, all bound to ModelItem.
        /// </summary>
        private void RenderGlassDesignForm(RenderTreeBuilder builder)
        {
            builder.OpenComponent<EditForm>(415);
            builder.AddAttribute(416, "Model", ModelItem);
            builder.AddAttribute(417, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, () => GlassDesignSave()));
            builder.AddAttribute(418, "AdditionalAttributes", EditFormAttributes2);
            // The nested lambda takes the EditContext and returns a RenderFragment that writes the
            // fields into the builder it receives.
            builder.AddAttribute(419, "ChildContent", (RenderFragment<EditContext>)(context => fields =>
            {
                // Uses the explicitly supplied validator; with assembly scanning disabled the
                // component does not search loaded assemblies for a validator of the model type.
                fields.OpenComponent<FluentValidationValidator>(420);
                fields.AddAttribute(421, "Validator", (IValidator)_validatorGlassDesign);
                fields.AddAttribute(422, "DisableAssemblyScanning", true);
                fields.CloseComponent();
                fields.AddMarkupContent(423, "\n            ");
                fields.OpenElement(424, "div");
                fields.AddAttribute(425, "class", "row");

                fields.OpenElement(426, "div");
                // Full width below the md breakpoint, half width from md up, so the three inputs
                // fall into two per row on wider screens.
                fields.AddAttribute(427, "class", "col-12 col-sm-12 col-lg-6 col-xxl-6 col-md-6 mb-3");
                fields.OpenComponent<HxInputNumber<float?>>(428);
                fields.AddAttribute(429, "Label", (string)Loc.Form["Label_MeterPrice"]);
                fields.AddAttribute(430, "InputGroupStartText", "$");
                // Value, ValueChanged and ValueExpression together form a two-way binding: the
                // lambda writes the typed number back to the model, and the expression tells the
                // EditContext which field the input and its messages belong to.
                fields.AddAttribute(431, "Value", ModelItem.MeterDesignPrice);
                fields.AddAttribute(432, "ValueChanged", EventCallback.Factory.Create<float?>(this, value => ModelItem.MeterDesignPrice = value));
                fields.AddAttribute(433, "ValueExpression", (Expression<Func<float?>>)(() => ModelItem.MeterDesignPrice));
                fields.CloseComponent();
                fields.CloseElement();
                fields.AddMarkupContent(434, "\n                ");

                fields.OpenElement(435, "div");
                fields.AddAttribute(436, "class", "col-12 col-sm-12 col-lg-6 col-xxl-6 col-md-6 mb-3");
                fields.OpenComponent<HxInputNumber<float?>>(437);
                fields.AddAttribute(438, "Label", (string)Loc.Form["Label_TotalDesignPrice"]);
                fields.AddAttribute(439, "InputGroupStartText", "$");
                fields.AddAttribute(440, "Value", ModelItem.TotalDesignPrice);
                fields.AddAttribute(441, "ValueChanged", EventCallback.Factory.Create<float?>(this, value => ModelItem.TotalDesignPrice = value));
                fields.AddAttribute(442, "ValueExpression", (Expression<Func<float?>>)(() => ModelItem.TotalDesignPrice));
                fields.CloseComponent();
                fields.CloseElement();
                fields.AddMarkupContent(443, "\n                ");

                fields.OpenElement(444, "div");
                fields.AddAttribute(445, "class", "col-12 col-sm-12 col-lg-6 col-xxl-6 col-md-6 mb-3");
                fields.OpenComponent<HxSelect<int?, KeyValuePair<int, string>>>(446);
                fields.AddAttribute(447, "Label", (string)Loc.Form["Label_DesignSide"]);
                // Options come from localized entries of the FrostedGlassSide enum as key/text
                // pairs; the key is stored and the text is shown.
                fields.AddAttribute(448, "Data", (IEnumerable<KeyValuePair<int, string>>)Loc.ToCollection<FrostedGlassSide>());
                fields.AddAttribute(449, "ValueSelector", new Func<KeyValuePair<int, string>, int?>(i => i.Key));
                fields.AddAttribute(450, "TextSelector", new Func<KeyValuePair<int, string>, string>(i => i.Value));
                // AutoSort false keeps the options in the order the collection yields them instead
                // of sorting by text.
                fields.AddAttribute(451, "AutoSort", false);
                // Nullable adds an empty first option labelled NullText, so the model value can be
                // set back to null; NullDataText is shown while the data itself is null.
                fields.AddAttribute(452, "Nullable", (bool?)true);
                fields.AddAttribute(453, "NullText", (string)Loc.Form["Select_NullItem"]);
                fields.AddAttribute(454, "NullDataText", (string)Loc.Form["Select_NullData"]);
                fields.AddAttribute(455, "Value", ModelItem.DesignSide);
                fields.AddAttribute(456, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => ModelItem.DesignSide = value));
                fields.AddAttribute(457, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.DesignSide));
                fields.CloseComponent();
                fields.CloseElement();

                // Closes the row div opened before the three columns.
                fields.CloseElement();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Same pattern as the frosted glass submit: the button reaches its form only through the
        /// FormId string.
        /// </summary>
        private void RenderGlassDesignSubmit(RenderTreeBuilder builder)
        {
            builder.OpenComponent<HxSubmit>(459);
            builder.AddAttribute(460, "Text", (string)Loc.Shared["ButtonAccept_Text"]);
            builder.AddAttribute(461, "Color", (ThemeColor?)ThemeColor.Primary);
            builder.AddAttribute(462, "FormId", "YadykUHBvQiKZVxlEEVd");
            builder.CloseComponent();
        }

        /// <summary>
        /// Stores the glass design modal reference; the cast throws if the captured component is
        /// not an HxModal.
        /// </summary>
        private void CaptureGlassDesignModal(object value)
        {
            _modalGlassDesign = (HxModal)value;
        }

        /// <summary>
        /// Renders the drilling form: type and count in one row, price in a second row.
        /// </summary>
        private void RenderDrillingForm(RenderTreeBuilder builder)
        {
            builder.OpenComponent<EditForm>(469);
            builder.AddAttribute(470, "Model", ModelItem);
            builder.AddAttribute(471, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, () => DrillingSave()));
            builder.AddAttribute(472, "AdditionalAttributes", EditFormAttributes3);
            builder.AddAttribute(473, "ChildContent", (RenderFragment<EditContext>)(context => fields =>
            {
                fields.OpenComponent<FluentValidationValidator>(474);
                // The drilling rules come from a dedicated validator instance rather than one
                // discovered by scanning.
                fields.AddAttribute(475, "Validator", (IValidator)_validatorDrilling);
                fields.AddAttribute(476, "DisableAssemblyScanning", true);
                fields.CloseComponent();
                fields.AddMarkupContent(477, "\n            ");
                fields.OpenElement(478, "div");
                fields.AddAttribute(479, "class", "row");

                fields.OpenElement(480, "div");
                fields.AddAttribute(481, "class", "col-12 col-md-6 mb-3");
                fields.OpenComponent<HxSelect<int?, KeyValuePair<int, string>>>(482);
                fields.AddAttribute(483, "AutoSort", false);
                fields.AddAttribute(484, "Data", (IEnumerable<KeyValuePair<int, string>>)Loc.ToCollection<DrillingType>());
                fields.AddAttribute(485, "Label", (string)Loc.Form["Label_DrillingType"]);
                fields.AddAttribute(486, "Value", ModelItem.DrillingType);
                fields.AddAttribute(487, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.DrillingType));
                // Unlike the other inputs, the new value is not assigned here; it goes to the
                // async OnDrillingTypeChanged handler, which decides what to store on the model.
                fields.AddAttribute(488, "ValueChanged", EventCallback.Factory.Create<int?>(this, new Func<int?, Task>(OnDrillingTypeChanged)));
                fields.AddAttribute(489, "ValueSelector", new Func<KeyValuePair<int, string>, int?>(i => i.Key));
                fields.AddAttribute(490, "TextSelector", new Func<KeyValuePair<int, string>, string>(i => i.Value));
                fields.AddAttribute(491, "Nullable", (bool?)true);
                fields.AddAttribute(492, "NullText", (string)Loc.Form["Select_NullItem"]);
                fields.AddAttribute(493, "NullDataText", (string)Loc.Form["Select_NullData"]);
                fields.CloseComponent();
                fields.CloseElement();
                fields.AddMarkupContent(494, "\n                ");

                fields.OpenElement(495, "div");
                fields.AddAttribute(496, "class", "col-12 col-md-6 mb-3");
                fields.OpenComponent<HxInputNumber<int?>>(497);
                fields.AddAttribute(498, "Label", (string)Loc.Form["Label_DrillingNumber"]);
                fields.AddAttribute(499, "Value", ModelItem.DrillingNumber);
                fields.AddAttribute(500, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.DrillingNumber));
                // The count also goes through an async handler instead of a direct assignment, so
                // anything that depends on the count can be handled there before the next render.
                fields.AddAttribute(501, "ValueChanged", EventCallback.Factory.Create<int?>(this, new Func<int?, Task>(OnDrillingNumberChanged)));
                fields.CloseComponent();
                fields.CloseElement();

                fields.CloseElement();
                fields.AddMarkupContent(502, "\n            ");
                fields.OpenElement(503, "div");
                fields.AddAttribute(504, "class", "row");

                fields.OpenElement(505, "div");
                fields.AddAttribute(506, "class", "col-12 col-md-6 mb-3");
                fields.OpenComponent<HxInputNumber<float?>>(507);
                fields.AddAttribute(508, "Label", (string)Loc.Form["Label_DrillingPrice"]);
                // The price is editable only when DrillingType equals 2; for null or any other
                // value the comparison is false, so the input stays disabled. For example, after
                // the type is cleared the price input greys out on the next render while keeping
                // its current value.
                fields.AddAttribute(509, "Enabled", (bool?)(ModelItem.DrillingType == 2));
                fields.AddAttribute(510, "InputGroupStartText", "$");
                fields.AddAttribute(511, "Value", ModelItem.DrillingPrice);
                // Even while disabled, the price stays bound, so a value entered earlier remains
                // on the model and goes through validation on submit.
                fields.AddAttribute(512, "ValueChanged", EventCallback.Factory.Create<float?>(this, value => ModelItem.DrillingPrice = value));
                fields.AddAttribute(513, "ValueExpression", (Expression<Func<float?>>)(() => ModelItem.DrillingPrice));
                fields.CloseComponent();
                fields.CloseElement();

                // Closes the second row, which holds only the price column.
                fields.CloseElement();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Submit button for the drilling form, linked by the FormId string rather than by nesting.
        /// </summary>
        private void RenderDrillingSubmit(RenderTreeBuilder builder)
        {
            builder.OpenComponent<HxSubmit>(515);
            builder.AddAttribute(516, "Text", (string)Loc.Shared["ButtonAccept_Text"]);
            builder.AddAttribute(517, "Color", (ThemeColor?)ThemeColor.Primary);
            builder.AddAttribute(518, "FormId", "OHCLSRqQYZWtQUOQTCPP");
            builder.CloseComponent();
        }

        /// <summary>
        /// Keeps the drilling modal reference; a non-HxModal value makes the cast throw.
        /// </summary>
        private void CaptureDrillingModal(object value)
        {
            _modalDrilling = (HxModal)value;
        }

        /// <summary>
        /// Renders the perforation form: count and price in one row, then a free-text area in a
        /// second row.
        /// </summary>
        private void RenderPerforationForm(RenderTreeBuilder builder)
        {
            builder.OpenComponent<EditForm>(525);
            builder.AddAttribute(526, "Model", ModelItem);
            builder.AddAttribute(527, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, () => PerforationSave()));
            builder.AddAttribute(528, "AdditionalAttributes", EditFormAttributes4);
            builder.AddAttribute(529, "ChildContent", (RenderFragment<EditContext>)(context => fields =>
            {
                fields.OpenComponent<FluentValidationValidator>(530);
                // Perforation rules come from their own validator instance, so they can differ
                // from the drilling and glass design rules even though all of them validate the
                // same ModelItem.
                fields.AddAttribute(531, "Validator", (IValidator)_validatorPerforation);
                fields.AddAttribute(532, "DisableAssemblyScanning", true);
                fields.CloseComponent();
                fields.AddMarkupContent(533, "\n            ");
                fields.OpenElement(534, "div");
                fields.AddAttribute(535, "class", "row");

                fields.OpenElement(536, "div");
                fields.AddAttribute(537, "class", "col-12 col-md-6 mb-3");
                fields.OpenComponent<HxInputNumber<int?>>(538);
                fields.AddAttribute(539, "Label", (string)Loc.Form["Label_PerforationNumber"]);
                fields.AddAttribute(540, "Value", ModelItem.PerforationNumber);
                // Count and price are assigned straight to the model, with no change handler in
                // between.
                fields.AddAttribute(541, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => ModelItem.PerforationNumber = value));
                fields.AddAttribute(542, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.PerforationNumber));
                fields.CloseComponent();
                fields.CloseElement();
                fields.AddMarkupContent(543, "\n                ");

                fields.OpenElement(544, "div");
                fields.AddAttribute(545, "class", "col-12 col-md-6 mb-3");
                fields.OpenComponent<HxInputNumber<float?>>(546);
                fields.AddAttribute(547, "Label", (string)Loc.Form["Label_PerforationPrice"]);
                fields.AddAttribute(548, "InputGroupStartText", "$");
                fields.AddAttribute(549, "Value", ModelItem.PerforationPrice);
                fields.AddAttribute(550, "ValueChanged", EventCallback.Factory.Create<float?>(this, value => ModelItem.PerforationPrice = value));
                fields.AddAttribute(551, "ValueExpression", (Expression<Func<float?>>)(() => ModelItem.PerforationPrice));
                fields.CloseComponent();
                fields.CloseElement();

                fields.CloseElement();
                fields.AddMarkupContent(552, "\n            ");
                fields.OpenElement(553, "div");
                fields.AddAttribute(554, "class", "row");
                // The text area sits directly inside the row div without a column wrapper, unlike
                // the numeric inputs above it.
                fields.OpenComponent<HxInputTextArea>(555);
                fields.AddAttribute(556, "Label", (string)Loc.Form["Label_PerforationType"]);
                // Binds the free-text perforation description as a string; a null model value
                // shows as an empty box.
                fields.AddAttribute(557, "Value", ModelItem.PerforationType);
                fields.AddAttribute(558, "ValueChanged", EventCallback.Factory.Create<string>(this, value => ModelItem.PerforationType = value));
                fields.AddAttribute(559, "ValueExpression", (Expression<Func<string>>)(() => ModelItem.PerforationType));
                fields.CloseComponent();
                // Closes the second row; the form has no closing markup after it.
                fields.CloseElement();
            }));
            builder.CloseComponent();
        }
    }
}
