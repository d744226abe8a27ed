/*
 * Renders a statement list as four parts: a header with search, page-size, add and print controls;
 * an HxGrid of StatementView rows; a large modal with an edit form for one record; and a print
 * dialog. The header and the grid share ItemsPerPage, and the header's callbacks call inherited
 * members such as OnQueryChanged, OpenModal and PrintPdf. Rows reach the grid only through
 * ViewDataProvider, and picking a row goes to SelectedDataItemChanged. The form edits ModelItem in
 * place and calls Save only after validation passes. References to the header, grid, modal and
 * print dialog are captured into inherited fields so other members can drive them after rendering.
 */
using Havit.Blazor.Components.Web.Bootstrap;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Support.Enums;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Shared.DialogTemplates;
using TelriRo.Web.Shared.GridTemplates;
using TelriRo.Web.Shared.ModalTemplates;
using TelriRo.Web.Support.Components.Base;

namespace TelriRo.Web.Components.Statement.Tabs;

/// <summary>
/// Grid rows are typed as StatementView, while the modal form binds to the inherited ModelItem; the
/// data, state and handlers used below all come from GridComponent.
/// </summary>
public class IncomeStatementGeneral : GridComponent<StatementView, Core.Models.Statement>
{
    /// <summary>
    /// Blazor's diff matches frames by these literal sequence numbers, which run from 0 to 151 in
    /// source order. A new frame needs its own hard-coded number that keeps that order; a computed
    /// number would stop frames from matching between renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<GridHeader>(0);
        __builder.AddAttribute(1, "Settings", Settings);
        // The query arrives as a pair of strings. Its Item1 is the search text that the empty-data
        // template shows later.
        __builder.AddAttribute(2, "Query", EventCallback.Factory.Create<System.ValueTuple<string, string>>(this, async query => await OnQueryChanged(query)));
        __builder.AddAttribute(3, "ItemsPerPage", ItemsPerPage);
        __builder.AddAttribute(4, "ItemsPerPageChanged", EventCallback.Factory.Create<int>(this, perPage => OnItemsPerPageChanged(perPage)));
        // The same ShouldCall flag also goes to the modal's close button and to its footer, so one
        // value controls all three.
        __builder.AddAttribute(5, "ShouldCall", ShouldCall);
        __builder.AddAttribute(6, "AddClicked", EventCallback.Factory.Create(this, async () => await OpenModal(ModalType.Add)));
        __builder.AddAttribute(7, "PrintClicked", EventCallback.Factory.Create(this, async () => await PrintPdf()));
        // The capture runs on each render, so GridHeader stays null until the first render has
        // finished.
        __builder.AddComponentReferenceCapture(8, (__value) => GridHeader = (GridHeader) __value);
        __builder.CloseComponent();
        __builder.AddMarkupContent(9, "\n\n");
        
