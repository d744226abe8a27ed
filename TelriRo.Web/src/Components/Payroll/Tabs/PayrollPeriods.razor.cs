/*
 * Builds, in hand-written render-tree code, a payroll-period page made of a search header, a paged
 * grid of PayrollPeriodView rows, an add/edit modal holding a validated form, a confirmation
 * dialog and a print dialog. The grid loads rows through the inherited ViewDataProvider, while the
 * header, grid and modal share the component's Settings, ShouldCall, ItemsPerPage and Query state.
 * Header and row buttons call inherited actions (OpenModal, UpdateItem, DeleteItem, RestoreItem,
 * PrintItem, PrintPdf), which set ModalType, ModelItem or ViewItem before the modal or dialog is
 * shown. Captured references to the child components are only assigned once the first render has
 * completed.
 */
using System;
using System.Linq.Expressions;
using Havit;
using TelriRo.Web.Support.Functions;
using TelriRo.Web.Shared.ModalTemplates;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Models;
using TelriRo.Web.Shared.DialogTemplates;
using Havit.Blazor.Components.Web.Bootstrap;
using TelriRo.Web.Support.Components.Base;
using TelriRo.Core.Support.Enums;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Blazored.FluentValidation;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Shared.GridTemplates;
using CoreExtensions = TelriRo.Core.Support.Extensions.Extensions;

namespace TelriRo.Web.Components.Payroll.Tabs
{
    public class PayrollPeriods : GridComponent<PayrollPeriodView, PayrollPeriod>
    {
        /// <summary>
        /// Sequence numbers are constant literals that Blazor uses to match frames between renders,
        /// so each must stay tied to its source position; numbers such as 120 to 123 sit out of
        /// order but are still unique within their builder.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<GridHeader>(0);
            builder.AddAttribute(1, "Settings", Settings);
            builder.AddAttribute(2, "ShouldCall", ShouldCall);
            // The header reports the search as a pair of strings into OnQueryChanged, and the
            // empty-data template below reads its first item as the search text.
            builder.AddAttribute(3, "Query", EventCallback.Factory.Create<(string, string)>(this, OnQueryChanged));
            builder.AddAttribute(4, "ItemsPerPage", ItemsPerPage);
            builder.AddAttribute(5, "ItemsPerPageChanged", EventCallback.Factory.Create<int>(this, OnItemsPerPageChanged));
            // Add opens the shared modal in Add mode, which is also the only mode in which the
            // period's date range can be edited.
            builder.AddAttribute(6, "AddClicked", EventCallback.Factory.Create(this, async () => await OpenModal(ModalType.Add)));
            builder.AddAttribute(120, "PrintClicked", EventCallback.Factory.Create(this, async () => await PrintPdf()));
            // GridHeader stays null until this capture runs after the first render, so it must not
            // be used during the first BuildRenderTree pass.
            builder.AddComponentReferenceCapture(7, value => GridHeader = (GridHeader)value);
            builder.CloseComponent();
            builder.AddMarkupContent(8, "\n\n\n\n");

            builder.OpenComponent<HxGrid<PayrollPeriodView>>(9);
            builder.AddAttribute(10, "DataProvider", new GridDataProviderDelegate<PayrollPeriodView>(ViewDataProvider));
            builder.AddAttribute(11, "SelectedDataItemChanged", EventCallback.Factory.Create<PayrollPeriodView>(this, ItemSelected));
            // HxGrid takes a nullable page size, hence the cast; the same ItemsPerPage value is
            // passed to the header so both show one page size.
            builder.AddAttribute(12, "PageSize", (int?)ItemsPerPage);
            // Grid state is two-way: GridState feeds the grid and OnGridStateChanged stores
            // changes such as sorting or paging back on the component.
            builder.AddAttribute(13, "CurrentUserState", GridState);
            builder.AddAttribute(14, "CurrentUserStateChanged", EventCallback.Factory.Create<GridUserState>(this, OnGridStateChanged));
            builder.AddAttribute(15, "SelectionEnabled", true);
            // The columns are built in RenderColumns, whose sequence numbers 17 to 67 fill the gap
            // this builder skips between 16 and 68.
            builder.AddAttribute(16, "Columns", (RenderFragment)RenderColumns);
            builder.AddAttribute(68, "EmptyDataTemplate", (RenderFragment)(emptyBuilder =>
            {
                emptyBuilder.OpenComponent<GridEmpty>(69);
                emptyBuilder.AddAttribute(70, "Settings", Settings);
                emptyBuilder.AddAttribute(71, "SearchQuery", Query.Item1);
                emptyBuilder.CloseComponent();
            }));
            builder.AddComponentReferenceCapture(72, value => Grid = (HxGrid<PayrollPeriodView>)value);
            builder.CloseComponent();
            builder.AddMarkupContent(73, "\n\n\n");

