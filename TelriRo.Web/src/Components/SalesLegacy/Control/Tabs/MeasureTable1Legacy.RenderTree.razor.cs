/*
 * Renders the measures tab of a sales order: a header that reports search, page size and price
 * type, a paged and selectable grid of order measure lines, the running total, and a set of
 * modals. The modals edit one part of the selected line (glass specs, dimensions, frosting,
 * extras), or pick a glass fitting and confirm it in a quick view. Every line modal binds straight
 * to ModelItem, the row the grid selected, so a row must be selected before any of them opens.
 * Each modal body is an EditForm whose valid submit calls a save method, while its Accept button
 * sits in the modal footer and reaches the form by its HTML id. Component references are captured
 * into fields so code can refresh the grid, show and hide the modals and open the shared grid
 * dialog.
 */
using TelriRo.Web.Support.Components.Base;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components.Web;
using Blazored.FluentValidation;
using Microsoft.AspNetCore.Components.Forms;
using Havit.Blazor.Components.Web;
using TelriRo.Core.Models;
using TelriRo.Core.Support.Extensions;
using TelriRo.Core.Support.Enums;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using TelriRo.Core.Support.Components.Settings;
using TelriRo.Web.Shared.GridTemplates;
using TelriRo.Web.Shared.DialogTemplates;
using System.Linq.Expressions;
using FluentValidation;
using TelriRo.Core.Models.Views;
using TelriRo.Shared.Support;
using TelriRo.Web.Components.Inventory;
using TelriRo.Web.Shared.Measure;
using TelriRo.Web.Shared.StatusTemplates;
using TelriRo.Web.Shared.Systems;

namespace TelriRo.Web.Components.SalesLegacy.Control.Tabs;

public partial class MeasureTable1Legacy : GridComponent<OrderMeasure, OrderMeasure>
{
    /// <summary>
    /// Captions for the dimensions modal's eight measure inputs, in the order fixed width and
    /// height, door width and height, width and height, extra width and height; each starts empty
    /// and is passed as its input's label on every render.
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
    /// Starts true, so the second row shows by default; it gates the whole row, door height
    /// included.
    /// </summary>
    private bool _secondRow = true;
    /// <summary>
    /// Starts true and is set back to true when the breakdown's edit button is used.
    /// </summary>
    private bool _showMeasures = true;

