/*
 * Builds the columns of an HxGrid whose rows are OrderMeasure items, writing each column into the
 * render tree builder it is handed. Several columns compare each row with ModelItem: that one row
 * gets editors (a switch, button groups that open the specs and dimensions modals, and number
 * inputs wrapped in their own validated EditForm), while every other row is rendered by
 * GridItemOrder with a property name and the shared DisplayMode. Edits leave the grid through
 * event callbacks into this component's handlers, such as OnMeasurementTypeChanged,
 * OnQuantityChanged, OnAdjustmentsChanged, the modal openers and the list operations. The row's
 * IsEditable flag drives the Enabled value of the controls that take one, and columns are emitted
 * in the order written here.
 */
using Havit.Blazor.Components.Web.Bootstrap;
using Havit.Blazor.Components.Web;
using Microsoft.AspNetCore.Components;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Models;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Core.Support;
using TelriRo.Web.Support.Components.Base;
using TelriRo.Shared.Support;
using TelriRo.Web.Shared.GridTemplates;
using static TelriRo.Core.Support.Extensions.Extensions;
using static TelriRo.Shared.Support.Constants;

namespace TelriRo.Web.Components.SalesLegacy.Control.Tabs
{
    public partial class MeasureTable1Legacy : GridComponent <OrderMeasure, OrderMeasure>
    {
        /// <summary>
        /// Writes eleven columns in turn, each opened, given an Id, a localized HeaderText and an
        /// ItemTemplate, then closed. The literal sequence numbers rise through the method and are
        /// what Blazor's diffing uses to match frames between renders, so a new column or attribute
        /// needs its own unused number rather than a reused one.
        /// </summary>
        private void BuildMeasureColumns(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2)
        {
            // Concept column, whose header text comes from the Header_FinishedGap key of the grid
            // localizer.
            __builder2.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<global::TelriRo.Core.Models.OrderMeasure>>(24);
            __builder2.AddAttribute(25, "Id", "Concept");
            __builder2.AddAttribute(26, "HeaderText", (string)Loc.Grid["Header_FinishedGap"]);
            // The template is a RenderFragment<OrderMeasure>: the grid calls it with each row as
            // i, and the fragment it returns writes that row's cell into __builder3.
            __builder2.AddAttribute(27, "ItemTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<OrderMeasure>)((i) => (__builder3) => {
                // Only the row for which ModelItem == i holds gets an editor. For example, with
                // ModelItem set to the third row, that row shows a switch and every other row
                // shows the read-only GridItemOrder text. The two branches use different sequence
                // numbers, so the diff treats the switch and the text as different content.
                if (ModelItem == i)
                {
                    __builder3.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxSwitch>(28);
                    __builder3.AddAttribute(29, "Value", i.MeasureChanged);
                    __builder3.AddAttribute(30, "ValueChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, (bool measureChanged) =>
                    {
                        // The new value is written to the row before OnMeasurementTypeChanged
                        // runs, so that handler already sees the changed MeasureChanged flag.
                        i.MeasureChanged = measureChanged;
                        OnMeasurementTypeChanged();
                    }));
                    // ValueExpression points the switch at the bound field, which Blazor form
                    // inputs use to identify the field for validation in an EditContext.
                    __builder3.AddAttribute(31, "ValueExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<global::System.Func<bool>>>(() => i.MeasureChanged));
                    __builder3.CloseComponent();
                }
                else
                {
                    // Read-only display for rows that are not ModelItem; the Property string names
                    // which of the row's values GridItemOrder is to show.
                    __builder3.OpenComponent<global::TelriRo.Web.Shared.GridTemplates.GridItemOrder>(32);
                    __builder3.AddAttribute(33, "Model", i);
                    __builder3.AddAttribute(34, "Property", "Concept");
                    // Every read-only cell gets the same component-wide DisplayMode, so changing
                    // it affects all such cells at once.
                    __builder3.AddAttribute(35, "DisplayMode", DisplayMode);
                    __builder3.CloseComponent();
                }
            }
            ));
            __builder2.CloseComponent();
            // Whitespace text placed between column components; it carries no data.
            __builder2.AddMarkupContent(36, "\n                ");
            __builder2.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<global::TelriRo.Core.Models.OrderMeasure>>(37);
            __builder2.AddAttribute(38, "Id", "Specs");
            __builder2.AddAttribute(39, "HeaderText", (string)Loc.Grid["Header_Specs"]);
            __builder2.AddAttribute(40, "ItemTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<OrderMeasure>)((i) => (__builder3) => {
                if (ModelItem == i)
                {
                    // For the row equal to ModelItem, the cell is a button group: a secondary
                    // button showing the row's specs text, followed by an edit button.
                    __builder3.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxButtonGroup>(41);
                    __builder3.AddAttribute(42, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        __builder4.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxButton>(43);
                        // The caption comes from the row's Selector called with the "Specs" key
                        // and the localizer.
                        __builder4.AddAttribute(44, "Text", i.Selector("Specs", Loc));
                        __builder4.AddAttribute(45, "Color", (global::Havit.Blazor.Components.Web.Bootstrap.ThemeColor?)ThemeColor.Secondary);
                        // ReadonlyAttributes is splatted onto the text button as extra HTML
                        // attributes, which sets it apart from the edit button beside it.
                        __builder4.AddAttribute(46, "AdditionalAttributes", ReadonlyAttributes);
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(47, "\n                                ");
                        __builder4.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxButton>(48);
                        __builder4.AddAttribute(49, "Settings", ButtonSettingsMap[ButtonType.Edit]);
                        // OpenGlassSpecsModal is given no row; this branch runs only when i is
                        // ModelItem, so the row being edited is the ModelItem one.
                        __builder4.AddAttribute(50, "OnClick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, async () => await OpenGlassSpecsModal()));
                        // The edit button follows the row's IsEditable flag; the cast is needed
                        // because the Enabled parameter is a nullable bool.
                        __builder4.AddAttribute(51, "Enabled", (bool?)i.IsEditable);
                        __builder4.CloseComponent();
                    }
                    ));
                    __builder3.CloseComponent();
                }
                else
                {
                    __builder3.OpenComponent<global::TelriRo.Web.Shared.GridTemplates.GridItemOrder>(52);
                    __builder3.AddAttribute(53, "Model", i);
                    __builder3.AddAttribute(54, "Property", "Specs");
                    __builder3.AddAttribute(55, "DisplayMode", DisplayMode);
                    __builder3.CloseComponent();
                }
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(56, "\n                ");
            __builder2.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<global::TelriRo.Core.Models.OrderMeasure>>(57);
            __builder2.AddAttribute(58, "Id", "Dimensions");
            __builder2.AddAttribute(59, "HeaderText", (string)Loc.Grid["Header_Dimensions"]);
            __builder2.AddAttribute(60, "ItemTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<OrderMeasure>)((i) => (__builder3) => {
                if (ModelItem == i)
                {
                    // Same two-button layout as the Specs column, with the text taken from the
                    // "Dimensions" selector.
                    __builder3.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxButtonGroup>(61);
                    __builder3.AddAttribute(62, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        __builder4.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxButton>(63);
                        __builder4.AddAttribute(64, "Text", i.Selector("Dimensions", Loc));
                        __builder4.AddAttribute(65, "Color", (global::Havit.Blazor.Components.Web.Bootstrap.ThemeColor?)ThemeColor.Secondary);
                        __builder4.AddAttribute(66, "AdditionalAttributes", ReadonlyAttributes);
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(67, "\n                                ");
                        __builder4.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxButton>(68);
                        __builder4.AddAttribute(69, "Settings", ButtonSettingsMap[ButtonType.Edit]);
                        // As with specs, the modal opener gets no row argument and is reached only
                        // from the ModelItem row.
                        __builder4.AddAttribute(70, "OnClick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, async () => await OpenGlassDimensionsModal()));
                        __builder4.AddAttribute(71, "Enabled", (bool?)i.IsEditable);
                        __builder4.CloseComponent();
                    }
                    ));
                    __builder3.CloseComponent();
                }
                else
                {
                    __builder3.OpenComponent<global::TelriRo.Web.Shared.GridTemplates.GridItemOrder>(72);
                    __builder3.AddAttribute(73, "Model", i);
                    __builder3.AddAttribute(74, "Property", "Dimensions");
                    __builder3.AddAttribute(75, "DisplayMode", DisplayMode);
                    __builder3.CloseComponent();
                }
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(76, "\n\n                ");
            __builder2.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<global::TelriRo.Core.Models.OrderMeasure>>(77);
            __builder2.AddAttribute(78, "Id", "FrostedGlass");
            __builder2.AddAttribute(79, "HeaderText", (string)Loc.Grid["Header_FrostedGlass"]);
            __builder2.AddAttribute(80, "ItemTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<OrderMeasure>)((i) => (__builder3) => {
                // No ModelItem test here: every row shows the frosted glass checkbox, and
                // IsEditable alone decides whether it can be changed.
                __builder3.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxCheckbox>(81);
                __builder3.AddAttribute(82, "Value", i.FrostedGlass);
                // The new checkbox value is discarded; only the row itself is passed to
                // OnFrostedGlassChanged, and nothing in this callback writes FrostedGlass.
                __builder3.AddAttribute(83, "ValueChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, async (bool _) =>
                {
                    await OnFrostedGlassChanged(i);
                }));
                __builder3.AddAttribute(84, "ValueExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<global::System.Func<bool>>>(() => i.FrostedGlass));
                // A row with IsEditable false shows the checkbox disabled.
                __builder3.AddAttribute(85, "Enabled", (bool?)i.IsEditable);
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(86, "\n                ");
            __builder2.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<global::TelriRo.Core.Models.OrderMeasure>>(87);
            __builder2.AddAttribute(88, "Id", "Extras");
            __builder2.AddAttribute(89, "HeaderText", (string)Loc.Grid["Header_Extras"]);
            __builder2.AddAttribute(90, "ItemTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<OrderMeasure>)((i) => (__builder3) => {
                // Every row gets an extras button, with settings looked up from ButtonSettingsMap
                // under ButtonType.AddExtra.
                __builder3.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxButton>(91);
                __builder3.AddAttribute(92, "Settings", ButtonSettingsMap[ButtonType.AddExtra]);
                __builder3.AddAttribute(93, "Tooltip", (string)Loc.Shared["ButtonExtras_Tooltip"]);
                // Unlike the specs and dimensions openers, OpenExtraModal receives the row, so it
                // can be used from any row, not just ModelItem.
                __builder3.AddAttribute(94, "OnClick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, async () => await OpenExtraModal(i)));
                __builder3.AddAttribute(95, "Enabled", (bool?)i.IsEditable);
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(96, "\n                ");
            __builder2.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<global::TelriRo.Core.Models.OrderMeasure>>(97);
            // This column uses the same Header_Extras key as the previous one, so both headers
            // show the same text.
            __builder2.AddAttribute(98, "Id", "gf");
            __builder2.AddAttribute(99, "HeaderText", (string)Loc.Grid["Header_Extras"]);
            __builder2.AddAttribute(100, "ItemTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<OrderMeasure>)((i) => (__builder3) => {
                __builder3.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxButton>(101);
                // The button caption is the ButtonAdd_Text string formatted with the lower-cased
                // singular glass fittings name as its argument.
                __builder3.AddAttribute(102, "Text", (string)Loc.Shared["ButtonAdd_Text", Loc.Component["GlassFittings_Singular"].Value.ToLower()]);
                __builder3.AddAttribute(103, "Color", (global::Havit.Blazor.Components.Web.Bootstrap.ThemeColor?)ThemeColor.Secondary);
                // Every row opens the same _modalGlassFittings instance without passing the row,
                // and there is no Enabled attribute, so the button stays clickable whatever the
                // row's IsEditable flag is.
                __builder3.AddAttribute(104, "OnClick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, async () => await _modalGlassFittings.ShowAsync()));
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(105, "\n                ");
            __builder2.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<global::TelriRo.Core.Models.OrderMeasure>>(106);
            __builder2.AddAttribute(107, "Id", "Price");
            __builder2.AddAttribute(108, "HeaderText", (string)Loc.Grid["Header_Price"]);
            __builder2.AddAttribute(109, "ItemTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<OrderMeasure>)((i) => (__builder3) => {
                // Price is always read-only, shown through GridItemOrder for every row, the
                // ModelItem row included.
                __builder3.OpenComponent<global::TelriRo.Web.Shared.GridTemplates.GridItemOrder>(110);
                __builder3.AddAttribute(111, "Model", i);
                __builder3.AddAttribute(112, "Property", "Price");
                __builder3.AddAttribute(113, "DisplayMode", DisplayMode);
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(114, "\n                ");
            __builder2.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<global::TelriRo.Core.Models.OrderMeasure>>(115);
            __builder2.AddAttribute(116, "Id", "Quantity");
            __builder2.AddAttribute(117, "HeaderText", (string)Loc.Grid["Header_Quantity"]);
            __builder2.AddAttribute(118, "ItemTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<OrderMeasure>)((i) => (__builder3) => {
                if (ModelItem == i)
                {
                    // The quantity input gets its own EditForm, with the row as the model, so
                    // validation runs against this one row rather than the whole grid.
                    __builder3.OpenComponent<global::Microsoft.AspNetCore.Components.Forms.EditForm>(119);
                    __builder3.AddAttribute(120, "Model", (object)i);
                    __builder3.AddAttribute(121, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<global::Microsoft.AspNetCore.Components.Forms.EditContext>)((context) => (__builder4) => {
                        __builder4.OpenComponent<global::Blazored.FluentValidation.FluentValidationValidator>(122);
                        // The explicitly supplied _validatorQuantity is used;
                        // DisableAssemblyScanning stops the FluentValidation component from
                        // looking for validators in assemblies by itself.
                        __builder4.AddAttribute(123, "Validator", (global::FluentValidation.IValidator)_validatorQuantity);
                        __builder4.AddAttribute(124, "DisableAssemblyScanning", true);
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(125, "\n                                ");
                        // The input is typed int?, so clearing the field reaches the handler as
                        // null rather than as zero.
                        __builder4.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxInputNumber<int?>>(126);
                        __builder4.AddAttribute(127, "Value", i.Quantity);
                        __builder4.AddAttribute(128, "ValueChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int?>(this, async (int? q) =>
                        {
                            // Only the new value is passed; the row is not, and in this branch the
                            // row is ModelItem. The value is not assigned to i.Quantity here.
                            await OnQuantityChanged(q);
                        }));
                        // The expression targets i.Quantity, tying validation messages in this
                        // form's EditContext to that field.
                        __builder4.AddAttribute(129, "ValueExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<global::System.Func<int?>>>(() => i.Quantity));
                        __builder4.AddAttribute(130, "Enabled", (bool?)i.IsEditable);
                        __builder4.CloseComponent();
                    }
                    ));
                    __builder3.CloseComponent();
                }
                else
                {
                    __builder3.OpenComponent<global::TelriRo.Web.Shared.GridTemplates.GridItemOrder>(131);
                    __builder3.AddAttribute(132, "Model", i);
                    __builder3.AddAttribute(133, "Property", "Quantity");
                    __builder3.AddAttribute(134, "DisplayMode", DisplayMode);
                    __builder3.CloseComponent();
                }
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(135, "\n                ");
            __builder2.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<global::TelriRo.Core.Models.OrderMeasure>>(136);
            __builder2.AddAttribute(137, "Id", "Adjustments");
            __builder2.AddAttribute(138, "HeaderText", (string)Loc.Grid["Header_Adjustments"]);
            __builder2.AddAttribute(139, "ItemTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<OrderMeasure>)((i) => (__builder3) => {
                if (ModelItem == i)
                {
                    // Same per-row EditForm pattern as Quantity, with _validatorAdjustments in
                    // place of the quantity validator.
                    __builder3.OpenComponent<global::Microsoft.AspNetCore.Components.Forms.EditForm>(140);
                    __builder3.AddAttribute(141, "Model", (object)i);
                    __builder3.AddAttribute(142, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<global::Microsoft.AspNetCore.Components.Forms.EditContext>)((context) => (__builder4) => {
                        __builder4.OpenComponent<global::Blazored.FluentValidation.FluentValidationValidator>(143);
                        __builder4.AddAttribute(144, "Validator", (global::FluentValidation.IValidator)_validatorAdjustments);
                        __builder4.AddAttribute(145, "DisableAssemblyScanning", true);
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(146, "\n                                ");
                        // The input is typed float?, matching the row's Adjustments value.
                        __builder4.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxInputNumber<float?>>(147);
                        // Value and ValueExpression read ModelItem rather than i; inside this
                        // branch ModelItem == i holds, so both refer to the row being edited.
                        __builder4.AddAttribute(148, "Value", ModelItem.Adjustments);
                        __builder4.AddAttribute(149, "ValueChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<float?>(this, async (float? p) =>
                        {
                            // As with quantity, only the new value reaches OnAdjustmentsChanged,
                            // and nothing here assigns it to the row.
                            await OnAdjustmentsChanged(p);
                        }));
                        __builder4.AddAttribute(150, "ValueExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<global::System.Func<float?>>>(() => ModelItem.Adjustments));
                        __builder4.AddAttribute(151, "Enabled", (bool?)i.IsEditable);
                        __builder4.CloseComponent();
                    }
                    ));
                    __builder3.CloseComponent();
                }
                else
                {
                    __builder3.OpenComponent<global::TelriRo.Web.Shared.GridTemplates.GridItemOrder>(152);
                    __builder3.AddAttribute(153, "Model", i);
                    __builder3.AddAttribute(154, "Property", "Adjustments");
                    __builder3.AddAttribute(155, "DisplayMode", DisplayMode);
                    __builder3.CloseComponent();
                }
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(156, "\n                ");
            __builder2.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<global::TelriRo.Core.Models.OrderMeasure>>(157);
            // The Total column is labelled with the Header_Subtotal key and is read-only for every
            // row.
            __builder2.AddAttribute(158, "Id", "Total");
            __builder2.AddAttribute(159, "HeaderText", (string)Loc.Grid["Header_Subtotal"]);
            __builder2.AddAttribute(160, "ItemTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<OrderMeasure>)((i) => (__builder3) => {
                __builder3.OpenComponent<global::TelriRo.Web.Shared.GridTemplates.GridItemOrder>(161);
                __builder3.AddAttribute(162, "Model", i);
                __builder3.AddAttribute(163, "Property", "Total");
                __builder3.AddAttribute(164, "DisplayMode", DisplayMode);
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(165, "\n                ");
            __builder2.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<global::TelriRo.Core.Models.OrderMeasure>>(166);
            __builder2.AddAttribute(167, "Id", "Options");
            __builder2.AddAttribute(168, "HeaderText", (string)Loc.Grid["Header_Options"]);
            // The row parameter is named context here instead of i; it is the same per-row
            // OrderMeasure item as in the other templates.
            __builder2.AddAttribute(169, "ItemTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<OrderMeasure>)((context) => (__builder3) => {
               // GridOptionsOrder draws the per-row action buttons, receiving the component's
               // Settings and ShouldCall values as they are, with the clone button switched on
               // through ShowClone.
               __builder3.OpenComponent<global::TelriRo.Web.Shared.GridTemplates.GridOptionsOrder>(170);
               __builder3.AddAttribute(171, "Item", context);
               __builder3.AddAttribute(172, "Settings", Settings);
               __builder3.AddAttribute(173, "ShowClone", true);
               __builder3.AddAttribute(174, "ShouldCall", ShouldCall);
               // With this as the receiver, Blazor dispatches the callback through this component,
               // which for a ComponentBase also triggers a re-render after the awaited handler
               // finishes, so list changes from clone, delete and restore show in the grid.
               __builder3.AddAttribute(175, "CloneButtonClicked", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, async () => await CloneItemInList(context)));
               // Delete and restore each get the row they were clicked on, passed to
               // DeleteItemFromNote and RestoreItemToNote respectively.
               __builder3.AddAttribute(176, "DeleteButtonClicked", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, async () => await DeleteItemFromNote(context)));
               __builder3.AddAttribute(177, "RestoreButtonClicked", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, async () => await RestoreItemToNote(context)));
               __builder3.CloseComponent();
           }
            ));
            __builder2.CloseComponent();
        }
    }
}
