/*
 * Builds render fragments for a measure grid and its glass-specification dialog through manual
 * RenderTreeBuilder calls. The grid and modal hand their instances back through the two reference
 * setters, so Grid and _modalGlassSpecs stay null until those components render. The dialog form
 * binds glass type and thickness selects to ModelItem, validates it with _validatorThickness and
 * saves through GlassSpecsSave only after validation passes. Closing either modal reports false to
 * its close handler.
 */
using Blazored.FluentValidation;
using Havit.Blazor.Components.Web.Bootstrap;
using Havit.Blazor.Components.Web.Bootstrap.Grids;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Linq.Expressions;
using TelriRo.Core.Models;
using TelriRo.Core.Support.Components.Settings;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Shared.Services;
using TelriRo.Shared.Support.Components;
using TelriRo.Shared.Support.Constants;
using TelriRo.Shared.Templates.Grid.Legacy;
using TelriRo.Core.Support;
using TelriRo.Shared.Support.Security;
using TelriRo.Shared.Support.Helpers;
using TelriRo.Core.Support.Helpers;
using TelriRo.Web.Support.Services;
using Microsoft.AspNetCore.Components.CompilerServices;
using TelriRo.Web.Support.Validation;
using TelriRo.Core.Support.Exceptions;


namespace TelriRo.Web.Components.SalesLegacy.Control.Tabs
{

    public partial class MeasureTable1Legacy : Shared.Support.Components.GridComponent<OrderMeasure, OrderMeasure>
    {
        #region Fields

        /// <summary>
        /// Validator handed to the FluentValidationValidator inside the glass-specs form.
        /// </summary>
        private MeasureValidator _validatorThickness;
        /// <summary>
        /// Set only by SetModalGlassSpecsReference once the modal renders.
        /// </summary>
        private HxModal _modalGlassSpecs;

        #endregion

        #region Render fragments

        /// <summary>
        /// Shown when the grid has no rows, passing the current settings, sale concept and search
        /// text.
        /// </summary>
        private void RenderEmptyGrid(RenderTreeBuilder builder)
        {
            builder.OpenComponent<GridEmpty>(179);
            builder.AddAttribute(180, "Settings", Settings);
            // With a null ModelItem the null-conditional chain yields null, so To is not called.
            builder.AddAttribute(181, "SaleConcept", ModelItem?.Concept.To<SaleConcept>());
            builder.AddAttribute(182, "SearchQuery", Query.Item1);
            builder.CloseComponent();
        }

        private void SetGridReference(object value)
        {
            // The direct cast throws InvalidCastException if the reference is not an HxGrid of
            // OrderMeasure.
            Grid = (HxGrid<OrderMeasure>)value;
        }

        private void OnGlassSpecsModalClosed()
        {
            GlassSpecsClosed(false);
        }