    /// <summary>
    /// Hand-written render tree; each sequence number must stay fixed for its call site, because
    /// the diffing algorithm matches frames by sequence, so renumbering or reusing one makes Blazor
    /// rebuild or mis-match components instead of updating them.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<GridHeader>(0);
        // The same Settings object also goes to the empty-data template and the grid dialog, so
        // all three work from one set of settings.
        builder.AddAttribute(1, "Settings", Settings);
        builder.AddAttribute(2, "ShouldCall", ShouldCall);
        // The header reports its search as a pair of strings; OnQueryChanged receives it, and the
        // pair's first item is what RenderEmptyData passes on as the search query.
        builder.AddAttribute(3, "Query", EventCallback.Factory.Create<(string, string)>(this, OnQueryChanged));
        // ItemsPerPage also feeds the grid's PageSize below, so a change reported through
        // ItemsPerPageChanged reaches the grid on the next render.
        builder.AddAttribute(4, "ItemsPerPage", ItemsPerPage);
        builder.AddAttribute(5, "ItemsPerPageChanged", EventCallback.Factory.Create<int>(this, OnItemsPerPageChanged));
        // Fixed to SaleConcept.Measures, so the header always works in measures mode on this tab,
        // whatever concept the selected line has.
        builder.AddAttribute(6, "SaleConcept", SaleConcept.Measures);
        // The header gets _priceType again on every render, so it shows whatever
        // OnPriceTypeChanged has left in that field.
        builder.AddAttribute(7, "PriceType", _priceType);
        // The lambda awaits the handler so the callback completes only after the price type change
        // finishes, and the component re-renders after that.
        builder.AddAttribute(8, "PriceTypeChanged", EventCallback.Factory.Create<int>(this, async i => await OnPriceTypeChanged(i)));
        // The add button runs MeasureAdd, and awaiting it holds the re-render until the add has
        // finished.
        builder.AddAttribute(9, "AddClicked", EventCallback.Factory.Create(this, async () => await MeasureAdd()));
        // The captured header reference is replaced on each render pass that recreates the
        // component, so it is only usable after the first render has finished.
        builder.AddComponentReferenceCapture(10, value => GridHeader = (GridHeader)value);
        builder.CloseComponent();
        builder.AddMarkupContent(11, "\n\n");

        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "col-12 mb-3");
        builder.OpenComponent<HxGrid<OrderMeasure>>(14);
        // The grid calls MeasureDataProvider whenever it needs a page, so no item list is held
        // here and refreshing the grid runs the provider again.
        builder.AddAttribute(15, "DataProvider", new GridDataProviderDelegate<OrderMeasure>(MeasureDataProvider));
        // The selection is two-way: the grid marks ModelItem as selected, and the clicked row
        // comes back through OnSelectedDataItemChanged, which is how the modals below get the line
        // they edit.
        builder.AddAttribute(16, "SelectedDataItem", ModelItem);
        builder.AddAttribute(17, "SelectedDataItemChanged", EventCallback.Factory.Create<OrderMeasure>(this, OnSelectedDataItemChanged));
        // HxGrid expects a nullable page size, so the int is cast to int? to match the parameter
        // type exactly; a plain int would fail the parameter assignment at runtime.
        builder.AddAttribute(18, "PageSize", (int?)ItemsPerPage);
        builder.AddAttribute(19, "SelectionEnabled", true);
        // GridState holds the grid's user state, such as the current page; the grid reports every
        // change through CurrentUserStateChanged so OnGridStateChanged can keep it.
        builder.AddAttribute(20, "CurrentUserState", GridState);
        builder.AddAttribute(21, "ItemRowCssClass", "h-100");
        builder.AddAttribute(22, "CurrentUserStateChanged", EventCallback.Factory.Create<GridUserState>(this, OnGridStateChanged));
        // The column definitions come from BuildMeasureColumns, a method group turned into a
        // RenderFragment.
        builder.AddAttribute(23, "Columns", (RenderFragment)BuildMeasureColumns);
        // The gap from 23 to 178 leaves room for the frames emitted inside BuildMeasureColumns; keep
        // later sequence numbers above any used there so they never collide.
        builder.AddAttribute(178, "EmptyDataTemplate", (RenderFragment)RenderEmptyData);
        // The grid reference is captured so data can be refreshed from code after adds, edits and
        // price type changes.
        builder.AddComponentReferenceCapture(183, CaptureGrid);
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(184, "\n");

        // A right-aligned heading under the grid that holds the order total.
        builder.OpenElement(185, "div");
        builder.AddAttribute(186, "class", "d-flex mt-3 justify-content-end");
        builder.OpenElement(187, "h4");
        builder.AddAttribute(188, "class", "text-secondary");
        // The total is computed during every render, so it reflects the current state each time
        // the component re-renders.
        builder.AddContent(189, FinalTotal());
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(190, "\n\n");

        builder.OpenComponent<HxModal>(191);
        // Loc.Modal looks up a localized string by key, and Value gives its text.
        builder.AddAttribute(192, "Title", Loc.Modal["Specs_Title"].Value);
        // Optional HxModal settings are nullable, so each value is boxed as the nullable type
        // (bool?, ModalSize?) the component declares.
        builder.AddAttribute(193, "ShowCloseButton", (bool?)false);
        // Closing the modal runs OnSpecsClosed, which forwards to GlassSpecsClosed.
        builder.AddAttribute(194, "OnClosed", EventCallback.Factory.Create(this, OnSpecsClosed));
        builder.AddAttribute(195, "BodyTemplate", (RenderFragment)RenderSpecsBody);
        // Sequence jumps like 195 to 235 follow the frames of the body template; a new attribute
        // here must take a number not already used inside that fragment.
        builder.AddAttribute(235, "FooterTemplate", AcceptFooter("YadykUHBvQiKZVxlEEVd"));
        // _modalGlassSpecs is the instance used to show and hide this modal; it stays null until
        // the first render has completed.
        builder.AddComponentReferenceCapture(240, CaptureSpecsModal);
        builder.CloseComponent();
        builder.AddMarkupContent(241, "\n\n");

        builder.OpenComponent<HxModal>(242);
        builder.AddAttribute(243, "Title", Loc.Modal["Dimensions_Title"].Value);
        // Large size gives room for the body's two half-width columns, the system drawing and the
        // measures card.
        builder.AddAttribute(244, "Size", (ModalSize?)ModalSize.Large);
        builder.AddAttribute(245, "ShowCloseButton", (bool?)false);
        // Closing runs OnDimensionsClosed, which forwards to GlassMeasuresClosed.
        builder.AddAttribute(246, "OnClosed", EventCallback.Factory.Create(this, OnDimensionsClosed));
        builder.AddAttribute(247, "FooterCssClass", "d-flex justify-content-end");
        builder.AddAttribute(248, "BodyTemplate", (RenderFragment)RenderDimensionsBody);
        // AcceptFooter builds a new fragment on each render; the id passed here must equal the one
        // EditFormAttributes6 gives the dimensions form, or Accept submits nothing.
        builder.AddAttribute(390, "FooterTemplate", AcceptFooter("QfzjmWiUYswxnKZnJrrr"));
        builder.AddComponentReferenceCapture(395, CaptureDimensionsModal);
        builder.CloseComponent();
        builder.AddMarkupContent(396, "\n\n");

        // Unlike the specs and dimensions modals, this one passes no OnClosed handler, so closing
        // it runs no follow-up code.
        builder.OpenComponent<HxModal>(397);
        builder.AddAttribute(398, "Title", Loc.Modal["FrostedGlass_Title"].Value);
        builder.AddAttribute(399, "FooterCssClass", "d-flex justify-content-end");
        builder.AddAttribute(400, "ShowCloseButton", (bool?)false);
        builder.AddAttribute(401, "BodyTemplate", (RenderFragment)RenderFrostedGlassBody);
        // This id pairs with EditFormAttributes, the attributes the frosted glass form is rendered
        // with.
        builder.AddAttribute(442, "FooterTemplate", AcceptFooter("EnTEtermiKAdINdWInCE"));
        builder.AddComponentReferenceCapture(447, CaptureFrostedGlassModal);
        builder.CloseComponent();
        builder.AddMarkupContent(448, "\n\n");

        builder.OpenComponent<HxModal>(449);
        // The title key is built from the Accessories enum name plus "_Title", so renaming that
        // enum member changes which localized string is looked up.
        builder.AddAttribute(450, "Title", Loc.Modal[ModalComponentType.GlassFittings.GetName(false, false) + "_Title"].Value);
        builder.AddAttribute(451, "Size", (ModalSize?)ModalSize.Large);
        // This modal sets no ShowCloseButton and no footer, so it keeps HxModal's default close
        // button and has no footer.
        builder.AddAttribute(452, "BodyTemplate", (RenderFragment)RenderGlassFittingsPicker);
        // _modalGlassFittings holds the picker modal so it can be shown and hidden once the first
        // render has captured it.
        builder.AddComponentReferenceCapture(456, CaptureGlassFittingsModal);
        builder.CloseComponent();
        builder.AddMarkupContent(457, "\n\n");

        builder.OpenComponent<HxModal>(458);
        // The title takes an argument: the localized singular name of Component.Product is filled
        // into the QuickView_Title string.
        builder.AddAttribute(459, "Title", Loc.Modal["QuickView_Title", Component.Product.Singular(Loc, false)].Value);
        builder.AddAttribute(460, "ShowCloseButton", (bool?)false);
        builder.AddAttribute(461, "BodyTemplate", (RenderFragment)RenderQuickViewBody);
        // A footer of its own instead of AcceptFooter, because it adds a Cancel button beside
        // Accept.
        builder.AddAttribute(511, "FooterTemplate", (RenderFragment)RenderQuickViewFooter);
        builder.AddComponentReferenceCapture(521, CaptureQuickViewModal);
        builder.CloseComponent();
        builder.AddMarkupContent(522, " \n\n");

        builder.OpenComponent<HxModal>(523);
        // A large extras modal, since its body lays out the design, drilling and perforation cards
        // two to a row.
        builder.AddAttribute(524, "Title", Loc.Modal["Extras_Title"].Value);
        builder.AddAttribute(525, "ShowCloseButton", (bool?)false);
        builder.AddAttribute(526, "Size", (ModalSize?)ModalSize.Large);
        builder.AddAttribute(527, "BodyTemplate", (RenderFragment)RenderExtrasBody);
        builder.AddAttribute(676, "FooterTemplate", AcceptFooter("OHCLSRqQYZWtQUOQTCPP"));
        builder.AddComponentReferenceCapture(681, CaptureExtrasModal);
        builder.CloseComponent();
        builder.AddMarkupContent(682, "\n\n");

        // A single dialog serves every grid action; GridDialogType picks the mode and ModelItem
        // the row, so both must be set before the dialog is opened.
        builder.OpenComponent<GridDialog<OrderMeasure>>(683);
        builder.AddAttribute(684, "Item", ModelItem);
        builder.AddAttribute(685, "Type", GridDialogType);
        builder.AddAttribute(686, "Settings", Settings);
        // GridDialog holds the shared dialog; it is null until the first render has run.
        builder.AddComponentReferenceCapture(687, CaptureGridDialog);
        builder.CloseComponent();
    }

    #region Grid

    /// <summary>
    /// Shown by the grid while it has no line; with no line selected it names the tab's component.
    /// </summary>
    private void RenderEmptyData(RenderTreeBuilder builder)
    {
        builder.OpenComponent<GridEmpty>(179);
        builder.AddAttribute(180, "Settings", Settings);
        // With no selection the null-conditional yields null, so GridEmpty gets a null concept;
        // with a selection, To converts the line's Concept to SaleConcept.
        builder.AddAttribute(181, "SaleConcept", ModelItem?.Concept.To<SaleConcept>());
        // Query.Item1 is the first string the header last reported, so the empty message reflects
        // the current search.
        builder.AddAttribute(182, "SearchQuery", Query.Item1);
        builder.CloseComponent();
    }

    /// <summary>
    /// The base's Grid, which RefreshGrid refreshes after adds, clones, deletes and saves.
    /// </summary>
    private void CaptureGrid(object value) => Grid = (HxGrid<OrderMeasure>)value;

    private void CaptureGridDialog(object value) => GridDialog = (GridDialog<OrderMeasure>)value;

    #endregion

    #region Glass specs modal

    /// <summary>
    /// Forwards HxModal's OnClosed to GlassSpecsClosed.
    /// </summary>
    private void OnSpecsClosed() => GlassSpecsClosed();

    /// <summary>
    /// Glass type and thickness of the selected line; GlassSpecsSave runs only once both pass
    /// the thickness validator.
    /// </summary>
    private void RenderSpecsBody(RenderTreeBuilder builder)
    {
        builder.OpenComponent<EditForm>(196);
        // EditForm takes its Model as object and builds its EditContext over ModelItem, so the
        // form edits the selected line in place and ModelItem must not be null while the body
        // renders.
        builder.AddAttribute(197, "Model", (object)ModelItem);
        // The EditContext argument is ignored; GlassSpecsSave works from ModelItem.
        builder.AddAttribute(198, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, async () => await GlassSpecsSave()));
        // The footer's submit reaches this form through the id EditFormAttributes2 gives it.
        builder.AddAttribute(199, "AdditionalAttributes", (IReadOnlyDictionary<string, object>)EditFormAttributes2);
        // The context argument goes unused, because the inputs bind to ModelItem through
        // expressions.
        builder.AddAttribute(200, "ChildContent", (RenderFragment<EditContext>)(context => form =>
        {
            form.OpenComponent<FluentValidationValidator>(201);
            // The validator passed here is the one the form uses, and assembly scanning is turned
            // off.
            form.AddAttribute(202, "Validator", (IValidator)_validatorThickness);
            form.AddAttribute(203, "DisableAssemblyScanning", true);
            form.CloseComponent();

            form.OpenElement(204, "div");
            form.AddAttribute(205, "class", "row");

            form.OpenElement(206, "div");
            form.AddAttribute(207, "class", "col-12 col-md-6 mb-3");
            form.OpenComponent<HxSelect<int?, GlassType>>(208);
            form.AddAttribute(209, "Label", (string)Loc.Form["Label_GlassType"]);
            // The options are ListService.GlassTypes, each stored by Id and shown by Name.
            form.AddAttribute(210, "Data", ListService.GlassTypes);
            form.AddAttribute(211, "Value", ModelItem.GlassTypeId);
            // ValueExpression tells the form which ModelItem field the select stands for, so
            // validation messages for GlassTypeId land beside it.
            form.AddAttribute(212, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.GlassTypeId));
            // The pick goes through OnGlassTypeChanged instead of being written to GlassTypeId
            // here, and the awaited handler finishes before the re-render.
            form.AddAttribute(213, "ValueChanged", EventCallback.Factory.Create<int?>(this, async (int? id) => await OnGlassTypeChanged(id)));
            form.AddAttribute(214, "ValueSelector", (Func<GlassType, int?>)(i => i.Id));
            form.AddAttribute(215, "TextSelector", (Func<GlassType, string>)(i => i.Name));
            // Nullable adds an empty choice labelled NullText, so the glass type can be cleared
            // back to null; NullDataText is shown when the list has no data.
            form.AddAttribute(216, "Nullable", (bool?)true);
            form.AddAttribute(217, "NullText", (string)Loc.Form["Select_NullItem"]);
            form.AddAttribute(218, "NullDataText", (string)Loc.Form["Select_NullData"]);
            form.CloseComponent();
            form.CloseElement();

            form.OpenElement(219, "div");
            form.AddAttribute(220, "class", "col-12 col-md-6 mb-3");
            form.OpenComponent<HxSelect<int?, GlassSpecs>>(221);
            form.AddAttribute(222, "Label", (string)Loc.Form["Label_Thickness"]);
            // The thicknesses keep the order the list service loads them in.
            form.AddAttribute(223, "AutoSort", false);
            form.AddAttribute(224, "Data", ListService.GlassSpecs);
            form.AddAttribute(225, "Value", ModelItem.GlassSpecsId);
            form.AddAttribute(226, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.GlassSpecsId));
            // Thickness picks go through OnGlassThicknessChanged instead of being written here.
            form.AddAttribute(227, "ValueChanged", EventCallback.Factory.Create<int?>(this, OnGlassThicknessChanged));
            form.AddAttribute(228, "ValueSelector", (Func<GlassSpecs, int?>)(i => i.Id));
            // Each option's text is the spec's Thickness value formatted as millimetres; a spec
            // with no Thickness passes null to the formatter.
            form.AddAttribute(229, "TextSelector", (Func<GlassSpecs, string>)(i => LinearMeasure.MM.FromValue(Loc, i.Thickness?.Value)));
            form.AddAttribute(230, "Nullable", (bool?)true);
            form.AddAttribute(231, "NullText", (string)Loc.Form["Select_NullItem"]);
            form.AddAttribute(232, "NullDataText", (string)Loc.Form["Select_NullData"]);
            form.CloseComponent();
            form.CloseElement();

            form.CloseElement();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// The Accept button of a modal's footer, submitting the form of that id.
    /// </summary>
    private RenderFragment AcceptFooter(string formId) => builder =>
    {
        builder.OpenComponent<HxSubmit>(0);
        // ValidMeasures runs on every render of the header, here and for the switch below, so the
        // badge and the switch follow the current measures.
        builder.AddAttribute(1, "Settings", Constants.ButtonSettingsMap[ButtonType.Accept]);
        builder.AddAttribute(2, "Text", (string)Loc.Shared["ButtonAccept_Text"]);
        builder.AddAttribute(3, "FormId", formId);
        builder.CloseComponent();
    };

    private void CaptureSpecsModal(object value) => _modalGlassSpecs = (HxModal)value;

    #endregion

    #region Glass dimensions modal

    private void OnDimensionsClosed() => GlassMeasuresClosed();

    /// <summary>
    /// The selected line's system drawn with its measures beside the measures card. The card edits
    /// the measures the line's system asks for (rows two to four follow the flags Labels sets), or,
    /// once its switch is on, shows them broken down by DisaggregatedMeasures.
    /// </summary>
    private void RenderDimensionsBody(RenderTreeBuilder builder)
    {
        builder.OpenElement(249, "div");
        builder.AddAttribute(250, "class", "row d-flex");

        builder.OpenElement(251, "div");
        builder.AddAttribute(252, "class", "col-6 mb-3 mx-auto");
        // A line with no system model leaves the left column empty and creates no generator.
        if (ModelItem?.SystemModel is not null)
        {
            builder.OpenComponent<SystemGenerator>(253);
            builder.AddAttribute(254, "SystemModel", ModelItem.SystemModel);
            // The labels, guide flag and guide strings are read from fields on each render, so the
            // drawing shows whatever they hold at that moment.
            builder.AddAttribute(255, "LabelSystemsMeasure", _systemLabels);
            builder.AddAttribute(256, "ShowGuide", _showGuide);
            builder.AddAttribute(257, "StringSystemsMeasure", _systemLabelsGuide);
            // True only for lines whose concept converts to SaleConcept.FinishedMeasure; ModelItem
            // is not null here, past the guard above.
            builder.AddAttribute(258, "FinishedMeasure", ModelItem.Concept.To<SaleConcept>() == SaleConcept.FinishedMeasure);
            // The generator hands its drawn image back as bytes through OnSystemModelImageChanged.
            builder.AddAttribute(259, "SystemModelImage", EventCallback.Factory.Create<byte[]>(this, OnSystemModelImageChanged));
            // _systemGenerator is set only when this branch renders.
            builder.AddComponentReferenceCapture(260, value => _systemGenerator = (SystemGenerator)value);
            builder.CloseComponent();
        }
        builder.CloseElement();

        builder.OpenElement(261, "div");
        builder.AddAttribute(262, "class", "col-6 mb-3 mx-auto");
        builder.OpenComponent<HxCard>(263);
        builder.AddAttribute(264, "HeaderCssClass", "d-flex justify-content-between");
        builder.AddAttribute(265, "FooterCssClass", "d-flex justify-content-between");
        builder.AddAttribute(266, "HeaderTemplate", (RenderFragment)(header =>
        {
            // The badge's Value is ValidMeasures, so it flips between the two icons as the
            // measures become valid or invalid.
            header.OpenComponent<StatusBadge>(267);
            header.AddAttribute(268, "Text", (string)Loc.Form["Header_Measures"]);
            header.AddAttribute(269, "Tooltip", ((string, string)?)((string)Loc.Form["OrderInvalid_Tooltip"], null));
            header.AddAttribute(270, "Icon", ((IconBase, IconBase)?)(BootstrapIcon.HandThumbsDown, BootstrapIcon.HandThumbsUp));
            header.AddAttribute(271, "IconColor", ((ThemeColor, ThemeColor)?)(ThemeColor.Danger, ThemeColor.Success));
            header.AddAttribute(272, "Value", ValidMeasures());
            header.CloseComponent();

            header.OpenElement(273, "div");
            header.AddAttribute(274, "class", "d-flex justify-content-end gap-2");
            header.OpenComponent<HxSwitch>(275);
            header.AddAttribute(276, "Value", _showDisaggregatedMeasures);
            // The flag is set before ShowDisaggregatedMeasures runs, so the body already follows
            // the new state.
            header.AddAttribute(277, "ValueChanged", EventCallback.Factory.Create<bool>(this, async (bool value) =>
            {
                _showDisaggregatedMeasures = value;
                await ShowDisaggregatedMeasures();
            }));
            header.AddAttribute(278, "ValueExpression", (Expression<Func<bool>>)(() => _showDisaggregatedMeasures));
            // The breakdown can be shown only of measures that pass the measures validator.
            header.AddAttribute(279, "Enabled", (bool?)ValidMeasures());
            header.CloseComponent();
            header.CloseElement();

            // Every system but 65 and 67 asks for a measure type.
            if (ModelItem?.SystemModel?.Uid is not (65 or 67))
            {
                header.OpenElement(280, "div");
                header.AddAttribute(281, "class", "d-flex gap-2");
                header.OpenElement(282, "h6");
                header.AddAttribute(283, "class", "col-form-label");
                header.AddContent(284, (string)Loc.Form["Label_MeasureType"]);
                header.CloseElement();
                header.OpenComponent<HxSelect<int?, KeyValuePair<int, string>>>(285);
                header.AddAttribute(286, "AutoSort", false);
                header.AddAttribute(287, "Nullable", (bool?)false);
                header.AddAttribute(288, "Data", Loc.ToCollection<MeasureType>());
                header.AddAttribute(289, "Value", ModelItem?.MeasureType);
                header.AddAttribute(290, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.MeasureType));
                // OnMeasureTypeChanged receives the picked key instead of the select writing
                // MeasureType.
                header.AddAttribute(291, "ValueChanged", EventCallback.Factory.Create<int?>(this, OnMeasureTypeChanged));
                header.AddAttribute(292, "ValueSelector", (Func<KeyValuePair<int, string>, int?>)(i => i.Key));
                header.AddAttribute(293, "TextSelector", (Func<KeyValuePair<int, string>, string>)(i => i.Value));
                header.CloseComponent();
                header.CloseElement();
            }
        }));
        builder.AddAttribute(294, "BodyTemplate", (RenderFragment)(body =>
        {
            // With the switch on, the breakdown replaces the tape switch and the form; the return
            // skips everything below it in this fragment.
            if (_showDisaggregatedMeasures)
            {
                body.OpenComponent<DisaggregatedMeasures>(295);
                body.AddAttribute(296, "MeasureModel", ModelItem);
                // Both components work on the same line, so a change only needs the prices again.
                body.AddAttribute(297, "MeasureModelChanged", EventCallback.Factory.Create<OrderMeasure>(this, async () => await Calculate()));
                // Concept and SystemModel are read without null checks, so this branch expects a
                // selected line.
                body.AddAttribute(298, "SaleConcept", ModelItem.Concept.To<SaleConcept>());
                body.AddAttribute(299, "SystemModel", ModelItem.SystemModel);
                // Editing the measures again turns the breakdown off and brings the form back.
                body.AddAttribute(300, "EditClicked", EventCallback.Factory.Create(this, () =>
                {
                    _showDisaggregatedMeasures = false;
                    _showMeasures = true;
                }));
                body.AddAttribute(301, "IsSalesControl", true);
                // _isChecked, set by the tape switch below, is passed on so the breakdown knows
                // the tape side.
                body.AddAttribute(302, "IsChecked", _isChecked);
                body.AddComponentReferenceCapture(303, value => _disaggregatedMeasures = (DisaggregatedMeasures)value);
                body.CloseComponent();
                return;
            }

            // System 20 lets the tape be on either side; the breakdown reads the side through
            // IsChecked.
            if (ModelItem?.SystemModel?.Uid is 20)
            {
                body.OpenComponent<HxSwitch>(304);
                // The label follows the switch: Tape_right when on and Tape_left when off.
                body.AddAttribute(305, "Text", (string)(_isChecked ? Loc.Form["Tape_right"] : Loc.Form["Tape_left"]));
                body.AddAttribute(306, "Reverse", true);
                body.AddAttribute(307, "Value", _isChecked);
                // The switch only stores _isChecked; the breakdown reads it the next time it
                // renders.
                body.AddAttribute(308, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => _isChecked = value));
                body.AddAttribute(309, "ValueExpression", (Expression<Func<bool>>)(() => _isChecked));
                body.CloseComponent();
            }

            body.OpenComponent<EditForm>(310);
            body.AddAttribute(311, "Model", (object)ModelItem);
            // GlassDimensionsSave runs only once every rule in _validatorMeasures passes.
            body.AddAttribute(312, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, async () => await GlassDimensionsSave()));
            // The modal's footer submits this form through the id EditFormAttributes6 gives it.
            body.AddAttribute(313, "AdditionalAttributes", (IReadOnlyDictionary<string, object>)EditFormAttributes6);
            body.AddAttribute(314, "ChildContent", (RenderFragment<EditContext>)(context => form =>
            {
                form.OpenComponent<FluentValidationValidator>(315);
                form.AddAttribute(316, "Validator", (IValidator)_validatorMeasures);
                form.AddAttribute(317, "DisableAssemblyScanning", false);
                form.CloseComponent();

                form.OpenElement(318, "div");
                form.AddAttribute(319, "class", "row");
                // No input writes its value itself: each handler stores it, refreshes the labels
                // and prices the line.
                MeasureLegacy.RenderMeasureInput(form, this, 320, "col-12 col-sm-6 mb-3", _label1, ModelItem.FixedWidth, () => ModelItem.FixedWidth, OnFixedWidthChanged, "fixedWidth");
                MeasureLegacy.RenderMeasureInput(form, this, 328, "col-12 col-sm-6 mb-3", _label2, ModelItem.FixedHeight, () => ModelItem.FixedHeight, OnFixedHeightChanged);
                form.CloseElement();

                // The fixed measures always show; each further row only where its flag is on, and
                // door height only inside the second row.
                if (_secondRow)
                {
                    // Sequence numbers are fixed per branch, so a row that appears or disappears
                    // doesn't shift the frames of the other rows.
                    form.OpenElement(335, "div");
                    form.AddAttribute(336, "class", "row");
                    MeasureLegacy.RenderMeasureInput(form, this, 337, "col-12 col-sm-6 mb-3", _label3, ModelItem.DoorWidth, () => ModelItem.DoorWidth, OnDoorWidthChanged);
                    if (_secondRowDoorHeight)
                    {
                        MeasureLegacy.RenderMeasureInput(form, this, 344, "col-12 col-sm-6 mb-3", _label4, ModelItem.DoorHeight, () => ModelItem.DoorHeight, OnDoorHeightChanged);
                    }
                    form.CloseElement();
                }

                // The third row, width and height, shows only while _thirdRow is on.
                if (_thirdRow)
                {
                    form.OpenElement(351, "div");
                    form.AddAttribute(352, "class", "row");
                    MeasureLegacy.RenderMeasureInput(form, this, 353, "col-12 col-sm-6 mb-3", _label5, ModelItem.Width, () => ModelItem.Width, OnWidthChanged);
                    MeasureLegacy.RenderMeasureInput(form, this, 360, "col-12 col-sm-6 mb-3", _label6, ModelItem.Height, () => ModelItem.Height, OnHeightChanged);
                    form.CloseElement();
                }

                // The fourth row, extra width and extra height, shows only while _fourthRow is on.
                if (_fourthRow)
                {
                    form.OpenElement(367, "div");
                    form.AddAttribute(368, "class", "row");
                    MeasureLegacy.RenderMeasureInput(form, this, 369, "col-12 col-sm-6 mb-3", _label7, ModelItem.ExtraWidth, () => ModelItem.ExtraWidth, OnExtraWidthChanged);
                    MeasureLegacy.RenderMeasureInput(form, this, 376, "col-12 col-sm-6 mb-3", _label8, ModelItem.ExtraHeight, () => ModelItem.ExtraHeight, OnExtraHeightChanged);
                    form.CloseElement();
                }
            }));
            body.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
    }

    private void CaptureDimensionsModal(object value) => _modalGlassDimensions = (HxModal)value;

    #endregion

    #region Frosted glass modal

    /// <summary>
    /// Frosting type and side of the line whose frosted checkbox was clicked; clearing the type
    /// takes the frosting off the line when it is saved.
    /// </summary>
    private void RenderFrostedGlassBody(RenderTreeBuilder builder)
    {
        builder.OpenComponent<EditForm>(402);
        builder.AddAttribute(403, "Model", (object)ModelItem);
        // FrostedGlassSave runs only once _validatorFrostedGlass passes.
        builder.AddAttribute(404, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, async () => await FrostedGlassSave()));
        // EditFormAttributes gives this form the id that the footer's Accept button targets.
        builder.AddAttribute(405, "AdditionalAttributes", (IReadOnlyDictionary<string, object>)EditFormAttributes);
        builder.AddAttribute(406, "ChildContent", (RenderFragment<EditContext>)(context => form =>
        {
            form.OpenComponent<FluentValidationValidator>(407);
            form.AddAttribute(408, "Validator", (IValidator)_validatorFrostedGlass);
            form.AddAttribute(409, "DisableAssemblyScanning", true);
            form.CloseComponent();

            form.OpenElement(410, "div");
            form.AddAttribute(411, "class", "row");

            form.OpenElement(412, "div");
            form.AddAttribute(413, "class", "col-12 col-md-6 mb-3");
            form.OpenComponent<HxSelect<int?, FrostedGlass>>(414);
            form.AddAttribute(415, "Label", (string)Loc.Form["Select_FrostedGlass_Type"]);
            form.AddAttribute(416, "Data", ListService.FrostedGlasses);
            form.AddAttribute(417, "Value", ModelItem.FrostedGlassType);
            form.AddAttribute(418, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.FrostedGlassType));
            // The type goes through OnFrostedGlassTypeChanged, and Nullable lets it be cleared to
            // null.
            form.AddAttribute(419, "ValueChanged", EventCallback.Factory.Create<int?>(this, OnFrostedGlassTypeChanged));
            form.AddAttribute(420, "ValueSelector", (Func<FrostedGlass, int?>)(i => i.Id));
            form.AddAttribute(421, "TextSelector", (Func<FrostedGlass, string>)(i => i.Name));
            form.AddAttribute(422, "Nullable", (bool?)true);
            form.AddAttribute(423, "NullText", (string)Loc.Form["Select_NullItem"]);
            form.AddAttribute(424, "NullDataText", (string)Loc.Form["Select_NullData"]);
            form.CloseComponent();
            form.CloseElement();

            form.OpenElement(425, "div");
            form.AddAttribute(426, "class", "col-12 col-md-6 mb-3");
            form.OpenComponent<HxSelect<int?, KeyValuePair<int, string>>>(427);
            form.AddAttribute(428, "Label", (string)Loc.Form["Select_FrostedGlass_Side"]);
            form.AddAttribute(429, "AutoSort", false);
            // The sides come from the FrostedGlassSide enum, kept in enum order because AutoSort
            // is off.
            form.AddAttribute(430, "Data", Loc.ToCollection<FrostedGlassSide>());
            form.AddAttribute(431, "Value", ModelItem.FrostedGlassSide);
            form.AddAttribute(432, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.FrostedGlassSide));
            // Unlike the type, the side is written straight into ModelItem with no handler.
            form.AddAttribute(433, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => ModelItem.FrostedGlassSide = value));
            form.AddAttribute(434, "ValueSelector", (Func<KeyValuePair<int, string>, int?>)(i => i.Key));
            form.AddAttribute(435, "TextSelector", (Func<KeyValuePair<int, string>, string>)(i => i.Value));
            form.AddAttribute(436, "Nullable", (bool?)true);
            form.AddAttribute(437, "NullText", (string)Loc.Form["Select_NullItem"]);
            form.AddAttribute(438, "NullDataText", (string)Loc.Form["Select_NullData"]);
            form.CloseComponent();
            form.CloseElement();

            form.CloseElement();
        }));
        builder.CloseComponent();
    }

    private void CaptureFrostedGlassModal(object value) => _modalFrostedGlass = (HxModal)value;

    #endregion

    #region Glass fittings modals

    /// <summary>
    /// The glass fittings list as a picker: the picked fitting comes back through ItemSelected
    /// and opens in the quick view.
    /// </summary>
    private void RenderGlassFittingsPicker(RenderTreeBuilder builder)
    {
        builder.OpenComponent<GlassFittings>(453);
        // Modal mode shows the fittings list as a picker inside this modal.
        builder.AddAttribute(454, "DisplayMode", ComponentDisplayMode.Modal);
        // The picked GlassFittingView goes to OnGlassFittingChanged.
        builder.AddAttribute(455, "ItemSelected", EventCallback.Factory.Create<GlassFittingView>(this, OnGlassFittingChanged));
        builder.CloseComponent();
    }

    private void CaptureGlassFittingsModal(object value) => _modalGlassFittings = (HxModal)value;

    /// <summary>
    /// The picked fitting, read only, with the price type and quantity it goes into the note
    /// with; SaveGlassFitting hands it on through OrderAdded.
    /// </summary>
    private void RenderQuickViewBody(RenderTreeBuilder builder)
    {
        builder.OpenComponent<EditForm>(462);
        // The form edits _orderGlassFitting instead of ModelItem and reads its GlassFitting
        // without null checks, so both must be set before this body renders.
        builder.AddAttribute(463, "Model", (object)_orderGlassFitting);
        builder.AddAttribute(464, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, async () => await SaveGlassFitting()));
        builder.AddAttribute(465, "AdditionalAttributes", (IReadOnlyDictionary<string, object>)EditFormAttributes5);
        builder.AddAttribute(466, "ChildContent", (RenderFragment<EditContext>)(context => form =>
        {
            // Validation here uses the data annotation attributes on the model, not a
            // FluentValidation validator.
            form.OpenComponent<DataAnnotationsValidator>(467);
            form.CloseComponent();

            form.OpenElement(468, "div");
            form.AddAttribute(469, "class", "row");

            form.OpenElement(470, "div");
            form.AddAttribute(471, "class", "col-4 col-md-4 mb-3");
            form.OpenComponent<HxInputText>(472);
            form.AddAttribute(473, "Label", (string)Loc.Form["Label_Key"]);
            // Key and name are disabled, so their ValueChanged lambdas are not triggered by user
            // input; the bindings are there because the inputs need a two-way binding.
            form.AddAttribute(474, "Enabled", (bool?)false);
            form.AddAttribute(475, "Value", _orderGlassFitting.GlassFitting.Key);
            form.AddAttribute(476, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _orderGlassFitting.GlassFitting.Key = value));
            form.AddAttribute(477, "ValueExpression", (Expression<Func<string>>)(() => _orderGlassFitting.GlassFitting.Key));
            form.CloseComponent();
            form.CloseElement();

            form.OpenElement(478, "div");
            form.AddAttribute(479, "class", "col-12 col-md-8");
            form.OpenComponent<HxInputText>(480);
            form.AddAttribute(481, "Label", (string)Loc.Form["Label_Name"]);
            form.AddAttribute(482, "Enabled", (bool?)false);
            form.AddAttribute(483, "Value", _orderGlassFitting.GlassFitting.Name);
            form.AddAttribute(484, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _orderGlassFitting.GlassFitting.Name = value));
            form.AddAttribute(485, "ValueExpression", (Expression<Func<string>>)(() => _orderGlassFitting.GlassFitting.Name));
            form.CloseComponent();
            form.CloseElement();

            form.CloseElement();

            form.OpenElement(486, "div");
            form.AddAttribute(487, "class", "row");

            form.OpenElement(488, "div");
            form.AddAttribute(489, "class", "col-12 col-md-8 mb-3");
            // An int value with Nullable off, so the price type always holds one of the enum's
            // keys.
            form.OpenComponent<HxSelect<int, KeyValuePair<int, string>>>(490);
            form.AddAttribute(491, "Label", (string)Loc.Form["Label_PriceType"]);
            form.AddAttribute(492, "Data", Loc.ToCollection<GlassFittingPriceType>());
            form.AddAttribute(493, "ValueSelector", (Func<KeyValuePair<int, string>, int>)(i => i.Key));
            form.AddAttribute(494, "TextSelector", (Func<KeyValuePair<int, string>, string>)(i => i.Value));
            form.AddAttribute(495, "Nullable", (bool?)false);
            form.AddAttribute(496, "AutoSort", false);
            form.AddAttribute(497, "Value", _orderGlassFitting.PriceType);
            form.AddAttribute(498, "ValueChanged", EventCallback.Factory.Create<int>(this, value => _orderGlassFitting.PriceType = value));
            form.AddAttribute(499, "ValueExpression", (Expression<Func<int>>)(() => _orderGlassFitting.PriceType));
            form.CloseComponent();
            form.CloseElement();

            form.OpenElement(500, "div");
            form.AddAttribute(501, "class", "col-8 col-md-4 mb-3");
            // Quantity is an int?, so an empty box stores null, and only the model's annotations
            // can require a value.
            form.OpenComponent<HxInputNumber<int?>>(502);
            form.AddAttribute(503, "Label", (string)Loc.Form["Label_Quantity"]);
            form.AddAttribute(504, "Value", _orderGlassFitting.Quantity);
            form.AddAttribute(505, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => _orderGlassFitting.Quantity = value));
            form.AddAttribute(506, "ValueExpression", (Expression<Func<int?>>)(() => _orderGlassFitting.Quantity));
            form.CloseComponent();
            form.CloseElement();

            form.CloseElement();
        }));
        builder.CloseComponent();
    }

    private void RenderQuickViewFooter(RenderTreeBuilder builder)
    {
        builder.OpenComponent<HxButton>(512);
        builder.AddAttribute(513, "Color", (ThemeColor?)ThemeColor.Secondary);
        builder.AddAttribute(514, "Text", (string)Loc.Shared["ButtonCancel_Text"]);
        // Cancel hides the modal through the captured reference without submitting, so nothing is
        // saved.
        builder.AddAttribute(515, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await _modalGlassFittingQuickView.HideAsync()));
        builder.CloseComponent();
        builder.OpenComponent<HxSubmit>(516);
        builder.AddAttribute(517, "Color", (ThemeColor?)ThemeColor.Primary);
        builder.AddAttribute(518, "Text", (string)Loc.Shared["ButtonAccept_Text"]);
        // This id must equal the one EditFormAttributes5 gives the quick view form, because that
        // is how Accept submits it.
        builder.AddAttribute(519, "FormId", "mDRPHjEhUUcWvozYdSKA");
        builder.CloseComponent();
    }

    private void CaptureQuickViewModal(object value) => _modalGlassFittingQuickView = (HxModal)value;

    #endregion

    #region Extras modal

    /// <summary>
    /// Design, drilling and perforation of the line whose extras button was clicked, one card
    /// each; ExtrasSave prices the line once they pass the extras validator.
    /// </summary>
    private void RenderExtrasBody(RenderTreeBuilder builder)
    {
        builder.OpenComponent<EditForm>(528);
        builder.AddAttribute(529, "Model", (object)ModelItem);
        // ExtrasSave runs only once _validatorExtras passes.
        builder.AddAttribute(530, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, async () => await ExtrasSave()));
        // EditFormAttributes3 gives this form the id that the extras footer's Accept targets.
        builder.AddAttribute(531, "AdditionalAttributes", (IReadOnlyDictionary<string, object>)EditFormAttributes3);
        builder.AddAttribute(532, "ChildContent", (RenderFragment<EditContext>)(context => form =>
        {
            form.OpenComponent<FluentValidationValidator>(533);
            form.AddAttribute(534, "Validator", (IValidator)_validatorExtras);
            form.AddAttribute(535, "DisableAssemblyScanning", true);
            form.CloseComponent();

            form.OpenElement(536, "div");
            form.AddAttribute(537, "class", "row");

            form.OpenElement(538, "div");
            form.AddAttribute(539, "class", "col-12 col-lg-6 mb-3");
            form.OpenComponent<HxCard>(540);
            // The header fragment renders into its own builder, so its sequence number 0 doesn't
            // clash with the form's.
            form.AddAttribute(541, "HeaderTemplate", (RenderFragment)(header => header.AddContent(0, (string)Loc.Modal["GlassDesign_Title"])));
            form.AddAttribute(542, "BodyTemplate", (RenderFragment)(body =>
            {
                body.OpenElement(543, "div");
                body.AddAttribute(544, "class", "row");
                body.OpenElement(545, "div");
                body.AddAttribute(546, "class", "col-12 mb-3");
                body.OpenComponent<HxInputNumber<float?>>(547);
                body.AddAttribute(548, "Label", (string)Loc.Form["Label_MeterPrice"]);
                // The $ is only a text prefix; the value is stored as a plain float.
                body.AddAttribute(549, "InputGroupStartText", "$");
                body.AddAttribute(550, "Value", ModelItem.MeterDesignPrice);
                // The extras inputs write ModelItem as they change, before Accept; the line is
                // priced only when ExtrasSave runs.
                body.AddAttribute(551, "ValueChanged", EventCallback.Factory.Create<float?>(this, value => ModelItem.MeterDesignPrice = value));
                body.AddAttribute(552, "ValueExpression", (Expression<Func<float?>>)(() => ModelItem.MeterDesignPrice));
                body.CloseComponent();
                body.CloseElement();
                body.OpenElement(553, "div");
                body.AddAttribute(554, "class", "col-12 mb-3");
                body.OpenComponent<HxInputNumber<float?>>(555);
                body.AddAttribute(556, "Label", (string)Loc.Form["Label_TotalDesignPrice"]);
                body.AddAttribute(557, "InputGroupStartText", "$");
                body.AddAttribute(558, "Value", ModelItem.TotalDesignPrice);
                body.AddAttribute(559, "ValueChanged", EventCallback.Factory.Create<float?>(this, value => ModelItem.TotalDesignPrice = value));
                body.AddAttribute(560, "ValueExpression", (Expression<Func<float?>>)(() => ModelItem.TotalDesignPrice));
                body.CloseComponent();
                body.CloseElement();
                body.CloseElement();
            }));
            form.CloseComponent();
            form.CloseElement();

            form.OpenElement(561, "div");
            form.AddAttribute(562, "class", "col-12 col-lg-6 mb-3");
            form.OpenComponent<HxCard>(563);
            form.AddAttribute(564, "HeaderTemplate", (RenderFragment)(header => header.AddContent(0, (string)Loc.Modal["Drilling_Title"])));
            form.AddAttribute(565, "BodyTemplate", (RenderFragment)(body =>
            {
                body.OpenElement(566, "div");
                body.AddAttribute(567, "class", "row");
                body.OpenElement(568, "div");
                body.AddAttribute(569, "class", "col-12 col-md-6 mb-3");
                body.OpenComponent<HxSelect<int?, KeyValuePair<int, string>>>(570);
                body.AddAttribute(571, "Label", (string)Loc.Form["Label_DrillingType"]);
                // Drilling types come from the DrillingType enum, and Nullable lets the type be
                // cleared.
                body.AddAttribute(572, "Data", Loc.ToCollection<DrillingType>());
                body.AddAttribute(573, "ValueSelector", (Func<KeyValuePair<int, string>, int?>)(i => i.Key));
                body.AddAttribute(574, "TextSelector", (Func<KeyValuePair<int, string>, string>)(i => i.Value));
                body.AddAttribute(575, "AutoSort", false);
                body.AddAttribute(576, "Nullable", (bool?)true);
                body.AddAttribute(577, "NullText", (string)Loc.Form["Select_NullItem"]);
                body.AddAttribute(578, "NullDataText", (string)Loc.Form["Select_NullData"]);
                body.AddAttribute(579, "Value", ModelItem.DrillingType);
                body.AddAttribute(580, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => ModelItem.DrillingType = value));
                body.AddAttribute(581, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.DrillingType));
                body.CloseComponent();
                body.CloseElement();
                body.OpenElement(582, "div");
                body.AddAttribute(583, "class", "col-12 col-md-6 mb-3");
                body.OpenComponent<HxInputNumber<int?>>(584);
                body.AddAttribute(585, "Label", (string)Loc.Form["Label_DrillingNumber"]);
                // The number of drillings, stored as an int? so an empty box gives null.
                body.AddAttribute(586, "Value", ModelItem.DrillingNumber);
                body.AddAttribute(587, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => ModelItem.DrillingNumber = value));
                body.AddAttribute(588, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.DrillingNumber));
                body.CloseComponent();
                body.CloseElement();
                body.OpenElement(589, "div");
                body.AddAttribute(590, "class", "col-12 mb-3");
                body.OpenComponent<HxInputNumber<float?>>(591);
                body.AddAttribute(592, "Label", (string)Loc.Form["Label_DrillingPrice"]);
                body.AddAttribute(593, "InputGroupStartText", "$");
                // The price is typed in only for drilling type 2, the type the validator asks it
                // of.
                body.AddAttribute(594, "Enabled", (bool?)(ModelItem.DrillingType is 2));
                body.AddAttribute(595, "Value", ModelItem.DrillingPrice);
                // Disabling the box doesn't clear it, so a price typed under type 2 stays on
                // ModelItem if the type changes afterwards.
                body.AddAttribute(596, "ValueChanged", EventCallback.Factory.Create<float?>(this, value => ModelItem.DrillingPrice = value));
                body.AddAttribute(597, "ValueExpression", (Expression<Func<float?>>)(() => ModelItem.DrillingPrice));
                body.CloseComponent();
                body.CloseElement();
                body.CloseElement();
            }));
            form.CloseComponent();
            form.CloseElement();

            form.CloseElement();

            form.OpenElement(598, "div");
            form.AddAttribute(599, "class", "row");

            form.OpenElement(600, "div");
            form.AddAttribute(601, "class", "col-12 col-lg-6 mb-3");
            form.OpenComponent<HxCard>(602);
            form.AddAttribute(603, "HeaderTemplate", (RenderFragment)(header => header.AddContent(0, (string)Loc.Modal["Perforation_Title"])));
            form.AddAttribute(604, "BodyTemplate", (RenderFragment)(body =>
            {
                body.OpenElement(605, "div");
                body.AddAttribute(606, "class", "row");
                body.OpenElement(607, "div");
                body.AddAttribute(608, "class", "col-12 col-xl-6 mb-3");
                body.OpenComponent<HxInputNumber<int?>>(609);
                body.AddAttribute(610, "Label", (string)Loc.Form["Label_PerforationNumber"]);
                // The number of perforations, stored as an int?.
                body.AddAttribute(611, "Value", ModelItem.PerforationNumber);
                body.AddAttribute(612, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => ModelItem.PerforationNumber = value));
                body.AddAttribute(613, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.PerforationNumber));
                body.CloseComponent();
                body.CloseElement();
                body.OpenElement(614, "div");
                body.AddAttribute(615, "class", "col-12 col-xl-6 mb-3");
                body.OpenComponent<HxInputNumber<float?>>(616);
                body.AddAttribute(617, "Label", (string)Loc.Form["Label_PerforationPrice"]);
                body.AddAttribute(618, "InputGroupStartText", "$");
                body.AddAttribute(619, "Value", ModelItem.PerforationPrice);
                body.AddAttribute(620, "ValueChanged", EventCallback.Factory.Create<float?>(this, value => ModelItem.PerforationPrice = value));
                body.AddAttribute(621, "ValueExpression", (Expression<Func<float?>>)(() => ModelItem.PerforationPrice));
                body.CloseComponent();
                body.CloseElement();
                body.OpenElement(622, "div");
                body.AddAttribute(623, "class", "col-12 mb-3");
                body.OpenComponent<HxInputTextArea>(624);
                body.AddAttribute(625, "Label", (string)Loc.Form["Label_PerforationType"]);
                // The perforation type is free text from a text area, not a pick from a list.
                body.AddAttribute(626, "Value", ModelItem.PerforationType);
                body.AddAttribute(627, "ValueChanged", EventCallback.Factory.Create<string>(this, value => ModelItem.PerforationType = value));
                body.AddAttribute(628, "ValueExpression", (Expression<Func<string>>)(() => ModelItem.PerforationType));
                body.CloseComponent();
                body.CloseElement();
                body.CloseElement();
            }));
            form.CloseComponent();
            form.CloseElement();

            form.CloseElement();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// _modalExtras holds the extras modal for showing and hiding once it has been captured.
    /// </summary>
    private void CaptureExtrasModal(object value) => _modalExtras = (HxModal)value;

    #endregion
}