            builder.OpenComponent<HxModal>(74);
            // The modal title is derived from the component settings, the current ModalType and
            // the localizer, so it changes between add and edit without separate markup.
            builder.AddAttribute(75, "Title", CoreExtensions.ModalTitle(Settings.Component, ModalType, Loc));
            builder.AddAttribute(76, "DialogCssClass", ModalCss);
            // The close button's visibility follows ShouldCall, the same flag passed to the header
            // and footer.
            builder.AddAttribute(77, "ShowCloseButton", (bool?)ShouldCall);
            builder.AddAttribute(78, "BodyTemplate", (RenderFragment)(bodyBuilder =>
            {
                bodyBuilder.OpenComponent<EditForm>(79);
                // ModelItem is the object being edited; EditForm builds its EditContext from it,
                // so ModelItem must be non-null whenever the modal body renders.
                bodyBuilder.AddAttribute(80, "Model", (object)ModelItem);
                // Save runs only on a valid submit, meaning both validators registered below must
                // report no errors.
                bodyBuilder.AddAttribute(81, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, async () => await Save()));
                bodyBuilder.AddAttribute(82, "AdditionalAttributes", EditFormAttributes);
                bodyBuilder.AddAttribute(83, "ChildContent", (RenderFragment<EditContext>)(context => formBuilder =>
                {
                    // Both FluentValidation and data-annotation rules are attached to the same
                    // EditContext, so messages from either one block OnValidSubmit.
                    formBuilder.OpenComponent<FluentValidationValidator>(84);
                    formBuilder.CloseComponent();
                    formBuilder.AddMarkupContent(85, "\n            ");
                    formBuilder.OpenComponent<DataAnnotationsValidator>(86);
                    formBuilder.CloseComponent();
                    formBuilder.AddMarkupContent(87, "\n            ");
                    formBuilder.OpenElement(88, "div");
                    formBuilder.AddAttribute(89, "class", "row");
                    formBuilder.OpenElement(90, "div");
                    formBuilder.AddAttribute(91, "class", "col-3");
                    formBuilder.OpenComponent<HxInputNumber<int>>(92);
                    formBuilder.AddAttribute(93, "Label", (string)Loc.Form["Label_Id"]);
                    // The Id field is always disabled and only displays the key; the ValueChanged
                    // binding still exists because HxInputNumber requires a value, callback and
                    // expression triple.
                    formBuilder.AddAttribute(94, "Enabled", (bool?)false);
                    formBuilder.AddAttribute(95, "Value", ModelItem.Id);
                    formBuilder.AddAttribute(96, "ValueChanged", EventCallback.Factory.Create<int>(this, value => ModelItem.Id = value));
                    formBuilder.AddAttribute(97, "ValueExpression", (Expression<Func<int>>)(() => ModelItem.Id));
                    formBuilder.CloseComponent();
                    formBuilder.CloseElement();
                    formBuilder.AddMarkupContent(98, "\n                ");
                    formBuilder.OpenElement(99, "div");
                    formBuilder.AddAttribute(100, "class", "col-9");
                    formBuilder.OpenComponent<HxInputDateRange>(101);
                    formBuilder.AddAttribute(102, "Label", (string)Loc.Form["Label_Period"]);
                    // The range is editable only when ModalType is Add, so after a period exists
                    // its start and end cannot be changed from this form.
                    formBuilder.AddAttribute(103, "Enabled", (bool?)(ModalType == ModalType.Add));
                    // Quick-pick ranges come from PayrollPeriodDates, localized through Loc.
                    formBuilder.AddAttribute(104, "PredefinedDateRanges", Functions.PredefinedDate.PayrollPeriodDates(Loc));
                    formBuilder.AddAttribute(105, "Value", ModelItem.DateTimeRange);
                    formBuilder.AddAttribute(106, "ValueChanged", EventCallback.Factory.Create<DateTimeRange>(this, value => ModelItem.DateTimeRange = value));
                    formBuilder.AddAttribute(107, "ValueExpression", (Expression<Func<DateTimeRange>>)(() => ModelItem.DateTimeRange));
                    formBuilder.CloseComponent();
                    formBuilder.CloseElement();
                    formBuilder.CloseElement();
                }));
                bodyBuilder.CloseComponent();
            }));
            // The footer receives the same Settings and ShouldCall values, and HasHelp is fixed to
            // true for this page.
            builder.AddAttribute(108, "FooterTemplate", (RenderFragment)(footerBuilder =>
            {
                footerBuilder.OpenComponent<ModalFooter>(109);
                footerBuilder.AddAttribute(110, "Settings", Settings);
                footerBuilder.AddAttribute(111, "ShouldCall", ShouldCall);
                footerBuilder.AddAttribute(112, "HasHelp", true);
                footerBuilder.CloseComponent();
            }));
            builder.AddComponentReferenceCapture(113, value => Modal = (HxModal)value);
            builder.CloseComponent();
            builder.AddMarkupContent(114, "\n\n");

