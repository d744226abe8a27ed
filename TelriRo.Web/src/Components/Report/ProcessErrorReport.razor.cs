/*
 * Renders a report screen for process errors: a header bar, a paged and sortable grid of
 * ProcessErrorReportView rows, a modal edit form, a grid dialog and a print dialog. Most values
 * and handlers it wires up are inherited from GridComponent, including Settings, Loc, ShouldCall,
 * ItemsPerPage, Query, ModelItem and the event handlers, so the markup here mainly connects them.
 * The header reports query, paging, add and print requests back into those members. The grid pulls
 * rows through ViewDataProvider. Row buttons route to restore, update and delete handlers. The
 * modal edits ModelItem and saves it through Save only after validation passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Support.Components.Base;

namespace TelriRo.Web.Components.Report
{
    /// <summary>
    /// Concrete grid page for ProcessErrorReportView rows backed by ProcessError entities; it
    /// declares no state of its own and only overrides rendering, leaving data loading, saving and
    /// dialog state to the base class.
    /// </summary>
    public class ProcessErrorReport : GridComponent<ProcessErrorReportView, ProcessError>
    {
        /// <summary>
        /// Builds five sibling parts in a fixed order: header, grid, modal, grid dialog and print
        /// dialog. Each literal sequence number marks a fixed position that Blazor's diffing uses
        /// to match frames between renders. New attributes or elements need fresh numbers, and
        /// existing numbers should not be reused or shuffled, or diffing will pair the wrong
        /// frames.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            {
                // The header gets Settings and ShouldCall so it can decide which controls to show.
                // It reports changes through callbacks instead of writing component state itself.
                __builder.OpenComponent<global::TelriRo.Web.Shared.GridTemplates.GridHeader>(0);
                __builder.AddAttribute(1, "Settings", Settings);
                __builder.AddAttribute(2, "ShouldCall", ShouldCall);
                // The search callback carries a pair of strings into OnQueryChanged. The first
                // element of Query is later passed to the empty-data template as the search text.
                __builder.AddAttribute(3, "Query", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.ValueTuple<System.String, System.String>>(this, OnQueryChanged));
                __builder.AddAttribute(4, "ItemsPerPage", ItemsPerPage);
                __builder.AddAttribute(5, "ItemsPerPageChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Int32>(this, OnItemsPerPageChanged));
                // Both buttons forward to base-class methods; Add opens the modal with
                // ModalType.Add rather than passing an item.
                __builder.AddAttribute(6, "AddClicked", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, async () => await OpenModal(ModalType.Add)));
                __builder.AddAttribute(7, "PrintClicked", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, async () => await PrintPdf()));
                // The reference is stored only after the child component exists, so GridHeader is
                // still unset while the first render is being built and can only be used from
                // later lifecycle steps or event handlers.
                __builder.AddComponentReferenceCapture(8, (__value) => {
                    GridHeader = (global::TelriRo.Web.Shared.GridTemplates.GridHeader)__value;
                }
                );
                __builder.CloseComponent();
                __builder.AddMarkupContent(9, "\n\n");
                // The grid asks ViewDataProvider for each page of rows. PageSize comes from
                // ItemsPerPage on every render, so a new value reported through
                // ItemsPerPageChanged reaches the grid once the component re-renders.
                __builder.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxGrid<ProcessErrorReportView>>(10);
                __builder.AddAttribute(11, "DataProvider", (Havit.Blazor.Components.Web.Bootstrap.GridDataProviderDelegate<ProcessErrorReportView>)(ViewDataProvider));
                __builder.AddAttribute(12, "PageSize", (int?)ItemsPerPage);
                // Paging and sorting state is bound both ways: GridState feeds the grid, and
                // OnGridStateChanged receives the user's changes so the state survives re-renders.
                __builder.AddAttribute(13, "CurrentUserState", GridState);
                __builder.AddAttribute(14, "CurrentUserStateChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Havit.Blazor.Components.Web.Bootstrap.GridUserState>(this, OnGridStateChanged));
                __builder.AddAttribute(15, "SelectionEnabled", false);
                // Each column sets the same name for its Id, SortString, the key passed to
                // Selector and the Property given to GridItem. A new column must keep these four
                // in step, or sorting and display will refer to different fields.
                __builder.AddAttribute(16, "Columns", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                    __builder2.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<TelriRo.Core.Models.Views.ProcessErrorReportView>>(17);
                    __builder2.AddAttribute(18, "Id", "Id");
                    __builder2.AddAttribute(19, "HeaderText", (string)Loc.Grid["Header_Id"]);
                    // The sort key for a row is whatever the Selector extension returns for "Id"
                    // with the current localizer, so sorting follows that value rather than the
                    // raw property.
                    __builder2.AddAttribute(20, "SortKeySelector", (Expression<Func<ProcessErrorReportView, IComparable>>)((ProcessErrorReportView i) => i.Selector("Id", Loc)));
                    __builder2.AddAttribute(21, "SortString", "Id");
                    // Id and Date share one flag: Id uses Settings.Grid.SortById and Date uses its
                    // negation, so exactly one of them is the default sort. For example, with
                    // SortById false the grid first sorts by Date.
                    __builder2.AddAttribute(22, "IsDefaultSortColumn", Settings.Grid.SortById);
                    // The Id column can be hidden through settings. The Date, OrderId, Employee,
                    // Process and Annotations columns have no Visible attribute and are always
                    // shown.
                    __builder2.AddAttribute(23, "Visible", Settings.Grid.Id);
                    // Cell rendering is handed to GridItem, which gets the whole row plus the
                    // property name instead of a preformatted value.
                    __builder2.AddAttribute(24, "ItemTemplate", (Microsoft.AspNetCore.Components.RenderFragment<TelriRo.Core.Models.Views.ProcessErrorReportView>)((i) => (__builder3) => {
                        __builder3.OpenComponent<global::TelriRo.Web.Shared.GridTemplates.GridItem<TelriRo.Core.Models.Views.ProcessErrorReportView>>(25);
                        __builder3.AddAttribute(26, "Item", i);
                        __builder3.AddAttribute(27, "Property", "Id");
                        __builder3.CloseComponent();
                    }));
                    __builder2.CloseComponent();
                    __builder2.AddMarkupContent(28, "\n        ");
                    __builder2.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<TelriRo.Core.Models.Views.ProcessErrorReportView>>(29);
                    __builder2.AddAttribute(30, "Id", "Date");
                    __builder2.AddAttribute(31, "HeaderText", (string)Loc.Grid["Header_Date"]);
                    __builder2.AddAttribute(32, "SortString", "Date");
                    __builder2.AddAttribute(33, "SortKeySelector", (Expression<Func<ProcessErrorReportView, IComparable>>)((ProcessErrorReportView i) => i.Selector("Date", Loc)));
                    __builder2.AddAttribute(34, "IsDefaultSortColumn", !Settings.Grid.SortById);
                    __builder2.AddAttribute(35, "ItemTemplate", (Microsoft.AspNetCore.Components.RenderFragment<TelriRo.Core.Models.Views.ProcessErrorReportView>)((i) => (__builder3) => {
                        __builder3.OpenComponent<global::TelriRo.Web.Shared.GridTemplates.GridItem<TelriRo.Core.Models.Views.ProcessErrorReportView>>(36);
                        __builder3.AddAttribute(37, "Item", i);
                        __builder3.AddAttribute(38, "Property", "Date");
                        __builder3.CloseComponent();
                    }));
                    __builder2.CloseComponent();
                    __builder2.AddMarkupContent(39, "\n        ");
                    // OrderId, Employee, Process and Annotations follow the same pattern as Id and
                    // Date, but none of them can become the default sort column.
                    __builder2.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<TelriRo.Core.Models.Views.ProcessErrorReportView>>(40);
                    __builder2.AddAttribute(41, "Id", "OrderId");
                    __builder2.AddAttribute(42, "HeaderText", (string)Loc.Grid["Header_OrderId"]);
                    __builder2.AddAttribute(43, "SortString", "OrderId");
                    __builder2.AddAttribute(44, "SortKeySelector", (Expression<Func<ProcessErrorReportView, IComparable>>)((ProcessErrorReportView i) => i.Selector("OrderId", Loc)));
                    __builder2.AddAttribute(45, "ItemTemplate", (Microsoft.AspNetCore.Components.RenderFragment<TelriRo.Core.Models.Views.ProcessErrorReportView>)((i) => (__builder3) => {
                        __builder3.OpenComponent<global::TelriRo.Web.Shared.GridTemplates.GridItem<TelriRo.Core.Models.Views.ProcessErrorReportView>>(46);
                        __builder3.AddAttribute(47, "Item", i);
                        __builder3.AddAttribute(48, "Property", "OrderId");
                        __builder3.CloseComponent();
                    }));
                    __builder2.CloseComponent();
                    __builder2.AddMarkupContent(49, "\n        ");
                    __builder2.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<TelriRo.Core.Models.Views.ProcessErrorReportView>>(50);
                    __builder2.AddAttribute(51, "Id", "Employee");
                    __builder2.AddAttribute(52, "HeaderText", (string)Loc.Grid["Header_Employee"]);
                    __builder2.AddAttribute(53, "SortString", "Employee");
                    __builder2.AddAttribute(54, "SortKeySelector", (Expression<Func<ProcessErrorReportView, IComparable>>)((ProcessErrorReportView i) => i.Selector("Employee", Loc)));
                    __builder2.AddAttribute(55, "ItemTemplate", (Microsoft.AspNetCore.Components.RenderFragment<TelriRo.Core.Models.Views.ProcessErrorReportView>)((i) => (__builder3) => {
                        __builder3.OpenComponent<global::TelriRo.Web.Shared.GridTemplates.GridItem<TelriRo.Core.Models.Views.ProcessErrorReportView>>(56);
                        __builder3.AddAttribute(57, "Item", i);
                        __builder3.AddAttribute(58, "Property", "Employee");
                        __builder3.CloseComponent();
                    }));
                    __builder2.CloseComponent();
                    __builder2.AddMarkupContent(59, "\n        ");
                    __builder2.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<TelriRo.Core.Models.Views.ProcessErrorReportView>>(60);
                    __builder2.AddAttribute(61, "Id", "Process");
                    __builder2.AddAttribute(62, "HeaderText", (string)Loc.Grid["Header_Process"]);
                    __builder2.AddAttribute(63, "SortString", "Process");
                    __builder2.AddAttribute(64, "SortKeySelector", (Expression<Func<ProcessErrorReportView, IComparable>>)((ProcessErrorReportView i) => i.Selector("Process", Loc)));
                    __builder2.AddAttribute(65, "ItemTemplate", (Microsoft.AspNetCore.Components.RenderFragment<TelriRo.Core.Models.Views.ProcessErrorReportView>)((i) => (__builder3) => {
                        __builder3.OpenComponent<global::TelriRo.Web.Shared.GridTemplates.GridItem<TelriRo.Core.Models.Views.ProcessErrorReportView>>(66);
                        __builder3.AddAttribute(67, "Item", i);
                        __builder3.AddAttribute(68, "Property", "Process");
                        __builder3.CloseComponent();
                    }));
                    __builder2.CloseComponent();
                    __builder2.AddMarkupContent(69, "\n        ");
                    __builder2.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<TelriRo.Core.Models.Views.ProcessErrorReportView>>(70);
                    __builder2.AddAttribute(71, "Id", "Annotations");
                    __builder2.AddAttribute(72, "HeaderText", (string)Loc.Grid["Header_Annotations"]);
                    __builder2.AddAttribute(73, "SortString", "Annotations");
                    __builder2.AddAttribute(74, "SortKeySelector", (Expression<Func<ProcessErrorReportView, IComparable>>)((ProcessErrorReportView i) => i.Selector("Annotations", Loc)));
                    __builder2.AddAttribute(75, "ItemTemplate", (Microsoft.AspNetCore.Components.RenderFragment<TelriRo.Core.Models.Views.ProcessErrorReportView>)((i) => (__builder3) => {
                        __builder3.OpenComponent<global::TelriRo.Web.Shared.GridTemplates.GridItem<TelriRo.Core.Models.Views.ProcessErrorReportView>>(76);
                        __builder3.AddAttribute(77, "Item", i);
                        __builder3.AddAttribute(78, "Property", "Annotations");
                        __builder3.CloseComponent();
                    }));
                    __builder2.CloseComponent();
                    __builder2.AddMarkupContent(79, "\n        ");
                    // The status column is keyed "IsActive" but uses the Header_Status caption.
                    // Unlike the other sortable columns, it sorts on the raw IsActive value rather
                    // than on a Selector result.
                    __builder2.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<TelriRo.Core.Models.Views.ProcessErrorReportView>>(80);
                    __builder2.AddAttribute(81, "Id", "IsActive");
                    __builder2.AddAttribute(82, "HeaderText", (string)Loc.Grid["Header_Status"]);
                    __builder2.AddAttribute(83, "SortString", "IsActive");
                    __builder2.AddAttribute(84, "SortKeySelector", (Expression<Func<ProcessErrorReportView, IComparable>>)((ProcessErrorReportView i) => i.IsActive));
                    __builder2.AddAttribute(85, "Visible", Settings.Grid.Status);
                    // Status cells use GridStatus, which receives only the IsActive flag and not
                    // the whole row.
                    __builder2.AddAttribute(86, "ItemTemplate", (Microsoft.AspNetCore.Components.RenderFragment<TelriRo.Core.Models.Views.ProcessErrorReportView>)((context) => (__builder3) => {
                        __builder3.OpenComponent<global::TelriRo.Web.Shared.GridTemplates.GridStatus>(87);
                        __builder3.AddAttribute(88, "IsActive", context.IsActive);
                        __builder3.CloseComponent();
                    }));
                    __builder2.CloseComponent();
                    __builder2.AddMarkupContent(89, "\n        ");
                    // The options column has neither SortString nor SortKeySelector, so it cannot
                    // be sorted. Its visibility comes from Settings.Grid.Options.
                    __builder2.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<TelriRo.Core.Models.Views.ProcessErrorReportView>>(90);
                    __builder2.AddAttribute(91, "Id", "Options");
                    __builder2.AddAttribute(92, "HeaderText", (string)Loc.Grid["Header_Options"]);
                    __builder2.AddAttribute(93, "Visible", Settings.Grid.Options.Visible);
                    __builder2.AddAttribute(94, "ItemTemplate", (Microsoft.AspNetCore.Components.RenderFragment<TelriRo.Core.Models.Views.ProcessErrorReportView>)((context) => (__builder3) => {
                        __builder3.OpenComponent<global::TelriRo.Web.Shared.GridTemplates.GridOptions<TelriRo.Core.Models.Views.ProcessErrorReportView>>(95);
                        __builder3.AddAttribute(96, "Item", context);
                        __builder3.AddAttribute(97, "Settings", Settings);
                        __builder3.AddAttribute(98, "ShouldCall", ShouldCall);
                        // Each lambda captures the row's own context, so each button acts on the
                        // row it is shown in. The handlers are awaited, so the callback completes
                        // only after the base-class operation finishes.
                        __builder3.AddAttribute(99, "RestoreButtonClicked", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, async () => await RestoreItem(context)));
                        __builder3.AddAttribute(100, "UpdateButtonClicked", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, async () => await UpdateItem(context)));
                        __builder3.AddAttribute(101, "DeleteButtonClicked", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, async () => await DeleteItem(context)));
                        __builder3.CloseComponent();
                    }));
                    __builder2.CloseComponent();
                }));
                // When the data provider returns no rows, GridEmpty is shown with the settings and
                // the first element of the Query tuple as its search text.
                __builder.AddAttribute(102, "EmptyDataTemplate", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                    __builder2.OpenComponent<global::TelriRo.Web.Shared.GridTemplates.GridEmpty>(103);
                    __builder2.AddAttribute(104, "Settings", Settings);
                    __builder2.AddAttribute(105, "SearchQuery", Query.Item1);
                    __builder2.CloseComponent();
                }
                ));
                // The grid instance is kept in Grid so base-class code can reach it after
                // rendering.
                __builder.AddComponentReferenceCapture(106, (__value) => {
                    Grid = (Havit.Blazor.Components.Web.Bootstrap.HxGrid<TelriRo.Core.Models.Views.ProcessErrorReportView>)__value;
                }
                );
                __builder.CloseComponent();
                __builder.AddMarkupContent(107, "\n\n");
                // The modal title is recomputed from ModalType and Loc on every render, so it
                // follows whichever mode is current when the modal re-renders. The close button is
                // shown according to ShouldCall.
                __builder.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxModal>(108);
                __builder.AddAttribute(109, "Title", Settings.Component.ModalTitle(ModalType, Loc));
                __builder.AddAttribute(110, "DialogCssClass", ModalCss);
                __builder.AddAttribute(111, "ShowCloseButton", (bool?)ShouldCall);
                __builder.AddAttribute(112, "BodyTemplate", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                    // The whole form depends on ModelItem. Without this check, the ModelItem
                    // dereferences below would throw while no item is loaded, so the modal body
                    // stays empty until one is set.
                    if (ModelItem is not null)
                    {
                        // OnValidSubmit runs only when validation of ModelItem succeeds. Its
                        // EditContext argument is ignored, and Save works on ModelItem directly.
                        // EditFormAttributes are spread onto the form element.
                        __builder2.OpenComponent<global::Microsoft.AspNetCore.Components.Forms.EditForm>(113);
                        __builder2.AddAttribute(114, "Model", (object)(ModelItem));
                        __builder2.AddAttribute(115, "OnValidSubmit", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Forms.EditContext>(this, async () => await Save()));
                        __builder2.AddAttribute(116, "AdditionalAttributes", (object)(EditFormAttributes));
                        __builder2.AddAttribute(117, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<Microsoft.AspNetCore.Components.Forms.EditContext>)((context) => (__builder3) => {
                            // Validation is driven by data-annotation attributes on ModelItem's
                            // type. The ValueExpression bindings below let messages attach to the
                            // matching fields.
                            __builder3.OpenComponent<global::Microsoft.AspNetCore.Components.Forms.DataAnnotationsValidator>(118);
                            __builder3.CloseComponent();
                            __builder3.AddMarkupContent(119, "\n                ");
                            __builder3.OpenElement(120, "div");
                            __builder3.AddAttribute(121, "class", "row");
                            __builder3.OpenElement(122, "div");
                            __builder3.AddAttribute(123, "class", "col-12 col-sm-2 mb-3");
                            // Id is shown through ComplexInput with only a Value and no change
                            // callback, so nothing typed here can flow back into ModelItem. The
                            // same applies to the order field next to it.
                            __builder3.OpenComponent<global::TelriRo.Web.Shared.Controls.ComplexInput>(124);
                            __builder3.AddAttribute(125, "Label", (string)Loc.Form["Label_Id"]);
                            __builder3.AddAttribute(126, "Value", ModelItem.Selector("Id", Loc));
                            __builder3.CloseComponent();
                            __builder3.CloseElement();
                            __builder3.AddMarkupContent(127, "\n                    ");
                            __builder3.OpenElement(128, "div");
                            __builder3.AddAttribute(129, "class", "col-12 col-sm-5 mb-3");
                            __builder3.OpenComponent<global::TelriRo.Web.Shared.Controls.ComplexInput>(130);
                            __builder3.AddAttribute(131, "Label", (string)Loc.Form["Label_Order"]);
                            __builder3.AddAttribute(132, "Value", ModelItem.Selector("OrderId", Loc));
                            __builder3.CloseComponent();
                            __builder3.CloseElement();
                            __builder3.AddMarkupContent(133, "\n                    ");
                            __builder3.OpenElement(134, "div");
                            __builder3.AddAttribute(135, "class", "col-12 col-sm-5 mb-3");
                            // The date picker is two-way bound. ValueChanged writes the chosen
                            // value into ModelItem.Date, and ValueExpression identifies that
                            // property to the edit context. Required and Nullable are both passed
                            // as false.
                            __builder3.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxInputDate<global::System.Nullable<global::System.DateTime>>>(136);
                            __builder3.AddAttribute(137, "Label", (string)Loc.Form["Label_Date"]);
                            __builder3.AddAttribute(138, "Required", (bool?)false);
                            __builder3.AddAttribute(139, "Nullable", (bool?)false);
                            // Production sees the date without being able to change it.
                            __builder3.AddAttribute(140, "ReadOnly", (bool?)(Settings.UserRole is UserRole.Production));
                            __builder3.AddAttribute(141, "Value", ModelItem.Date);
                            __builder3.AddAttribute(142, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Nullable<global::System.DateTime>>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => ModelItem.Date = __value, ModelItem.Date)));
                            __builder3.AddAttribute(143, "ValueExpression", (Expression<Func<DateTime?>>)(() => ModelItem.Date));
                            __builder3.CloseComponent();
                            __builder3.CloseElement();
                            __builder3.AddMarkupContent(144, "\n                    ");
                            __builder3.OpenElement(145, "div");
                            __builder3.AddAttribute(146, "class", "col-12 col-sm-8 mb-3");
                            // Employee choices come from ListService.Employees, showing Name and
                            // storing Id into ModelItem.EmployeeId. Nullable is true, so the
                            // employee can be left unset, with localized texts for the empty
                            // choice and for missing data.
                            __builder3.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxSelect<int?, global::TelriRo.Core.Models.Employee>>(147);
                            __builder3.AddAttribute(148, "Label", (string)Loc.Form["Label_Employee"]);
                            __builder3.AddAttribute(149, "Data", ListService.Employees);
                            __builder3.AddAttribute(150, "TextSelector", (Func<Employee, string>)(i => i.Name));
                            __builder3.AddAttribute(151, "ValueSelector", (Func<Employee, int?>)(i => i.Id));
                            __builder3.AddAttribute(152, "Nullable", (bool?)true);
                            __builder3.AddAttribute(153, "NullText", (string)Loc.Form["Select_NullItem"]);
                            __builder3.AddAttribute(154, "NullDataText", (string)Loc.Form["Select_NullData"]);
                            __builder3.AddAttribute(155, "Value", ModelItem.EmployeeId);
                            __builder3.AddAttribute(156, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Nullable<int>>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => ModelItem.EmployeeId = __value, ModelItem.EmployeeId)));
                            __builder3.AddAttribute(157, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.EmployeeId));
                            __builder3.CloseComponent();
                            __builder3.CloseElement();
                            __builder3.AddMarkupContent(158, "\n                    ");
                            __builder3.OpenElement(159, "div");
                            __builder3.AddAttribute(160, "class", "col-12 col-sm-4 mb-3");
                            // Process options are the localized OrderStatus entries as key/text
                            // pairs, minus the entry whose key equals NotApplicable's integer
                            // value. The chosen key is stored as an int in ModelItem.Process.
                            __builder3.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxSelect<int?, global::System.Collections.Generic.KeyValuePair<int, string>>>(161);
                            __builder3.AddAttribute(162, "Label", (string)Loc.Form["Label_Process"]);
                            __builder3.AddAttribute(163, "Data", Loc.ToCollection<OrderStatus>().Where(i => i.Key != OrderStatus.NotApplicable.ToInt()));
                            __builder3.AddAttribute(164, "TextSelector", (Func<KeyValuePair<int, string>, string>)(i => i.Value));
                            __builder3.AddAttribute(165, "ValueSelector", (Func<KeyValuePair<int, string>, int?>)(i => i.Key));
                            __builder3.AddAttribute(166, "Nullable", (bool?)false);
                            // AutoSort is off, so options keep the order of the localized
                            // collection instead of being sorted by text.
                            __builder3.AddAttribute(167, "AutoSort", false);
                            // The roles are mirrored against the date field: only Production can
                            // change the process. With UserRole.Production the date is read-only
                            // and the process is editable; with any other role the date is
                            // editable and the process select is disabled.
                            __builder3.AddAttribute(168, "Enabled", (bool?)(Settings.UserRole is UserRole.Production));
                            __builder3.AddAttribute(169, "Value", ModelItem.Process);
                            __builder3.AddAttribute(170, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Nullable<int>>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => ModelItem.Process = __value, ModelItem.Process)));
                            __builder3.AddAttribute(171, "ValueExpression", (Expression<Func<int?>>)(() => ModelItem.Process));
                            __builder3.CloseComponent();
                            __builder3.CloseElement();
                            __builder3.AddMarkupContent(172, "\n                    ");
                            __builder3.OpenElement(173, "div");
                            __builder3.AddAttribute(174, "class", "col-12");
                            // Annotations is a free-text area bound both ways to
                            // ModelItem.Annotations, with no length or required settings given
                            // here.
                            __builder3.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxInputTextArea>(175);
                            __builder3.AddAttribute(176, "Label", (string)Loc.Form["Label_Annotations"]);
                            __builder3.AddAttribute(177, "Value", ModelItem.Annotations);
                            __builder3.AddAttribute(178, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => ModelItem.Annotations = __value, ModelItem.Annotations)));
                            __builder3.AddAttribute(179, "ValueExpression", (Expression<Func<string>>)(() => ModelItem.Annotations));
                            __builder3.CloseComponent();
                            __builder3.CloseElement();
                            __builder3.CloseElement();
                        }
                        ));
                        __builder2.CloseComponent();
                    }
                }
                ));
                // The footer gets Settings and ShouldCall, and HasHelp is fixed to true for this
                // report.
                __builder.AddAttribute(180, "FooterTemplate", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                    __builder2.OpenComponent<global::TelriRo.Web.Shared.ModalTemplates.ModalFooter>(181);
                    __builder2.AddAttribute(182, "Settings", Settings);
                    __builder2.AddAttribute(183, "ShouldCall", ShouldCall);
                    __builder2.AddAttribute(184, "HasHelp", true);
                    __builder2.CloseComponent();
                }
                ));
                // The modal instance is kept in Modal so base-class code can show or hide it; the
                // markup itself never opens it.
                __builder.AddComponentReferenceCapture(185, (__value) => {
                    Modal = (global::Havit.Blazor.Components.Web.Bootstrap.HxModal)__value;
                }
                );
                __builder.CloseComponent();
                __builder.AddMarkupContent(186, "\n\n");
                // A single GridDialog serves all rows. The item and dialog type it shows come from
                // ViewItem and GridDialogType at render time, so those must be set before the
                // dialog is used.
                __builder.OpenComponent<global::TelriRo.Web.Shared.DialogTemplates.GridDialog<TelriRo.Core.Models.Views.ProcessErrorReportView>>(187);
                __builder.AddAttribute(188, "Item", ViewItem);
                __builder.AddAttribute(189, "Type", GridDialogType);
                __builder.AddAttribute(190, "Settings", Settings);
                __builder.AddComponentReferenceCapture(191, (__value) => {
                    GridDialog = (global::TelriRo.Web.Shared.DialogTemplates.GridDialog<TelriRo.Core.Models.Views.ProcessErrorReportView>)__value;
                }
                );
                __builder.CloseComponent();
                __builder.AddMarkupContent(192, "\n\n");
                // The print dialog gets no parameters. It is reached only through the captured
                // PrintDialog reference.
                __builder.OpenComponent<global::TelriRo.Web.Shared.DialogTemplates.PrintDialog>(193);
                __builder.AddComponentReferenceCapture(194, (__value) => {
                    PrintDialog = (global::TelriRo.Web.Shared.DialogTemplates.PrintDialog)__value;
                }
                );
                __builder.CloseComponent();
            }
        }
    }
}