        __builder.OpenComponent<HxGrid<StatementView>>(10);
        // The grid calls this delegate whenever it needs rows, for example on paging, on sorting
        // or after a refresh, and passes the request on to ViewDataProvider.
        __builder.AddAttribute(11, "DataProvider", (GridDataProviderDelegate<StatementView>) (async request => await ViewDataProvider(request)));
        __builder.AddAttribute(12, "SelectedDataItem", ViewItem);
        __builder.AddAttribute(13, "SelectedDataItemChanged", EventCallback.Factory.Create<StatementView>(this, async v => await SelectedDataItemChanged(v)));
        // The grid uses the same ItemsPerPage as the header, so changing the page size in the
        // header resizes the grid pages on the next render.
        __builder.AddAttribute(14, "PageSize", (int?) ItemsPerPage);
        __builder.AddAttribute(15, "CurrentUserState", GridState);
        // Two-way binding of the grid's user state (page and sort) through OnGridStateChanged
        // keeps that state in GridState between renders.
        __builder.AddAttribute(16, "CurrentUserStateChanged", EventCallback.Factory.Create<Havit.Blazor.Components.Web.Bootstrap.GridUserState>(this, (v) => OnGridStateChanged(v)));
        __builder.AddAttribute(17, "Columns", (RenderFragment) (__builder2 =>
        {
            __builder2.OpenComponent<HxGridColumn<StatementView>>(18);
            __builder2.AddAttribute(19, "Id", "Id");
            __builder2.AddAttribute(20, "HeaderText", Loc.Form["Label_Id"].Value);
            __builder2.AddAttribute(21, "SortString", "Id");
            // Sorting is done by i.Selector with the column name and Loc. Within each column the
            // Id, SortString, selector name and GridItem Property use the same string, and
            // changing one of them without the others breaks sorting or display for that column.
            __builder2.AddAttribute(22, "SortKeySelector", (System.Linq.Expressions.Expression<System.Func<StatementView, IComparable>>) ((i) => i.Selector("Id", Loc)));
            // SortById decides the default sort. The Date column gets the negation, so only one of
            // Id or Date is the default sort column: Id when true, Date when false.
            __builder2.AddAttribute(23, "IsDefaultSortColumn", Settings.Grid.SortById);
            __builder2.AddAttribute(24, "ItemTemplate", (RenderFragment<StatementView>) ((i) => (__builder3) =>
            {
                // GridItem shows the row property named by the Property string, not a typed
                // accessor, so a spelling mistake fails only at runtime.
                __builder3.OpenComponent<GridItem<StatementView>>(25);
                __builder3.AddAttribute(26, "Item", i);
                __builder3.AddAttribute(27, "Property", "Id");
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(28, "\n        ");
            
            __builder2.OpenComponent<HxGridColumn<StatementView>>(29);
            __builder2.AddAttribute(30, "Id", "Date");
            __builder2.AddAttribute(31, "HeaderText", Loc.Form["Label_Date"].Value);
            __builder2.AddAttribute(32, "SortString", "Date");
            __builder2.AddAttribute(33, "SortKeySelector", (System.Linq.Expressions.Expression<System.Func<StatementView, IComparable>>) ((i) => i.Selector("Date", Loc)));
            __builder2.AddAttribute(34, "IsDefaultSortColumn", !Settings.Grid.SortById);
            __builder2.AddAttribute(35, "ItemTemplate", (RenderFragment<StatementView>) ((i) => (__builder3) =>
            {
                __builder3.OpenComponent<GridItem<StatementView>>(36);
                __builder3.AddAttribute(37, "Item", i);
                __builder3.AddAttribute(38, "Property", "Date");
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(39, "\n        ");
            
            __builder2.OpenComponent<HxGridColumn<StatementView>>(40);
            __builder2.AddAttribute(41, "Id", "Concept");
            __builder2.AddAttribute(42, "HeaderText", Loc.Form["Label_Concept"].Value);
            __builder2.AddAttribute(43, "SortString", "Concept");
            __builder2.AddAttribute(44, "SortKeySelector", (System.Linq.Expressions.Expression<System.Func<StatementView, IComparable>>) ((i) => i.Selector("Concept", Loc)));
            // Concept, Total and Annotations set no IsDefaultSortColumn, so none of them is sorted
            // on first load.
            __builder2.AddAttribute(45, "ItemTemplate", (RenderFragment<StatementView>) ((i) => (__builder3) =>
            {
                __builder3.OpenComponent<GridItem<StatementView>>(46);
                __builder3.AddAttribute(47, "Item", i);
                __builder3.AddAttribute(48, "Property", "Concept");
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(49, "\n        ");
            
            __builder2.OpenComponent<HxGridColumn<StatementView>>(50);
            __builder2.AddAttribute(51, "Id", "Total");
            __builder2.AddAttribute(52, "HeaderText", Loc.Form["Label_Total"].Value);
            __builder2.AddAttribute(53, "SortString", "Total");
            __builder2.AddAttribute(54, "SortKeySelector", (System.Linq.Expressions.Expression<System.Func<StatementView, IComparable>>) ((i) => i.Selector("Total", Loc)));
            __builder2.AddAttribute(55, "ItemTemplate", (RenderFragment<StatementView>) ((i) => (__builder3) =>
            {
                __builder3.OpenComponent<GridItem<StatementView>>(56);
                __builder3.AddAttribute(57, "Item", i);
                __builder3.AddAttribute(58, "Property", "Total");
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(59, "\n        ");

            __builder2.OpenComponent<HxGridColumn<StatementView>>(60);
            __builder2.AddAttribute(61, "Id", "Annotations");
            __builder2.AddAttribute(62, "HeaderText", Loc.Form["Label_Annotations"].Value);
            __builder2.AddAttribute(63, "SortString", "Annotations");
            __builder2.AddAttribute(64, "SortKeySelector", (System.Linq.Expressions.Expression<System.Func<StatementView, IComparable>>) ((i) => i.Selector("Annotations", Loc)));
            __builder2.AddAttribute(65, "ItemTemplate", (RenderFragment<StatementView>) ((i) => (__builder3) =>
            {
                __builder3.OpenComponent<GridItem<StatementView>>(66);
                __builder3.AddAttribute(67, "Item", i);
                __builder3.AddAttribute(68, "Property", "Annotations");
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.AddAttribute(69, "EmptyDataTemplate", (RenderFragment) (__builder2 =>
        {
            __builder2.OpenComponent<GridEmpty>(70);
            __builder2.AddAttribute(71, "Settings", Settings);
            // The empty-data view gets the current search text, so the "no results" message can
            // show what was searched for.
            __builder2.AddAttribute(72, "SearchQuery", Query.Item1);
            __builder2.CloseComponent();
        }));
        __builder.AddComponentReferenceCapture(73, (__value) => Grid = (HxGrid<StatementView>) __value);
        __builder.CloseComponent();
        __builder.AddMarkupContent(74, "\n\n\n");


        __builder.OpenComponent<HxModal>(75);
        // The title depends on ModalType, so the same modal shows a different heading for each
        // modal type.
        __builder.AddAttribute(76, "Title", Settings.Component.ModalTitle(ModalType, Loc));
        __builder.AddAttribute(77, "DialogCssClass", ModalCss);
        // The close button appears only when ShouldCall is true.
        __builder.AddAttribute(78, "ShowCloseButton", (bool?) ShouldCall);
        __builder.AddAttribute(79, "Size", (ModalSize?) ModalSize.Large);
        __builder.AddAttribute(80, "BodyTemplate", (RenderFragment) (__builder2 =>
        {
            __builder2.OpenComponent<EditForm>(81);
            // EditForm builds its EditContext from ModelItem. If ModelItem is replaced with a new
            // instance, EditForm creates a new context and earlier validation state is dropped.
            __builder2.AddAttribute(82, "Model", (object) ModelItem);
            // Save runs only when every validator accepts the model. The EditContext argument is
            // ignored because Save reads ModelItem directly.
            __builder2.AddAttribute(83, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, async () => await Save()));
            // EditFormAttributes are passed to the form element as extra HTML attributes.
            __builder2.AddAttribute(84, "AdditionalAttributes", (IReadOnlyDictionary<string, object>) EditFormAttributes);
            __builder2.AddAttribute(85, "ChildContent", ((RenderFragment<EditContext>) (context => (__builder3) =>
            {
                // Checks the data-annotation attributes on ModelItem's properties. Without it,
                // OnValidSubmit would fire with no attribute checks.
                __builder3.OpenComponent<DataAnnotationsValidator>(86);
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(87, "\n            ");
                __builder3.OpenElement(88, "div");
                __builder3.AddAttribute(89, "class", "row");
                __builder3.OpenElement(90, "div");
                __builder3.AddAttribute(91, "class", "col-3");

                __builder3.OpenComponent<HxInputNumber<int>>(92);
                __builder3.AddAttribute(93, "Label", Loc.Form["Label_Id"].Value);
                // The Id field is read-only, but it keeps the full Value, ValueChanged and
                // ValueExpression binding so validation messages for ModelItem.Id can still
                // appear.
                __builder3.AddAttribute(94, "ReadOnly", (bool?) true);
                __builder3.AddAttribute(95, "Value", ModelItem.Id);
                __builder3.AddAttribute(96, "ValueChanged", EventCallback.Factory.Create<int>(this, __value => ModelItem.Id = __value));
                __builder3.AddAttribute(97, "ValueExpression", ((System.Linq.Expressions.Expression<System.Func<int>>) (() => ModelItem.Id)));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(98, "\n                ");
                
                __builder3.OpenElement(99, "div");
                __builder3.AddAttribute(100, "class", "col-9");
                __builder3.OpenComponent<HxSelect<int?, System.Collections.Generic.KeyValuePair<int, string>>>(101);
                __builder3.AddAttribute(102, "Label", Loc.Form["Label_Concept"].Value);
                // Each option is a key/value pair: the Key is stored in ModelItem.Concept and the
                // Value is the text shown in the list.
                __builder3.AddAttribute(103, "Data", Loc.ToCollection<StatementConcept>());
                __builder3.AddAttribute(104, "TextSelector", (System.Func<System.Collections.Generic.KeyValuePair<int, string>, string>) (i => i.Value));
                __builder3.AddAttribute(105, "ValueSelector", (System.Func<System.Collections.Generic.KeyValuePair<int, string>, int?>) (i => i.Key));
                // Nullable lets the user set Concept back to null, shown as NullText. AutoSort
                // false keeps the order of the collection instead of sorting by text.
                __builder3.AddAttribute(106, "Nullable", (bool?) true);
                __builder3.AddAttribute(107, "AutoSort", false);
                __builder3.AddAttribute(108, "NullText", Loc.Form["Select_NullItem"].Value);
                // NullDataText is shown in place of the options while Data is null.
                __builder3.AddAttribute(109, "NullDataText", Loc.Form["Select_NullData"].Value);
                __builder3.AddAttribute(110, "Value", ModelItem.Concept);
                __builder3.AddAttribute(111, "ValueChanged", EventCallback.Factory.Create<int?>(this, __value => ModelItem.Concept = __value));
                __builder3.AddAttribute(112, "ValueExpression", ((System.Linq.Expressions.Expression<System.Func<int?>>) (() => ModelItem.Concept)));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(113, "\n            ");
                
                __builder3.OpenElement(114, "div");
                __builder3.AddAttribute(115, "class", "row");
                __builder3.OpenElement(116, "div");
                __builder3.AddAttribute(117, "class", "col-6");
                __builder3.OpenComponent<HxInputNumber<float?>>(118);
                __builder3.AddAttribute(119, "Label", Loc.Form["Label_Quantity"].Value);
                // The "$" is only a visual prefix on the input. The bound value stays a float?
                // with no currency attached.
                __builder3.AddAttribute(120, "InputGroupStartText", "$");
                __builder3.AddAttribute(121, "Value", ModelItem.Total);
                __builder3.AddAttribute(122, "ValueChanged", EventCallback.Factory.Create<float?>(this, __value => ModelItem.Total = __value));
                __builder3.AddAttribute(123, "ValueExpression", ((System.Linq.Expressions.Expression<System.Func<float?>>) (() => ModelItem.Total)));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(124, "\n\n                ");
                
                __builder3.OpenElement(125, "div");
                __builder3.AddAttribute(126, "class", "col-6");

                // The date is nullable, so clearing the field stores null in ModelItem.Date rather
                // than a default date.
                __builder3.OpenComponent<HxInputDate<DateTime?>>(127);
                __builder3.AddAttribute(128, "Label", Loc.Form["Label_Date"].Value);
                __builder3.AddAttribute(129, "ReadOnly", (bool?) false);
                __builder3.AddAttribute(130, "Value", ModelItem.Date);
                __builder3.AddAttribute(131, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, __value => ModelItem.Date = __value));
                __builder3.AddAttribute(132, "ValueExpression", ((System.Linq.Expressions.Expression<System.Func<DateTime?>>) (() => ModelItem.Date)));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(133, "\n            ");
                
                __builder3.OpenElement(134, "div");
                __builder3.AddAttribute(135, "class", "row");
                __builder3.OpenElement(136, "div");
                __builder3.AddAttribute(137, "class", "col-12");
                // Annotations is free text. An emptied field hands back whatever string value the
                // input gives, and ModelItem.Annotations takes it as is.
                __builder3.OpenComponent<HxInputTextArea>(138);
                __builder3.AddAttribute(139, "Label", Loc.Form["Label_Annotations"].Value);
                __builder3.AddAttribute(140, "Value", ModelItem.Annotations);
                __builder3.AddAttribute(141, "ValueChanged", EventCallback.Factory.Create<string>(this, __value => ModelItem.Annotations = __value));
                __builder3.AddAttribute(142, "ValueExpression", ((System.Linq.Expressions.Expression<System.Func<string>>) (() => ModelItem.Annotations)));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.CloseElement();
            })));
            __builder2.CloseComponent();
        }));
        __builder.AddAttribute(143, "FooterTemplate", (RenderFragment) (__builder2 =>
        {
            __builder2.OpenComponent<ModalFooter>(144);
            __builder2.AddAttribute(145, "Settings", Settings);
            // The footer gets the same ShouldCall as the header and the close button. HasHelp is
            // fixed to true for this form.
            __builder2.AddAttribute(146, "ShouldCall", ShouldCall);
            __builder2.AddAttribute(147, "HasHelp", true);
            __builder2.CloseComponent();
        }));
        // The captured Modal lets inherited members open and close the dialog, since nothing in
        // this markup shows or hides it.
        __builder.AddComponentReferenceCapture(148, (__value) => Modal = (HxModal) __value);
        __builder.CloseComponent();
        __builder.AddMarkupContent(149, "\n\n");


        // The print dialog gets no parameters here, so it can only be driven through the
        // PrintDialog reference captured just below.
        __builder.OpenComponent<PrintDialog>(150);
        __builder.AddComponentReferenceCapture(151, (__value) => PrintDialog = (PrintDialog) __value);
        __builder.CloseComponent();
    }
}