        private void RenderGlassSpecsForm(RenderTreeBuilder builder)
        {
            builder.OpenComponent<EditForm>(196);
            builder.AddAttribute(197, "Model", (object)ModelItem);
            // Fires only after every validator attached to the form, including the
            // FluentValidation one below, accepts the model.
            builder.AddAttribute(198, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, async () => await GlassSpecsSave()));
            builder.AddAttribute(199, "AdditionalAttributes", EditFormAttributes2);
            builder.AddAttribute(200, "ChildContent", (RenderFragment<EditContext>)(context => formBuilder =>
            {
                formBuilder.OpenComponent<FluentValidationValidator>(201);
                formBuilder.AddAttribute(202, "Validator", _validatorThickness);
                // With scanning off, Blazored uses only the given validator instead of searching
                // assemblies for one matching the model type.
                formBuilder.AddAttribute(203, "DisableAssemblyScanning", true);
                formBuilder.CloseComponent();
                formBuilder.AddMarkupContent(204, "\n            ");
                formBuilder.OpenElement(205, "div");
                formBuilder.AddAttribute(206, "class", "row");

                formBuilder.OpenElement(207, "div");
                formBuilder.AddAttribute(208, "class", "col-12 col-md-6 mb-3");
                formBuilder.OpenComponent<HxSelect<int?, GlassType>>(209);
                formBuilder.AddAttribute(210, "Label", (string)Loc.Form["Label_GlassType"]);
                formBuilder.AddAttribute(211, "Data", ListService.GlassTypes);
                formBuilder.AddAttribute(212, "Value", ModelItem.GlassTypeId);
                // The expression gives the EditContext the field identity that validation messages
                // for GlassTypeId are keyed to.
                formBuilder.AddAttribute(213, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.GlassTypeId));
                // The selection is not written to ModelItem here; OnGlassTypeChanged receives the
                // chosen id and decides what to update.
                formBuilder.AddAttribute(214, "ValueChanged", EventCallback.Factory.Create<int?>(this, async (int? id) => await OnGlassTypeChanged(id)));
                formBuilder.AddAttribute(215, "ValueSelector", (Func<GlassType, int?>)(i => i.Id));
                formBuilder.AddAttribute(216, "TextSelector", (Func<GlassType, string>)(i => i.Name));
                // Nullable adds an empty entry labelled NullText; NullDataText is shown while Data
                // is null.
                formBuilder.AddAttribute(217, "Nullable", (bool?)true);
                formBuilder.AddAttribute(218, "NullText", (string)Loc.Form["Select_NullItem"]);
                formBuilder.AddAttribute(219, "NullDataText", (string)Loc.Form["Select_NullData"]);
                formBuilder.CloseComponent();
                formBuilder.CloseElement();
                formBuilder.AddMarkupContent(220, "\n                ");

                formBuilder.OpenElement(221, "div");
                formBuilder.AddAttribute(222, "class", "col-12 col-md-6 mb-3");
                formBuilder.OpenComponent<HxSelect<int?, GlassSpecs>>(223);
                formBuilder.AddAttribute(224, "Label", (string)Loc.Form["Label_Thickness"]);
                // Keeps the list in ListService order instead of sorting by the displayed text.
                formBuilder.AddAttribute(225, "AutoSort", false);
                formBuilder.AddAttribute(226, "Data", ListService.GlassSpecs);
                formBuilder.AddAttribute(227, "Value", ModelItem.GlassSpecsId);
                formBuilder.AddAttribute(228, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.GlassSpecsId));
                formBuilder.AddAttribute(229, "ValueChanged", EventCallback.Factory.Create<int?>(this, (Action<int?>)OnGlassThicknessChanged));
                formBuilder.AddAttribute(230, "ValueSelector", (Func<GlassSpecs, int?>)(i => i.Id));
                // Each option's text is its thickness formatted in millimetres; a null Thickness
                // passes null to FromValue.
                formBuilder.AddAttribute(231, "TextSelector", (Func<GlassSpecs, string>)(i => LinearMeasure.Millimeter.FromValue(Loc, i.Thickness?.Value)));
                formBuilder.AddAttribute(232, "Nullable", (bool?)true);
                formBuilder.AddAttribute(233, "NullText", (string)Loc.Form["Select_NullItem"]);
                formBuilder.AddAttribute(234, "NullDataText", (string)Loc.Form["Select_NullData"]);
                formBuilder.CloseComponent();
                formBuilder.CloseElement();

                formBuilder.CloseElement();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// The submit button sits outside the EditForm, so it targets the form by id rather than by
        /// nesting.
        /// </summary>
        private void RenderGlassSpecsFooter(RenderTreeBuilder builder)
        {
            builder.OpenComponent<HxSubmit>(236);
            builder.AddAttribute(237, "Settings", Constants.ButtonSettingsMap[ButtonType.Accept]);
            builder.AddAttribute(238, "Text", (string)Loc.Shared["ButtonAccept_Text"]);
            // Must equal the id attribute of the form rendered in RenderGlassSpecsForm, or
            // pressing the button submits nothing.
            builder.AddAttribute(239, "FormId", "YadykUHBvQiKZVxlEEVd");
            builder.CloseComponent();
        }

        private void SetModalGlassSpecsReference(object value)
        {
            // Like SetGridReference, a wrong component type makes this cast throw.
            _modalGlassSpecs = (HxModal)value;
        }

        private void OnGlassMeasuresModalClosed()
        {
            // Mirrors OnGlassSpecsModalClosed for the glass-measures modal.
            GlassMeasuresClosed(false);
        }

        #endregion
    }
}
