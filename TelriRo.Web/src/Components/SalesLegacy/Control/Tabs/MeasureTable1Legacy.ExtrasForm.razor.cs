/*
 * Builds the extras form of a measure grid by hand with RenderTreeBuilder: an EditForm bound to
 * ModelItem, checked by an explicit FluentValidation validator, and laid out as two Bootstrap rows
 * of cards. AddCard wraps each title and body fragment in an HxCard, and the bodies use
 * AddNumberInput and AddSelect to bind inputs two-way to ModelItem through a value, a setter
 * callback and a property expression. A valid submit runs ExtrasSave. The accept button is
 * rendered separately by RenderExtrasSubmit and reaches the form through a fixed FormId.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Blazored.FluentValidation;
using FluentValidation;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using TelriRo.Shared.Resources;
using TelriRo.Shared.Support;
using TelriRo.Shared.Support.Components;
using TelriRo.Shared.Templates.DialogsLegacy;
using TelriRo.Web.Support.Validation;
using TelriRo.Core.Importers;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Repository;
using TelriRo.Core.Support.Enums;
using TelriRo.Shared.Api.Dtos;
using TelriRo.Core.Support.Interfaces;
using TelriRo.Shared.Services;
using TelriRo.Core.Support.Extensions;

namespace TelriRo.Web.Components.SalesLegacy.Control.Tabs;

public partial class MeasureTable1Legacy : GridComponent<OrderMeasure, OrderMeasure>
{
    #region Model
    /// <summary>
    /// Holds a button caption, a flag, a text that starts empty, and two click callbacks.
    /// </summary>
    private class Model
    {
        public string ButtonText { get; set; }
        public bool Value { get; set; }
        public string Text { get; set; } = string.Empty;
        public EventCallback OnClick { get; set; }
        public EventCallback OnClearClick { get; set; }
    }
    #endregion

    #region Extras Modal

    private void RenderExtrasForm(RenderTreeBuilder builder)
    {
        builder.OpenComponent<EditForm>(0);
        builder.AddAttribute(1, "Model", ModelItem);
        // OnValidSubmit fires only after validation succeeds, so ExtrasSave never sees a model
        // that failed the validator.
        builder.AddAttribute(2, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, async () => { await ExtrasSave(); }));
        // AdditionalAttributes are placed on the rendered form element, so any id the submit
        // button relies on has to arrive through this dictionary.
        builder.AddAttribute(3, "AdditionalAttributes", (IReadOnlyDictionary<string, object>)EditFormAttributes6);
        builder.AddAttribute(4, "ChildContent", (RenderFragment<EditContext>)(context => formBuilder =>
        {
            // The validator attaches to the EditContext cascaded by the EditForm. Because a
            // validator is passed explicitly and assembly scanning is turned off, only
            // _validatorExtras decides whether the form is valid.
            formBuilder.OpenComponent<FluentValidationValidator>(5);
            formBuilder.AddAttribute(6, "Validator", (IValidator)_validatorExtras);
            formBuilder.AddAttribute(7, "DisableAssemblyScanning", true);
            formBuilder.CloseComponent();

            // Each card gets a col-lg-6 column from AddCard, so each row puts its two cards side
            // by side on large screens and stacks them on smaller ones.
            formBuilder.OpenElement(8, "div");
            formBuilder.AddAttribute(9, "class", "row");
            AddCard(formBuilder, Loc.Modal["GlassDesign_Title"], RenderGlassDesignBody, RenderGlassDesignFooter);
            AddCard(formBuilder, Loc.Modal["Drilling_Title"], RenderDrillingBody);
            formBuilder.CloseElement();

            formBuilder.OpenElement(10, "div");
            formBuilder.AddAttribute(11, "class", "row");
            AddCard(formBuilder, Loc.Modal["Perforation_Title"], RenderPerforationBody);
            AddCard(formBuilder, Loc.Modal["Perforation_Title"], RenderGlassFittingsBody);
            formBuilder.CloseElement();
        }));
        builder.CloseComponent();
    }

    private void RenderExtrasSubmit(RenderTreeBuilder builder)
    {
        builder.OpenComponent<HxSubmit>(0);
        // The accept style is looked up from a shared map keyed by button type, which keeps it the
        // same as other accept buttons.
        builder.AddAttribute(1, "Settings", Constants1.ButtonSettingsMap[ButtonType.Accept]);
        builder.AddAttribute(2, "Text", (string)Loc.Shared["ButtonAccept_Text"]);
        // The HTML form attribute lets a button placed outside the form element, such as in a
        // modal footer, submit that form. This id has to match the one the EditForm renders.
        builder.AddAttribute(3, "FormId", "QfzjmWiUYswxnKZnJrrr");
        builder.CloseComponent();
    }

    /// <summary>
    /// Takes object so it can serve as a component-reference callback. The cast throws if the
    /// reference is not an HxModal.
    /// </summary>
    private void SetModalExtras(object value)
    {
        _modalExtras = (HxModal)value;
    }

    private void SetGridDialog(object value)
    {
        GridDialog = (GridDialog<OrderMeasure>)value;
    }

    private void RenderGlassDesignBody(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "row");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "col-12 col-md-12 mb-3");
        // The "$" is shown as an input-group prefix. Passing both the setter and the expression
        // keeps the field bound and lets validation messages find it.
        AddNumberInput<float?>(builder, Loc.Form["Label_MeterPrice"], "$", ModelItem.MeterDesignPrice, value => ModelItem.MeterDesignPrice = value, () => ModelItem.MeterDesignPrice);
        builder.CloseElement();

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "col-12 col-md-12 mb-3");
        AddNumberInput<float?>(builder, Loc.Form["Label_TotalDesignPrice"], "$", ModelItem.TotalDesignPrice, value => ModelItem.TotalDesignPrice = value, () => ModelItem.TotalDesignPrice);
        builder.CloseElement();

        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "col-12 col-md-12 col-xl-6 mb-3");
        // The enum is turned into localized key/value pairs whose int keys are stored in
        // DesignSide.
        AddSelect(builder, Loc.Form["Label_DesignSide"], Loc.ToCollection<FrostedGlassSide>(), ModelItem.DesignSide, value => ModelItem.DesignSide = value, () => ModelItem.DesignSide);
        builder.CloseElement();

        builder.CloseElement();
    }

    private void RenderGlassDesignFooter(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "h6");
        builder.AddAttribute(1, "class", "m-0 p-0");
        builder.AddContent(2, (string)Loc.Modal["GlassDesign_Caption"]);
        builder.CloseElement();
    }

    private void RenderDrillingBody(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "row");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "col-12 col-md-6 mb-3");
        AddSelect(builder, Loc.Form["Label_DrillingType"], Loc.ToCollection<DrillingType>(), ModelItem.DrillingType, value => ModelItem.DrillingType = value, () => ModelItem.DrillingType);
        builder.CloseElement();

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "col-12 col-md-6 mb-3");
        AddNumberInput<int?>(builder, Loc.Form["Label_DrillingNumber"], null, ModelItem.DrillingNumber, value => ModelItem.DrillingNumber = value, () => ModelItem.DrillingNumber);
        builder.CloseElement();

        builder.CloseElement();

        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "row mt-3");

        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "col-12 col-md-12 col-xl-6 mb-3");
        // The price input is disabled only when DrillingType equals 2. A null or any other type
        // yields false, which is still passed explicitly and keeps the input enabled.
        AddNumberInput<float?>(builder, Loc.Form["Label_DrillingPrice"], "$", ModelItem.DrillingPrice, value => ModelItem.DrillingPrice = value, () => ModelItem.DrillingPrice, ModelItem.DrillingType == 2);
        builder.CloseElement();

        builder.CloseElement();
    }

    private void RenderPerforationBody(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "row");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "col-12 col-xl-6 mb-3");
        AddNumberInput<int?>(builder, Loc.Form["Label_PerforationNumber"], null, ModelItem.PerforationNumber, value => ModelItem.PerforationNumber = value, () => ModelItem.PerforationNumber);
        builder.CloseElement();

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "col-12 col-xl-6 mb-3");
        AddNumberInput<float?>(builder, Loc.Form["Label_PerforationPrice"], "$", ModelItem.PerforationPrice, value => ModelItem.PerforationPrice = value, () => ModelItem.PerforationPrice);
        builder.CloseElement();

        builder.CloseElement();

        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "row mt-3");
        // The text area sits straight in the row without a column wrapper, unlike the numeric
        // inputs above it.
        builder.OpenComponent<HxInputTextArea>(8);
        builder.AddAttribute(9, "Label", (string)Loc.Form["Label_PerforationType"]);
        builder.AddAttribute(10, "Value", ModelItem.PerforationType);
        builder.AddAttribute(11, "ValueChanged", EventCallback.Factory.Create<string>(this, value => ModelItem.PerforationType = value));
        builder.AddAttribute(12, "ValueExpression", (Expression<Func<string>>)(() => ModelItem.PerforationType));
        builder.CloseComponent();
        builder.CloseElement();
    }

    private void RenderGlassFittingsBody(RenderTreeBuilder builder)
    {
        builder.OpenComponent<HxButton>(0);
        // The shared "add" caption is formatted with the lower-cased singular fittings name as its
        // argument.
        builder.AddAttribute(1, "Text", (string)Loc.Shared["ButtonAdd_Text", Loc.Component["GlassFittings_Singular"].Value.ToLower()]);
        builder.AddAttribute(2, "Color", (ThemeColor?)ThemeColor.Secondary);
        // The button saves nothing; it only opens the separate glass fittings modal.
        builder.AddAttribute(3, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await _modalGlassFittings.ShowAsync()));
        builder.CloseComponent();
    }

    /// <summary>
    /// Static because it uses only its arguments. The column div stretches the card to the row
    /// height, so paired cards line up.
    /// </summary>
    private static void AddCard(RenderTreeBuilder builder, string title, RenderFragment body, RenderFragment footer = null)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "col-12 col-lg-6 d-flex align-items-stretch mb-3");
        builder.OpenComponent<HxCard>(2);
        builder.AddAttribute(3, "CssClass", "w-100");
        builder.AddAttribute(4, "HeaderTemplate", (RenderFragment)(headerBuilder => headerBuilder.AddContent(0, title)));
        builder.AddAttribute(5, "BodyTemplate", body);
        // When no footer fragment is given, FooterTemplate is not set, so the card renders no
        // footer section.
        if (footer != null)
        {
            builder.AddAttribute(6, "FooterTemplate", footer);
        }
        builder.CloseComponent();
        builder.CloseElement();
    }

    /// <summary>
    /// A null disabled leaves the component's default in place, and a null startText renders no
    /// prefix. For example, drilling number passes neither, while drilling price passes both.
    /// </summary>
    private void AddNumberInput<TValue>(RenderTreeBuilder builder, string label, string startText, TValue value, Action<TValue> setter, Expression<Func<TValue>> expression, bool? disabled = null)
    {
        builder.OpenComponent<HxInputNumber<TValue>>(0);
        builder.AddAttribute(1, "Label", label);
        if (disabled.HasValue)
        {
            builder.AddAttribute(2, "Disabled", disabled);
        }
        if (startText != null)
        {
            builder.AddAttribute(3, "InputGroupStartText", startText);
        }
        builder.AddAttribute(4, "Value", value);
        // Creating the callback with this as receiver means the component re-renders after the
        // setter updates ModelItem.
        builder.AddAttribute(5, "ValueChanged", EventCallback.Factory.Create<TValue>(this, setter));
        // Blazor inputs need ValueExpression to build the field identifier that EditContext uses
        // for validation state and messages.
        builder.AddAttribute(6, "ValueExpression", expression);
        builder.CloseComponent();
    }

    private void AddSelect(RenderTreeBuilder builder, string label, IEnumerable<KeyValuePair<int, string>> data, int? value, Action<int?> setter, Expression<Func<int?>> expression)
    {
        // Items are key/value pairs. The int key becomes the nullable value and the string is the
        // display text.
        builder.OpenComponent<HxSelect<int?, KeyValuePair<int, string>>>(0);
        builder.AddAttribute(1, "Label", label);
        builder.AddAttribute(2, "Data", data);
        builder.AddAttribute(3, "ValueSelector", (Func<KeyValuePair<int, string>, int?>)(i => i.Key));
        builder.AddAttribute(4, "TextSelector", (Func<KeyValuePair<int, string>, string>)(i => i.Value));
        // Sorting is turned off so options keep the order in which the collection supplies them.
        builder.AddAttribute(5, "AutoSort", false);
        // Nullable adds an empty choice labelled NullText, so the user can clear the field back to
        // null. NullDataText is the localized text for when no data is available.
        builder.AddAttribute(6, "Nullable", (bool?)true);
        builder.AddAttribute(7, "NullText", (string)Loc.Form["Select_NullItem"]);
        builder.AddAttribute(8, "NullDataText", (string)Loc.Form["Select_NullData"]);
        builder.AddAttribute(9, "Value", value);
        builder.AddAttribute(10, "ValueChanged", EventCallback.Factory.Create<int?>(this, setter));
        builder.AddAttribute(11, "ValueExpression", expression);
        builder.CloseComponent();
    }

    #endregion
}
