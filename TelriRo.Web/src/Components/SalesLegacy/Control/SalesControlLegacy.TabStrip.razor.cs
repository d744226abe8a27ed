/*
 * Builds the sale editor's tab strip in code, with one HxTab for each sale step: note, tempered,
 * system, eight cut-to-size style tabs, measure and measure table. Each tab's visibility comes
 * from Visibility, and its content is a legacy child component. The child components report back
 * through callbacks such as OnTabChanged, OnOrderAdded, OnOrderDeleted and OnOrderRestored,
 * defined elsewhere in this class. The measure and cut-to-size tabs bind their order lists two-way
 * to the shared ViewItem, so edits in a child are written back onto the note this component holds.
 */
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;
using System.Diagnostics.CodeAnalysis;
using TelriRo.Core.Config;
using TelriRo.Core.Config.Constants;
using TelriRo.Core.Helpers;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Support.Encrypt.Encryptor;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Core.Support.Resources;
using TelriRo.Shared.Services.Support;
using TelriRo.Shared.Support.Components;
using TelriRo.Web.Components.SalesLegacy.Control.Tabs;
using TelriRo.Web.Components.Widgets;
using TelriRo.Web.Services;
using static TelriRo.Core.Support.Enums.SaleEnums;
using ArrowTitle = TelriRo.Web.Shared.TabTemplates.ArrowTitle;

namespace TelriRo.Web.Components.SalesLegacy.Control;