            builder.OpenComponent<GridDialog<PayrollPeriodView>>(115);
            // GridDialog shows whatever ViewItem and GridDialogType the inherited row actions set,
            // so both must be assigned before the dialog is opened.
            builder.AddAttribute(116, "Item", ViewItem);
            builder.AddAttribute(117, "Type", GridDialogType);
            builder.AddAttribute(118, "Settings", Settings);
            builder.AddComponentReferenceCapture(119, value => GridDialog = (GridDialog<PayrollPeriodView>)value);
            builder.CloseComponent();

            // The header's print button opens this dialog through PrintPdf.
            builder.OpenComponent<PrintDialog>(121);
            // PrintDialog gets no parameters; PrintPdf works through this captured reference,
            // which is null before the first render.
            builder.AddComponentReferenceCapture(122, value => PrintDialog = (PrintDialog)value);
            builder.CloseComponent();
        }

        /// <summary>
        /// Column order here is the display order; the Options column has no Id, unlike the data
        /// columns, which each set one.
        /// </summary>
        private void RenderColumns(RenderTreeBuilder builder)
        {
            builder.OpenComponent<HxGridColumn<PayrollPeriodView>>(17);
            builder.AddAttribute(18, "Id", "Id");
            builder.AddAttribute(19, "HeaderText", (string)Loc.Grid["Header_Id"]);
            // Sorting by Id goes through CoreExtensions.Selector with the "Id" key, and SortString
            // names the same key for the grid's sort state.
            builder.AddAttribute(20, "SortKeySelector", (Expression<Func<PayrollPeriodView, IComparable>>)(i => CoreExtensions.Selector(i, "Id", Loc)));
            builder.AddAttribute(21, "SortString", "Id");
            // Exactly one of Id and StartDate is the default sort, because both read
            // Settings.Grid.SortById and StartDate takes its negation; with SortById false the
            // grid opens sorted by start date.
            builder.AddAttribute(22, "IsDefaultSortColumn", Settings.Grid.SortById);
            builder.AddAttribute(23, "Visible", Settings.Grid.Id);
            builder.AddAttribute(24, "ItemTemplate", (RenderFragment<PayrollPeriodView>)(i => itemBuilder =>
            {
                itemBuilder.OpenComponent<GridItem<PayrollPeriodView>>(25);
                itemBuilder.AddAttribute(26, "Item", i);
                itemBuilder.AddAttribute(27, "Property", "Id");
                itemBuilder.CloseComponent();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(28, "\n        ");

            builder.OpenComponent<HxGridColumn<PayrollPeriodView>>(29);
            builder.AddAttribute(30, "Id", "StartDate");
            builder.AddAttribute(31, "HeaderText", (string)Loc.Grid["Header_StartDate"]);
            // Dates use the "d" format, the current culture's short date pattern, while the sort
            // key stays the raw date so ordering is chronological.
            builder.AddAttribute(32, "ItemTextSelector", new Func<PayrollPeriodView, string>(i => $"{i.StartDate:d}"));
            builder.AddAttribute(33, "SortKeySelector", (Expression<Func<PayrollPeriodView, IComparable>>)(i => i.StartDate));
            builder.AddAttribute(34, "IsDefaultSortColumn", !Settings.Grid.SortById);
            builder.CloseComponent();
            builder.AddMarkupContent(35, "\n        ");

            builder.OpenComponent<HxGridColumn<PayrollPeriodView>>(36);
            builder.AddAttribute(37, "Id", "EndDate");
            builder.AddAttribute(38, "HeaderText", (string)Loc.Grid["Header_EndDate"]);
            builder.AddAttribute(39, "ItemTextSelector", new Func<PayrollPeriodView, string>(i => $"{i.EndDate:d}"));
            builder.AddAttribute(40, "SortKeySelector", (Expression<Func<PayrollPeriodView, IComparable>>)(i => i.EndDate));
            builder.CloseComponent();
            builder.AddMarkupContent(41, "\n        ");

            builder.OpenComponent<HxGridColumn<PayrollPeriodView>>(42);
            builder.AddAttribute(43, "Id", "Period");
            builder.AddAttribute(44, "HeaderText", (string)Loc.Grid["Header_Period"]);
            // The Period text and its sort key come from the same Selector call, so this column
            // sorts by the displayed string, not by the underlying dates.
            builder.AddAttribute(45, "ItemTextSelector", new Func<PayrollPeriodView, string>(i => CoreExtensions.Selector(i, "Period", Loc)));
            builder.AddAttribute(46, "SortKeySelector", (Expression<Func<PayrollPeriodView, IComparable>>)(i => CoreExtensions.Selector(i, "Period", Loc)));
            builder.CloseComponent();
            builder.AddMarkupContent(47, "\n        ");

            builder.OpenComponent<HxGridColumn<PayrollPeriodView>>(48);
            builder.AddAttribute(49, "Id", "IsActive");
            builder.AddAttribute(50, "HeaderText", (string)Loc.Grid["Header_Status"]);
            // IsActive is a bool used as the sort key; GridStatus renders the flag in place of
            // plain text.
            builder.AddAttribute(51, "SortKeySelector", (Expression<Func<PayrollPeriodView, IComparable>>)(i => i.IsActive));
            builder.AddAttribute(52, "Visible", Settings.Grid.Status);
            builder.AddAttribute(53, "ItemTemplate", (RenderFragment<PayrollPeriodView>)(context => statusBuilder =>
            {
                statusBuilder.OpenComponent<GridStatus>(54);
                statusBuilder.AddAttribute(55, "IsActive", context.IsActive);
                statusBuilder.CloseComponent();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(56, "\n        ");

            builder.OpenComponent<HxGridColumn<PayrollPeriodView>>(57);
            builder.AddAttribute(58, "HeaderText", (string)Loc.Grid["Header_Options"]);
            // The whole Options column is hidden when Settings.Grid.Options.Visible is false,
            // which also removes every row-level action below.
            builder.AddAttribute(59, "Visible", Settings.Grid.Options.Visible);
            builder.AddAttribute(60, "ItemTemplate", (RenderFragment<PayrollPeriodView>)(context => optionsBuilder =>
            {
                optionsBuilder.OpenComponent<GridOptions<PayrollPeriodView>>(61);
                optionsBuilder.AddAttribute(62, "Item", context);
                optionsBuilder.AddAttribute(63, "Settings", Settings);
                optionsBuilder.AddAttribute(64, "ShouldCall", ShouldCall);
                // Each callback captures its own row through context, so the action applies to the
                // clicked item rather than to the grid's selected item.
                optionsBuilder.AddAttribute(65, "UpdateButtonClicked", EventCallback.Factory.Create(this, async () => await UpdateItem(context)));
                optionsBuilder.AddAttribute(66, "DeleteButtonClicked", EventCallback.Factory.Create(this, async () => await DeleteItem(context)));
                // Restore is wired next to Delete; GridOptions receives Settings and ShouldCall,
                // alongside the four callbacks, for deciding which buttons to show.
                optionsBuilder.AddAttribute(123, "RestoreButtonClicked", EventCallback.Factory.Create(this, async () => await RestoreItem(context)));
                optionsBuilder.AddAttribute(67, "PrintButtonClicked", EventCallback.Factory.Create(this, async () => await PrintItem(context)));
                optionsBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
