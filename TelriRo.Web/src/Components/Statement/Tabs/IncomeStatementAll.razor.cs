/*
 * Builds, in code rather than markup, a statement screen with four parts: a header toolbar, a
 * paged and sortable grid of statement rows, a footer showing the total, and a large modal holding
 * an edit form. The header's callbacks drive the grid. Query and page-size changes flow into
 * inherited handlers, Add opens the modal, and Print starts the PDF output. The grid pulls its
 * rows through the inherited data provider and two-way binds its user state. The modal form edits
 * the inherited ModelItem field by field and calls Save only after data-annotation validation
 * passes. Helper methods emit the repeated column, price-input and cell fragments with fixed
 * offsets from a base sequence number.
 */
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using System.Linq.Expressions;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Shared.DialogTemplates;
using TelriRo.Web.Shared.GridTemplates;
using TelriRo.Web.Shared.ModalTemplates;
using TelriRo.Web.Support.Components.Base;
using B = iText.Layout.Element;
using CoreExtensions = TelriRo.Core.Support.Extensions.Extensions;

namespace TelriRo.Web.Components.Statement.Tabs;

/// <summary>
/// Grid rows are StatementAllView items. Settings, Loc, ModelItem, ListService, the Query and
/// paging state, and the Grid, Modal and dialog references are all used here without being declared
/// in this class, so they come from GridComponent.
/// </summary>
public class IncomeStatementAll : GridComponent<StatementAllView, StatementGeneral>
{
    /// <summary>
    /// Nueva línea para la factura PDF
    /// </summary>
    B.Paragraph _newline = new(new B.Text("\n"));

    /// <summary>
    /// Sequence numbers must be the same literals on every render so Blazor's diff can match
    /// frames. Each block below uses its own ascending range, and the nested fragments use ranges
    /// that sit between these.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<GridHeader>(0);
        builder.AddAttribute(1, "Settings", Settings);
        builder.AddAttribute(2, "ShouldCall", ShouldCall);
        // The query arrives as a string pair. Only its first item is read in this class, as the
        // search text shown by the empty-data template.
        builder.AddAttribute(3, "Query", EventCallback.Factory.Create<(string, string)>(this, OnQueryChanged));
        builder.AddAttribute(4, "ItemsPerPage", ItemsPerPage);
        builder.AddAttribute(5, "ItemsPerPageChanged", EventCallback.Factory.Create<int>(this, OnItemsPerPageChanged));
        // Add reuses the single modal below. It is opened in Add mode, and the modal title is
        // derived from that same ModalType.
        builder.AddAttribute(6, "AddClicked", EventCallback.Factory.Create(this, async () => await OpenModal(TelriRo.Core.Support.Enums.ModalType.Add)));
        builder.AddAttribute(7, "PrintClicked", EventCallback.Factory.Create(this, async () => await PrintPdf()));
        // The captured reference is assigned only once the header has rendered, so GridHeader is
        // null before the first render completes.
        builder.AddComponentReferenceCapture(8, value => GridHeader = (GridHeader)value);
        builder.CloseComponent();
        builder.AddMarkupContent(9, "\n\n");

        builder.OpenComponent<HxGrid<StatementAllView>>(10);
        // The grid does not hold its rows. It asks ViewDataProvider for each page, using
        // ItemsPerPage as the page size, so changing ItemsPerPage changes how many rows each
        // request returns.
        builder.AddAttribute(11, "DataProvider", new GridDataProviderDelegate<StatementAllView>(ViewDataProvider));
        builder.AddAttribute(12, "PageSize", (int?)ItemsPerPage);
        // The grid's sort and page state goes out through CurrentUserState and comes back through
        // OnGridStateChanged, which keeps GridState in step with what the user sees.
        builder.AddAttribute(13, "CurrentUserState", GridState);
        builder.AddAttribute(14, "CurrentUserStateChanged", EventCallback.Factory.Create<GridUserState>(this, OnGridStateChanged));
        builder.AddAttribute(15, "Columns", (RenderFragment)RenderColumns);
        // The numbering resumes at 116 because RenderColumns takes 16 through 113 (the last
        // column's template uses 113 to 115).
        builder.AddAttribute(116, "EmptyDataTemplate", (RenderFragment)(emptyBuilder =>
        {
            emptyBuilder.OpenComponent<GridEmpty>(117);
            emptyBuilder.AddAttribute(118, "Settings", Settings);
            // The search text is passed to the empty-data view. A query with no matches can then
            // be told apart from an empty data set.
            emptyBuilder.AddAttribute(119, "SearchQuery", Query.Item1);
            emptyBuilder.CloseComponent();
        }));
        builder.AddComponentReferenceCapture(120, value => Grid = (HxGrid<StatementAllView>)value);
        builder.CloseComponent();
        builder.AddMarkupContent(121, "\n\n");