public partial class SalesControlLegacy : TabComponent<Note, Note>
{
    /// <summary>
    /// Writes the tabs straight into the parent's render tree. Blazor diffs by sequence number, so
    /// every number here must stay fixed and unique for its call site; renumbering one tab means
    /// checking that none of the numbers after it collide.
    /// </summary>
    private void RenderSaleTabs(RenderTreeBuilder builder)
    {
        // The sale note tab is enabled only while ShouldCall is true. Activating it runs
        // ValidateModels.
        builder.OpenComponent<HxTab>(7);
        builder.AddAttribute(8, "Id", TabType.SaleNote.GetName(false, false));
        builder.AddAttribute(9, "TitleCssClass", "d-flex gap-2 p-0");
        builder.AddAttribute(10, "Enabled", (object)(bool?)ShouldCall);
        builder.AddAttribute(11, "OnTabActivated", EventCallback.Factory.Create(this, ValidateModels));
        // UseArrow is true for every tab title except the active one, so the arrow marker
        // disappears from the note tab once it is selected.
        builder.AddAttribute(12, "TitleTemplate", (RenderFragment)(title =>
        {
            title.OpenComponent<ArrowTitle>(13);
            title.AddAttribute(14, "Title", TabType.SaleNote.ToString(Loc, false));
            title.AddAttribute(15, "UseArrow", (object)(ActiveTab != TabType.SaleNote.GetName(false, false)));
            title.CloseComponent();
        }));
        builder.AddAttribute(16, "Content", (RenderFragment)(content =>
        {
            content.AddContent(17, Theme.TabTemplate());
            content.AddMarkupContent(18, "\n            ");
            content.OpenComponent<SaleNoteLegacy>(19);
            // The note child can switch tabs, add, select, delete and restore orders, and trigger
            // a reload. NoteCleaned reinitialises the note with true, and NoteUpdated passes the
            // affected note id to OnNoteUpdated.
            content.AddAttribute(20, "TabChanged", EventCallback.Factory.Create<TabType>(this, OnTabChanged));
            content.AddAttribute(21, "Note", ViewItem);
            content.AddAttribute(22, "DisplayMode", DisplayMode);
            content.AddAttribute(23, "OrderAdded", EventCallback.Factory.Create<(IOrderModel, IOrderModel, bool)>(this, OnOrderAdded));
            content.AddAttribute(24, "OrderSelected", EventCallback.Factory.Create<IOrderModel>(this, async order => await OnOrderSelected(order)));
            content.AddAttribute(25, "OrderDeleted", EventCallback.Factory.Create<IOrderModel>(this, OnOrderDeleted));
            content.AddAttribute(26, "OrderRestored", EventCallback.Factory.Create<IOrderModel>(this, OnOrderRestored));
            content.AddAttribute(27, "NoteCleaned", EventCallback.Factory.Create(this, async () => await InitializeNote(true)));
            content.AddAttribute(28, "NoteUpdated", EventCallback.Factory.Create<int>(this, async noteId => await OnNoteUpdated(noteId)));
            content.CloseComponent();
        }));
        builder.CloseComponent();

        builder.AddMarkupContent(29, "\n    ");
        builder.OpenComponent<HxTab>(30);
        builder.AddAttribute(31, "Id", TabType.Tempered.GetName(false, false));
        builder.AddAttribute(32, "Title", TabType.Tempered.ToString(Loc, false));
        builder.AddAttribute(33, "Visible", (object)Visibility(TabType.Tempered));
        builder.AddAttribute(34, "Content", (RenderFragment)(content =>
        {
            content.AddContent(35, Theme.TabTemplate());
            content.AddMarkupContent(36, "\n            ");
            content.OpenComponent<TemperedLegacy>(37);
            // This TabChanged callback carries both a TabType and a SystemType, unlike the
            // TabType-only overload used by the other children.
            content.AddAttribute(38, "TabChanged", EventCallback.Factory.Create<(TabType, SystemType)>(this, OnTabChanged));
            content.CloseComponent();
        }));
        builder.CloseComponent();

        builder.AddMarkupContent(39, "\n    ");
        builder.OpenComponent<HxTab>(40);
        builder.AddAttribute(41, "Id", TabType.System.GetName(false, false));
        // The system tab's title is the _systemType field, not a localised TabType name.
        builder.AddAttribute(42, "Title", _systemType);
        builder.AddAttribute(43, "Visible", (object)Visibility(TabType.System));
        // The content is the avt fragment as it stands, with no theme template added here.
        builder.AddAttribute(44, "Content", (RenderFragment)avt);
        builder.CloseComponent();

        // Each call uses 15 sequence numbers, from sequence to sequence + 14, so the starts are 15
        // apart. For example, 52 uses 52 to 66 and the next call starts at 67. The last call, at
        // 157, ends at 171, and that is why the measure tab resumes at 172.
        AddCutToSizeTab(52, TabType.CutToSize, SaleConcept.CutToSize);
        AddCutToSizeTab(67, TabType.Polished, SaleConcept.Polished);
        AddCutToSizeTab(82, TabType.Beveled, SaleConcept.Beveled);
        AddCutToSizeTab(97, TabType.Drilled, SaleConcept.Drilled);
        AddCutToSizeTab(112, TabType.Laminated, SaleConcept.Laminated);
        AddCutToSizeTab(127, TabType.Insulated, SaleConcept.Insulated);
        // The Concept tab passes the component's current SaleConcept instead of a fixed enum
        // member, so its cut-to-size child follows whatever concept is active.
        AddCutToSizeTab(142, TabType.Concept, SaleConcept);
        AddCutToSizeTab(157, TabType.Mirror, SaleConcept.Mirror);

        builder.AddMarkupContent(172, "\n    ");
        builder.OpenComponent<HxTab>(173);
        builder.AddAttribute(174, "Id", TabType.Measure.GetName(false, false));
        // Both the measure and measure table tabs are titled with SaleConcept.ToString(Loc, true),
        // not with their own TabType names.
        builder.AddAttribute(175, "Title", SaleConcept.ToString(Loc, true));
        builder.AddAttribute(176, "Visible", (object)Visibility(TabType.Measure));
        builder.AddAttribute(177, "Content", (RenderFragment)(content =>
        {
            content.AddContent(178, Theme.TabTemplate());
            content.AddMarkupContent(179, "\n            ");
            content.OpenComponent<MeasureLegacy>(180);
            content.AddAttribute(181, "TabTypeChanged", EventCallback.Factory.Create<TabType>(this, OnTabChanged));
            content.AddAttribute(182, "SystemModel", SystemModel);
            content.AddAttribute(183, "DisplayMode", DisplayMode);
            content.AddAttribute(184, "SaleConcept", SaleConcept);
            content.AddAttribute(185, "OrderAdded", EventCallback.Factory.Create<(IOrderModel, IOrderModel, bool)>(this, OnOrderAdded));
            content.AddAttribute(186, "OrderDeleted", EventCallback.Factory.Create<IOrderModel>(this, OnOrderDeleted));
            content.AddAttribute(187, "OrderMeasure", OrderMeasure);
            // Two-way binding: when the child raises OrderMeasureChanged, the new value replaces
            // this component's OrderMeasure property. The next render then passes that value back
            // down.
            content.AddAttribute(188, "OrderMeasureChanged", EventCallback.Factory.Create<OrderMeasure>(this, value => OrderMeasure = value));
            content.CloseComponent();
        }));
        builder.CloseComponent();

        builder.AddMarkupContent(189, "\n    ");
        builder.OpenComponent<HxTab>(190);
        builder.AddAttribute(191, "Id", TabType.MeasureTable.GetName(false, false));
        builder.AddAttribute(192, "Title", SaleConcept.ToString(Loc, true));
        builder.AddAttribute(193, "Visible", (object)Visibility(TabType.MeasureTable));
        builder.AddAttribute(194, "Content", (RenderFragment)(content =>
        {
            content.OpenComponent<MeasureTable1Legacy>(195);
            content.AddAttribute(196, "TabTypeChanged", EventCallback.Factory.Create<TabType>(this, OnTabChanged));
            content.AddAttribute(197, "DisplayMode", DisplayMode);
            content.AddAttribute(198, "OrderDeleted", EventCallback.Factory.Create<IOrderModel>(this, OnOrderDeleted));
            content.AddAttribute(199, "OrderRestored", EventCallback.Factory.Create<IOrderModel>(this, OnOrderRestored));
            // The table edits ViewItem.MeasureOrders directly. Its changed callback replaces the
            // list on the note with the one the child sends.
            content.AddAttribute(200, "MeasureModels", ViewItem.MeasureOrders);
            content.AddAttribute(201, "MeasureModelsChanged", EventCallback.Factory.Create<List<OrderMeasure>>(this, value => ViewItem.MeasureOrders = value));
            content.CloseComponent();
        }));
        builder.CloseComponent();

        // A local function, so it shares builder and the component state with the fixed tabs
        // above. Its content lambdas capture sequence and saleConcept, and Blazor runs them later,
        // when the tab content renders.
        void AddCutToSizeTab(int sequence, TabType tabType, SaleConcept saleConcept)
        {
            builder.AddMarkupContent(sequence, "\n    ");
            builder.OpenComponent<HxTab>(sequence + 1);
            builder.AddAttribute(sequence + 2, "Id", tabType.GetName(false, false));
            builder.AddAttribute(sequence + 3, "Title", tabType.ToString(Loc, false));
            builder.AddAttribute(sequence + 4, "Visible", (object)Visibility(tabType));
            builder.AddAttribute(sequence + 5, "Content", (RenderFragment)(content =>
            {
                // The theme template is rendered even when there is no note, so an empty tab still
                // has its layout.
                content.AddContent(sequence + 6, Theme.TabTemplate());
                // ViewItem is read when the content renders. While it is null, no CutToSizeLegacy
                // is created, so the child never receives a null CutToSizeOrders source.
                if (ViewItem != null)
                {
                    content.OpenComponent<CutToSizeLegacy>(sequence + 7);
                    content.AddAttribute(sequence + 8, "TabTypeChanged", EventCallback.Factory.Create<TabType>(this, OnTabChanged));
                    content.AddAttribute(sequence + 9, "SaleConcept", saleConcept);
                    content.AddAttribute(sequence + 10, "DisplayMode", DisplayMode);
                    content.AddAttribute(sequence + 11, "OrderDeleted", EventCallback.Factory.Create<IOrderModel>(this, OnOrderDeleted));
                    content.AddAttribute(sequence + 12, "OrderRestored", EventCallback.Factory.Create<IOrderModel>(this, OnOrderRestored));
                    content.AddAttribute(sequence + 13, "CutToSizeModels", ViewItem.CutToSizeOrders);
                    // A change raised by the child replaces ViewItem.CutToSizeOrders on the note.
                    // All eight cut-to-size tabs bind this same list and differ only in the
                    // SaleConcept they pass.
                    content.AddAttribute(sequence + 14, "CutToSizeModelsChanged", EventCallback.Factory.Create<List<OrderCutToSize>>(this, value => ViewItem.CutToSizeOrders = value));
                    content.CloseComponent();
                }
            }));
            builder.CloseComponent();
        }
    }
}
