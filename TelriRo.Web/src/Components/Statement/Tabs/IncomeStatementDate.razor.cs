/*
 * Builds in C# the Blazor render tree for a tab that lists StatementDateView rows and edits
 * Statement records. The tree has four siblings in this order: a GridHeader wired to the base
 * class's query, page-size, add and print callbacks; an HxGrid whose rows come from
 * ViewDataProvider and whose columns come from BuildColumns; an HxModal whose body is an EditForm
 * over ModelItem, built by BuildModalBody and BuildFormContent; and a PrintDialog. State such as
 * Settings, ItemsPerPage, GridState, ViewItem and ModelItem lives in GridComponent and is read on
 * every render. Each child instance is handed back to the base class through reference captures.
 */
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Shared.DialogTemplates;
using TelriRo.Web.Shared.GridTemplates;
using TelriRo.Web.Shared.ModalTemplates;
using TelriRo.Web.Support.Components.Base;

namespace TelriRo.Web.Components.Statement.Tabs
{
    public class IncomeStatementDate : GridComponent<StatementDateView, Core.Models.Statement>
    {
        /// <summary>
        /// Sequence numbers are fixed literals so Blazor's diffing can match each frame to the same
        /// call site across renders. If one changes, the renderer treats that frame as new and
        /// rebuilds the subtree, and the child loses its state.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<GridHeader>(0);
            builder.AddAttribute(1, "Settings", Settings);
            builder.AddAttribute(2, "Query", EventCallback.Factory.Create<(string, string)>(this, OnQueryChanged));
            builder.AddAttribute(3, "ItemsPerPage", ItemsPerPage);
            builder.AddAttribute(4, "ItemsPerPageChanged", EventCallback.Factory.Create<int>(this, OnItemsPerPageChanged));
            builder.AddAttribute(5, "ShouldCall", ShouldCall);
            // The lambda is cast to Func<Task> so the EventCallback factory picks the async
            // overload and the renderer awaits OpenModal before re-rendering. The Add button
            // always opens the modal in ModalType.Add.
            builder.AddAttribute(6, "AddClicked", EventCallback.Factory.Create(this, (Func<Task>)(() => OpenModal(ModalType.Add))));
            builder.AddAttribute(7, "PrintClicked", EventCallback.Factory.Create(this, (Func<Task>)(() => PrintPdf())));
            // Reference captures are filled only after the child has been created. GridHeader,
            // Grid, Modal and PrintDialog therefore stay null until the first render completes.
            builder.AddComponentReferenceCapture(8, component => GridHeader = (GridHeader)component);
            builder.CloseComponent();

            builder.OpenComponent<HxGrid<StatementDateView>>(10);
            builder.AddAttribute(11, "DataProvider", new GridDataProviderDelegate<StatementDateView>(ViewDataProvider));
            builder.AddAttribute(12, "SelectedDataItem", ViewItem);
            builder.AddAttribute(13, "SelectedDataItemChanged", EventCallback.Factory.Create<StatementDateView>(this, SelectedDataItemChanged));
            // The same ItemsPerPage value feeds both the header and the grid's PageSize, so a
            // change reported through OnItemsPerPageChanged reaches the grid on the next render.
            builder.AddAttribute(14, "PageSize", (int?)ItemsPerPage);
            builder.AddAttribute(15, "CurrentUserState", GridState);
            builder.AddAttribute(16, "CurrentUserStateChanged", EventCallback.Factory.Create<GridUserState>(this, OnGridStateChanged));
            builder.AddAttribute(17, "Columns", (RenderFragment)BuildColumns);
            // When there are no rows, GridEmpty receives the first element of the Query tuple as
            // its SearchQuery.
            builder.AddAttribute(109, "EmptyDataTemplate", (RenderFragment)(emptyBuilder =>
            {
                emptyBuilder.OpenComponent<GridEmpty>(110);
                emptyBuilder.AddAttribute(111, "Settings", Settings);
                emptyBuilder.AddAttribute(112, "SearchQuery", Query.Item1);
                emptyBuilder.CloseComponent();
            }));
            builder.AddComponentReferenceCapture(113, component => Grid = (HxGrid<StatementDateView>)component);
            builder.CloseComponent();

