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

namespace TelriRo.Web.Components.SalesLegacy.Control.Tabs;

public partial class MeasureTable1Legacy : GridComponent<OrderMeasure, OrderMeasure>
{
    private string _label1 = string.Empty;
    private string _label2 = string.Empty;
    private string _label3 = string.Empty;
    private string _label4 = string.Empty;
    private string _label5 = string.Empty;
    private string _label6 = string.Empty;
    private string _label7 = string.Empty;
    private string _label8 = string.Empty;
    private bool _secondRow = true;
    private bool _showMeasures = true;

    /// <summary>
    /// Hand-written render tree; each sequence number must stay fixed for its call site, because
    /// the diffing algorithm matches frames by sequence, so renumbering or reusing one makes Blazor
    /// rebuild or mis-match components instead of updating them.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<GridHeader>(0);
        builder.AddAttribute(1, "Settings", Settings);
        builder.AddAttribute(2, "ShouldCall", ShouldCall);
        builder.AddAttribute(3, "Query", EventCallback.Factory.Create<(string, string)>(this, OnQueryChanged));
        builder.AddAttribute(4, "ItemsPerPage", ItemsPerPage);
        builder.AddAttribute(5, "ItemsPerPageChanged", EventCallback.Factory.Create<int>(this, OnItemsPerPageChanged));
        builder.AddAttribute(6, "SaleConcept", SaleConcept.Measures);
        builder.AddAttribute(7, "PriceType", _priceType);
        // The lambda awaits the handler so the callback completes only after the price type change
        // finishes, and the component re-renders after that.
        builder.AddAttribute(8, "PriceTypeChanged", EventCallback.Factory.Create<int>(this, async i => await OnPriceTypeChanged(i)));
        builder.AddAttribute(9, "AddClicked", EventCallback.Factory.Create(this, async () => await MeasureAdd()));
        // The captured header reference is replaced on each render pass that recreates the
        // component, so it is only usable after the first render has finished.
        builder.AddComponentReferenceCapture(10, value => GridHeader = (GridHeader)value);
        builder.CloseComponent();
        builder.AddMarkupContent(11, "\n\n");

        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "col-12 mb-3");
        builder.OpenComponent<HxGrid<OrderMeasure>>(14);
        builder.AddAttribute(15, "DataProvider", new GridDataProviderDelegate<OrderMeasure>(MeasureDataProvider));
        builder.AddAttribute(16, "SelectedDataItem", ModelItem);
        builder.AddAttribute(17, "SelectedDataItemChanged", EventCallback.Factory.Create<OrderMeasure>(this, OnSelectedDataItemChanged));
        // HxGrid expects a nullable page size, so the int is cast to int? to match the parameter
        // type exactly; a plain int would fail the parameter assignment at runtime.
        builder.AddAttribute(18, "PageSize", (int?)ItemsPerPage);
        builder.AddAttribute(19, "SelectionEnabled", true);
        builder.AddAttribute(20, "CurrentUserState", GridState);
        builder.AddAttribute(21, "ItemRowCssClass", "h-100");
        builder.AddAttribute(22, "CurrentUserStateChanged", EventCallback.Factory.Create<GridUserState>(this, OnGridStateChanged));
        builder.AddAttribute(23, "Columns", (RenderFragment)RenderColumns);
        // The gap from 23 to 178 leaves room for the frames emitted inside RenderColumns; keep
        // later sequence numbers above any used there so they never collide.
        builder.AddAttribute(178, "EmptyDataTemplate", (RenderFragment)RenderEmptyData);
        // The grid reference is captured so data can be refreshed from code after adds, edits and
        // price type changes.
        builder.AddComponentReferenceCapture(183, CaptureGrid);
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(184, "\n");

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
        builder.AddAttribute(192, "Title", Loc.Modal["Specs_Title"].Value);
        // Optional HxModal settings are nullable, so each value is boxed as the nullable type
        // (bool?, ModalSize?) the component declares.
        builder.AddAttribute(193, "ShowCloseButton", (bool?)false);
        builder.AddAttribute(194, "OnClosed", EventCallback.Factory.Create(this, OnSpecsClosed));
        builder.AddAttribute(195, "BodyTemplate", (RenderFragment)RenderSpecsBody);
        // Sequence jumps like 195 to 235 follow the frames of the body template; a new attribute
        // here must take a number not already used inside that fragment.
        builder.AddAttribute(235, "FooterTemplate", (RenderFragment)RenderSpecsFooter);
        builder.AddComponentReferenceCapture(240, CaptureSpecsModal);
        builder.CloseComponent();
        builder.AddMarkupContent(241, "\n\n");

        builder.OpenComponent<HxModal>(242);
        builder.AddAttribute(243, "Title", Loc.Modal["Dimensions_Title"].Value);
        builder.AddAttribute(244, "Size", (ModalSize?)ModalSize.Large);
        builder.AddAttribute(245, "ShowCloseButton", (bool?)false);
        builder.AddAttribute(246, "OnClosed", EventCallback.Factory.Create(this, OnDimensionsClosed));
        builder.AddAttribute(247, "FooterCssClass", "d-flex justify-content-end");
        builder.AddAttribute(248, "BodyTemplate", (RenderFragment)RenderDimensionsBody);
        builder.AddAttribute(390, "FooterTemplate", (RenderFragment)RenderDimensionsFooter);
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
        builder.AddAttribute(442, "FooterTemplate", (RenderFragment)RenderFrostedGlassFooter);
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
        builder.AddAttribute(452, "BodyTemplate", (RenderFragment)RenderComponentModalBody);
        builder.AddComponentReferenceCapture(456, CaptureComponentModal);
        builder.CloseComponent();
        builder.AddMarkupContent(457, "\n\n");

        builder.OpenComponent<HxModal>(458);
        builder.AddAttribute(459, "Title", Loc.Modal["QuickView_Title", Component.Product.Singular(Loc, false)].Value);
        builder.AddAttribute(460, "ShowCloseButton", (bool?)false);
        builder.AddAttribute(461, "BodyTemplate", (RenderFragment)RenderQuickViewBody);
        builder.AddAttribute(511, "FooterTemplate", (RenderFragment)RenderQuickViewFooter);
        builder.AddComponentReferenceCapture(521, CaptureQuickViewModal);
        builder.CloseComponent();
        builder.AddMarkupContent(522, " \n\n");

        builder.OpenComponent<HxModal>(523);
        builder.AddAttribute(524, "Title", Loc.Modal["Extras_Title"].Value);
        builder.AddAttribute(525, "ShowCloseButton", (bool?)false);
        builder.AddAttribute(526, "Size", (ModalSize?)ModalSize.Large);
        builder.AddAttribute(527, "BodyTemplate", (RenderFragment)RenderExtrasBody);
        builder.AddAttribute(676, "FooterTemplate", (RenderFragment)RenderExtrasFooter);
        builder.AddComponentReferenceCapture(681, CaptureExtrasModal);
        builder.CloseComponent();
        builder.AddMarkupContent(682, "\n\n");

        // A single dialog serves every grid action; GridDialogType picks the mode and ModelItem
        // the row, so both must be set before the dialog is opened.
        builder.OpenComponent<GridDialog<OrderMeasure>>(683);
        builder.AddAttribute(684, "Item", ModelItem);
        builder.AddAttribute(685, "Type", GridDialogType);
        builder.AddAttribute(686, "Settings", Settings);
        builder.AddComponentReferenceCapture(687, CaptureGridDialog);
        builder.CloseComponent();
    }
}
