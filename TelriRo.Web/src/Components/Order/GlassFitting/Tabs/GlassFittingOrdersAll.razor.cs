/*
 * Builds the Blazor render tree for a tab that lists glass-fitting orders and lets the user edit
 * one. A GridHeader at the top reports search, sort, page-size, add and print actions back into
 * inherited handlers. An HxGrid pulls rows through ViewDataProvider and pushes row selection and
 * grid state back into inherited fields. An HxModal holds an EditForm bound to ModelItem, and a
 * GridDialog and a PrintDialog follow it. Every child is reached later through a reference
 * captured during rendering, so those fields stay unset until the first render has run.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Havit.Blazor.Components.Web;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Shared.DialogTemplates;
using TelriRo.Web.Shared.GridTemplates;
using TelriRo.Web.Shared.ModalTemplates;
using TelriRo.Web.Support.Components.Base;

namespace TelriRo.Web.Components.Order.GlassFitting.Tabs;

public class GlassFittingOrdersAll : GridComponent<OrderGlassFittingView, TelriRo.Core.Models.Note>
{
    #region CORE

    /// <summary>
    /// Emits the whole markup in a fixed order, with a fixed sequence number for each frame.
    /// Blazor's diff matches frames across renders by these numbers, so any new element needs its
    /// own unused constant, and existing numbers must not be reused or computed at run time.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // The header gets the same Settings, ShouldCall and ItemsPerPage as the grid and modal
        // below, so one change to these inherited values reaches all three on the next render.
        __builder.OpenComponent<GridHeader>(0);
        __builder.AddAttribute(1, "Settings", Settings);
        __builder.AddAttribute(2, "ShouldCall", ShouldCall);
        // Each callback is created with this as its receiver, so Blazor re-renders this component
        // after the handler finishes. That lets changes the handler makes to Query, ItemsPerPage
        // or the modal state show up without an explicit refresh.
        __builder.AddAttribute(3, "Query", EventCallback.Factory.Create<(string searchTerm, string sortString)>(this, OnQueryChanged));
        __builder.AddAttribute(4, "ItemsPerPage", ItemsPerPage);
        __builder.AddAttribute(5, "ItemsPerPageChanged", EventCallback.Factory.Create<int>(this, OnItemsPerPageChanged));
        // The async lambda awaits OpenModal, so the EventCallback's automatic re-render runs only
        // after the modal has been opened with ModalType.Add.
        __builder.AddAttribute(6, "AddClicked", EventCallback.Factory.Create(this, async () => await OpenModal(ModalType.Add)));
        __builder.AddAttribute(7, "PrintClicked", EventCallback.Factory.Create(this, async () => await PrintPdf()));
        // GridHeader is assigned only after this component has rendered once, so code that runs
        // before then sees no header reference.
        __builder.AddComponentReferenceCapture(8, __value => { GridHeader = (TelriRo.Web.Shared.GridTemplates.GridHeader)__value; });
        __builder.CloseComponent();
        __builder.AddMarkupContent(9, "\n\n");
        __builder.OpenComponent<HxGrid<OrderGlassFittingView>>(10);
        // HxGrid calls this delegate whenever it needs a page of rows, for example after paging,
        // sorting or a refresh, so all row loading goes through ViewDataProvider rather than a
        // fixed list.
        __builder.AddAttribute(11, "DataProvider", (GridDataProviderDelegate<OrderGlassFittingView>)(ViewDataProvider));
        __builder.AddAttribute(12, "SelectedDataItem", ViewItem);
        // The grid reports the clicked row through this callback. The ViewItem it passes back is
        // also the item handed to GridDialog further down, so the selection and the dialog work on
        // the same row.
        __builder.AddAttribute(13, "SelectedDataItemChanged", EventCallback.Factory.Create<OrderGlassFittingView>(this, SelectedDataItemChanged));
        // PageSize reads the same ItemsPerPage that the header displays, so a change routed
        // through OnItemsPerPageChanged resizes the grid on the next render.
        __builder.AddAttribute(14, "PageSize", ItemsPerPage);
        __builder.AddAttribute(15, "CurrentUserState", GridState);
        // GridState flows in and OnGridStateChanged receives the grid's own updates, such as page
        // and sort changes, so the state survives re-renders of this component.
        __builder.AddAttribute(16, "CurrentUserStateChanged", EventCallback.Factory.Create<GridUserState>(this, OnGridStateChanged));
        __builder.AddAttribute(17, "Columns", (RenderFragment)((__builder2) => {
            __builder2.OpenComponent<HxGridColumn<OrderGlassFittingView>>(18);
            __builder2.AddAttribute(19, "Id", "Id");
            __builder2.AddAttribute(20, "HeaderText", Loc.Grid["Header_Id"]);
            __builder2.AddAttribute(21, "SortString", "Id");
            // Both the sort key and the cell use the string Id. The sort key goes through Selector
            // with Loc, the same call the Book and DeliveryStatus cells display, so sorting
            // follows the value that is shown rather than a raw property.
            __builder2.AddAttribute(22, "SortKeySelector", (Expression<Func<OrderGlassFittingView, IComparable>>)(i => i.Selector("Id", Loc)));
            // Exactly one of the Id and NoteNumber columns is the default sort, chosen by
            // Settings.Grid.SortById. For example, when it is false, the NoteNumber column sets
            // IsDefaultSortColumn to true and this column sets it to false.
            __builder2.AddAttribute(23, "IsDefaultSortColumn", Settings.Grid.SortById);
            // Only the Id, IsActive and Options columns have a Visible setting; every other column
            // is always rendered.
            __builder2.AddAttribute(24, "Visible", Settings.Grid.Id);
            __builder2.AddAttribute(25, "ItemTemplate", (RenderFragment<OrderGlassFittingView>)((i) => ((__builder3) => {
                __builder3.OpenComponent<GridItem<OrderGlassFittingView>>(26);
                __builder3.AddAttribute(27, "Item", i);
                __builder3.AddAttribute(28, "Property", "Id");
                __builder3.CloseComponent();
            })));

            __builder2.CloseComponent();
            __builder2.AddMarkupContent(29, "\n        ");
            __builder2.OpenComponent<HxGridColumn<OrderGlassFittingView>>(30);
            __builder2.AddAttribute(31, "Id", "NoteNumber");
            __builder2.AddAttribute(32, "HeaderText", Loc.Grid["Header_NoteNumber"]);
            __builder2.AddAttribute(33, "SortString", "NoteNumber");
            __builder2.AddAttribute(34, "SortKeySelector", (Expression<Func<OrderGlassFittingView, IComparable>>)(i => i.Selector("NoteNumber", Loc)));
            // This is the inverse of the Id column's flag, which keeps a single default sort
            // column whichever way the setting is set.
            __builder2.AddAttribute(35, "IsDefaultSortColumn", !Settings.Grid.SortById);
            __builder2.AddAttribute(36, "ItemTemplate", (RenderFragment<OrderGlassFittingView>)((i) => ((__builder3) => {
                __builder3.OpenComponent<GridItem<OrderGlassFittingView>>(37);
                __builder3.AddAttribute(38, "Item", i);
                __builder3.AddAttribute(39, "Property", "NoteNumber");
                __builder3.CloseComponent();
            })));

            __builder2.CloseComponent();
            __builder2.AddMarkupContent(40, "\n        ");
            __builder2.OpenComponent<HxGridColumn<OrderGlassFittingView>>(41);
            __builder2.AddAttribute(42, "Id", "Date");
            __builder2.AddAttribute(43, "HeaderText", Loc.Grid["Header_Date"]);
            __builder2.AddAttribute(44, "SortString", "Date");
            __builder2.AddAttribute(45, "SortKeySelector", (Expression<Func<OrderGlassFittingView, IComparable>>)(i => i.Selector("Date", Loc)));
            __builder2.AddAttribute(46, "ItemTemplate", (RenderFragment<OrderGlassFittingView>)((i) => ((__builder3) => {
                __builder3.OpenComponent<GridItem<OrderGlassFittingView>>(47);
                __builder3.AddAttribute(48, "Item", i);
                __builder3.AddAttribute(49, "Property", "Date");
                __builder3.CloseComponent();
            })));

            __builder2.CloseComponent();
            __builder2.AddMarkupContent(50, "\n        ");
            __builder2.OpenComponent<HxGridColumn<OrderGlassFittingView>>(51);
            __builder2.AddAttribute(52, "Id", "Customer");
            __builder2.AddAttribute(53, "HeaderText", Loc.Grid["Header_Customer"]);
            __builder2.AddAttribute(54, "SortString", "Customer");
            __builder2.AddAttribute(55, "SortKeySelector", (Expression<Func<OrderGlassFittingView, IComparable>>)(i => i.Selector("Customer", Loc)));
            __builder2.AddAttribute(56, "ItemTemplate", (RenderFragment<OrderGlassFittingView>)((i) => ((__builder3) => {
                __builder3.OpenComponent<GridItem<OrderGlassFittingView>>(57);
                __builder3.AddAttribute(58, "Item", i);
                __builder3.AddAttribute(59, "Property", "Customer");
                __builder3.CloseComponent();
            })));

            __builder2.CloseComponent();
            __builder2.AddMarkupContent(60, "\n        ");
            __builder2.OpenComponent<HxGridColumn<OrderGlassFittingView>>(61);
            __builder2.AddAttribute(62, "Id", "DeliveryType");
            __builder2.AddAttribute(63, "HeaderText", Loc.Grid["Header_DeliveryType"]);
            __builder2.AddAttribute(64, "SortKeySelector", (Expression<Func<OrderGlassFittingView, IComparable>>)(i => i.Selector("DeliveryType", Loc)));
            __builder2.AddAttribute(65, "SortString", "DeliveryType");
            __builder2.AddAttribute(66, "ItemTemplate", (RenderFragment<OrderGlassFittingView>)((i) => ((__builder3) => {
                __builder3.OpenComponent<GridItem<OrderGlassFittingView>>(67);
                __builder3.AddAttribute(68, "Item", i);
                __builder3.AddAttribute(69, "Property", "DeliveryType");
                __builder3.CloseComponent();
            })));

            __builder2.CloseComponent();
            __builder2.AddMarkupContent(70, "\n        ");
            __builder2.OpenComponent<HxGridColumn<OrderGlassFittingView>>(71);
            __builder2.AddAttribute(72, "Id", "Book");
            __builder2.AddAttribute(73, "HeaderText", Loc.Grid["Header_Book"]);
            __builder2.AddAttribute(74, "SortKeySelector", (Expression<Func<OrderGlassFittingView, IComparable>>)(i => i.Selector("Book", Loc)));
            __builder2.AddAttribute(75, "SortString", "Book");
            __builder2.AddAttribute(76, "ItemTemplate", (RenderFragment<OrderGlassFittingView>)((context) => ((__builder3) => {
                __builder3.OpenElement(77, "div");
                // The cell turns green with a check icon when Book converts to Book.Booked; every
                // other value, including any that don't convert, is shown grey with no icon.
                __builder3.AddAttribute(78, "class", @$"d-flex {(context.Book.To<Book>() == Book.Booked ? "text-success" : "text-secondary")}");
                __builder3.AddContent(79, context.Selector("Book", Loc));
                // The same conversion is run again here to decide whether a check icon follows the
                // text; ms-1 spaces it from the label inside the flex div.
                if (context.Book.To<Book>() == Book.Booked)
                {
                    __builder3.OpenComponent<HxIcon>(80);
                    __builder3.AddAttribute(81, "Icon", BootstrapIcon.Check);
                    __builder3.AddAttribute(82, "CssClass", "ms-1");
                    __builder3.CloseComponent();
                }
                __builder3.CloseElement();
            })));

            __builder2.CloseComponent();
            __builder2.AddMarkupContent(83, "\n        ");
            __builder2.OpenComponent<HxGridColumn<OrderGlassFittingView>>(84);
            __builder2.AddAttribute(85, "Id", "DeliveryStatus");
            __builder2.AddAttribute(86, "HeaderText", Loc.Grid["Header_DeliveryStatus"]);
            __builder2.AddAttribute(87, "SortKeySelector", (Expression<Func<OrderGlassFittingView, IComparable>>)(i => i.Selector("DeliveryStatus", Loc)));
            __builder2.AddAttribute(88, "SortString", "DeliveryStatus");
            __builder2.AddAttribute(89, "ItemTemplate", (RenderFragment<OrderGlassFittingView>)((context) => ((__builder3) => {
                __builder3.OpenElement(90, "div");
                // Same scheme as the Book cell: a status that converts to Delivered is green and
                // gets the double-check icon, and any other status, including one that fails to
                // convert, is grey with no icon.
                __builder3.AddAttribute(91, "class", @$"d-flex {(context.DeliveryStatus.To<GlassFittingDeliveryStatus>() == GlassFittingDeliveryStatus.Delivered ? "text-success" : "text-secondary")}");
                __builder3.AddContent(92, context.Selector("DeliveryStatus", Loc));
                if (context.DeliveryStatus.To<GlassFittingDeliveryStatus>() == GlassFittingDeliveryStatus.Delivered)
                {
                    __builder3.OpenComponent<HxIcon>(93);
                    __builder3.AddAttribute(94, "Icon", BootstrapIcon.CheckAll);
                    __builder3.AddAttribute(95, "CssClass", "ms-1");
                    __builder3.CloseComponent();
                }
                __builder3.CloseElement();
            })));

            __builder2.CloseComponent();
            __builder2.AddMarkupContent(96, "\n        ");
            __builder2.OpenComponent<HxGridColumn<OrderGlassFittingView>>(97);
            __builder2.AddAttribute(98, "Id", "IsActive");
            __builder2.AddAttribute(99, "HeaderText", Loc.Grid["Header_Status"]);
            __builder2.AddAttribute(100, "SortString", "IsActive");
            // Unlike the other columns, this one sorts on the raw IsActive property instead of a
            // Selector result, so the order comes from the boolean values and not from any
            // localized text.
            __builder2.AddAttribute(101, "SortKeySelector", (Expression<Func<OrderGlassFittingView, IComparable>>)(i => i.IsActive));
            __builder2.AddAttribute(102, "Visible", Settings.Grid.Status);
            __builder2.AddAttribute(103, "ItemTemplate", (RenderFragment<OrderGlassFittingView>)((context) => ((__builder3) => {
                __builder3.OpenComponent<GridStatus>(104);
                __builder3.AddAttribute(105, "IsActive", context.IsActive);
                __builder3.CloseComponent();
            })));

            __builder2.CloseComponent();
            __builder2.AddMarkupContent(106, "\n        ");
            // This column has no Id, SortString or SortKeySelector, so the grid offers no sorting
            // on it. It appears only when Settings.Grid.Options.Visible is true.
            __builder2.OpenComponent<HxGridColumn<OrderGlassFittingView>>(107);
            __builder2.AddAttribute(108, "HeaderText", Loc.Grid["Header_Options"]);
            __builder2.AddAttribute(109, "Visible", Settings.Grid.Options.Visible);
            __builder2.AddAttribute(110, "ItemTemplate", (RenderFragment<OrderGlassFittingView>)((context) => ((__builder3) => {
                __builder3.OpenComponent<GridOptions<OrderGlassFittingView>>(111);
                __builder3.AddAttribute(112, "Item", context);
                __builder3.AddAttribute(113, "Settings", Settings);
                __builder3.AddAttribute(114, "ShouldCall", ShouldCall);
                // The lambda captures this row's context, so UpdateItem gets the item whose button
                // was pressed rather than whatever ViewItem currently holds.
                __builder3.AddAttribute(115, "UpdateButtonClicked", EventCallback.Factory.Create(this, async () => await UpdateItem(context)));
                __builder3.CloseComponent();
            })));

            __builder2.CloseComponent();
        }
        ));
        // The grid renders this template when the data provider returns no rows. GridEmpty
        // receives Settings and the first element of the Query tuple.
        __builder.AddAttribute(116, "EmptyDataTemplate", (RenderFragment)((__builder2) => {
            __builder2.OpenComponent<GridEmpty>(117);
            __builder2.AddAttribute(118, "Settings", Settings);
            __builder2.AddAttribute(119, "SearchQuery", Query.Item1);
            __builder2.CloseComponent();
        }));
        // Grid is only set after rendering, so calls that refresh or inspect the grid through this
        // field must wait until after the first render.
        __builder.AddComponentReferenceCapture(120, __value => { Grid = (Havit.Blazor.Components.Web.Bootstrap.HxGrid<TelriRo.Core.Models.Views.OrderGlassFittingView>)__value; });
        __builder.CloseComponent();
        __builder.AddMarkupContent(121, "\n\n");
        __builder.OpenComponent<HxModal>(122);
        // The title is worked out again on every render from the current ModalType, so setting
        // ModalType before the modal is shown decides whether it reads as add, update or another
        // mode.
        __builder.AddAttribute(123, "Title", Settings.Component.ModalTitle(ModalType, Loc));
        __builder.AddAttribute(124, "DialogCssClass", ModalCss);
        // The close button appears only when ShouldCall is true, the same flag that the header,
        // options and footer receive.
        __builder.AddAttribute(125, "ShowCloseButton", ShouldCall);
        __builder.AddAttribute(126, "BodyTemplate", (RenderFragment)((__builder2) => {
            __builder2.OpenComponent<EditForm>(127);
            __builder2.AddAttribute(128, "Model", ModelItem);
            // OnValidSubmit fires only after DataAnnotationsValidator has found no errors on
            // ModelItem, so Save never runs for a model that fails its annotations.
            __builder2.AddAttribute(129, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, async () => await Save()));
            __builder2.AddAttribute(130, "AdditionalAttributes", EditFormAttributes);
            __builder2.AddAttribute(131, "ChildContent", (RenderFragment<EditContext>)((context) => ((__builder3) => {
                __builder3.OpenComponent<DataAnnotationsValidator>(132);
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(133, "\n            ");
                __builder3.OpenElement(134, "div");
                __builder3.AddAttribute(135, "class", "row");

                __builder3.OpenElement(136, "div");
                __builder3.AddAttribute(137, "class", "col-6 col-sm-6 mb-3");
                __builder3.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxInputNumber<int>>(138);
                __builder3.AddAttribute(139, "Label", Loc.Form["Label_Note"]);
                // With Nullable set to false, the input treats an empty entry as invalid instead
                // of clearing the value, so ModelItem.Id always holds an int.
                __builder3.AddAttribute(140, "Nullable", false);
                __builder3.AddAttribute(141, "Value", ModelItem.Id);
                __builder3.AddAttribute(142, "ValueChanged", EventCallback.Factory.Create<int>(this, __value => { ModelItem.Id = __value; }));
                __builder3.AddAttribute(143, "ValueExpression", (Expression<Func<int>>)(() => ModelItem.Id));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(144, "\n                ");
                __builder3.OpenElement(145, "div");
                __builder3.AddAttribute(146, "class", "col-6 col-sm-6 mb-3");
                // The date is a DateTime? bound as non-nullable, so an empty entry is reported as
                // a validation error rather than written back as null.
                __builder3.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxInputDate<System.DateTime?>>(147);
                __builder3.AddAttribute(148, "Label", Loc.Form["Label_Date"]);
                __builder3.AddAttribute(149, "Nullable", false);
                __builder3.AddAttribute(150, "Value", ModelItem.Date);
                __builder3.AddAttribute(151, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, __value => { ModelItem.Date = __value; }));
                __builder3.AddAttribute(152, "ValueExpression", (Expression<Func<DateTime?>>)(() => ModelItem.Date));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(153, "\n                ");
                __builder3.OpenElement(154, "div");
                __builder3.AddAttribute(155, "class", "col-12 col-sm-12 mb-3");

                // The customer field is rendered only when ModelItem, its Customer and that
                // customer's Name are all non-null. In any other case, the surrounding column div
                // is still emitted, but it is empty.
                if (ModelItem?.Customer?.Name != null)
                {
                    __builder3.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxInputText>(156);
                    __builder3.AddAttribute(157, "Label", Loc.Form["Label_Customer"]);
                    // The customer input is disabled, so it only shows the name. The ValueChanged
                    // binding is there to satisfy the input's two-way binding parameters.
                    __builder3.AddAttribute(158, "Enabled", false);
                    __builder3.AddAttribute(159, "Value", ModelItem.Customer.Name);
                    __builder3.AddAttribute(160, "ValueChanged", EventCallback.Factory.Create<string>(this, __value => { ModelItem.Customer.Name = __value; }));
                    __builder3.AddAttribute(161, "ValueExpression", (Expression<Func<string>>)(() => ModelItem.Customer.Name));
                    __builder3.CloseComponent();
                }

                __builder3.CloseElement();
                __builder3.AddMarkupContent(162, "\n                ");
                __builder3.OpenElement(163, "div");
                __builder3.AddAttribute(164, "class", "col-12 col-sm-6 mb-3");
                // The select lists the key and value pairs from Loc.ToCollection for
                // GlassFittingDeliveryType. It shows each Value as text and stores the int Key
                // into the nullable ModelItem.DeliveryType.
                __builder3.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxSelect<System.Nullable<int>, System.Collections.Generic.KeyValuePair<int, string>>>(165);
                __builder3.AddAttribute(166, "Label", Loc.Form["Label_DeliveryType"]);
                __builder3.AddAttribute(167, "Data", Loc.ToCollection<GlassFittingDeliveryType>());
                __builder3.AddAttribute(168, "TextSelector", (Func<KeyValuePair<int, string>, string>)(i => i.Value));
                // The delivery type is shown but disabled, so the form cannot change it.
                __builder3.AddAttribute(169, "Enabled", false);
                __builder3.AddAttribute(170, "ValueSelector", (Func<KeyValuePair<int, string>, int?>)(i => i.Key));
                __builder3.AddAttribute(171, "Nullable", false);
                // AutoSort false keeps the options in the order ToCollection returns them instead
                // of sorting them by their text.
                __builder3.AddAttribute(172, "AutoSort", false);
                __builder3.AddAttribute(173, "Value", ModelItem.DeliveryType);
                __builder3.AddAttribute(174, "ValueChanged", EventCallback.Factory.Create<int?>(this, __value => { ModelItem.DeliveryType = __value; }));
                __builder3.AddAttribute(175, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.DeliveryType));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(176, "\n                ");
                __builder3.OpenElement(177, "div");
                __builder3.AddAttribute(178, "class", "col-12 col-sm-6");
                __builder3.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxSelect<System.Nullable<int>, System.Collections.Generic.KeyValuePair<int, string>>>(179);
                __builder3.AddAttribute(180, "Label", Loc.Form["Label_Book"]);
                // Book uses the same key and value select pattern but stays enabled, so the user
                // can change it. The grid's Book column then colours a Booked value green.
                __builder3.AddAttribute(181, "Data", Loc.ToCollection<TelriRo.Core.Support.Enums.Book>());
                __builder3.AddAttribute(182, "TextSelector", (Func<KeyValuePair<int, string>, string>)(i => i.Value));
                __builder3.AddAttribute(183, "ValueSelector", (Func<KeyValuePair<int, string>, int?>)(i => i.Key));
                __builder3.AddAttribute(184, "Nullable", false);
                __builder3.AddAttribute(185, "AutoSort", false);
                __builder3.AddAttribute(186, "Value", ModelItem.Book);
                __builder3.AddAttribute(187, "ValueChanged", EventCallback.Factory.Create<int?>(this, __value => { ModelItem.Book = __value; }));
                __builder3.AddAttribute(188, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.Book));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(189, "\n                ");
                __builder3.OpenElement(190, "div");
                __builder3.AddAttribute(191, "class", "col-12 col-sm-6");
                __builder3.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxSelect<System.Nullable<int>, System.Collections.Generic.KeyValuePair<int, string>>>(192);
                __builder3.AddAttribute(193, "Label", Loc.Form["Label_DeliveryStatus"]);
                // The editable delivery status here feeds the same GlassFittingDeliveryStatus
                // values that the grid column checks against Delivered.
                __builder3.AddAttribute(194, "Data", Loc.ToCollection<GlassFittingDeliveryStatus>());
                __builder3.AddAttribute(195, "TextSelector", (Func<KeyValuePair<int, string>, string>)(i => i.Value));
                __builder3.AddAttribute(196, "ValueSelector", (Func<KeyValuePair<int, string>, int?>)(i => i.Key));
                __builder3.AddAttribute(197, "Nullable", false);
                __builder3.AddAttribute(198, "AutoSort", false);
                __builder3.AddAttribute(199, "Value", ModelItem.DeliveryStatus);
                __builder3.AddAttribute(200, "ValueChanged", EventCallback.Factory.Create<int?>(this, __value => { ModelItem.DeliveryStatus = __value; }));
                __builder3.AddAttribute(201, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.DeliveryStatus));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(202, "\n                ");
                __builder3.OpenElement(203, "div");
                __builder3.AddAttribute(204, "class", "col-12 col-sm-12 mb-3");
                // The annotation text area is explicitly enabled. Together with the note number,
                // date, book and delivery status, it is one of the fields the form can edit.
                __builder3.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxInputTextArea>(205);
                __builder3.AddAttribute(206, "Label", Loc.Form["Label_GlassFittingAnnotation"]);
                __builder3.AddAttribute(207, "Enabled", true);
                __builder3.AddAttribute(208, "Value", ModelItem.GlassFittingAnnotation);
                __builder3.AddAttribute(209, "ValueChanged", EventCallback.Factory.Create<string>(this, __value => { ModelItem.GlassFittingAnnotation = __value; }));
                __builder3.AddAttribute(210, "ValueExpression", (Expression<Func<string>>)(() => ModelItem.GlassFittingAnnotation));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.CloseElement();
            })));
            __builder2.CloseComponent();
        }
        ));
        // The footer sits outside the EditForm in the modal's own footer slot. It gets the same
        // Settings and ShouldCall as the header, and HasHelp is set to true.
        __builder.AddAttribute(211, "FooterTemplate", (RenderFragment)((__builder2) => {
            __builder2.OpenComponent<ModalFooter>(212);
            __builder2.AddAttribute(213, "Settings", Settings);
            __builder2.AddAttribute(214, "ShouldCall", ShouldCall);
            __builder2.AddAttribute(215, "HasHelp", true);
            __builder2.CloseComponent();
        }));
        // Modal is captured here so other members can show or hide the dialog. Like the other
        // captured references, it is unset until this component has rendered.
        __builder.AddComponentReferenceCapture(216, __value => { Modal = (Havit.Blazor.Components.Web.Bootstrap.HxModal)__value; });
        __builder.CloseComponent();
        __builder.AddMarkupContent(217, "\n\n");
        // GridDialog receives the selected ViewItem and the current GridDialogType on each render,
        // so it acts on whichever row the grid last reported as selected.
        __builder.OpenComponent<GridDialog<OrderGlassFittingView>>(218);
        __builder.AddAttribute(219, "Item", ViewItem);
        __builder.AddAttribute(220, "Type", GridDialogType);
        __builder.AddAttribute(221, "Settings", Settings);
        __builder.AddComponentReferenceCapture(222, __value => { GridDialog = (TelriRo.Web.Shared.DialogTemplates.GridDialog<TelriRo.Core.Models.Views.OrderGlassFittingView>)__value; });
        __builder.CloseComponent();
        __builder.AddMarkupContent(223, "\n\n");
        // PrintDialog is given no parameters here; its captured reference is the only handle this
        // tree provides for driving it, such as from the print action wired to the header.
        __builder.OpenComponent<PrintDialog>(224);
        __builder.AddComponentReferenceCapture(225, __value => { PrintDialog = (TelriRo.Web.Shared.DialogTemplates.PrintDialog)__value; });
        __builder.CloseComponent();
    }

    #endregion
}