            builder.OpenComponent<HxModal>(115);
            builder.AddAttribute(116, "Title", Extensions.ModalTitle(Settings.Component, ModalType, Loc));
            builder.AddAttribute(117, "DialogCssClass", ModalCss);
            // The close button follows ShouldCall, the same flag passed to the header and to the
            // footer.
            builder.AddAttribute(118, "ShowCloseButton", (bool?)ShouldCall);
            builder.AddAttribute(119, "BodyTemplate", (RenderFragment)BuildModalBody);
            builder.AddAttribute(183, "FooterTemplate", (RenderFragment)(footerBuilder =>
            {
                footerBuilder.OpenComponent<ModalFooter>(184);
                footerBuilder.AddAttribute(185, "Settings", Settings);
                footerBuilder.AddAttribute(186, "ShouldCall", ShouldCall);
                footerBuilder.AddAttribute(187, "HasHelp", true);
                footerBuilder.CloseComponent();
            }));
            builder.AddComponentReferenceCapture(188, component => Modal = (HxModal)component);
            builder.CloseComponent();

            builder.OpenComponent<PrintDialog>(190);
            builder.AddComponentReferenceCapture(191, component => PrintDialog = (PrintDialog)component);
            builder.CloseComponent();
        }

        /// <summary>
        /// Nine columns are built in display order, and each gets its own outer sequence number.
        /// Only one of Date and Cash gets true as the default sort: with SortById true, Date gets
        /// true and Cash false, otherwise the reverse. The remaining columns pass null, so they set
        /// no IsDefaultSortColumn attribute.
        /// </summary>
        private void BuildColumns(RenderTreeBuilder builder)
        {
            BuildColumn(builder, 18, "Date", Settings.Grid.SortById);
            BuildColumn(builder, 29, "Cash", !Settings.Grid.SortById);
            BuildColumn(builder, 40, "Card", null);
            BuildColumn(builder, 50, "WireTransfer", null);
            BuildColumn(builder, 60, "Oxxo", null);
            BuildColumn(builder, 70, "Platform", null);
            BuildColumn(builder, 80, "BankCheck", null);
            BuildColumn(builder, 90, "PositiveBalance", null);
            BuildColumn(builder, 100, "Total", null);
        }