        builder.OpenElement(122, "div");
        builder.AddAttribute(123, "class", "d-flex justify-content-end mt-2");
        builder.OpenElement(124, "div");
        builder.AddAttribute(125, "class", "d-flex align-is-end");
        builder.OpenElement(126, "h4");
        builder.AddAttribute(127, "class", "text-secondary mb-0");
        // The localized footer string gets the formatted TotalReport as its argument. It is
        // wrapped in MarkupString, so any HTML in the resource text renders as markup instead of
        // being encoded.
        builder.AddContent(128, (MarkupString)Loc.Grid["Footer_Total", CoreExtensions.ToCurrency(TotalReport, null, false)].Value);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(129, "\n\n");

        builder.OpenComponent<HxModal>(130);
        builder.AddAttribute(131, "Title", CoreExtensions.ModalTitle(Settings.Component, ModalType, Loc));
        builder.AddAttribute(132, "DialogCssClass", ModalCss);
        // The close button is shown or hidden by the same ShouldCall flag that is passed to the
        // header and to the modal footer.
        builder.AddAttribute(133, "ShowCloseButton", (bool?)ShouldCall);
        builder.AddAttribute(134, "Size", (ModalSize?)ModalSize.Large);
        builder.AddAttribute(135, "BodyTemplate", (RenderFragment)RenderModalBody);
        // The numbering jumps to 312 because the body fragment and its form content use 136
        // through 311.
        builder.AddAttribute(312, "FooterTemplate", (RenderFragment)(footerBuilder =>
        {
            footerBuilder.OpenComponent<ModalFooter>(313);
            footerBuilder.AddAttribute(314, "Settings", Settings);
            footerBuilder.AddAttribute(315, "ShouldCall", ShouldCall);
            footerBuilder.CloseComponent();
        }));
        builder.AddComponentReferenceCapture(316, value => Modal = (HxModal)value);
        builder.CloseComponent();
        builder.AddMarkupContent(317, "\n\n");

