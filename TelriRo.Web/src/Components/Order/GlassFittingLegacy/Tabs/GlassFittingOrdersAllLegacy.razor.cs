/*
 * Renders the all-orders tab for glass-fitting orders: a header with search, page-size, add and
 * print actions, a paged HxGrid of OrderGlassFittingView rows, an edit modal, a grid dialog and a
 * print dialog. The state and handlers it uses, such as Settings, ShouldCall, ItemsPerPage,
 * ViewItem, ModelItem and GridState, come from the GridComponent base; this class only wires them
 * into the render tree. Rows reach the grid through ViewDataProvider. A picked row goes through
 * SelectedDataItemChanged into ViewItem, which the grid dialog also receives. The modal edits
 * ModelItem and calls Save only after validation passes.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Havit.Blazor.Components.Web;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Support.Enums;
using CoreExtensions = TelriRo.Core.Support.Extensions.Extensions;
using GridLegacy = TelriRo.Web.Shared.GridTemplates;
using DialogsLegacy = TelriRo.Web.Shared.DialogTemplates;

namespace TelriRo.Web.Components.Order.GlassFittingLegacy.Tabs;

/// <summary>
/// The generic arguments tie the base to OrderGlassFittingView rows shown in the grid and a Note
/// model edited in the modal, which is why ModelItem exposes Note-style fields such as Customer and
/// GlassFittingAnnotation.
/// </summary>
public class GlassFittingOrdersAllLegacy : TelriRo.Web.Support.Components.Base.GridComponent<TelriRo.Core.Models.Views.OrderGlassFittingView, TelriRo.Core.Models.Note>
{
    /// <summary>
    /// Emits five sibling components in a fixed order: header, grid, modal, grid dialog, print
    /// dialog. Sequence numbers run upward through this method and the nested fragments without
    /// overlap (columns 18–115, empty template 116–120, modal body 127–210, footer 211–216). When
    /// editing, keep each number a unique literal so Blazor's diffing can match nodes across
    /// renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<GridLegacy.GridHeader>(0);
        builder.AddAttribute(1, "Settings", Settings);
        builder.AddAttribute(2, "ShouldCall", ShouldCall);
        // The search callback carries a pair of strings into OnQueryChanged; the first element of
        // Query is later handed to the empty-data template as the search text.
        builder.AddAttribute(3, "Query", EventCallback.Factory.Create<(string, string)>(this, new Func<(string, string), Task>(OnQueryChanged)));
        builder.AddAttribute(4, "ItemsPerPage", ItemsPerPage);
        // Page-size changes go back to the base through OnItemsPerPageChanged, and the same
        // ItemsPerPage value feeds the grid's PageSize, so header and grid stay in step after the
        // next render.
        builder.AddAttribute(5, "ItemsPerPageChanged", EventCallback.Factory.Create<int>(this, new Action<int>(OnItemsPerPageChanged)));
        // Add always opens the modal in ModalType.Add mode; editing an existing row goes through
        // the options column instead.
        builder.AddAttribute(6, "AddClicked", EventCallback.Factory.Create(this, async () => { await OpenModal(ModalType.Add); }));
        builder.AddAttribute(7, "PrintClicked", EventCallback.Factory.Create(this, async () => { await PrintPdf(); }));
        // Blazor assigns this reference only after the header instance exists, so GridHeader is
        // null until the first render has completed.
        builder.AddComponentReferenceCapture(8, value => GridHeader = (GridLegacy.GridHeader)value);
        builder.CloseComponent();
        builder.AddMarkupContent(9, "\n\n");

        builder.OpenComponent<HxGrid<OrderGlassFittingView>>(10);
        // HxGrid calls this provider whenever it needs rows, for example on first load, paging or
        // sorting, so row fetching lives entirely in ViewDataProvider.
        builder.AddAttribute(11, "DataProvider", new GridDataProviderDelegate<OrderGlassFittingView>(ViewDataProvider));
        // Two-way binding of the selected row: the grid reads ViewItem, and
        // SelectedDataItemChanged is the only route by which a click updates it.
        builder.AddAttribute(12, "SelectedDataItem", ViewItem);
        builder.AddAttribute(13, "SelectedDataItemChanged", EventCallback.Factory.Create<OrderGlassFittingView>(this, new Func<OrderGlassFittingView, Task>(SelectedDataItemChanged)));
        builder.AddAttribute(14, "PageSize", (int?)ItemsPerPage);
        // Grid user state such as the current page and sort is handed back through
        // OnGridStateChanged, so the base holds the copy the grid resumes from.
        builder.AddAttribute(15, "CurrentUserState", GridState);
        builder.AddAttribute(16, "CurrentUserStateChanged", EventCallback.Factory.Create<GridUserState>(this, new Action<GridUserState>(OnGridStateChanged)));
        builder.AddAttribute(17, "Columns", (RenderFragment)BuildColumns);
        // Shown only when the provider returns no rows; the current search text is passed so the
        // empty message can reflect the query.
        builder.AddAttribute(116, "EmptyDataTemplate", (RenderFragment)(emptyBuilder =>
        {
            emptyBuilder.OpenComponent<GridLegacy.GridEmpty>(117);
            emptyBuilder.AddAttribute(118, "Settings", Settings);
            emptyBuilder.AddAttribute(119, "SearchQuery", Query.Item1);
            emptyBuilder.CloseComponent();
        }));
        builder.AddComponentReferenceCapture(120, value => Grid = (HxGrid<OrderGlassFittingView>)value);
        builder.CloseComponent();
        builder.AddMarkupContent(121, "\n\n");

        builder.OpenComponent<HxModal>(122);
        // The title is recomputed on each render from the component settings and ModalType, so it
        // changes as soon as the base switches ModalType, for example between Add and an update.
        builder.AddAttribute(123, "Title", CoreExtensions.ModalTitle(Settings.Component, ModalType, Loc));
        builder.AddAttribute(124, "DialogCssClass", ModalCss);
        // The close button, the header, the footer and the options column all use the same
        // ShouldCall flag.
        builder.AddAttribute(125, "ShowCloseButton", (bool?)ShouldCall);
        builder.AddAttribute(126, "BodyTemplate", (RenderFragment)BuildModalBody);
        builder.AddAttribute(211, "FooterTemplate", (RenderFragment)(footerBuilder =>
        {
            footerBuilder.OpenComponent<TelriRo.Web.Shared.ModalTemplates.ModalFooter>(212);
            footerBuilder.AddAttribute(213, "Settings", Settings);
            footerBuilder.AddAttribute(214, "ShouldCall", ShouldCall);
            footerBuilder.AddAttribute(215, "HasHelp", true);
            footerBuilder.CloseComponent();
        }));
        builder.AddComponentReferenceCapture(216, value => Modal = (HxModal)value);
        builder.CloseComponent();
        builder.AddMarkupContent(217, "\n\n");

        // Receives the same ViewItem as the grid's selection, so it always works on the currently
        // selected row; GridDialogType picks its mode.
        builder.OpenComponent<DialogsLegacy.GridDialog<OrderGlassFittingView>>(218);
        builder.AddAttribute(219, "Item", ViewItem);
        builder.AddAttribute(220, "Type", GridDialogType);
        builder.AddAttribute(221, "Settings", Settings);
        builder.AddComponentReferenceCapture(222, value => GridDialog = (DialogsLegacy.GridDialog<OrderGlassFittingView>)value);
        builder.CloseComponent();
        builder.AddMarkupContent(223, "\n\n");

        // Has no parameters; the base can only drive it through the captured PrintDialog
        // reference.
        builder.OpenComponent<DialogsLegacy.PrintDialog>(224);
        builder.AddComponentReferenceCapture(225, value => PrintDialog = (DialogsLegacy.PrintDialog)value);
        builder.CloseComponent();
    }

    /// <summary>
    /// Each data column uses one name string for its Id, SortString, Selector argument and GridItem
    /// Property; renaming a column means changing all four together. SortString is what the grid
    /// passes in its sort request to the data provider, while SortKeySelector is the expression
    /// form of the same key.
    /// </summary>
    private void BuildColumns(RenderTreeBuilder builder)
    {
        builder.OpenComponent<HxGridColumn<OrderGlassFittingView>>(18);
        builder.AddAttribute(19, "Id", "Id");
        builder.AddAttribute(20, "HeaderText", (string)Loc.Grid["Header_Id"]);
        builder.AddAttribute(21, "SortString", "Id");
        // The sort key comes from CoreExtensions.Selector with the localizer, the same call the
        // Book and DeliveryStatus cells use for their displayed text.
        builder.AddAttribute(22, "SortKeySelector", (Expression<Func<OrderGlassFittingView, IComparable>>)(i => CoreExtensions.Selector(i, "Id", Loc)));
        // Exactly one of Id and NoteNumber is the default sort column: with SortById true the grid
        // starts sorted by Id, with it false by NoteNumber.
        builder.AddAttribute(23, "IsDefaultSortColumn", Settings.Grid.SortById);
        // Only the Id, Status and Options columns have a Visible switch in Settings.Grid; every
        // other column is always shown.
        builder.AddAttribute(24, "Visible", Settings.Grid.Id);
        builder.AddAttribute(25, "ItemTemplate", (RenderFragment<OrderGlassFittingView>)(i => itemBuilder =>
        {
            itemBuilder.OpenComponent<GridLegacy.GridItem<OrderGlassFittingView>>(26);
            itemBuilder.AddAttribute(27, "Item", i);
            itemBuilder.AddAttribute(28, "Property", "Id");
            itemBuilder.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(29, "\n        ");

        builder.OpenComponent<HxGridColumn<OrderGlassFittingView>>(30);
        builder.AddAttribute(31, "Id", "NoteNumber");
        builder.AddAttribute(32, "HeaderText", (string)Loc.Grid["Header_NoteNumber"]);
        builder.AddAttribute(33, "SortString", "NoteNumber");
        builder.AddAttribute(34, "SortKeySelector", (Expression<Func<OrderGlassFittingView, IComparable>>)(i => CoreExtensions.Selector(i, "NoteNumber", Loc)));
        // The negation of the flag used on the Id column, which keeps the two default-sort
        // settings mutually exclusive.
        builder.AddAttribute(35, "IsDefaultSortColumn", !Settings.Grid.SortById);
        builder.AddAttribute(36, "ItemTemplate", (RenderFragment<OrderGlassFittingView>)(i => itemBuilder =>
        {
            itemBuilder.OpenComponent<GridLegacy.GridItem<OrderGlassFittingView>>(37);
            itemBuilder.AddAttribute(38, "Item", i);
            itemBuilder.AddAttribute(39, "Property", "NoteNumber");
            itemBuilder.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(40, "\n        ");

        builder.OpenComponent<HxGridColumn<OrderGlassFittingView>>(41);
        builder.AddAttribute(42, "Id", "Date");
        builder.AddAttribute(43, "HeaderText", (string)Loc.Grid["Header_Date"]);
        builder.AddAttribute(44, "SortString", "Date");
        builder.AddAttribute(45, "SortKeySelector", (Expression<Func<OrderGlassFittingView, IComparable>>)(i => CoreExtensions.Selector(i, "Date", Loc)));
        builder.AddAttribute(46, "ItemTemplate", (RenderFragment<OrderGlassFittingView>)(i => itemBuilder =>
        {
            itemBuilder.OpenComponent<GridLegacy.GridItem<OrderGlassFittingView>>(47);
            itemBuilder.AddAttribute(48, "Item", i);
            itemBuilder.AddAttribute(49, "Property", "Date");
            itemBuilder.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(50, "\n        ");

        builder.OpenComponent<HxGridColumn<OrderGlassFittingView>>(51);
        builder.AddAttribute(52, "Id", "Customer");
        builder.AddAttribute(53, "HeaderText", (string)Loc.Grid["Header_Customer"]);
        builder.AddAttribute(54, "SortString", "Customer");
        builder.AddAttribute(55, "SortKeySelector", (Expression<Func<OrderGlassFittingView, IComparable>>)(i => CoreExtensions.Selector(i, "Customer", Loc)));
        builder.AddAttribute(56, "ItemTemplate", (RenderFragment<OrderGlassFittingView>)(i => itemBuilder =>
        {
            itemBuilder.OpenComponent<GridLegacy.GridItem<OrderGlassFittingView>>(57);
            itemBuilder.AddAttribute(58, "Item", i);
            itemBuilder.AddAttribute(59, "Property", "Customer");
            itemBuilder.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(60, "\n        ");

        builder.OpenComponent<HxGridColumn<OrderGlassFittingView>>(61);
        builder.AddAttribute(62, "Id", "DeliveryType");
        builder.AddAttribute(63, "HeaderText", (string)Loc.Grid["Header_DeliveryType"]);
        builder.AddAttribute(64, "SortKeySelector", (Expression<Func<OrderGlassFittingView, IComparable>>)(i => CoreExtensions.Selector(i, "DeliveryType", Loc)));
        builder.AddAttribute(65, "SortString", "DeliveryType");
        builder.AddAttribute(66, "ItemTemplate", (RenderFragment<OrderGlassFittingView>)(i => itemBuilder =>
        {
            itemBuilder.OpenComponent<GridLegacy.GridItem<OrderGlassFittingView>>(67);
            itemBuilder.AddAttribute(68, "Item", i);
            itemBuilder.AddAttribute(69, "Property", "DeliveryType");
            itemBuilder.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(70, "\n        ");

        builder.OpenComponent<HxGridColumn<OrderGlassFittingView>>(71);
        builder.AddAttribute(72, "Id", "Book");
        builder.AddAttribute(73, "HeaderText", (string)Loc.Grid["Header_Book"]);
        builder.AddAttribute(74, "SortKeySelector", (Expression<Func<OrderGlassFittingView, IComparable>>)(i => CoreExtensions.Selector(i, "Book", Loc)));
        builder.AddAttribute(75, "SortString", "Book");
        // Unlike the plain columns, this cell renders its own markup so it can add colour and an
        // icon instead of delegating to GridItem.
        builder.AddAttribute(76, "ItemTemplate", (RenderFragment<OrderGlassFittingView>)(context => itemBuilder =>
        {
            itemBuilder.OpenElement(77, "div");
            // Book is stored as an int and converted to the Book enum; only Book.Booked rows are
            // green and get a check icon, every other value including a failed conversion is shown
            // grey.
            itemBuilder.AddAttribute(78, "class", "d-flex " + (CoreExtensions.To<Book>(context.Book) == Book.Booked ? "text-success" : "text-secondary"));
            // The displayed text comes from the same Selector call as this column's sort key, so
            // the sort order follows the shown value.
            itemBuilder.AddContent(79, CoreExtensions.Selector(context, "Book", Loc));
            // The conversion is repeated here rather than stored, so the class choice and the icon
            // are made from the same test on context.Book.
            if (CoreExtensions.To<Book>(context.Book) == Book.Booked)
            {
                itemBuilder.OpenComponent<HxIcon>(80);
                itemBuilder.AddAttribute(81, "Icon", BootstrapIcon.Check);
                itemBuilder.AddAttribute(82, "CssClass", "ms-1");
                itemBuilder.CloseComponent();
            }
            itemBuilder.CloseElement();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(83, "\n        ");

        builder.OpenComponent<HxGridColumn<OrderGlassFittingView>>(84);
        builder.AddAttribute(85, "Id", "DeliveryStatus");
        builder.AddAttribute(86, "HeaderText", (string)Loc.Grid["Header_DeliveryStatus"]);
        builder.AddAttribute(87, "SortKeySelector", (Expression<Func<OrderGlassFittingView, IComparable>>)(i => CoreExtensions.Selector(i, "DeliveryStatus", Loc)));
        builder.AddAttribute(88, "SortString", "DeliveryStatus");
        builder.AddAttribute(89, "ItemTemplate", (RenderFragment<OrderGlassFittingView>)(context => itemBuilder =>
        {
            itemBuilder.OpenElement(90, "div");
            // Same pattern as the Book column: only GlassFittingDeliveryStatus.Delivered is green,
            // and anything else, including a value that does not convert, falls to grey.
            itemBuilder.AddAttribute(91, "class", "d-flex " + (CoreExtensions.To<GlassFittingDeliveryStatus>(context.DeliveryStatus) == GlassFittingDeliveryStatus.Delivered ? "text-success" : "text-secondary"));
            itemBuilder.AddContent(92, CoreExtensions.Selector(context, "DeliveryStatus", Loc));
            // Delivered rows get the check-all icon, which sets them apart from the single check
            // used for booked rows.
            if (CoreExtensions.To<GlassFittingDeliveryStatus>(context.DeliveryStatus) == GlassFittingDeliveryStatus.Delivered)
            {
                itemBuilder.OpenComponent<HxIcon>(93);
                itemBuilder.AddAttribute(94, "Icon", BootstrapIcon.CheckAll);
                itemBuilder.AddAttribute(95, "CssClass", "ms-1");
                itemBuilder.CloseComponent();
            }
            itemBuilder.CloseElement();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(96, "\n        ");

        builder.OpenComponent<HxGridColumn<OrderGlassFittingView>>(97);
        builder.AddAttribute(98, "Id", "IsActive");
        builder.AddAttribute(99, "HeaderText", (string)Loc.Grid["Header_Status"]);
        builder.AddAttribute(100, "SortString", "IsActive");
        // Sorts on the raw bool rather than through Selector; bool is IComparable, so ascending
        // order puts inactive (false) rows before active ones.
        builder.AddAttribute(101, "SortKeySelector", (Expression<Func<OrderGlassFittingView, IComparable>>)(i => i.IsActive));
        builder.AddAttribute(102, "Visible", Settings.Grid.Status);
        builder.AddAttribute(103, "ItemTemplate", (RenderFragment<OrderGlassFittingView>)(context => itemBuilder =>
        {
            itemBuilder.OpenComponent<GridLegacy.GridStatus>(104);
            itemBuilder.AddAttribute(105, "IsActive", context.IsActive);
            itemBuilder.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(106, "\n        ");

        // Has no Id, SortString or SortKeySelector, so this column cannot be sorted.
        builder.OpenComponent<HxGridColumn<OrderGlassFittingView>>(107);
        builder.AddAttribute(108, "HeaderText", (string)Loc.Grid["Header_Options"]);
        builder.AddAttribute(109, "Visible", Settings.Grid.Options.Visible);
        builder.AddAttribute(110, "ItemTemplate", (RenderFragment<OrderGlassFittingView>)(context => itemBuilder =>
        {
            itemBuilder.OpenComponent<GridLegacy.GridOptions<OrderGlassFittingView>>(111);
            itemBuilder.AddAttribute(112, "Item", context);
            itemBuilder.AddAttribute(113, "Settings", Settings);
            itemBuilder.AddAttribute(114, "ShouldCall", ShouldCall);
            // The lambda captures this row's context, so each row's update button hands its own
            // item to UpdateItem.
            itemBuilder.AddAttribute(115, "UpdateButtonClicked", EventCallback.Factory.Create(this, async () => { await UpdateItem(context); }));
            itemBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// The form binds directly to ModelItem and dereferences it without a null check (for example
    /// ModelItem.Id), so ModelItem must be non-null whenever this fragment renders. Only Book,
    /// DeliveryStatus and GlassFittingAnnotation are editable; the other inputs are disabled and
    /// show values only.
    /// </summary>
    private void BuildModalBody(RenderTreeBuilder builder)
    {
        builder.OpenComponent<EditForm>(127);
        builder.AddAttribute(128, "Model", ModelItem);
        // EditForm raises OnValidSubmit only after the DataAnnotationsValidator below finds no
        // errors, so Save never runs on a model that fails its annotations.
        builder.AddAttribute(129, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, async () => { await Save(); }));
        builder.AddAttribute(130, "AdditionalAttributes", EditFormAttributes);
        builder.AddAttribute(131, "ChildContent", (RenderFragment<EditContext>)(context => formBuilder =>
        {
            formBuilder.OpenComponent<DataAnnotationsValidator>(132);
            formBuilder.CloseComponent();
            formBuilder.AddMarkupContent(133, "\n            ");
            formBuilder.OpenElement(134, "div");
            formBuilder.AddAttribute(135, "class", "row");

            formBuilder.OpenElement(136, "div");
            formBuilder.AddAttribute(137, "class", "col-6 col-sm-6 mb-3");
            formBuilder.OpenComponent<HxInputNumber<int>>(138);
            formBuilder.AddAttribute(139, "Label", (string)Loc.Form["Label_Note"]);
            formBuilder.AddAttribute(140, "Enabled", (bool?)false);
            // Shows the item's Id under the note label; because the input is disabled,
            // ValueChanged is present only to satisfy the two-way binding.
            formBuilder.AddAttribute(141, "Value", ModelItem.Id);
            formBuilder.AddAttribute(142, "ValueChanged", EventCallback.Factory.Create<int>(this, value => ModelItem.Id = value));
            formBuilder.AddAttribute(143, "ValueExpression", (Expression<Func<int>>)(() => ModelItem.Id));
            formBuilder.CloseComponent();
            formBuilder.CloseElement();
            formBuilder.AddMarkupContent(144, "\n                ");

            formBuilder.OpenElement(145, "div");
            formBuilder.AddAttribute(146, "class", "col-6 col-sm-6 mb-3");
            formBuilder.OpenComponent<HxInputDate<DateTime?>>(147);
            formBuilder.AddAttribute(148, "Label", (string)Loc.Form["Label_Date"]);
            formBuilder.AddAttribute(149, "Enabled", (bool?)false);
            formBuilder.AddAttribute(150, "Value", ModelItem.Date);
            formBuilder.AddAttribute(151, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => ModelItem.Date = value));
            formBuilder.AddAttribute(152, "ValueExpression", (Expression<Func<DateTime?>>)(() => ModelItem.Date));
            formBuilder.CloseComponent();
            formBuilder.CloseElement();
            formBuilder.AddMarkupContent(153, "\n                ");

            formBuilder.OpenElement(154, "div");
            formBuilder.AddAttribute(155, "class", "col-12 col-sm-12 mb-3");
            // The customer input is rendered only when a customer name exists, but its wrapping
            // div is still emitted so the row layout keeps its slot even when the field is absent.
            if (ModelItem?.Customer?.Name != null)
            {
                formBuilder.OpenComponent<HxInputText>(156);
                formBuilder.AddAttribute(157, "Label", (string)Loc.Form["Label_Customer"]);
                formBuilder.AddAttribute(158, "Enabled", (bool?)false);
                formBuilder.AddAttribute(159, "Value", ModelItem.Customer.Name);
                formBuilder.AddAttribute(160, "ValueChanged", EventCallback.Factory.Create<string>(this, value => ModelItem.Customer.Name = value));
                formBuilder.AddAttribute(161, "ValueExpression", (Expression<Func<string>>)(() => ModelItem.Customer.Name));
                formBuilder.CloseComponent();
            }
            formBuilder.CloseElement();
            formBuilder.AddMarkupContent(162, "\n                ");

            formBuilder.OpenElement(163, "div");
            formBuilder.AddAttribute(164, "class", "col-12 col-sm-6 mb-3");
            formBuilder.OpenComponent<HxSelect<int?, KeyValuePair<int, string>>>(165);
            formBuilder.AddAttribute(166, "Label", (string)Loc.Form["Label_DeliveryType"]);
            // The options come from ToCollection for the enum, as pairs of int key and localized
            // text; the key is what gets stored in the int? model property and the text is what
            // the user sees.
            formBuilder.AddAttribute(167, "Data", CoreExtensions.ToCollection<GlassFittingDeliveryType>(Loc));
            formBuilder.AddAttribute(168, "TextSelector", (Func<KeyValuePair<int, string>, string>)(i => i.Value));
            formBuilder.AddAttribute(169, "Enabled", (bool?)false);
            formBuilder.AddAttribute(170, "ValueSelector", (Func<KeyValuePair<int, string>, int?>)(i => i.Key));
            // Nullable false gives no empty choice, and AutoSort false keeps the order returned by
            // ToCollection instead of sorting options by text.
            formBuilder.AddAttribute(171, "Nullable", (bool?)false);
            formBuilder.AddAttribute(172, "AutoSort", false);
            formBuilder.AddAttribute(173, "Value", ModelItem.DeliveryType);
            formBuilder.AddAttribute(174, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => ModelItem.DeliveryType = value));
            formBuilder.AddAttribute(175, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.DeliveryType));
            formBuilder.CloseComponent();
            formBuilder.CloseElement();
            formBuilder.AddMarkupContent(176, "\n                ");

            formBuilder.OpenElement(177, "div");
            formBuilder.AddAttribute(178, "class", "col-12 col-sm-6");
            // Unlike the delivery-type select, this one has no Enabled flag set, so the user can
            // change Book and it is written back through ValueChanged.
            formBuilder.OpenComponent<HxSelect<int?, KeyValuePair<int, string>>>(179);
            formBuilder.AddAttribute(180, "Label", (string)Loc.Form["Label_Book"]);
            formBuilder.AddAttribute(181, "Data", CoreExtensions.ToCollection<Book>(Loc));
            formBuilder.AddAttribute(182, "TextSelector", (Func<KeyValuePair<int, string>, string>)(i => i.Value));
            formBuilder.AddAttribute(183, "ValueSelector", (Func<KeyValuePair<int, string>, int?>)(i => i.Key));
            formBuilder.AddAttribute(184, "Nullable", (bool?)false);
            formBuilder.AddAttribute(185, "AutoSort", false);
            formBuilder.AddAttribute(186, "Value", ModelItem.Book);
            formBuilder.AddAttribute(187, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => ModelItem.Book = value));
            formBuilder.AddAttribute(188, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.Book));
            formBuilder.CloseComponent();
            formBuilder.CloseElement();
            formBuilder.AddMarkupContent(189, "\n                ");

            formBuilder.OpenElement(190, "div");
            formBuilder.AddAttribute(191, "class", "col-12 col-sm-6");
            formBuilder.OpenComponent<HxSelect<int?, KeyValuePair<int, string>>>(192);
            formBuilder.AddAttribute(193, "Label", (string)Loc.Form["Label_DeliveryStatus"]);
            // Editable like Book; the value written here is the same int the grid later converts
            // to GlassFittingDeliveryStatus to decide the row's colour and icon.
            formBuilder.AddAttribute(194, "Data", CoreExtensions.ToCollection<GlassFittingDeliveryStatus>(Loc));
            formBuilder.AddAttribute(195, "TextSelector", (Func<KeyValuePair<int, string>, string>)(i => i.Value));
            formBuilder.AddAttribute(196, "ValueSelector", (Func<KeyValuePair<int, string>, int?>)(i => i.Key));
            formBuilder.AddAttribute(197, "Nullable", (bool?)false);
            formBuilder.AddAttribute(198, "AutoSort", false);
            formBuilder.AddAttribute(199, "Value", ModelItem.DeliveryStatus);
            formBuilder.AddAttribute(200, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => ModelItem.DeliveryStatus = value));
            formBuilder.AddAttribute(201, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.DeliveryStatus));
            formBuilder.CloseComponent();
            formBuilder.CloseElement();
            formBuilder.AddMarkupContent(202, "\n                ");

            formBuilder.OpenElement(203, "div");
            formBuilder.AddAttribute(204, "class", "col-12 col-sm-12 mb-3");
            formBuilder.OpenComponent<HxInputTextArea>(205);
            formBuilder.AddAttribute(206, "Label", (string)Loc.Form["Label_GlassFittingAnnotation"]);
            // The only free-text field the user can edit; its value goes back into
            // ModelItem.GlassFittingAnnotation on change and is saved with the rest on valid
            // submit.
            formBuilder.AddAttribute(207, "Enabled", (bool?)true);
            formBuilder.AddAttribute(208, "Value", ModelItem.GlassFittingAnnotation);
            formBuilder.AddAttribute(209, "ValueChanged", EventCallback.Factory.Create<string>(this, value => ModelItem.GlassFittingAnnotation = value));
            formBuilder.AddAttribute(210, "ValueExpression", (Expression<Func<string>>)(() => ModelItem.GlassFittingAnnotation));
            formBuilder.CloseComponent();
            formBuilder.CloseElement();

            formBuilder.CloseElement();
        }));
        builder.CloseComponent();
    }
}