        private void BuildColumn(RenderTreeBuilder builder, int sequence, string property, bool? isDefaultSortColumn)
        {
            // OpenRegion gives each column its own sequence space, so the inner numbers 0 to 6 can
            // repeat for every column without clashing in the diff.
            builder.OpenRegion(sequence);
            builder.OpenComponent<HxGridColumn<StatementDateView>>(0);
            builder.AddAttribute(1, "Id", property);
            // Header text comes from the grid resource key built from the property name; for
            // example, "Cash" looks up "Header_Cash".
            builder.AddAttribute(2, "HeaderText", Loc.Grid["Header_" + property].Value);
            builder.AddAttribute(3, "SortString", property);
            // The sort key expression passes the row and the captured property name to
            // Extensions.Selector, so sorting uses whatever comparable value that helper returns
            // for the column. SortString carries the same name.
            builder.AddAttribute(4, "SortKeySelector", (Expression<Func<StatementDateView, IComparable>>)(i => Extensions.Selector(i, property, Loc)));
            // A null flag skips the attribute entirely, which leaves the column's own default in
            // place.
            if (isDefaultSortColumn.HasValue)
            {
                builder.AddAttribute(5, "IsDefaultSortColumn", isDefaultSortColumn.Value);
            }
            // Each cell is rendered by GridItem with the row and the property name. That same
            // string is also the column Id, the header key suffix and the sort name, so all four
            // uses must agree.
            builder.AddAttribute(6, "ItemTemplate", (RenderFragment<StatementDateView>)(item => itemBuilder =>
            {
                itemBuilder.OpenComponent<GridItem<StatementDateView>>(0);
                itemBuilder.AddAttribute(1, "Item", item);
                itemBuilder.AddAttribute(2, "Property", property);
                itemBuilder.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        private void BuildModalBody(RenderTreeBuilder builder)
        {
            builder.OpenComponent<EditForm>(120);
            builder.AddAttribute(121, "Model", ModelItem);
            builder.AddAttribute(122, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, Save));
            builder.AddAttribute(123, "AdditionalAttributes", (IReadOnlyDictionary<string, object>)EditFormAttributes);
            // The EditContext argument is ignored because the form content reads ModelItem
            // directly. The EditForm calls Save only after validation passes.
            builder.AddAttribute(124, "ChildContent", (RenderFragment<EditContext>)(context => BuildFormContent));
            builder.CloseComponent();
        }

        private void BuildFormContent(RenderTreeBuilder builder)
        {
            // DataAnnotationsValidator checks the validation attributes on ModelItem's type, and
            // that result decides whether OnValidSubmit fires.
            builder.OpenComponent<DataAnnotationsValidator>(125);
            builder.CloseComponent();

            builder.OpenElement(127, "div");
            builder.AddAttribute(128, "class", "row");

            builder.OpenElement(129, "div");
            builder.AddAttribute(130, "class", "col-3");
            builder.OpenComponent<HxInputNumber<int>>(131);
            builder.AddAttribute(132, "Label", Loc.Form["Label_Id"].Value);
            // Id is shown but disabled, so it cannot be edited in this form.
            builder.AddAttribute(133, "Enabled", (bool?)false);
            builder.AddAttribute(134, "Value", ModelItem.Id);
            builder.AddAttribute(135, "ValueChanged", EventCallback.Factory.Create<int>(this, value => ModelItem.Id = value));
            // ValueExpression identifies the bound field to the EditContext, so validation
            // messages and field state attach to ModelItem.Id. Each input below repeats this trio
            // of Value, ValueChanged and ValueExpression.
            builder.AddAttribute(136, "ValueExpression", (Expression<Func<int>>)(() => ModelItem.Id));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(138, "div");
            builder.AddAttribute(139, "class", "col-9");
            builder.OpenComponent<HxSelect<int?, KeyValuePair<int, string>>>(140);
            builder.AddAttribute(141, "Label", Loc.Form["Label_Concept"].Value);
            // Options come from Extensions.ToCollection for StatementConcept as key/value pairs.
            // The selected key is stored in Concept and the value is the text shown.
            builder.AddAttribute(142, "Data", Extensions.ToCollection<StatementConcept>(Loc));
            builder.AddAttribute(143, "TextSelector", (Func<KeyValuePair<int, string>, string>)(i => i.Value));
            builder.AddAttribute(144, "ValueSelector", (Func<KeyValuePair<int, string>, int?>)(i => i.Key));
            builder.AddAttribute(145, "Nullable", (bool?)true);
            // AutoSort is off, so options keep the order of the collection instead of being sorted
            // by text. With Nullable on, NullText labels the empty choice, leaving Concept null
            // when it is picked.
            builder.AddAttribute(146, "AutoSort", false);
            builder.AddAttribute(147, "NullText", Loc.Form["Select_NullItem"].Value);
            builder.AddAttribute(148, "NullDataText", Loc.Form["Select_NullData"].Value);
            builder.AddAttribute(149, "Value", ModelItem.Concept);
            builder.AddAttribute(150, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => ModelItem.Concept = value));
            builder.AddAttribute(151, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.Concept));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();

            builder.OpenElement(153, "div");
            builder.AddAttribute(154, "class", "row");

            builder.OpenElement(155, "div");
            builder.AddAttribute(156, "class", "col-6");
            // The quantity input edits ModelItem.Total as a nullable float shown with a "$"
            // prefix. Emptying the field sets Total to null.
            builder.OpenComponent<HxInputNumber<float?>>(157);
            builder.AddAttribute(158, "Label", Loc.Form["Label_Quantity"].Value);
            builder.AddAttribute(159, "InputGroupStartText", "$");
            builder.AddAttribute(160, "Value", ModelItem.Total);
            builder.AddAttribute(161, "ValueChanged", EventCallback.Factory.Create<float?>(this, value => ModelItem.Total = value));
            builder.AddAttribute(162, "ValueExpression", (Expression<Func<float?>>)(() => ModelItem.Total));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(164, "div");
            builder.AddAttribute(165, "class", "col-6");
            builder.OpenComponent<HxInputDate<DateTime?>>(166);
            builder.AddAttribute(167, "Label", Loc.Form["Label_Date"].Value);
            builder.AddAttribute(168, "autocomplete", "false");
            // The clear button is hidden even though the bound value stays a nullable DateTime.
            builder.AddAttribute(169, "ShowClearButton", (bool?)false);
            builder.AddAttribute(170, "Value", ModelItem.Date);
            builder.AddAttribute(171, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => ModelItem.Date = value));
            builder.AddAttribute(172, "ValueExpression", (Expression<Func<DateTime?>>)(() => ModelItem.Date));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();

            builder.OpenElement(174, "div");
            builder.AddAttribute(175, "class", "row");
            builder.OpenElement(176, "div");
            builder.AddAttribute(177, "class", "col-12");
            builder.OpenComponent<HxInputTextArea>(178);
            builder.AddAttribute(179, "Label", Loc.Form["Label_Annotations"].Value);
            builder.AddAttribute(180, "Value", ModelItem.Annotations);
            builder.AddAttribute(181, "ValueChanged", EventCallback.Factory.Create<string>(this, value => ModelItem.Annotations = value));
            builder.AddAttribute(182, "ValueExpression", (Expression<Func<string>>)(() => ModelItem.Annotations));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