        // Only a reference is captured here. Nothing else in this class reads PrintDialog.
        builder.OpenComponent<PrintDialog>(318);
        builder.AddComponentReferenceCapture(319, value => PrintDialog = (PrintDialog)value);
        builder.CloseComponent();
    }

    /// <summary>
    /// Emits one HxGridColumn per displayed field. Each column gets an Id, a localized header, an
    /// optional sort selector with a SortString, and a cell template. Each template takes three
    /// sequence numbers from its base, so the markup that follows sits at base+3 (for example 24,
    /// 25 and 26, then 27).
    /// </summary>
    private void RenderColumns(RenderTreeBuilder builder)
    {
        builder.OpenComponent<HxGridColumn<StatementAllView>>(16);
        builder.AddAttribute(17, "Id", "Id");
        builder.AddAttribute(18, "HeaderText", (string)Loc.Grid["Header_Note"]);
        builder.AddAttribute(19, "SortKeySelector", SortKeySelector("Id"));
        builder.AddAttribute(20, "SortString", "Id");
        // The Id and Date columns read the same flag with opposite signs, so exactly one of the
        // two is the default sort. With SortById false, Date sorts by default and the Id column's
        // visibility depends only on Settings.Grid.Id.
        builder.AddAttribute(21, "IsDefaultSortColumn", Settings.Grid.SortById);
        builder.AddAttribute(22, "Visible", Settings.Grid.Id);
        builder.AddAttribute(23, "ItemTemplate", GridItemTemplate(24, "Id"));
        builder.CloseComponent();
        builder.AddMarkupContent(27, "\n        ");

        builder.OpenComponent<HxGridColumn<StatementAllView>>(28);
        builder.AddAttribute(29, "Id", "Date");
        builder.AddAttribute(30, "HeaderText", (string)Loc.Grid["Header_Date"]);
        builder.AddAttribute(31, "SortKeySelector", SortKeySelector("Date"));
        builder.AddAttribute(32, "SortString", "Date");
        builder.AddAttribute(33, "IsDefaultSortColumn", !Settings.Grid.SortById);
        builder.AddAttribute(34, "ItemTemplate", GridItemTemplate(35, "Date"));
        builder.CloseComponent();
        builder.AddMarkupContent(38, "\n        ");

        builder.OpenComponent<HxGridColumn<StatementAllView>>(39);
        builder.AddAttribute(40, "Id", "Customer");
        builder.AddAttribute(41, "HeaderText", (string)Loc.Grid["Header_Customer"]);
        builder.AddAttribute(42, "SortKeySelector", SortKeySelector("Customer"));
        builder.AddAttribute(43, "SortString", "Customer");
        builder.AddAttribute(44, "ItemTemplate", GridItemTemplate(45, "Customer"));
        builder.CloseComponent();
        builder.AddMarkupContent(48, "\n        ");

        builder.OpenComponent<HxGridColumn<StatementAllView>>(49);
        builder.AddAttribute(50, "Id", "Concept");
        builder.AddAttribute(51, "HeaderText", (string)Loc.Grid["Header_Concepts"]);
        builder.AddAttribute(52, "SortKeySelector", SortKeySelector("Concept"));
        // The SortString here is "MeasureConcepts", while the sort selector and the cell template
        // both use the property name "Concept".
        builder.AddAttribute(53, "SortString", "MeasureConcepts");
        builder.AddAttribute(54, "ItemTemplate", GridItemTemplate(55, "Concept"));
        builder.CloseComponent();
        builder.AddMarkupContent(58, "\n        ");

        builder.OpenComponent<HxGridColumn<StatementAllView>>(59);
        builder.AddAttribute(60, "Id", "GlassFittingTotal");
        builder.AddAttribute(61, "HeaderText", (string)Loc.Grid["Header_GlassFittingPrice"]);
        builder.AddAttribute(62, "SortKeySelector", SortKeySelector("GlassFittingTotal"));
        builder.AddAttribute(63, "SortString", "GlassFittingTotal");
        builder.AddAttribute(64, "ItemTemplate", GridItemTemplate(65, "GlassFittingTotal"));
        builder.CloseComponent();
        builder.AddMarkupContent(68, "\n        ");

        // Specs has no SortKeySelector or SortString, so it is the only column here that cannot be
        // sorted.
        builder.OpenComponent<HxGridColumn<StatementAllView>>(69);
        builder.AddAttribute(70, "Id", "Specs");
        builder.AddAttribute(71, "HeaderText", (string)Loc.Grid["Header_Specifications"]);
        builder.AddAttribute(72, "ItemTemplate", GridItemTemplate(73, "Specs"));
        builder.CloseComponent();
        builder.AddMarkupContent(76, "\n        ");

        builder.OpenComponent<HxGridColumn<StatementAllView>>(77);
        builder.AddAttribute(78, "Id", "PriorityTotal");
        builder.AddAttribute(79, "HeaderText", (string)Loc.Grid["Header_Priority"]);
        builder.AddAttribute(80, "SortKeySelector", SortKeySelector("PriorityTotal"));
        builder.AddAttribute(81, "SortString", "PriorityTotal");
        builder.AddAttribute(82, "ItemTemplate", GridItemTemplate(83, "PriorityTotal"));
        builder.CloseComponent();
        builder.AddMarkupContent(86, "\n        ");

        builder.OpenComponent<HxGridColumn<StatementAllView>>(87);
        builder.AddAttribute(88, "Id", "FreightTotal");
        builder.AddAttribute(89, "HeaderText", (string)Loc.Grid["Header_Freight"]);
        builder.AddAttribute(90, "SortKeySelector", SortKeySelector("FreightTotal"));
        builder.AddAttribute(91, "SortString", "FreightTotal");
        builder.AddAttribute(92, "ItemTemplate", GridItemTemplate(93, "FreightTotal"));
        builder.CloseComponent();
        builder.AddMarkupContent(96, "\n        ");

        builder.OpenComponent<HxGridColumn<StatementAllView>>(97);
        builder.AddAttribute(98, "Id", "BranchOffice");
        builder.AddAttribute(99, "HeaderText", (string)Loc.Grid["Header_Branch"]);
        builder.AddAttribute(100, "SortKeySelector", SortKeySelector("BranchOffice"));
        builder.AddAttribute(101, "SortString", "BranchOffice");
        builder.AddAttribute(102, "ItemTemplate", GridItemTemplate(103, "BranchOffice"));
        builder.CloseComponent();
        builder.AddMarkupContent(106, "\n        ");

        builder.OpenComponent<HxGridColumn<StatementAllView>>(107);
        builder.AddAttribute(108, "Id", "Total");
        builder.AddAttribute(109, "HeaderText", (string)Loc.Grid["Header_Total"]);
        builder.AddAttribute(110, "SortKeySelector", SortKeySelector("Total"));
        builder.AddAttribute(111, "SortString", "Total");
        builder.AddAttribute(112, "ItemTemplate", GridItemTemplate(113, "Total"));
        builder.CloseComponent();
    }

    /// <summary>
    /// The form binds to ModelItem, and Save runs only through OnValidSubmit, so invalid input
    /// never reaches it. The ChildContent lambda ignores the EditContext it receives and returns
    /// the shared form-content fragment.
    /// </summary>
    private void RenderModalBody(RenderTreeBuilder builder)
    {
        builder.OpenComponent<EditForm>(136);
        builder.AddAttribute(137, "Model", ModelItem);
        builder.AddAttribute(138, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, async () => await Save()));
        builder.AddAttribute(139, "AdditionalAttributes", (IReadOnlyDictionary<string, object>)EditFormAttributes);
        builder.AddAttribute(140, "ChildContent", (RenderFragment<EditContext>)(context => RenderFormContent));
        builder.CloseComponent();
    }

    /// <summary>
    /// Lays out the edit form as a date row followed by one row holding five col-2 columns of price
    /// inputs, a col-2 laminate column, and three col-4 selects. Every input writes straight into
    /// ModelItem through its ValueChanged lambda.
    /// </summary>
    private void RenderFormContent(RenderTreeBuilder builder)
    {
        // This validator applies ModelItem's data-annotation rules. Without it, EditForm would
        // treat every submit as valid and always call Save.
        builder.OpenComponent<DataAnnotationsValidator>(141);
        builder.CloseComponent();
        builder.AddMarkupContent(142, "\n            ");

        builder.OpenElement(143, "div");
        builder.AddAttribute(144, "class", "row");
        builder.OpenElement(145, "div");
        builder.AddAttribute(146, "class", "col-6");
        builder.OpenComponent<HxInputDate<DateTime?>>(147);
        builder.AddAttribute(148, "Label", (string)Loc.Form["Label_Date"]);
        builder.AddAttribute(149, "ShowPredefinedDates", (bool?)false);
        builder.AddAttribute(150, "Value", ModelItem.Date);
        builder.AddAttribute(151, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => ModelItem.Date = value));
        // The expression names the field, so validation messages attach to this input instead of
        // to the form.
        builder.AddAttribute(152, "ValueExpression", (Expression<Func<DateTime?>>)(() => ModelItem.Date));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(153, "\n            ");

        // This row is closed only by the very last CloseElement of the method, so the price
        // columns and the three selects all sit inside it.
        builder.OpenElement(154, "div");
        builder.AddAttribute(155, "class", "row");

        builder.OpenElement(156, "div");
        builder.AddAttribute(157, "class", "col-2");
        // Each price input consumes six sequence numbers. Calls are spaced seven apart so the
        // markup between them gets the seventh number: 158 through 163 here, then 164 for markup
        // and 165 for the next input.
        AddPriceInput(builder, 158, (string)Loc.Grid["Header_SeamedEdge"], ModelItem.SeamedEdgePrice, value => ModelItem.SeamedEdgePrice = value, () => ModelItem.SeamedEdgePrice);
        builder.AddMarkupContent(164, "\n                    ");
        AddPriceInput(builder, 165, (string)Loc.Modal["Drilling_Title"], ModelItem.DrillingPrice, value => ModelItem.DrillingPrice = value, () => ModelItem.DrillingPrice);
        builder.AddMarkupContent(171, "\n                    ");
        AddPriceInput(builder, 172, (string)Loc.Grid["Header_Gas"], ModelItem.GasPrice, value => ModelItem.GasPrice = value, () => ModelItem.GasPrice);
        builder.CloseElement();
        builder.AddMarkupContent(178, "\n                ");

        builder.OpenElement(179, "div");
        builder.AddAttribute(180, "class", "col-2");
        AddPriceInput(builder, 181, (string)Loc.Grid["Header_FlatEdge"], ModelItem.FlatEdgePrice, value => ModelItem.FlatEdgePrice = value, () => ModelItem.FlatEdgePrice);
        builder.AddMarkupContent(187, "\n                    ");
        AddPriceInput(builder, 188, (string)Loc.Modal["Perforation_Title"], ModelItem.PerforationPrice, value => ModelItem.PerforationPrice = value, () => ModelItem.PerforationPrice);
        builder.AddMarkupContent(194, "\n                    ");
        AddPriceInput(builder, 195, (string)Loc.Modal["Separation_Title"], ModelItem.SeparationPrice, value => ModelItem.SeparationPrice = value, () => ModelItem.SeparationPrice);
        builder.CloseElement();
        builder.AddMarkupContent(201, "\n                ");

        builder.OpenElement(202, "div");
        builder.AddAttribute(203, "class", "col-2");
        AddPriceInput(builder, 204, (string)Loc.Grid["Header_BevelEdge"], ModelItem.BevelEdgePrice, value => ModelItem.BevelEdgePrice = value, () => ModelItem.BevelEdgePrice);
        builder.AddMarkupContent(210, "\n                    ");
        AddPriceInput(builder, 211, (string)Loc.Modal["Shape_Title"], ModelItem.ShapePrice, value => ModelItem.ShapePrice = value, () => ModelItem.ShapePrice);
        builder.AddMarkupContent(217, "\n                    ");
        AddPriceInput(builder, 218, (string)Loc.Grid["Header_Process"], ModelItem.ProcessedPrice, value => ModelItem.ProcessedPrice = value, () => ModelItem.ProcessedPrice);
        builder.CloseElement();
        builder.AddMarkupContent(224, "\n                ");

        builder.OpenElement(225, "div");
        builder.AddAttribute(226, "class", "col-2");
        AddPriceInput(builder, 227, (string)Loc.Grid["Header_FrostedGlass"], ModelItem.FrostedGlassPrice, value => ModelItem.FrostedGlassPrice = value, () => ModelItem.FrostedGlassPrice);
        builder.AddMarkupContent(233, "\n                    ");
        AddPriceInput(builder, 234, (string)Loc.Modal["Duovent_Title"], ModelItem.DuoventPrice, value => ModelItem.DuoventPrice = value, () => ModelItem.DuoventPrice);
        builder.CloseElement();
        builder.AddMarkupContent(240, "\n\n                ");

        builder.OpenElement(241, "div");
        builder.AddAttribute(242, "class", "col-2");
        AddPriceInput(builder, 243, (string)Loc.Grid["Header_Design"], ModelItem.DesignPrice, value => ModelItem.DesignPrice = value, () => ModelItem.DesignPrice);
        builder.AddMarkupContent(249, "\n\n                    ");
        AddPriceInput(builder, 250, (string)Loc.Modal["RoundedCorners_Title"], ModelItem.RoundedCornerPrice, value => ModelItem.RoundedCornerPrice = value, () => ModelItem.RoundedCornerPrice);
        builder.CloseElement();
        builder.AddMarkupContent(256, "\n                ");

        builder.OpenElement(257, "div");
        builder.AddAttribute(258, "class", "col-2");
        AddPriceInput(builder, 259, (string)Loc.Form["Label_LaminatedType"], ModelItem.LaminatePrice, value => ModelItem.LaminatePrice = value, () => ModelItem.LaminatePrice);
        builder.AddMarkupContent(265, "\n\n                    ");
        AddPriceInput(builder, 266, (string)Loc.Modal["Duovent_Title"], ModelItem.DuoventPrice, value => ModelItem.DuoventPrice = value, () => ModelItem.DuoventPrice);
        builder.CloseElement();
        builder.AddMarkupContent(272, "\n                ");

        builder.OpenElement(273, "div");
        builder.AddAttribute(274, "class", "col-4");
        builder.OpenComponent<HxSelect<int?, KeyValuePair<int, string>>>(275);
        builder.AddAttribute(276, "Label", (string)Loc.Form["Label_"]);
        // The options are key and text pairs built from the SaleConcept enum with localized text.
        // The integer key becomes the bound value.
        builder.AddAttribute(277, "Data", CoreExtensions.ToCollection<SaleConcept>(Loc));
        builder.AddAttribute(278, "TextSelector", (Func<KeyValuePair<int, string>, string>)(i => i.Value));
        builder.AddAttribute(279, "ValueSelector", (Func<KeyValuePair<int, string>, int?>)(i => i.Key));
        // The select is not nullable, so it offers no empty choice and the user must pick one of
        // the enum entries.
        builder.AddAttribute(280, "Nullable", (bool?)false);
        builder.AddAttribute(281, "Value", ModelItem.SaleConcept);
        builder.AddAttribute(282, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => ModelItem.SaleConcept = value));
        builder.AddAttribute(283, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.SaleConcept));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(284, "\n                ");

        builder.OpenElement(285, "div");
        builder.AddAttribute(286, "class", "col-4");
        builder.OpenComponent<HxSelect<int?, Employee>>(287);
        builder.AddAttribute(288, "Label", (string)Loc.Form["Label_Employee"]);
        // Employees and customers come from the shared ListService lists. These selects are
        // nullable, so the field can be left unset, and NullDataText is shown when the list is
        // empty.
        builder.AddAttribute(289, "Data", ListService.Employees);
        builder.AddAttribute(290, "TextSelector", (Func<Employee, string>)(i => i.Name));
        builder.AddAttribute(291, "ValueSelector", (Func<Employee, int?>)(i => i.Id));
        builder.AddAttribute(292, "Nullable", (bool?)true);
        builder.AddAttribute(293, "NullText", (string)Loc.Form["Select_NullItem"]);
        builder.AddAttribute(294, "NullDataText", (string)Loc.Form["Select_NullData"]);
        builder.AddAttribute(295, "Value", ModelItem.EmployeeId);
        builder.AddAttribute(296, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => ModelItem.EmployeeId = value));
        builder.AddAttribute(297, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.EmployeeId));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(298, "\n                ");

        builder.OpenElement(299, "div");
        builder.AddAttribute(300, "class", "col-4");
        builder.OpenComponent<HxSelect<int?, Customer>>(301);
        builder.AddAttribute(302, "Label", (string)Loc.Form["Label_Customer"]);
        builder.AddAttribute(303, "Data", ListService.Customers);
        builder.AddAttribute(304, "TextSelector", (Func<Customer, string>)(i => i.Name));
        builder.AddAttribute(305, "ValueSelector", (Func<Customer, int?>)(i => i.Id));
        builder.AddAttribute(306, "Nullable", (bool?)true);
        builder.AddAttribute(307, "NullText", (string)Loc.Form["Select_NullItem"]);
        builder.AddAttribute(308, "NullDataText", (string)Loc.Form["Select_NullData"]);
        builder.AddAttribute(309, "Value", ModelItem.CustomerId);
        builder.AddAttribute(310, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => ModelItem.CustomerId = value));
        builder.AddAttribute(311, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.CustomerId));
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// Emits a float input with a "$" prefix that uses sequence through sequence+5. The current
    /// value and the setter are passed separately from the expression. Value supplies what is
    /// displayed, setValue applies edits to ModelItem, and the expression tells validation which
    /// field the input belongs to.
    /// </summary>
    private void AddPriceInput(RenderTreeBuilder builder, int sequence, string label, float? value, Action<float?> setValue, Expression<Func<float?>> valueExpression)
    {
        builder.OpenComponent<HxInputNumber<float?>>(sequence);
        builder.AddAttribute(sequence + 1, "Label", label);
        builder.AddAttribute(sequence + 2, "InputGroupStartText", "$");
        builder.AddAttribute(sequence + 3, "Value", value);
        builder.AddAttribute(sequence + 4, "ValueChanged", EventCallback.Factory.Create<float?>(this, setValue));
        builder.AddAttribute(sequence + 5, "ValueExpression", valueExpression);
        builder.CloseComponent();
    }

    /// <summary>
    /// The property name and Loc are captured inside the expression tree, so the grid can sort by
    /// the text key without a typed lambda per column. The key for each row is whatever
    /// CoreExtensions.Selector returns for that row.
    /// </summary>
    private Expression<Func<StatementAllView, IComparable>> SortKeySelector(string property)
    {
        return i => CoreExtensions.Selector(i, property, Loc);
    }

    /// <summary>
    /// The method is static because the fragment needs only the row, the property name and the
    /// sequence. The returned template is called once per row, and each call emits one GridItem
    /// with the base sequence and the next two.
    /// </summary>
    private static RenderFragment<StatementAllView> GridItemTemplate(int sequence, string property)
    {
        return item => builder =>
        {
            builder.OpenComponent<GridItem<StatementAllView>>(sequence);
            builder.AddAttribute(sequence + 1, "Item", item);
            builder.AddAttribute(sequence + 2, "Property", property);
            builder.CloseComponent();
        };
    }
}
