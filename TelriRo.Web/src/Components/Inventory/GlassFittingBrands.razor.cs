/*
 * Renders a searchable, pageable grid of glass fitting brands along with the dialogs used to add,
 * edit, view and print them. BuildRenderTree lays out a card holding a header toolbar and an
 * HxGrid, then an add/edit modal, a detail dialog and a print dialog; RenderColumns supplies the
 * grid's four columns. Toolbar, grid and row-button events are routed to handlers inherited from
 * GridComponent, such as OnQueryChanged, OpenModal, Save, PrintPdf and the row actions. Reference
 * captures store each child component in a member once it is rendered, so those members stay
 * unassigned until the first render finishes.
 */
using System;
using System.Linq.Expressions;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Support.Enums;
using TelriRo.Web.Shared.DialogTemplates;
using TelriRo.Web.Shared.GridTemplates;
using TelriRo.Web.Shared.ModalTemplates;
using TelriRo.Web.Support.Components.Base;
using CoreExtensions = TelriRo.Core.Support.Extensions.Extensions;

namespace TelriRo.Web.Components.Inventory;
/// <summary>
/// The first type argument is the row type shown in the grid and dialogs, and the second is the
/// model edited in the modal form.
/// </summary>
public class GlassFittingBrands : GridComponent<GlassFittingBrandView, GlassFittingBrand>
{
    /// <summary>
    /// The sequence numbers are literals that rise in source order, which Blazor's diffing needs in
    /// order to match frames across renders. Keep them unique and in order when adding or moving
    /// elements.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<HxCard>(0);
        builder.AddAttribute(1, "BodyTemplate", (RenderFragment)(card =>
        {
            // The header gets the same Settings and ShouldCall values as the modal footer and row
            // options, so all the toolbars read one configuration.
            card.OpenComponent<GridHeader>(2);
            card.AddAttribute(3, "Settings", Settings);
            card.AddAttribute(4, "ShouldCall", ShouldCall);
            // The header reports search input as a pair of strings; the empty-data template below
            // reads only Query.Item1 from it.
            card.AddAttribute(5, "Query", EventCallback.Factory.Create<(string, string)>(this, OnQueryChanged));
            card.AddAttribute(6, "ItemsPerPage", ItemsPerPage);
            card.AddAttribute(7, "ItemsPerPageChanged", EventCallback.Factory.Create<int>(this, OnItemsPerPageChanged));
            card.AddAttribute(8, "AddClicked", EventCallback.Factory.Create(this, () => OpenModal(ModalType.Add)));
            card.AddAttribute(9, "PrintClicked", EventCallback.Factory.Create(this, () => PrintPdf()));
            // GridHeader is assigned only after this frame is rendered, so code that reads it
            // during the first render finds it unset.
            card.AddComponentReferenceCapture(10, value => GridHeader = (GridHeader)value);
            card.CloseComponent();
            card.AddMarkupContent(11, "\n        \n        ");

            card.OpenComponent<HxGrid<GlassFittingBrandView>>(12);
            // Rows come from the inherited ViewDataProvider, which the grid calls whenever paging,
            // sorting or state changes.
            card.AddAttribute(13, "DataProvider", (GridDataProviderDelegate<GlassFittingBrandView>)ViewDataProvider);
            card.AddAttribute(14, "PageSize", (int?)ItemsPerPage);
            // CurrentUserState is bound two-way through OnGridStateChanged, so the inherited
            // GridState follows the page and sort the user chooses.
            card.AddAttribute(15, "CurrentUserState", GridState);
            card.AddAttribute(16, "CurrentUserStateChanged", EventCallback.Factory.Create<GridUserState>(this, OnGridStateChanged));
            card.AddAttribute(17, "SelectionEnabled", false);
            // Columns are built in a separate method whose sequence numbers (19–63) fill the gap
            // between this attribute and the next, keeping the numbering in source order.
            card.AddAttribute(18, "Columns", (RenderFragment)RenderColumns);
            card.AddAttribute(64, "EmptyDataTemplate", (RenderFragment)(empty =>
            {
                empty.OpenComponent<GridEmpty>(65);
                empty.AddAttribute(66, "Settings", Settings);
                // GridEmpty receives the current search text so an empty result can show the query
                // that produced it.
                empty.AddAttribute(67, "SearchQuery", Query.Item1);
                empty.CloseComponent();
            }));
            card.AddComponentReferenceCapture(68, value => Grid = (HxGrid<GlassFittingBrandView>)value);
            card.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(69, "\n\n");

        builder.OpenComponent<HxModal>(70);
        // The title is recomputed on every render from ModalType, so the same modal reads as add
        // or edit depending on how it was opened.
        builder.AddAttribute(71, "Title", CoreExtensions.ModalTitle(Settings.Component, ModalType, Loc));
        builder.AddAttribute(72, "DialogCssClass", ModalCss);
        // ShouldCall is cast to bool? to fit the HxModal parameter type.
        builder.AddAttribute(73, "ShowCloseButton", (bool?)ShouldCall);
        builder.AddAttribute(74, "BodyTemplate", (RenderFragment)(body =>
        {
            body.OpenComponent<EditForm>(75);
            body.AddAttribute(76, "Model", ModelItem);
            // Save runs only after the validator below accepts the model; invalid input keeps the
            // modal open and shows its messages.
            body.AddAttribute(77, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, () => Save()));
            body.AddAttribute(78, "AdditionalAttributes", EditFormAttributes);
            body.AddAttribute(79, "ChildContent", (RenderFragment<EditContext>)(context => form =>
            {
                // ObjectGraphDataAnnotationsValidator applies data annotations to nested objects
                // of ModelItem as well as to its own properties.
                form.OpenComponent<ObjectGraphDataAnnotationsValidator>(80);
                form.CloseComponent();
                form.AddMarkupContent(81, "\n            ");
                form.OpenElement(82, "div");
                form.AddAttribute(83, "class", "row");

                form.OpenElement(84, "div");
                form.AddAttribute(85, "class", "col-12 col-sm-3");
                form.OpenComponent<HxInputNumber<int>>(86);
                form.AddAttribute(87, "Label", (string)Loc.Form["Label_Id"]);
                // The Id input is disabled, so users can see the key but not change it; the
                // ValueChanged binding stays only to complete the two-way binding pattern.
                form.AddAttribute(88, "Enabled", (bool?)false);
                form.AddAttribute(89, "Value", ModelItem.Id);
                form.AddAttribute(90, "ValueChanged", EventCallback.Factory.Create<int>(this, value => ModelItem.Id = value));
                // ValueExpression gives EditContext the field identity it needs to attach
                // validation messages to this input.
                form.AddAttribute(91, "ValueExpression", (Expression<Func<int>>)(() => ModelItem.Id));
                form.CloseComponent();
                form.CloseElement();
                form.AddMarkupContent(92, "\n                ");

                form.OpenElement(93, "div");
                form.AddAttribute(94, "class", "col-12 col-sm-9");
                form.OpenComponent<HxInputText>(95);
                form.AddAttribute(96, "Label", (string)Loc.Form["Label_Name"]);
                form.AddAttribute(97, "Value", ModelItem.Name);
                form.AddAttribute(98, "ValueChanged", EventCallback.Factory.Create<string>(this, value => ModelItem.Name = value));
                form.AddAttribute(99, "ValueExpression", (Expression<Func<string>>)(() => ModelItem.Name));
                form.CloseComponent();
                form.CloseElement();

                form.CloseElement();
            }));
            body.CloseComponent();
        }));
        // HasHelp is fixed to true, so this modal's footer always offers its help option.
        builder.AddAttribute(100, "FooterTemplate", (RenderFragment)(footer =>
        {
            footer.OpenComponent<ModalFooter>(101);
            footer.AddAttribute(102, "Settings", Settings);
            footer.AddAttribute(103, "ShouldCall", ShouldCall);
            footer.AddAttribute(104, "HasHelp", true);
            footer.CloseComponent();
        }));
        builder.AddComponentReferenceCapture(105, value => Modal = (HxModal)value);
        builder.CloseComponent();
        builder.AddMarkupContent(106, "\n\n");

        // GridDialog shows ViewItem in the mode given by GridDialogType, both set by inherited
        // handlers before the dialog is opened.
        builder.OpenComponent<GridDialog<GlassFittingBrandView>>(107);
        builder.AddAttribute(108, "Item", ViewItem);
        builder.AddAttribute(109, "Type", GridDialogType);
        builder.AddAttribute(110, "Settings", Settings);
        builder.AddComponentReferenceCapture(111, value => GridDialog = (GridDialog<GlassFittingBrandView>)value);
        builder.CloseComponent();
        builder.AddMarkupContent(112, "\n\n");

        // PrintDialog takes no parameters; PrintDialog is captured only after rendering, for
        // inherited code to use.
        builder.OpenComponent<PrintDialog>(113);
        builder.AddComponentReferenceCapture(114, value => PrintDialog = (PrintDialog)value);
        builder.CloseComponent();
    }

    /// <summary>
    /// Called by HxGrid through the Columns fragment; each column's Id matches its SortString so
    /// sort keys and column identities agree.
    /// </summary>
    private void RenderColumns(RenderTreeBuilder columns)
    {
        columns.OpenComponent<HxGridColumn<GlassFittingBrandView>>(19);
        columns.AddAttribute(20, "Id", "Id");
        columns.AddAttribute(21, "HeaderText", (string)Loc.Grid["Header_Id"]);
        // Id and Name sort through CoreExtensions.Selector, which is passed Loc along with the
        // property name to produce the comparable key.
        columns.AddAttribute(22, "SortKeySelector", (Expression<Func<GlassFittingBrandView, IComparable>>)(i => CoreExtensions.Selector(i, "Id", Loc)));
        columns.AddAttribute(23, "SortString", "Id");
        // Exactly one of Id and Name is the default sort column: SortById true makes it Id, false
        // makes it Name (see the negation below).
        columns.AddAttribute(24, "IsDefaultSortColumn", Settings.Grid.SortById);
        columns.AddAttribute(25, "Visible", Settings.Grid.Id);
        columns.AddAttribute(26, "ItemTemplate", (RenderFragment<GlassFittingBrandView>)(i => item =>
        {
            item.OpenComponent<GridItem<GlassFittingBrandView>>(27);
            item.AddAttribute(28, "Item", i);
            item.AddAttribute(29, "Property", "Id");
            item.CloseComponent();
        }));
        columns.CloseComponent();
        columns.AddMarkupContent(30, "\n                ");

        columns.OpenComponent<HxGridColumn<GlassFittingBrandView>>(31);
        columns.AddAttribute(32, "Id", "Name");
        columns.AddAttribute(33, "HeaderText", (string)Loc.Grid["Header_Name"]);
        columns.AddAttribute(34, "SortKeySelector", (Expression<Func<GlassFittingBrandView, IComparable>>)(i => CoreExtensions.Selector(i, "Name", Loc)));
        columns.AddAttribute(35, "SortString", "Name");
        // The Name column has no Visible attribute, so it shows whatever the grid settings are.
        columns.AddAttribute(36, "IsDefaultSortColumn", !Settings.Grid.SortById);
        columns.AddAttribute(37, "ItemTemplate", (RenderFragment<GlassFittingBrandView>)(i => item =>
        {
            item.OpenComponent<GridItem<GlassFittingBrandView>>(38);
            item.AddAttribute(39, "Item", i);
            item.AddAttribute(40, "Property", "Name");
            item.CloseComponent();
        }));
        columns.CloseComponent();
        columns.AddMarkupContent(41, "\n                ");

        columns.OpenComponent<HxGridColumn<GlassFittingBrandView>>(42);
        columns.AddAttribute(43, "Id", "IsActive");
        columns.AddAttribute(44, "HeaderText", (string)Loc.Grid["Header_Status"]);
        // The status column sorts on the raw IsActive boolean, so inactive (false) rows come
        // before active (true) rows in ascending order.
        columns.AddAttribute(45, "SortKeySelector", (Expression<Func<GlassFittingBrandView, IComparable>>)(i => i.IsActive));
        columns.AddAttribute(46, "SortString", "IsActive");
        columns.AddAttribute(47, "Visible", Settings.Grid.Status);
        columns.AddAttribute(48, "ItemTemplate", (RenderFragment<GlassFittingBrandView>)(context => item =>
        {
            item.OpenComponent<GridStatus>(49);
            item.AddAttribute(50, "IsActive", context.IsActive);
            item.CloseComponent();
        }));
        columns.CloseComponent();
        columns.AddMarkupContent(51, "\n                ");

        columns.OpenComponent<HxGridColumn<GlassFittingBrandView>>(52);
        columns.AddAttribute(53, "Id", "Options");
        columns.AddAttribute(54, "HeaderText", (string)Loc.Grid["Header_Options"]);
        columns.AddAttribute(55, "Visible", Settings.Grid.Options.Visible);
        // The Options column has no sort key, so the grid cannot sort on it.
        columns.AddAttribute(56, "ItemTemplate", (RenderFragment<GlassFittingBrandView>)(context => item =>
        {
            item.OpenComponent<GridOptions<GlassFittingBrandView>>(57);
            item.AddAttribute(58, "Item", context);
            item.AddAttribute(59, "Settings", Settings);
            item.AddAttribute(60, "ShouldCall", ShouldCall);
            // Each row's lambdas capture that row's context, so its Restore, Update and Delete
            // buttons pass their own item to the inherited handlers.
            item.AddAttribute(61, "RestoreButtonClicked", EventCallback.Factory.Create(this, () => RestoreItem(context)));
            item.AddAttribute(62, "UpdateButtonClicked", EventCallback.Factory.Create(this, () => UpdateItem(context)));
            item.AddAttribute(63, "DeleteButtonClicked", EventCallback.Factory.Create(this, () => DeleteItem(context)));
            item.CloseComponent();
        }));
        columns.CloseComponent();
    }
}
