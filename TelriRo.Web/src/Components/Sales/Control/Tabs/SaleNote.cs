/*
 * Builds the whole sale-note tab by hand on a RenderTreeBuilder. The main EditForm edits Note: its
 * id, date, note number, customer and seller, payment, branch, delivery type and money fields.
 * Inside it sits a grid of the note's items, which pulls its rows from NoteDataProvider. Below the
 * form, at the top level, come the picker modals for customers, employees, glass fittings and
 * glass sheets. After them come the extras form and three quick-view editors for the selected row,
 * plus the system-generator modal, the sale-options offcanvas, the grid dialog and the print
 * dialog. Shared component state links them: Note for the header and extras forms, ModelItem for
 * the selected row, and _orderGlassFitting and _orderGlassSheet for the item editors. Component
 * references such as Grid, the modals, _offcanvas, GridDialog and PrintDialog are filled in
 * through reference captures, which Blazor assigns only once a render has been applied.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Havit.Blazor.Components.Web.Bootstrap;
using Blazored.FluentValidation;
using FluentValidation;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Support.Components.Base;
using TelriRo.Web.Shared.GridTemplates;
using TelriRo.Web.Shared.DialogTemplates;
using TelriRo.Web.Shared.ModalTemplates;
using TelriRo.Web.Components.Directory;
using TelriRo.Web.Components.Inventory;
using TelriRo.Web.Support.Validation;
using static TelriRo.Shared.Support.Constants;

namespace TelriRo.Web.Components.Sales.Control.Tabs;

public partial class SaleNote : GridComponent<IOrderModel, IOrderModel>
{
    /// <summary>
    /// Renders the whole sale-note tab: the note form with its item grid and totals, then the
    /// modals, the sale-options offcanvas, the grid dialog and the print dialog. Blazor matches
    /// elements across renders by their sequence numbers, so keep each number fixed and rising
    /// within its builder. Renumbering or reusing one makes the diff rebuild or mismatch
    /// components.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // This outer div wraps only the main EditForm. The modals, offcanvas and dialogs that
        // follow are its siblings at the top level, so their own forms are never nested inside the
        // main form's HTML form element, which HTML does not allow.
        __builder.OpenElement(0, "div");
        // Quotations get an extra container class. Any other note, including a null Quotation,
        // gets an empty class.
        __builder.AddAttribute(1, "class", Note.Quotation == true ? "container-fluidSN" : "");
        // Passing Note as Model makes EditForm build an EditContext around this Note instance.
        // Every input bound below reports field changes to that context, and the validator
        // attached inside the form checks against it.
        __builder.OpenComponent<EditForm>(2);
        __builder.AddAttribute(3, "Model", Note);
        // Runs only after the note passes the validator declared inside the form.
        __builder.AddAttribute(4, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, async () =>
        {
            // EventCallback.Factory.Create with this as receiver re-renders the component after
            // the awaited SaveOption finishes. Values that SaveOption changes on Note therefore
            // show up without a manual StateHasChanged call.
            await SaveOption();
        }));
        // The ChildContent fragment receives the EditContext as context but never uses it
        // directly. Each input instead binds to a Note property and gets its field identity from
        // its own ValueExpression.
        __builder.AddAttribute(5, "ChildContent", (RenderFragment<EditContext>)((context) => (__builder2) =>
        {
            // FluentValidationValidator hooks into the EditContext that this EditForm cascades.
            // Only this form's context sees the rules given here, which is why the extras modal
            // adds a validator of its own.
            __builder2.OpenComponent<FluentValidationValidator>(6);
            // The validator is built on each render with the Note rule set. The priority modal
            // uses the Priority set on the same Note model, so each form checks only its own
            // fields.
            __builder2.AddAttribute(7, "Validator", (IValidator)new NoteValidator(Loc, NoteValidatorType.All));
            // With scanning off, only the validator given here runs. Otherwise other validators
            // found in the assembly could also apply to the model.
            __builder2.AddAttribute(8, "DisableAssemblyScanning", true);
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(9, "\n");
            __builder2.OpenElement(10, "div");
            __builder2.AddAttribute(11, "class", "row mb-auto");
            __builder2.OpenElement(12, "div");
            __builder2.AddAttribute(13, "class", "col-xxl-1 col-md-2 col-sm-4 col-12 mb-md-5 mb-3");
            // The note Id is shown as an int input. A new note whose Id is still zero simply
            // displays 0, because nothing here maps zero to an empty box.
            __builder2.OpenComponent<HxInputNumber<int>>(14);
            __builder2.AddAttribute(15, "Label", (string)Loc.Form["Label_Id"]);
            __builder2.AddAttribute(16, "CssClass", "bg-transparent");
            // The Id is shown but never user-edited. The binding is kept so the field takes part
            // in the edit context.
            __builder2.AddAttribute(17, "Enabled", (bool?)false);
            // Value, ValueChanged and ValueExpression together form the two-way binding used
            // throughout this file. Value feeds the input, ValueChanged writes the edited value
            // back, and ValueExpression lets the input find its FieldIdentifier for validation
            // messages and CSS state.
            __builder2.AddAttribute(18, "Value", Note.Id);
            __builder2.AddAttribute(19, "ValueChanged", EventCallback.Factory.Create<int>(this, __value => { Note.Id = __value; }));
            __builder2.AddAttribute(20, "ValueExpression", (Expression<Func<int>>)(() => Note.Id));
            __builder2.CloseComponent();
            __builder2.CloseElement();
            __builder2.AddMarkupContent(21, "\n    ");
            __builder2.OpenElement(22, "div");
            __builder2.AddAttribute(23, "class", "col-xxl-2 col-md-5 col-sm-4 col-12 mb-md-5 mb-3");
            // The date input is typed as DateTime?, so Note.Date may be null in memory even though
            // the picker offers no way to clear it.
            __builder2.OpenComponent<HxInputDate<DateTime?>>(24);
            __builder2.AddAttribute(25, "Label", (string)Loc.Form["Label_Date"]);
            // Nullable false and AllowDateChange false stop the date from being cleared or stepped
            // from the picker.
            __builder2.AddAttribute(26, "Nullable", (bool?)false);
            __builder2.AddAttribute(27, "AllowDateChange", (bool?)false);
            __builder2.AddAttribute(28, "CssClass", "bg-transparent");
            // Only Admin and Seller roles can change the note date.
            __builder2.AddAttribute(29, "Enabled", (bool?)(Settings.UserRole == UserRole.Administration || Settings.UserRole == UserRole.Sales));
            // The date shown is read from Note.Date on every render. Anything that replaces
            // Note.Date outside the picker appears here on the next render.
            __builder2.AddAttribute(30, "Value", Note.Date);
            __builder2.AddAttribute(31, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, __value => { Note.Date = __value; }));
            __builder2.AddAttribute(32, "ValueExpression", (Expression<Func<DateTime?>>)(() => Note.Date));
            __builder2.CloseComponent();
            __builder2.CloseElement();
            __builder2.AddMarkupContent(33, "\n    ");
            __builder2.OpenElement(34, "div");
            __builder2.AddAttribute(35, "class", "col-xxl-3 col-md-5 col-sm-4 col-12 mb-md-5 mb-5");
            // No Enabled attribute is passed, so the note-number field stays editable for every
            // role and both display modes, unlike the other header fields.
            __builder2.OpenComponent<HxInputText>(36);
            __builder2.AddAttribute(37, "Label", (string)Loc.Form["Label_Note"]);
            __builder2.AddAttribute(38, "Placeholder", (string)Loc.Form["Label_NotePlaceholder"]);
            __builder2.AddAttribute(39, "Value", Note.NoteNumber);
            __builder2.AddAttribute(40, "ValueChanged", EventCallback.Factory.Create<string>(this, __value => { Note.NoteNumber = __value; }));
            __builder2.AddAttribute(41, "ValueExpression", (Expression<Func<string>>)(() => Note.NoteNumber));
            __builder2.CloseComponent();
            __builder2.CloseElement();
            __builder2.AddMarkupContent(42, "\n    ");
            __builder2.OpenElement(43, "div");
            // The customer block is a flex container that aligns the stacked inputs and the search
            // button to the bottom edge. The button then lines up with the input line rather than
            // with the label above it.
            __builder2.AddAttribute(44, "class", "d-flex align-items-end col-12 col-sm-6 mb-5 col-md-6 mb-md-3 col-xxl-3 mb-xxl-5");
            __builder2.OpenElement(45, "div");
            // position-relative together with full width and height makes this div the anchor for
            // both position-absolute inputs inside the tooltip. Without it they would position
            // themselves against some outer ancestor and leave the block.
            __builder2.AddAttribute(46, "class", "position-relative w-100 h-100");
            // Wrapping both stacked inputs in one tooltip means hovering anywhere over the
            // customer field shows the Selector text, even though the id box underneath is
            // covered.
            __builder2.OpenComponent<HxTooltip>(47);
            // The tooltip shows the customer name taken through Selector. The two disabled inputs
            // below are stacked in the same spot, and the name box covers the id box.
            __builder2.AddAttribute(48, "Text", Note.Selector("Customer.Name", Loc));
            __builder2.AddAttribute(49, "ChildContent", (RenderFragment)((__builder3) =>
            {
                // CustomerId is int?, so a note with no customer shows an empty number box under
                // the name overlay rather than a zero.
                __builder3.OpenComponent<HxInputNumber<int?>>(50);
                __builder3.AddAttribute(51, "Label", (string)Loc.Form["Label_Customer"]);
                __builder3.AddAttribute(52, "CssClass", "position-absolute bottom-0 start-0 w-100");
                __builder3.AddAttribute(53, "InputCssClass", "bg-transparent");
                __builder3.AddAttribute(54, "Enabled", (bool?)false);
                // The id is bound so that the field takes part in the edit context and its
                // validation state. Because the input is disabled, typing never reaches
                // ValueChanged.
                __builder3.AddAttribute(55, "Value", Note.CustomerId);
                __builder3.AddAttribute(56, "ValueChanged", EventCallback.Factory.Create<int?>(this, __value => { Note.CustomerId = __value; }));
                __builder3.AddAttribute(57, "ValueExpression", (Expression<Func<int?>>)(() => Note.CustomerId));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(58, "\n                ");
                // The name box is rendered after the id box in the same absolute position. Later
                // siblings paint on top, so the name hides the number; swapping their order would
                // hide the name.
                __builder3.OpenComponent<HxInputText>(59);
                __builder3.AddAttribute(60, "Enabled", (bool?)false);
                __builder3.AddAttribute(61, "CssClass", "position-absolute bottom-0 start-0 w-100");
                __builder3.AddAttribute(62, "InputCssClass", "border-0");
                // The 1px margin and reduced width keep the name box inside the border of the id
                // input underneath it.
                __builder3.AddAttribute(63, "style", "margin: 1px; width: calc(100% - 2px);");
                // Both customer inputs only display what Note holds. They refresh on the next
                // render after Note.CustomerId and Note.CustomerName change.
                __builder3.AddAttribute(64, "Value", Note.CustomerName);
                __builder3.AddAttribute(65, "ValueChanged", EventCallback.Factory.Create<string>(this, __value => { Note.CustomerName = __value; }));
                __builder3.AddAttribute(66, "ValueExpression", (Expression<Func<string>>)(() => Note.CustomerName));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.CloseElement();
            __builder2.AddMarkupContent(67, "\n        ");
            // This search button is the only control in the block that is not disabled. It is laid
            // out next to the stacked inputs through the parent flex container.
            __builder2.OpenComponent<HxButton>(68);
            __builder2.AddAttribute(69, "Settings", ButtonSettingsMap[ButtonType.SearchCustomer]);
            __builder2.AddAttribute(70, "Tooltip", (string)Loc.Shared["ButtonCustomers_Tooltip"]);
            // The customer can only be set through the directory modal, because both customer
            // inputs are disabled.
            __builder2.AddAttribute(71, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
            {
                // OpenModal is awaited inside an EventCallback, so the component re-renders once
                // the call completes. The modal it targets is the Customers modal declared further
                // down, whose reference is held in ModalCustomers.
                await OpenModal(ModalComponentType.Customers);
            }));
            __builder2.CloseComponent();
            __builder2.CloseElement();
            __builder2.AddMarkupContent(72, "\n    ");
            __builder2.OpenElement(73, "div");
            __builder2.AddAttribute(74, "class", "d-flex align-items-end col-12 mb-5 col-sm-6 col-md-6 mb-md-3 col-xxl-3 mb-xxl-5");
            __builder2.OpenElement(75, "div");
            __builder2.AddAttribute(76, "class", "position-relative w-100 h-100");
            // The seller block repeats the customer layout: the same tooltip, the same stacked id
            // and name inputs and the same offsets, but bound to the Employee fields.
            __builder2.OpenComponent<HxTooltip>(77);
            __builder2.AddAttribute(78, "Text", Note.Selector("Employee.Name", Loc));
            __builder2.AddAttribute(79, "ChildContent", (RenderFragment)((__builder3) =>
            {
                // EmployeeId is int? like CustomerId, so a note with no seller yet shows an empty
                // box.
                __builder3.OpenComponent<HxInputNumber<int?>>(80);
                __builder3.AddAttribute(81, "Label", (string)Loc.Form["Label_Seller"]);
                __builder3.AddAttribute(82, "CssClass", "position-absolute bottom-0 start-0 w-100");
                // text-white on the seller id hides the number, so only the overlaid name reads.
                __builder3.AddAttribute(83, "InputCssClass", "text-white bg-transparent");
                __builder3.AddAttribute(84, "Enabled", (bool?)false);
                // Disabled like the customer id. The value reaches the field only through
                // Note.EmployeeId, never through typing.
                __builder3.AddAttribute(85, "Value", Note.EmployeeId);
                __builder3.AddAttribute(86, "ValueChanged", EventCallback.Factory.Create<int?>(this, __value => { Note.EmployeeId = __value; }));
                __builder3.AddAttribute(87, "ValueExpression", (Expression<Func<int?>>)(() => Note.EmployeeId));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(88, "\n                ");
                __builder3.OpenComponent<HxInputText>(89);
                __builder3.AddAttribute(90, "Enabled", (bool?)false);
                __builder3.AddAttribute(91, "CssClass", "position-absolute bottom-0 start-0 w-100");
                __builder3.AddAttribute(92, "InputCssClass", "border-0");
                // The 1px margin and the calc width match the customer name box, so both overlays
                // sit inside the border of the input beneath them in the same way.
                __builder3.AddAttribute(93, "style", "margin: 1px; width: calc(100% - 2px);");
                __builder3.AddAttribute(94, "Value", Note.EmployeeName);
                __builder3.AddAttribute(95, "ValueChanged", EventCallback.Factory.Create<string>(this, __value => { Note.EmployeeName = __value; }));
                __builder3.AddAttribute(96, "ValueExpression", (Expression<Func<string>>)(() => Note.EmployeeName));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.CloseElement();
            __builder2.AddMarkupContent(97, "\n        ");
            // Opens the Employees modal. A selection made there comes back through its
            // ItemSelected callback, OnEmployeeChanged.
            __builder2.OpenComponent<HxButton>(98);
            __builder2.AddAttribute(99, "Settings", ButtonSettingsMap[ButtonType.SearchEmployee]);
            __builder2.AddAttribute(100, "Tooltip", (string)Loc.Shared["ButtonEmployees_Tooltip"]);
            __builder2.AddAttribute(101, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
            {
                await OpenModal(ModalComponentType.Employees);
            }));
            __builder2.CloseComponent();
            __builder2.CloseElement();
            __builder2.CloseElement();
            __builder2.AddMarkupContent(102, "\n");
            __builder2.OpenElement(103, "div");
            // This button pair shows only below the md breakpoint. The copy in the side column,
            // hidden below md, covers wider screens. Change both together.
            __builder2.AddAttribute(104, "class", "d-md-none d-flex gap-2 justify-content-end");
            // The Extras button calls OpenExtrasModal. The extras modal declared below is the
            // priority form on Note, and its reference lives in ModalExtras.
            __builder2.OpenComponent<HxButton>(105);
            __builder2.AddAttribute(106, "Settings", ButtonSettingsMap[ButtonType.SaleExtras]);
            __builder2.AddAttribute(107, "Tooltip", (string)Loc.Shared["ButtonExtras_Tooltip"]);
            __builder2.AddAttribute(108, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
            {
                await OpenExtrasModal();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(109, "\n    ");
            // The Sale Options button carries an explicit color and localized text instead of a
            // ButtonSettingsMap entry, unlike the buttons next to it.
            __builder2.OpenComponent<HxButton>(110);
            __builder2.AddAttribute(111, "Color", (ThemeColor?)ThemeColor.Primary);
            __builder2.AddAttribute(112, "Text", (string)Loc.Form["ButtonSaleOptions_Text"]);
            __builder2.AddAttribute(113, "Tooltip", (string)Loc.Form["ButtonSaleOptions_Tooltip"]);
            __builder2.AddAttribute(114, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
            {
                // _offcanvas is set by the reference capture at sequence 686. It has a value only
                // after the first render has been applied, and a click can only happen after that.
                await _offcanvas.ShowAsync();
            }));
            __builder2.CloseComponent();
            __builder2.CloseElement();
            __builder2.AddMarkupContent(115, "\n");
            // The grid row splits into col-xxl-9 for the grid and col-xxl-3 for the side column.
            // Below the xxl breakpoint both take col-12 and stack, with the totals under the grid.
            __builder2.OpenElement(116, "div");
            __builder2.AddAttribute(117, "class", "row");
            __builder2.OpenElement(118, "div");
            __builder2.AddAttribute(119, "class", "col-12 col-xxl-9");
            // HxGrid is typed on IOrderModel. Each row can be any order kind that the note holds,
            // and each cell renders through GridItemOrder.
            __builder2.OpenComponent<HxGrid<IOrderModel>>(120);
            // Rows come from NoteDataProvider. The grid does not own a list of its own.
            __builder2.AddAttribute(121, "DataProvider", new GridDataProviderDelegate<IOrderModel>(NoteDataProvider));
            // SelectedDataItem reads ModelItem on every render, so the highlighted row is whatever
            // ModelItem holds at that moment. That includes null, when no row is highlighted.
            __builder2.AddAttribute(122, "SelectedDataItem", ModelItem);
            // Selecting a row goes through OnSelectedItemChanged rather than a plain assignment to
            // ModelItem.
            __builder2.AddAttribute(123, "SelectedDataItemChanged", EventCallback.Factory.Create<IOrderModel>(this, OnSelectedItemChanged));
            // ItemsPerPage sets the page size. The grid asks NoteDataProvider for one page of rows
            // at a time instead of rendering every row of the note at once.
            __builder2.AddAttribute(124, "PageSize", (int?)ItemsPerPage);
            __builder2.AddAttribute(125, "Columns", (RenderFragment)((__builder3) =>
            {
                // Each data column follows one pattern: the column Id, the Selector key and the
                // GridItemOrder Property are the same text. The cell shown and the key it sorts by
                // therefore come from the same property name, and a rename must change all three
                // together.
                __builder3.OpenComponent<HxGridColumn<IOrderModel>>(126);
                __builder3.AddAttribute(127, "Id", "Id");
                __builder3.AddAttribute(128, "HeaderText", (string)Loc.Grid["Header_Id"]);
                // Every column sorts by the localized value that Selector returns for its
                // property. The sort follows what is displayed, not the raw field.
                __builder3.AddAttribute(129, "SortKeySelector", (Expression<Func<IOrderModel, IComparable>>)(i => i.Selector("Id", Loc)));
                // The grid opens sorted by Id.
                __builder3.AddAttribute(130, "IsDefaultSortColumn", true);
                // ItemTemplate gets the row as i. DisplayMode is passed to every cell, so a cell
                // can render differently when the tab runs in a different display mode.
                __builder3.AddAttribute(131, "ItemTemplate", (RenderFragment<IOrderModel>)((i) => (__builder4) =>
                {
                    __builder4.OpenComponent<GridItemOrder>(132);
                    __builder4.AddAttribute(133, "Model", i);
                    __builder4.AddAttribute(134, "Property", "Id");
                    __builder4.AddAttribute(135, "DisplayMode", DisplayMode);
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(136, "\n                ");
                // The Specs column follows the same Id, Selector and Property pattern as the Id
                // column, but it is not the default sort.
                __builder3.OpenComponent<HxGridColumn<IOrderModel>>(137);
                __builder3.AddAttribute(138, "Id", "Specs");
                __builder3.AddAttribute(139, "HeaderText", (string)Loc.Grid["Header_Specs"]);
                __builder3.AddAttribute(140, "SortKeySelector", (Expression<Func<IOrderModel, IComparable>>)(i => i.Selector("Specs", Loc)));
                __builder3.AddAttribute(141, "ItemTemplate", (RenderFragment<IOrderModel>)((i) => (__builder4) =>
                {
                    __builder4.OpenComponent<GridItemOrder>(142);
                    __builder4.AddAttribute(143, "Model", i);
                    __builder4.AddAttribute(144, "Property", "Specs");
                    __builder4.AddAttribute(145, "DisplayMode", DisplayMode);
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(146, "\n                ");
                // The Dimensions column sorts by what Selector returns for Dimensions. The order
                // is therefore whatever that returned IComparable defines, not any numeric size.
                __builder3.OpenComponent<HxGridColumn<IOrderModel>>(147);
                __builder3.AddAttribute(148, "Id", "Dimensions");
                __builder3.AddAttribute(149, "HeaderText", (string)Loc.Grid["Header_Dimensions"]);
                __builder3.AddAttribute(150, "SortKeySelector", (Expression<Func<IOrderModel, IComparable>>)(i => i.Selector("Dimensions", Loc)));
                __builder3.AddAttribute(151, "ItemTemplate", (RenderFragment<IOrderModel>)((i) => (__builder4) =>
                {
                    __builder4.OpenComponent<GridItemOrder>(152);
                    __builder4.AddAttribute(153, "Model", i);
                    __builder4.AddAttribute(154, "Property", "Dimensions");
                    __builder4.AddAttribute(155, "DisplayMode", DisplayMode);
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(156, "\n                ");
                // The Concept column sorts on the localized concept text, so the order can change
                // with the user's language.
                __builder3.OpenComponent<HxGridColumn<IOrderModel>>(157);
                __builder3.AddAttribute(158, "Id", "Concept");
                __builder3.AddAttribute(159, "HeaderText", (string)Loc.Grid["Header_Concept"]);
                __builder3.AddAttribute(160, "SortKeySelector", (Expression<Func<IOrderModel, IComparable>>)(i => i.Selector("Concept", Loc)));
                __builder3.AddAttribute(161, "ItemTemplate", (RenderFragment<IOrderModel>)((i) => (__builder4) =>
                {
                    __builder4.OpenComponent<GridItemOrder>(162);
                    __builder4.AddAttribute(163, "Model", i);
                    __builder4.AddAttribute(164, "Property", "Concept");
                    __builder4.AddAttribute(165, "DisplayMode", DisplayMode);
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(166, "\n                ");
                // The Price column uses the same pattern; its sort key is Selector's result for
                // Price rather than the raw price field.
                __builder3.OpenComponent<HxGridColumn<IOrderModel>>(167);
                __builder3.AddAttribute(168, "Id", "Price");
                __builder3.AddAttribute(169, "HeaderText", (string)Loc.Grid["Header_Price"]);
                __builder3.AddAttribute(170, "SortKeySelector", (Expression<Func<IOrderModel, IComparable>>)(i => i.Selector("Price", Loc)));
                __builder3.AddAttribute(171, "ItemTemplate", (RenderFragment<IOrderModel>)((i) => (__builder4) =>
                {
                    __builder4.OpenComponent<GridItemOrder>(172);
                    __builder4.AddAttribute(173, "Model", i);
                    __builder4.AddAttribute(174, "Property", "Price");
                    __builder4.AddAttribute(175, "DisplayMode", DisplayMode);
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(176, "\n                ");
                // The Quantity column, like the others, sorts through Selector instead of the raw
                // number.
                __builder3.OpenComponent<HxGridColumn<IOrderModel>>(177);
                __builder3.AddAttribute(178, "Id", "Quantity");
                __builder3.AddAttribute(179, "HeaderText", (string)Loc.Grid["Header_Quantity"]);
                __builder3.AddAttribute(180, "SortKeySelector", (Expression<Func<IOrderModel, IComparable>>)(i => i.Selector("Quantity", Loc)));
                __builder3.AddAttribute(181, "ItemTemplate", (RenderFragment<IOrderModel>)((i) => (__builder4) =>
                {
                    __builder4.OpenComponent<GridItemOrder>(182);
                    __builder4.AddAttribute(183, "Model", i);
                    __builder4.AddAttribute(184, "Property", "Quantity");
                    __builder4.AddAttribute(185, "DisplayMode", DisplayMode);
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(186, "\n                ");
                __builder3.OpenComponent<HxGridColumn<IOrderModel>>(187);
                // The Id, Property and Selector key for this column are all "Total", while its
                // header text uses the Header_Subtotal resource key.
                __builder3.AddAttribute(188, "Id", "Total");
                __builder3.AddAttribute(189, "HeaderText", (string)Loc.Grid["Header_Subtotal"]);
                __builder3.AddAttribute(190, "SortKeySelector", (Expression<Func<IOrderModel, IComparable>>)(i => i.Selector("Total", Loc)));
                __builder3.AddAttribute(191, "ItemTemplate", (RenderFragment<IOrderModel>)((i) => (__builder4) =>
                {
                    __builder4.OpenComponent<GridItemOrder>(192);
                    __builder4.AddAttribute(193, "Model", i);
                    __builder4.AddAttribute(194, "Property", "Total");
                    __builder4.AddAttribute(195, "DisplayMode", DisplayMode);
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(196, "\n                ");
                __builder3.OpenComponent<HxGridColumn<IOrderModel>>(197);
                // The Options column has no SortKeySelector, so it cannot be sorted.
                __builder3.AddAttribute(198, "Id", "Options");
                __builder3.AddAttribute(199, "HeaderText", (string)Loc.Grid["Header_Options"]);
                __builder3.AddAttribute(200, "ItemTemplate", (RenderFragment<IOrderModel>)((i) => (__builder4) =>
                {
                    // The options cell gets the row item plus Settings and ShouldCall. Delete and
                    // restore are raised back to this component as parameterless callbacks.
                    __builder4.OpenComponent<GridOptionsOrder>(201);
                    __builder4.AddAttribute(202, "Item", i);
                    // Delete and restore visibility comes from Settings and ShouldCall, passed to
                    // the options cell for each row.
                    __builder4.AddAttribute(203, "Settings", Settings);
                    __builder4.AddAttribute(204, "ShouldCall", ShouldCall);
                    // Each row's lambda captures its own i, so the delete callback acts on the row
                    // it was rendered for, even when the grid pages or re-sorts later.
                    __builder4.AddAttribute(205, "DeleteButtonClicked", EventCallback.Factory.Create(this, async () =>
                    {
                        await DeleteItemFromNote(i);
                    }));
                    // Restore captures i the same way. The re-render that follows a restore comes
                    // from EventCallback, with this as the receiver.
                    __builder4.AddAttribute(206, "RestoreButtonClicked", EventCallback.Factory.Create(this, async () =>
                    {
                        await RestoreItemToNote(i);
                    }));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
            }));
            // The grid shows EmptyDataTemplate when the data provider returns no rows for the
            // current request.
            __builder2.AddAttribute(207, "EmptyDataTemplate", (RenderFragment)((__builder3) =>
            {
                __builder3.OpenComponent<GridEmpty>(208);
                __builder3.AddAttribute(209, "Settings", Settings);
                // Only the first part of Query is passed to the empty-grid message.
                __builder3.AddAttribute(210, "SearchQuery", Query.Item1);
                __builder3.CloseComponent();
            }));
            // Grid is assigned when this render is applied. It is therefore unset during the first
            // BuildRenderTree call and must not be used before the first render completes.
            __builder2.AddComponentReferenceCapture(211, (__value) =>
            {
                Grid = (HxGrid<IOrderModel>)__value;
            });
            __builder2.CloseComponent();
            __builder2.CloseElement();
            __builder2.AddMarkupContent(212, "\n    ");
            __builder2.OpenElement(213, "div");
            // This side column holds the wide-screen buttons, the payment and branch selects, the
            // money fields and the form's action buttons.
            __builder2.AddAttribute(214, "class", "col-12 col-xxl-3");
            __builder2.OpenElement(215, "div");
            // Side-column copy of the Extras and Sale Options buttons, shown from md upward.
            __builder2.AddAttribute(216, "class", "d-none d-md-flex justify-content-end gap-2");
            // These are the wide-screen twins of the small-screen Extras and Sale Options buttons.
            // They call the same OpenExtrasModal and _offcanvas.ShowAsync, so both layouts behave
            // alike.
            __builder2.OpenComponent<HxButton>(217);
            __builder2.AddAttribute(218, "Settings", ButtonSettingsMap[ButtonType.SaleExtras]);
            __builder2.AddAttribute(219, "Tooltip", (string)Loc.Shared["ButtonExtras_Tooltip"]);
            __builder2.AddAttribute(220, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
            {
                await OpenExtrasModal();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(221, "\n            ");
            __builder2.OpenComponent<HxButton>(222);
            __builder2.AddAttribute(223, "Color", (ThemeColor?)ThemeColor.Primary);
            __builder2.AddAttribute(224, "Text", (string)Loc.Form["ButtonSaleOptions_Text"]);
            __builder2.AddAttribute(225, "Tooltip", (string)Loc.Form["ButtonSaleOptions_Tooltip"]);
            __builder2.AddAttribute(226, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
            {
                await _offcanvas.ShowAsync();
            }));
            __builder2.CloseComponent();
            __builder2.CloseElement();
            __builder2.AddMarkupContent(227, "\n        ");
            // This div has no class of its own. It only groups the payment, branch, delivery and
            // money rows inside the side column.
            __builder2.OpenElement(228, "div");
            __builder2.OpenElement(229, "div");
            __builder2.AddAttribute(230, "class", "row mt-5 mb-3");
            // The select's options are KeyValuePair<int, string> entries. The int key is the
            // stored value and the string is the label, so Note.PaymentType holds the numeric key
            // of the chosen enum value.
            __builder2.OpenComponent<HxSelect<int?, KeyValuePair<int, string>>>(231);
            __builder2.AddAttribute(232, "Label", (string)Loc.Form["Label_PaymentType"]);
            // Options are the localized PaymentType values. AutoSort false keeps them in
            // collection order rather than sorting by text.
            __builder2.AddAttribute(233, "Data", Loc.ToCollection<PaymentType>());
            // ValueSelector maps an option to its int key and TextSelector to its localized text.
            // For example, picking the entry with key 2 stores 2 in Note.PaymentType.
            __builder2.AddAttribute(234, "ValueSelector", (Func<KeyValuePair<int, string>, int?>)((i) => i.Key));
            __builder2.AddAttribute(235, "TextSelector", (Func<KeyValuePair<int, string>, string>)((i) => i.Value));
            // With Nullable false, the select offers no empty choice. The user can move between
            // payment types but cannot clear the field back to null.
            __builder2.AddAttribute(236, "Nullable", (bool?)false);
            __builder2.AddAttribute(237, "AutoSort", false);
            // Editable in Full display mode, or for Admin and Seller in any mode. The same rule is
            // used for branch, adjustments, advance, priority and freight.
            __builder2.AddAttribute(238, "Enabled", (bool?)(Settings.DisplayMode == ComponentDisplayMode.Full || (Settings.UserRole == UserRole.Administration || Settings.UserRole == UserRole.Sales)));
            __builder2.AddAttribute(239, "Value", Note.PaymentType);
            __builder2.AddAttribute(240, "ValueChanged", EventCallback.Factory.Create<int?>(this, __value => { Note.PaymentType = __value; }));
            __builder2.AddAttribute(241, "ValueExpression", (Expression<Func<int?>>)(() => Note.PaymentType));
            __builder2.CloseComponent();
            __builder2.CloseElement();
            __builder2.AddMarkupContent(242, "\n            ");
            __builder2.OpenElement(243, "div");
            __builder2.AddAttribute(244, "class", "row mb-3");
            __builder2.OpenComponent<HxSelect<int?, KeyValuePair<int, string>>>(245);
            __builder2.AddAttribute(246, "Label", (string)Loc.Form["Label_BranchOffice"]);
            // The branch options are built from the TenantId enum, so the stored Note.BranchOffice
            // is that enum's integer key.
            __builder2.AddAttribute(247, "Data", Loc.ToCollection<TenantId>());
            __builder2.AddAttribute(248, "TextSelector", (Func<KeyValuePair<int, string>, string>)((i) => i.Value));
            __builder2.AddAttribute(249, "ValueSelector", (Func<KeyValuePair<int, string>, int?>)((i) => i.Key));
            __builder2.AddAttribute(250, "Nullable", (bool?)false);
            __builder2.AddAttribute(251, "AutoSort", false);
            // Worked through: a Warehouse user in Minimal mode gets false || (false || false) =
            // false, so branch is locked. The same user in Full mode gets true. A Sales user gets
            // true in either mode.
            __builder2.AddAttribute(252, "Enabled", (bool?)(Settings.DisplayMode == ComponentDisplayMode.Full || (Settings.UserRole == UserRole.Administration || Settings.UserRole == UserRole.Sales)));
            __builder2.AddAttribute(253, "Value", Note.BranchOffice);
            __builder2.AddAttribute(254, "ValueChanged", EventCallback.Factory.Create<int?>(this, __value => { Note.BranchOffice = __value; }));
            __builder2.AddAttribute(255, "ValueExpression", (Expression<Func<int?>>)(() => Note.BranchOffice));
            __builder2.CloseComponent();
            __builder2.CloseElement();
            // Delivery type is rendered only when the note holds glass fittings. While hidden, any
            // value already stored in DeliveryType stays as it is.
            if (Note.HasGlassFittings)
            {
                // This optional block owns sequences 256 to 269. When HasGlassFittings flips,
                // Blazor inserts or removes just this block, and the div at 270 keeps its identity
                // because no sequence number is shared.
                __builder2.OpenElement(256, "div");
                __builder2.AddAttribute(257, "class", "row mb-3");
                __builder2.OpenComponent<HxSelect<int?, KeyValuePair<int, string>>>(258);
                __builder2.AddAttribute(259, "Label", (string)Loc.Form["Label_DeliveryType"]);
                // The delivery options come from the GlassFittingDeliveryType enum. The stored
                // Note.DeliveryType is its int key, or null when the empty choice is picked.
                __builder2.AddAttribute(260, "Data", Loc.ToCollection<GlassFittingDeliveryType>());
                __builder2.AddAttribute(261, "TextSelector", (Func<KeyValuePair<int, string>, string>)((i) => i.Value));
                __builder2.AddAttribute(262, "ValueSelector", (Func<KeyValuePair<int, string>, int?>)((i) => i.Key));
                // Unlike payment and branch, delivery type may be left empty, with NullText shown
                // as the empty choice.
                __builder2.AddAttribute(263, "Nullable", (bool?)true);
                __builder2.AddAttribute(264, "AutoSort", false);
                __builder2.AddAttribute(265, "NullText", (string)Loc.Form["Select_NullItem"]);
                // NullDataText is shown when the localized delivery collection has no entries,
                // rather than an empty list.
                __builder2.AddAttribute(266, "NullDataText", (string)Loc.Form["Select_NullData"]);
                __builder2.AddAttribute(267, "Value", Note.DeliveryType);
                __builder2.AddAttribute(268, "ValueChanged", EventCallback.Factory.Create<int?>(this, __value => { Note.DeliveryType = __value; }));
                __builder2.AddAttribute(269, "ValueExpression", (Expression<Func<int?>>)(() => Note.DeliveryType));
                __builder2.CloseComponent();
                __builder2.CloseElement();
            }
            // This row pairs the read-only subtotal with the editable adjustments, each taking
            // half the width with col-6.
            __builder2.OpenElement(270, "div");
            __builder2.AddAttribute(271, "class", "row mb-3");
            __builder2.OpenElement(272, "div");
            __builder2.AddAttribute(273, "class", "col-6");
            __builder2.OpenComponent<HxInputNumber<float?>>(274);
            __builder2.AddAttribute(275, "Label", (string)Loc.Form["Label_Subtotal"]);
            // The "$" prefix is a fixed literal in the input group, not a localized or
            // culture-based currency symbol.
            __builder2.AddAttribute(276, "InputGroupStartText", "$");
            // Subtotal, total and balance are display-only. Their values come from elsewhere, and
            // typing never changes them.
            __builder2.AddAttribute(277, "Enabled", (bool?)false);
            __builder2.AddAttribute(278, "Value", Note.Subtotal);
            __builder2.AddAttribute(279, "ValueChanged", EventCallback.Factory.Create<float?>(this, __value => { Note.Subtotal = __value; }));
            __builder2.AddAttribute(280, "ValueExpression", (Expression<Func<float?>>)(() => Note.Subtotal));
            __builder2.CloseComponent();
            __builder2.CloseElement();
            __builder2.AddMarkupContent(281, "\n                ");
            __builder2.OpenElement(282, "div");
            __builder2.AddAttribute(283, "class", "col-6");
            // Adjustments is a float? input. Clearing the box passes null to OnAdjustmentsChanged
            // rather than zero.
            __builder2.OpenComponent<HxInputNumber<float?>>(284);
            __builder2.AddAttribute(285, "Label", (string)Loc.Form["Label_Adjustments"]);
            __builder2.AddAttribute(286, "InputGroupStartText", "$");
            __builder2.AddAttribute(287, "Value", Note.Adjustments);
            // Adjustments go through OnAdjustmentsChanged instead of a direct assignment, so any
            // work done on change runs whenever the value is edited.
            __builder2.AddAttribute(288, "ValueChanged", EventCallback.Factory.Create<float?>(this, OnAdjustmentsChanged));
            // ValueExpression stays on Note.Adjustments, so validation messages and field state
            // attach to that property even though the write goes through the handler.
            __builder2.AddAttribute(289, "ValueExpression", (Expression<Func<float?>>)(() => Note.Adjustments));
            __builder2.AddAttribute(290, "Enabled", (bool?)(Settings.DisplayMode == ComponentDisplayMode.Full || (Settings.UserRole == UserRole.Administration || Settings.UserRole == UserRole.Sales)));
            __builder2.CloseComponent();
            __builder2.CloseElement();
            __builder2.CloseElement();
            __builder2.AddMarkupContent(291, "\n\n            ");
            __builder2.OpenElement(292, "div");
            __builder2.AddAttribute(293, "class", "row mb-3");
            __builder2.OpenComponent<HxInputNumber<float?>>(294);
            __builder2.AddAttribute(295, "Label", (string)Loc.Form["Label_Total"]);
            __builder2.AddAttribute(296, "InputGroupStartText", "$");
            // InputGroupSize Large renders the total bigger than the other money fields in the
            // side column.
            __builder2.AddAttribute(297, "InputGroupSize", (InputSize?)InputSize.Large);
            __builder2.AddAttribute(298, "Enabled", (bool?)false);
            __builder2.AddAttribute(299, "Value", Note.Total);
            __builder2.AddAttribute(300, "ValueChanged", EventCallback.Factory.Create<float?>(this, __value => { Note.Total = __value; }));
            __builder2.AddAttribute(301, "ValueExpression", (Expression<Func<float?>>)(() => Note.Total));
            __builder2.CloseComponent();
            __builder2.CloseElement();
            __builder2.AddMarkupContent(302, "\n            ");
            __builder2.OpenElement(303, "div");
            __builder2.AddAttribute(304, "class", "row mb-3");
            __builder2.OpenElement(305, "div");
            __builder2.AddAttribute(306, "class", "col-6");
            // Advance takes the left half of the row, and the read-only balance takes the right
            // half.
            __builder2.OpenComponent<HxInputNumber<float?>>(307);
            __builder2.AddAttribute(308, "Label", (string)Loc.Form["Label_Advance"]);
            __builder2.AddAttribute(309, "InputGroupStartText", "$");
            __builder2.AddAttribute(310, "Value", Note.Advance);
            // Advance likewise goes through OnAdvancedChanged rather than setting Note.Advance
            // directly.
            __builder2.AddAttribute(311, "ValueChanged", EventCallback.Factory.Create<float?>(this, OnAdvancedChanged));
            // As with adjustments, ValueExpression keeps validation tied to Note.Advance while
            // OnAdvancedChanged handles the write.
            __builder2.AddAttribute(312, "ValueExpression", (Expression<Func<float?>>)(() => Note.Advance));
            __builder2.AddAttribute(313, "Enabled", (bool?)(Settings.DisplayMode == ComponentDisplayMode.Full || (Settings.UserRole == UserRole.Administration || Settings.UserRole == UserRole.Sales)));
            __builder2.CloseComponent();
            __builder2.CloseElement();
            __builder2.AddMarkupContent(314, "\n                ");
            __builder2.OpenElement(315, "div");
            __builder2.AddAttribute(316, "class", "col-6");
            // Balance is disabled, so its ValueChanged binding is never reached by typing. The
            // shown value follows whatever Note.Balance holds at render time.
            __builder2.OpenComponent<HxInputNumber<float?>>(317);
            __builder2.AddAttribute(318, "Label", (string)Loc.Form["Label_Balance"]);
            __builder2.AddAttribute(319, "InputGroupStartText", "$");
            __builder2.AddAttribute(320, "Enabled", (bool?)false);
            __builder2.AddAttribute(321, "Value", Note.Balance);
            __builder2.AddAttribute(322, "ValueChanged", EventCallback.Factory.Create<float?>(this, __value => { Note.Balance = __value; }));
            __builder2.AddAttribute(323, "ValueExpression", (Expression<Func<float?>>)(() => Note.Balance));
            __builder2.CloseComponent();
            __builder2.CloseElement();
            __builder2.CloseElement();
            __builder2.CloseElement();
            __builder2.AddMarkupContent(324, "\n        ");
            // justify-content-between pushes the left group (Clear or Print) and the submit button
            // to opposite ends of the row.
            __builder2.OpenElement(325, "div");
            __builder2.AddAttribute(326, "class", "d-flex mt-5 justify-content-between");
            __builder2.OpenElement(327, "div");
            __builder2.AddAttribute(328, "class", "d-flex gap-2");
            // Clear is offered only in Full mode, and Print only in Minimal mode, so the two never
            // appear together.
            if (Settings.DisplayMode == ComponentDisplayMode.Full)
            {
                // The Clear button renders only in Full mode, which uses sequences 329 to 332. The
                // Print block uses different numbers, so the diff never mixes the two.
                __builder2.OpenComponent<HxButton>(329);
                __builder2.AddAttribute(330, "Settings", ButtonSettingsMap[ButtonType.Clear]);
                __builder2.AddAttribute(331, "Tooltip", (string)Loc.Shared["ButtonClearNote_Tooltip"]);
                __builder2.AddAttribute(332, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                {
                    // ClearNote is awaited inside an EventCallback, so the form re-renders after
                    // the note has been cleared.
                    await ClearNote();
                }));
                __builder2.CloseComponent();
            }
            if (Settings.DisplayMode == ComponentDisplayMode.Minimal)
            {
                __builder2.OpenComponent<HxButton>(333);
                __builder2.AddAttribute(334, "Settings", ButtonSettingsMap[ButtonType.Print]);
                __builder2.AddAttribute(335, "Tooltip", (string)Loc.Shared["ButtonPrint_Tooltip"]);
                // Print is disabled while ShouldCall is false.
                __builder2.AddAttribute(336, "Enabled", (bool?)ShouldCall);
                __builder2.AddAttribute(337, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
                {
                    // PrintPdf runs only when Print is enabled. The print dialog declared at the
                    // end of the tree has its reference in PrintDialog.
                    await PrintPdf();
                }));
                __builder2.CloseComponent();
            }
            __builder2.CloseElement();
            // Full mode always shows submit. In Minimal mode, Administration and Sales always get it, and
            // Warehouse only when the note is a quotation. A null Quotation counts as not a
            // quotation.
            if (Settings.DisplayMode == ComponentDisplayMode.Full || (Settings.DisplayMode == ComponentDisplayMode.Minimal && (Settings.UserRole == UserRole.Administration || Settings.UserRole == UserRole.Sales || (Note.Quotation == true && Settings.UserRole == UserRole.Warehouse))))
            {
                // HxSubmit sits inside the main EditForm. Clicking it submits this form, which
                // runs the Note validator first and calls SaveOption only when validation passes.
                __builder2.OpenComponent<HxSubmit>(338);
                // The same key serves as text and tooltip: "Continue" in Full mode, "Update" in
                // Minimal mode.
                __builder2.AddAttribute(339, "Text", (string)Loc.Form[Settings.DisplayMode == ComponentDisplayMode.Full ? "Continue_Button" : "Update_Button"]);
                __builder2.AddAttribute(340, "Tooltip", (string)Loc.Form[Settings.DisplayMode == ComponentDisplayMode.Full ? "Continue_Button" : "Update_Button"]);
                // The submit button uses the Danger theme color with white text, so it stands
                // apart from the Primary-colored Sale Options button.
                __builder2.AddAttribute(341, "Color", (ThemeColor?)ThemeColor.Danger);
                __builder2.AddAttribute(342, "CssClass", "text-white");
                __builder2.CloseComponent();
            }
            __builder2.CloseElement();
            __builder2.CloseElement();
            __builder2.CloseElement();
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(343, "\n\n");
        // The Customers picker modal. It is declared after the form at the top level and stays
        // unseen until OpenModal shows it through ModalCustomers.
        __builder.OpenComponent<HxModal>(344);
        // The title key is the enum name plus "_Title". Each ModalComponentType used here needs a
        // matching entry in the modal resources.
        __builder.AddAttribute(345, "Title", (string)Loc.Modal[ModalComponentType.Customers.GetName() + "_Title"]);
        __builder.AddAttribute(346, "Size", (ModalSize?)ModalSize.Large);
        __builder.AddAttribute(347, "BodyTemplate", (RenderFragment)((__builder2) =>
        {
            __builder2.AddContent(348, Theme.DialogTemplateLeft());
            __builder2.AddMarkupContent(349, "\n        ");
            // The Customers list runs in Modal display mode. Choosing an entry raises ItemSelected
            // with a CustomerView, which is handled by OnCustomerChanged.
            __builder2.OpenComponent<Customers>(350);
            __builder2.AddAttribute(351, "DisplayMode", ComponentDisplayMode.Modal);
            __builder2.AddAttribute(352, "ItemSelected", EventCallback.Factory.Create<CustomerView>(this, OnCustomerChanged));
            __builder2.CloseComponent();
        }));
        __builder.AddComponentReferenceCapture(353, (__value) =>
        {
            ModalCustomers = (HxModal)__value;
        });
        __builder.CloseComponent();
        __builder.AddMarkupContent(354, "\n\n");
        // The Employees picker mirrors the Customers modal. Its title comes from the Employees
        // enum name, and its selection goes to OnEmployeeChanged.
        __builder.OpenComponent<HxModal>(355);
        __builder.AddAttribute(356, "Title", (string)Loc.Modal[ModalComponentType.Employees.GetName() + "_Title"]);
        __builder.AddAttribute(357, "Size", (ModalSize?)ModalSize.Large);
        __builder.AddAttribute(358, "BodyTemplate", (RenderFragment)((__builder2) =>
        {
            __builder2.AddContent(359, Theme.DialogTemplateLeft());
            __builder2.AddMarkupContent(360, "\n        ");
            __builder2.OpenComponent<Employees>(361);
            __builder2.AddAttribute(362, "DisplayMode", ComponentDisplayMode.Modal);
            __builder2.AddAttribute(363, "ItemSelected", EventCallback.Factory.Create<EmployeeView>(this, OnEmployeeChanged));
            __builder2.CloseComponent();
        }));
        __builder.AddComponentReferenceCapture(364, (__value) =>
        {
            ModalEmployees = (HxModal)__value;
        });
        __builder.CloseComponent();
        __builder.AddMarkupContent(365, "\n\n");
        // The extras modal holds the priority form. With no Size passed, it opens at HxModal's
        // default size rather than Large.
        __builder.OpenComponent<HxModal>(366);
        __builder.AddAttribute(367, "Title", (string)Loc.Modal[ModalComponentType.Extras.GetName() + "_Title"]);
        // Without a close button, the modal is dismissed only by what its body or footer does, or
        // by any other way HxModal offers.
        __builder.AddAttribute(368, "ShowCloseButton", (bool?)false);
        __builder.AddAttribute(369, "BodyTemplate", (RenderFragment)((__builder2) =>
        {
            __builder2.AddContent(370, Theme.DialogTemplateLeft());
            __builder2.AddMarkupContent(371, "\n        ");
            // This second EditForm gets the same Note as Model, so it builds its own EditContext
            // on that object. Values are shared with the main form, but each form keeps its own
            // validation messages.
            __builder2.OpenComponent<EditForm>(372);
            __builder2.AddAttribute(373, "Model", Note);
            // The footer submit sits outside this form and targets it through FormId. The id
            // supplied in EditFormAttributes2 must equal the FormId string in this modal's footer.
            __builder2.AddAttribute(374, "AdditionalAttributes", EditFormAttributes2);
            // SavePriority runs only after the Priority rule set below passes.
            __builder2.AddAttribute(375, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, async () =>
            {
                await SavePriority();
            }));
            __builder2.AddAttribute(376, "ChildContent", (RenderFragment<EditContext>)((context) => (__builder3) =>
            {
                __builder3.OpenComponent<FluentValidationValidator>(377);
                // The NotePopUp rule set validates the priority fields on the same Note instance
                // edited in the main form.
                __builder3.AddAttribute(378, "Validator", (IValidator)new NoteValidator(Loc, NoteValidatorType.Priority));
                __builder3.AddAttribute(379, "DisableAssemblyScanning", true);
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(380, "\n            ");
                __builder3.OpenElement(381, "div");
                __builder3.AddAttribute(382, "class", "row");
                // The priority annotations text area has Enabled set to true explicitly, so it
                // stays editable for every role and display mode.
                __builder3.OpenComponent<HxInputTextArea>(383);
                __builder3.AddAttribute(384, "Label", (string)Loc.Form["Label_PriorityAnnotations"]);
                __builder3.AddAttribute(385, "Enabled", (bool?)true);
                __builder3.AddAttribute(386, "Value", Note.PriorityAnnotations);
                __builder3.AddAttribute(387, "ValueChanged", EventCallback.Factory.Create<string>(this, __value => { Note.PriorityAnnotations = __value; }));
                __builder3.AddAttribute(388, "ValueExpression", (Expression<Func<string>>)(() => Note.PriorityAnnotations));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(389, "\n            ");
                __builder3.OpenElement(390, "div");
                __builder3.AddAttribute(391, "class", "row");
                __builder3.OpenElement(392, "div");
                __builder3.AddAttribute(393, "class", "col-6");
                // Priority is an int? select over the PriorityType collection. With Nullable false
                // it offers no empty choice, and its ValueChanged goes through OnPriorityChanged.
                __builder3.OpenComponent<HxSelect<int?, KeyValuePair<int, string>>>(394);
                __builder3.AddAttribute(395, "Label", (string)Loc.Form["Label_Priority"]);
                __builder3.AddAttribute(396, "Data", Loc.ToCollection<PriorityType>());
                __builder3.AddAttribute(397, "Value", Note.Priority);
                // Priority changes go through OnPriorityChanged rather than a plain assignment.
                __builder3.AddAttribute(398, "ValueChanged", EventCallback.Factory.Create<int?>(this, OnPriorityChanged));
                __builder3.AddAttribute(399, "ValueExpression", (Expression<Func<int?>>)(() => Note.Priority));
                __builder3.AddAttribute(400, "ValueSelector", (Func<KeyValuePair<int, string>, int?>)((i) => i.Key));
                __builder3.AddAttribute(401, "TextSelector", (Func<KeyValuePair<int, string>, string>)((i) => i.Value));
                __builder3.AddAttribute(402, "Nullable", (bool?)false);
                __builder3.AddAttribute(403, "AutoSort", false);
                __builder3.AddAttribute(404, "Enabled", (bool?)(Settings.DisplayMode == ComponentDisplayMode.Full || (Settings.UserRole == UserRole.Administration || Settings.UserRole == UserRole.Sales)));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(405, "\n                ");
                __builder3.OpenElement(406, "div");
                __builder3.AddAttribute(407, "class", "col-6");
                // Priority payment, date and hour compute Enabled from Note.Priority on each
                // render. The EventCallback re-render after OnPriorityChanged is what unlocks or
                // locks them when the priority changes.
                __builder3.OpenComponent<HxInputNumber<float?>>(408);
                __builder3.AddAttribute(409, "Label", (string)Loc.Form["Label_PriorityPayment"]);
                __builder3.AddAttribute(410, "InputGroupStartText", "$");
                // && binds tighter than ||, so this reads (Priority 1 and Full mode) or (Priority
                // 1 and Admin or Seller). Any other priority always disables the field. Priority
                // date and hour use the same rule.
                __builder3.AddAttribute(411, "Enabled", (bool?)(Note.Priority == 1 && Settings.DisplayMode == ComponentDisplayMode.Full || (Note.Priority == 1 && (Settings.UserRole == UserRole.Administration || Settings.UserRole == UserRole.Sales))));
                __builder3.AddAttribute(412, "Value", Note.PriorityPayment);
                __builder3.AddAttribute(413, "ValueChanged", EventCallback.Factory.Create<float?>(this, __value => { Note.PriorityPayment = __value; }));
                __builder3.AddAttribute(414, "ValueExpression", (Expression<Func<float?>>)(() => Note.PriorityPayment));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(415, "\n            ");
                __builder3.OpenElement(416, "div");
                __builder3.AddAttribute(417, "class", "row");
                __builder3.OpenElement(418, "div");
                __builder3.AddAttribute(419, "class", "col-6");
                __builder3.OpenComponent<HxInputDate<DateTime?>>(420);
                __builder3.AddAttribute(421, "Label", (string)Loc.Form["Label_PriorityDate"]);
                // As with the note date, the priority date cannot be cleared or stepped from the
                // picker.
                __builder3.AddAttribute(422, "Nullable", (bool?)false);
                __builder3.AddAttribute(423, "AllowDateChange", (bool?)false);
                // Worked through: Priority 1 with a Warehouse user in Minimal mode gives (true &&
                // false) || (true && false) = false. The same user in Full mode gets true.
                // Priority 2 gives false for every role and mode.
                __builder3.AddAttribute(424, "Enabled", (bool?)(Note.Priority == 1 && Settings.DisplayMode == ComponentDisplayMode.Full || (Note.Priority == 1 && (Settings.UserRole == UserRole.Administration || Settings.UserRole == UserRole.Sales))));
                __builder3.AddAttribute(425, "Value", Note.PriorityDate);
                __builder3.AddAttribute(426, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, __value => { Note.PriorityDate = __value; }));
                __builder3.AddAttribute(427, "ValueExpression", (Expression<Func<DateTime?>>)(() => Note.PriorityDate));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(428, "\n                ");
                __builder3.OpenElement(429, "div");
                __builder3.AddAttribute(430, "class", "col-6");
                // The priority hour is a free-text string, so no time format is enforced here. Any
                // check has to come from the validator.
                __builder3.OpenComponent<HxInputText>(431);
                __builder3.AddAttribute(432, "Label", (string)Loc.Form["Label_PriorityHour"]);
                __builder3.AddAttribute(433, "Enabled", (bool?)(Note.Priority == 1 && Settings.DisplayMode == ComponentDisplayMode.Full || (Note.Priority == 1 && (Settings.UserRole == UserRole.Administration || Settings.UserRole == UserRole.Sales))));
                __builder3.AddAttribute(434, "Value", Note.PriorityHour);
                __builder3.AddAttribute(435, "ValueChanged", EventCallback.Factory.Create<string>(this, __value => { Note.PriorityHour = __value; }));
                __builder3.AddAttribute(436, "ValueExpression", (Expression<Func<string>>)(() => Note.PriorityHour));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(437, "\n            ");
                __builder3.OpenElement(438, "div");
                __builder3.AddAttribute(439, "class", "row");
                // Freight uses the general edit rule (Full mode, or the Administration or Sales
                // role) rather than the priority-1 rule used by the fields above.
                __builder3.OpenComponent<HxInputNumber<float?>>(440);
                __builder3.AddAttribute(441, "Label", (string)Loc.Form["Label_Freight"]);
                __builder3.AddAttribute(442, "InputGroupStartText", "$");
                __builder3.AddAttribute(443, "Enabled", (bool?)(Settings.DisplayMode == ComponentDisplayMode.Full || (Settings.UserRole == UserRole.Administration || Settings.UserRole == UserRole.Sales)));
                __builder3.AddAttribute(444, "Value", Note.Freight);
                __builder3.AddAttribute(445, "ValueChanged", EventCallback.Factory.Create<float?>(this, __value => { Note.Freight = __value; }));
                __builder3.AddAttribute(446, "ValueExpression", (Expression<Func<float?>>)(() => Note.Freight));
                __builder3.CloseComponent();
                __builder3.CloseElement();
            }));
            __builder2.CloseComponent();
        }));
        __builder.AddAttribute(447, "FooterTemplate", (RenderFragment)((__builder2) =>
        {
            // The Accept button lives in the modal footer, outside the form. It submits the form
            // through the HTML form attribute that FormId sets.
            __builder2.OpenComponent<HxSubmit>(448);
            __builder2.AddAttribute(449, "Text", (string)Loc.Shared["ButtonAccept_Text"]);
            __builder2.AddAttribute(450, "Color", (ThemeColor?)ThemeColor.Primary);
            // Must equal the id that EditFormAttributes2 gives the priority form, or Accept
            // submits nothing.
            __builder2.AddAttribute(451, "FormId", "YadykUHBvQiKZVxlEEVd");
            __builder2.CloseComponent();
        }));
        // ModalExtras is captured here. OpenExtrasModal from both button copies shows this modal.
        __builder.AddComponentReferenceCapture(452, (__value) =>
        {
            ModalExtras = (HxModal)__value;
        });
        __builder.CloseComponent();
        __builder.AddMarkupContent(453, "\n\n");
        // The glass fittings picker modal opens at Large size, and its list runs in Modal display
        // mode.
        __builder.OpenComponent<HxModal>(454);
        __builder.AddAttribute(455, "Title", (string)Loc.Modal[ModalComponentType.GlassFittings.GetName() + "_Title"]);
        __builder.AddAttribute(456, "Size", (ModalSize?)ModalSize.Large);
        __builder.AddAttribute(457, "BodyTemplate", (RenderFragment)((__builder2) =>
        {
            __builder2.AddContent(458, Theme.DialogTemplateLeft());
            __builder2.AddMarkupContent(459, "\n        ");
            __builder2.OpenComponent<GlassFittings>(460);
            __builder2.AddAttribute(461, "DisplayMode", ComponentDisplayMode.Modal);
            // Picking a fitting raises ItemSelected with a GlassFittingView, which is handled by
            // OnGlassFittingChanged.
            __builder2.AddAttribute(462, "ItemSelected", EventCallback.Factory.Create<GlassFittingView>(this, OnGlassFittingChanged));
            __builder2.CloseComponent();
        }));
        __builder.AddComponentReferenceCapture(463, (__value) =>
        {
            ModalGlassFittings = (HxModal)__value;
        });
        __builder.CloseComponent();
        __builder.AddMarkupContent(464, "\n\n");
        // The glass sheets picker follows the same pattern as the fittings picker, but its
        // selection goes to OnGlassSheetChanged.
        __builder.OpenComponent<HxModal>(465);
        __builder.AddAttribute(466, "Title", (string)Loc.Modal[ModalComponentType.GlassSheets.GetName() + "_Title"]);
        __builder.AddAttribute(467, "Size", (ModalSize?)ModalSize.Large);
        __builder.AddAttribute(468, "BodyTemplate", (RenderFragment)((__builder2) =>
        {
            __builder2.AddContent(469, Theme.DialogTemplateLeft());
            __builder2.AddMarkupContent(470, "\n        ");
            __builder2.OpenComponent<GlassSheets>(471);
            __builder2.AddAttribute(472, "DisplayMode", ComponentDisplayMode.Modal);
            __builder2.AddAttribute(473, "ItemSelected", EventCallback.Factory.Create<GlassSheetView>(this, OnGlassSheetChanged));
            __builder2.CloseComponent();
        }));
        __builder.AddComponentReferenceCapture(474, (__value) =>
        {
            ModalGlassSheets = (HxModal)__value;
        });
        __builder.CloseComponent();
        __builder.AddMarkupContent(475, "\n\n");
        // This is the general quick view for the selected row. It has no close button, so it
        // closes through its footer's cancel or submit.
        __builder.OpenComponent<HxModal>(476);
        __builder.AddAttribute(477, "ShowCloseButton", (bool?)false);
        // Closing the modal clears the selected row. The next selection then starts fresh, and the
        // grid loses its highlight.
        __builder.AddAttribute(478, "OnClosed", EventCallback.Factory.Create(this, () =>
        {
            ModelItem = null;
        }));
        __builder.AddAttribute(479, "HeaderTemplate", (RenderFragment)((__builder2) =>
        {
            __builder2.AddContent(480, Theme.DialogTemplateRight());
            __builder2.AddMarkupContent(481, "\n        ");
            // The header title passes the result of MinimalConcept() as a format argument to the
            // QuickView_Title resource.
            __builder2.AddContent(482, (string)Loc.Modal["QuickView_Title", MinimalConcept()]);
        }));
        __builder.AddAttribute(483, "BodyTemplate", (RenderFragment)((__builder2) =>
        {
            // The quick-view form's model is the selected row itself, so the fields it shows
            // belong to the very object held in the grid's row.
            __builder2.OpenComponent<EditForm>(484);
            __builder2.AddAttribute(485, "Model", ModelItem);
            // EditFormAttributes3 supplies this form's HTML attributes, including the id that the
            // footer's FormId must match.
            __builder2.AddAttribute(486, "AdditionalAttributes", EditFormAttributes3);
            // OnSubmit skips validation. The item is handed on as it stands: the modal is hidden
            // first, then OrderSelected gets ModelItem.
            __builder2.AddAttribute(487, "OnSubmit", EventCallback.Factory.Create<EditContext>(this, async () =>
            {
                // The modal is hidden before OrderSelected fires. Its OnClosed handler sets
                // ModelItem to null, but OrderSelected is called with ModelItem as read when
                // InvokeAsync runs.
                await ModalQuickView.HideAsync();
                await OrderSelected.InvokeAsync(ModelItem);
            }));
            __builder2.AddAttribute(488, "ChildContent", (RenderFragment<EditContext>)((context) => (__builder3) =>
            {
                // ModelItem is set to null whenever a quick-view modal closes, so the body must
                // tolerate a null item.
                if (ModelItem != null)
                {
                    // The item description depends on the loaded frosted-glass and rounded-corner
                    // lists from ListService.
                    __builder3.AddContent(489, ModelItem.Specifications(Loc, ListService.FrostedGlasses, ListService.RoundedCorners));
                }
            }));
            __builder2.CloseComponent();
        }));
        __builder.AddAttribute(490, "FooterTemplate", (RenderFragment)((__builder2) =>
        {
            // The footer is a separate QuickViewModalFooter component. Its submit button reaches
            // the body form only through FormId.
            __builder2.OpenComponent<QuickViewModalFooter>(491);
            // Must equal the id that EditFormAttributes3 gives the quick-view form above.
            __builder2.AddAttribute(492, "FormId", "OHCLSRqQYZWtQUOQTCPP");
            __builder2.AddAttribute(493, "SubmitButtonText", (string)Loc.Shared["ButtonUpdate_Text"]);
            __builder2.AddAttribute(494, "CancelButtonText", (string)Loc.Shared["ButtonCancel_Text"]);
            // ShouldCall is passed to the footer, just as it gates Print and the grid options
            // elsewhere in this tree.
            __builder2.AddAttribute(495, "ShouldCall", ShouldCall);
            // Cancel only hides the modal, and OnClosed then clears ModelItem. Nothing is saved or
            // sent to OrderSelected.
            __builder2.AddAttribute(496, "CancelButtonClicked", EventCallback.Factory.Create(this, async () =>
            {
                await ModalQuickView.HideAsync();
            }));
            __builder2.AddAttribute(497, "HasHelp", true);
            // The footer's edit state follows ModelItem.IsEditable, read at render time.
            __builder2.AddAttribute(498, "IsEditable", ModelItem.IsEditable);
            __builder2.CloseComponent();
        }));
        // ModalQuickView is captured here, and the submit and cancel handlers above call HideAsync
        // on it.
        __builder.AddComponentReferenceCapture(499, (__value) =>
        {
            ModalQuickView = (HxModal)__value;
        });
        __builder.CloseComponent();
        __builder.AddMarkupContent(500, "\n\n");
        // This quick view edits one glass-fitting order held in _orderGlassFitting, separate from
        // the general quick view.
        __builder.OpenComponent<HxModal>(501);
        __builder.AddAttribute(502, "ShowCloseButton", (bool?)false);
        __builder.AddAttribute(503, "OnClosed", EventCallback.Factory.Create(this, () =>
        {
            ModelItem = null;
        }));
        __builder.AddAttribute(504, "HeaderTemplate", (RenderFragment)((__builder2) =>
        {
            __builder2.AddContent(505, Theme.DialogTemplateRight());
            __builder2.AddMarkupContent(506, "\n        ");
            // The title passes MinimalConcept(Component.GlassFittingOrder) as its format argument,
            // so the header names the fitting order type.
            __builder2.AddContent(507, (string)Loc.Modal["QuickView_Title", MinimalConcept(Component.GlassFittingOrder)]);
        }));
        __builder.AddAttribute(508, "BodyTemplate", (RenderFragment)((__builder2) =>
        {
            // The fitting form's model is _orderGlassFitting, so a validated submit saves that
            // object through SaveGlassFitting.
            __builder2.OpenComponent<EditForm>(509);
            // The fitting form edits _orderGlassFitting, not ModelItem, and is checked by data
            // annotations rather than FluentValidation.
            __builder2.AddAttribute(510, "Model", _orderGlassFitting);
            __builder2.AddAttribute(511, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, async () =>
            {
                // SaveGlassFitting runs only when the data annotations on _orderGlassFitting pass.
                await SaveGlassFitting();
            }));
            // EditFormAttributes gives this form its id, which is matched by the FormId passed to
            // this modal's footer.
            __builder2.AddAttribute(512, "AdditionalAttributes", EditFormAttributes);
            __builder2.AddAttribute(513, "ChildContent", (RenderFragment<EditContext>)((context) => (__builder3) =>
            {
                // DataAnnotationsValidator checks the attributes declared on _orderGlassFitting's
                // type. No FluentValidation validator is attached to this form.
                __builder3.OpenComponent<DataAnnotationsValidator>(514);
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(515, "\n            ");
                __builder3.OpenElement(516, "div");
                __builder3.AddAttribute(517, "class", "row");
                __builder3.OpenElement(518, "div");
                __builder3.AddAttribute(519, "class", "col-4");
                __builder3.OpenComponent<HxInputText>(520);
                __builder3.AddAttribute(521, "Label", (string)Loc.Form["Label_Key"]);
                __builder3.AddAttribute(522, "Enabled", (bool?)false);
                // Key and name come from the chosen fitting and are read-only. Only price type and
                // quantity follow IsEditable.
                __builder3.AddAttribute(523, "Value", _orderGlassFitting.GlassFitting.Key);
                // The Key binding writes into the nested GlassFitting object. Because the input is
                // disabled, typing never reaches it, but _orderGlassFitting.GlassFitting is read
                // on every render of this body.
                __builder3.AddAttribute(524, "ValueChanged", EventCallback.Factory.Create<string>(this, __value => { _orderGlassFitting.GlassFitting.Key = __value; }));
                __builder3.AddAttribute(525, "ValueExpression", (Expression<Func<string>>)(() => _orderGlassFitting.GlassFitting.Key));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(526, "\n                ");
                __builder3.OpenElement(527, "div");
                __builder3.AddAttribute(528, "class", "col-8");
                __builder3.OpenComponent<HxInputText>(529);
                __builder3.AddAttribute(530, "Label", (string)Loc.Form["Label_Name"]);
                __builder3.AddAttribute(531, "Enabled", (bool?)false);
                __builder3.AddAttribute(532, "Value", _orderGlassFitting.GlassFitting.Name);
                __builder3.AddAttribute(533, "ValueChanged", EventCallback.Factory.Create<string>(this, __value => { _orderGlassFitting.GlassFitting.Name = __value; }));
                __builder3.AddAttribute(534, "ValueExpression", (Expression<Func<string>>)(() => _orderGlassFitting.GlassFitting.Name));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(535, "\n            ");
                __builder3.OpenElement(536, "div");
                __builder3.AddAttribute(537, "class", "row");
                __builder3.OpenElement(538, "div");
                __builder3.AddAttribute(539, "class", "col-8");
                // The price-type select is typed HxSelect<int, …>, so the bound value is always
                // one of the GlassFittingPriceType keys, never null.
                __builder3.OpenComponent<HxSelect<int, KeyValuePair<int, string>>>(540);
                __builder3.AddAttribute(541, "Label", (string)Loc.Form["Label_PriceType"]);
                // Price type is an int, not nullable, so a value is always selected.
                __builder3.AddAttribute(542, "Data", Loc.ToCollection<GlassFittingPriceType>());
                __builder3.AddAttribute(543, "ValueSelector", (Func<KeyValuePair<int, string>, int>)((i) => i.Key));
                __builder3.AddAttribute(544, "TextSelector", (Func<KeyValuePair<int, string>, string>)((i) => i.Value));
                __builder3.AddAttribute(545, "Nullable", (bool?)false);
                __builder3.AddAttribute(546, "AutoSort", false);
                // Price type and quantity lock and unlock together on
                // _orderGlassFitting.IsEditable, which is read on each render.
                __builder3.AddAttribute(547, "Enabled", (bool?)_orderGlassFitting.IsEditable);
                __builder3.AddAttribute(548, "Value", _orderGlassFitting.PriceType);
                __builder3.AddAttribute(549, "ValueChanged", EventCallback.Factory.Create<int>(this, __value => { _orderGlassFitting.PriceType = __value; }));
                __builder3.AddAttribute(550, "ValueExpression", (Expression<Func<int>>)(() => _orderGlassFitting.PriceType));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(551, "\n                ");
                __builder3.OpenElement(552, "div");
                __builder3.AddAttribute(553, "class", "col-4");
                // Quantity is int?, so clearing the box stores null. Whether that is allowed
                // depends on the data annotations checked on submit.
                __builder3.OpenComponent<HxInputNumber<int?>>(554);
                __builder3.AddAttribute(555, "Label", (string)Loc.Form["Label_Quantity"]);
                __builder3.AddAttribute(556, "Enabled", (bool?)_orderGlassFitting.IsEditable);
                __builder3.AddAttribute(557, "Value", _orderGlassFitting.Quantity);
                __builder3.AddAttribute(558, "ValueChanged", EventCallback.Factory.Create<int?>(this, __value => { _orderGlassFitting.Quantity = __value; }));
                __builder3.AddAttribute(559, "ValueExpression", (Expression<Func<int?>>)(() => _orderGlassFitting.Quantity));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.CloseElement();
            }));
            __builder2.CloseComponent();
        }));
        __builder.AddAttribute(560, "FooterTemplate", (RenderFragment)((__builder2) =>
        {
            // The fitting footer shows Accept rather than Update. It submits the fitting form
            // through FormId.
            __builder2.OpenComponent<QuickViewModalFooter>(561);
            // Must equal the id that EditFormAttributes gives the fitting form.
            __builder2.AddAttribute(562, "FormId", "EnTEtermiKAdINdWInCE");
            __builder2.AddAttribute(563, "SubmitButtonText", (string)Loc.Shared["ButtonAccept_Text"]);
            __builder2.AddAttribute(564, "CancelButtonText", (string)Loc.Shared["ButtonCancel_Text"]);
            __builder2.AddAttribute(565, "ShouldCall", ShouldCall);
            __builder2.AddAttribute(566, "CancelButtonClicked", EventCallback.Factory.Create(this, async () =>
            {
                await ModalGlassFittingQuickView.HideAsync();
            }));
            __builder2.AddAttribute(567, "HasHelp", true);
            // IsEditable for the footer comes from _orderGlassFitting, matching the Enabled flags
            // on the fields above.
            __builder2.AddAttribute(568, "IsEditable", _orderGlassFitting.IsEditable);
            __builder2.CloseComponent();
        }));
        __builder.AddComponentReferenceCapture(569, (__value) =>
        {
            ModalGlassFittingQuickView = (HxModal)__value;
        });
        __builder.CloseComponent();
        __builder.AddMarkupContent(570, "\n\n");
        // This quick view edits one glass-sheet order held in _orderGlassSheet, and closing it
        // clears ModelItem like the other quick views.
        __builder.OpenComponent<HxModal>(571);
        __builder.AddAttribute(572, "ShowCloseButton", (bool?)false);
        __builder.AddAttribute(573, "OnClosed", EventCallback.Factory.Create(this, () =>
        {
            ModelItem = null;
        }));
        __builder.AddAttribute(574, "HeaderTemplate", (RenderFragment)((__builder2) =>
        {
            __builder2.AddContent(575, Theme.DialogTemplateRight());
            __builder2.AddMarkupContent(576, "\n        ");
            __builder2.AddContent(577, (string)Loc.Modal["QuickView_Title", MinimalConcept(Component.GlassSheetOrder)]);
        }));
        __builder.AddAttribute(578, "BodyTemplate", (RenderFragment)((__builder2) =>
        {
            __builder2.OpenComponent<EditForm>(579);
            // The sheet form edits _orderGlassSheet and uses EditFormAttributes2 for its id. Its
            // footer FormId must match that id.
            __builder2.AddAttribute(580, "Model", _orderGlassSheet);
            __builder2.AddAttribute(581, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, async () =>
            {
                // SaveGlassSheet runs only after the data annotations on _orderGlassSheet pass.
                await SaveGlassSheet();
            }));
            __builder2.AddAttribute(582, "AdditionalAttributes", EditFormAttributes2);
            __builder2.AddAttribute(583, "ChildContent", (RenderFragment<EditContext>)((context) => (__builder3) =>
            {
                // As in the fitting editor, only data annotations validate here.
                __builder3.OpenComponent<DataAnnotationsValidator>(584);
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(585, "\n            ");
                __builder3.OpenElement(586, "div");
                __builder3.AddAttribute(587, "class", "row");
                __builder3.OpenElement(588, "div");
                __builder3.AddAttribute(589, "class", "col-6");
                __builder3.OpenComponent<HxInputText>(590);
                __builder3.AddAttribute(591, "Label", (string)Loc.Form["Label_Specs"]);
                __builder3.AddAttribute(592, "Enabled", (bool?)false);
                // Specs and dimensions are read-only here. Only quantity follows IsEditable.
                __builder3.AddAttribute(593, "Value", _orderGlassSheet.Specs);
                __builder3.AddAttribute(594, "ValueChanged", EventCallback.Factory.Create<string>(this, __value => { _orderGlassSheet.Specs = __value; }));
                __builder3.AddAttribute(595, "ValueExpression", (Expression<Func<string>>)(() => _orderGlassSheet.Specs));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(596, "\n                ");
                __builder3.OpenElement(597, "div");
                __builder3.AddAttribute(598, "class", "col-6");
                __builder3.OpenComponent<HxInputText>(599);
                __builder3.AddAttribute(600, "Label", (string)Loc.Form["Label_Dimensions"]);
                __builder3.AddAttribute(601, "Enabled", (bool?)false);
                __builder3.AddAttribute(602, "Value", _orderGlassSheet.Dimensions);
                __builder3.AddAttribute(603, "ValueChanged", EventCallback.Factory.Create<string>(this, __value => { _orderGlassSheet.Dimensions = __value; }));
                __builder3.AddAttribute(604, "ValueExpression", (Expression<Func<string>>)(() => _orderGlassSheet.Dimensions));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(605, "\n            ");
                __builder3.OpenElement(606, "div");
                __builder3.AddAttribute(607, "class", "row");
                __builder3.OpenElement(608, "div");
                __builder3.AddAttribute(609, "class", "col-4");
                __builder3.OpenComponent<HxInputNumber<int?>>(610);
                __builder3.AddAttribute(611, "Label", (string)Loc.Form["Label_Quantity"]);
                // Quantity is the one sheet field that can be edited, and only while
                // _orderGlassSheet.IsEditable is true.
                __builder3.AddAttribute(612, "Enabled", (bool?)_orderGlassSheet.IsEditable);
                __builder3.AddAttribute(613, "Value", _orderGlassSheet.Quantity);
                __builder3.AddAttribute(614, "ValueChanged", EventCallback.Factory.Create<int?>(this, __value => { _orderGlassSheet.Quantity = __value; }));
                __builder3.AddAttribute(615, "ValueExpression", (Expression<Func<int?>>)(() => _orderGlassSheet.Quantity));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.CloseElement();
            }));
            __builder2.CloseComponent();
        }));
        __builder.AddAttribute(616, "FooterTemplate", (RenderFragment)((__builder2) =>
        {
            __builder2.OpenComponent<QuickViewModalFooter>(617);
            // The extras modal's Accept button uses this same FormId string, since both forms take
            // their id from EditFormAttributes2.
            __builder2.AddAttribute(618, "FormId", "YadykUHBvQiKZVxlEEVd");
            __builder2.AddAttribute(619, "SubmitButtonText", (string)Loc.Shared["ButtonAccept_Text"]);
            __builder2.AddAttribute(620, "CancelButtonText", (string)Loc.Shared["ButtonCancel_Text"]);
            __builder2.AddAttribute(621, "ShouldCall", ShouldCall);
            __builder2.AddAttribute(622, "CancelButtonClicked", EventCallback.Factory.Create(this, async () =>
            {
                await ModalGlassSheetQuickView.HideAsync();
            }));
            __builder2.AddAttribute(623, "HasHelp", true);
            // The footer's edit state follows _orderGlassSheet.IsEditable, matching the quantity
            // field.
            __builder2.AddAttribute(624, "IsEditable", _orderGlassSheet.IsEditable);
            __builder2.CloseComponent();
        }));
        __builder.AddComponentReferenceCapture(625, (__value) =>
        {
            ModalGlassSheetQuickView = (HxModal)__value;
        });
        __builder.CloseComponent();
        __builder.AddMarkupContent(626, "\n\n");
        // This modal hosts the system drawing. OnGeneratorShowAsync fills _wrapper and then calls
        // ShowAsync on it, and the body renders nothing until _wrapper.SystemModel is set.
        __builder.OpenComponent<HxModal>(627);
        __builder.AddAttribute(628, "Title", (string)Loc.Modal["SystemGenerator_Title"]);
        __builder.AddAttribute(629, "ShowCloseButton", (bool?)false);
        // The body comes from RenderSystemGenerator with its own builder. No close button is shown,
        // so the dialog must be dismissed from its own content.
        __builder.AddAttribute(630, "BodyTemplate", new RenderFragment(RenderSystemGenerator));
        // The sequence jumps from 630 to 645 because RenderSystemGenerator uses 631 to 644 on its
        // own builder. Numbers only need to be unique within one builder, but the gap keeps the
        // whole series distinct.
        __builder.AddComponentReferenceCapture(645, (__value) =>
        {
            // _modalSystemGenerator is the reference that OnGeneratorShowAsync awaits ShowAsync
            // on. It is set only after this render is applied.
            _modalSystemGenerator = (HxModal)__value;
        });
        __builder.CloseComponent();
        __builder.AddMarkupContent(646, "\n\n");
        // The sale-options offcanvas is opened by both Sale Options buttons through _offcanvas.
        __builder.OpenComponent<HxOffcanvas>(647);
        __builder.AddAttribute(648, "Title", (string)Loc.Filter["Header_SaleOptions"]);
        // Small offcanvas that holds the sale-option buttons.
        __builder.AddAttribute(649, "Size", (OffcanvasSize?)OffcanvasSize.Small);
        // The flex column with a gap stacks the five option buttons vertically with even spacing.
        __builder.AddAttribute(650, "BodyCssClass", "d-flex flex-column m-2 gap-2");
        __builder.AddAttribute(651, "BodyTemplate", (RenderFragment)((__builder2) =>
        {
            // Each option button sits in its own row div, so each one spans the offcanvas width.
            __builder2.OpenElement(652, "div");
            __builder2.AddAttribute(653, "class", "row");
            __builder2.OpenComponent<HxButton>(654);
            __builder2.AddAttribute(655, "Settings", ButtonSettingsMap[ButtonType.Default]);
            __builder2.AddAttribute(656, "Text", (string)Loc.Shared["ButtonCutToSize_Text"]);
            __builder2.AddAttribute(657, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
            {
                // The option codes are fixed by button position: 0 cut to size, 1 tempered, 2
                // glass fittings, 3 glasses, 4 templates. OnSaleOptionChanged must use the same
                // numbering.
                await OnSaleOptionChanged(0);
            }));
            __builder2.CloseComponent();
            __builder2.CloseElement();
            __builder2.AddMarkupContent(658, "\n        ");
            __builder2.OpenElement(659, "div");
            __builder2.AddAttribute(660, "class", "row");
            __builder2.OpenComponent<HxButton>(661);
            __builder2.AddAttribute(662, "Settings", ButtonSettingsMap[ButtonType.Default]);
            __builder2.AddAttribute(663, "Text", (string)Loc.Shared["ButtonTempered_Text"]);
            __builder2.AddAttribute(664, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
            {
                // Code 1 is the tempered option.
                await OnSaleOptionChanged(1);
            }));
            __builder2.CloseComponent();
            __builder2.CloseElement();
            __builder2.AddMarkupContent(665, "\n        ");
            __builder2.OpenElement(666, "div");
            __builder2.AddAttribute(667, "class", "row");
            __builder2.OpenComponent<HxButton>(668);
            __builder2.AddAttribute(669, "Settings", ButtonSettingsMap[ButtonType.Default]);
            __builder2.AddAttribute(670, "Text", (string)Loc.Shared["ButtonGlassFittings_Text"]);
            __builder2.AddAttribute(671, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
            {
                // Code 2 is the glass fittings option.
                await OnSaleOptionChanged(2);
            }));
            __builder2.CloseComponent();
            __builder2.CloseElement();
            __builder2.AddMarkupContent(672, "\n        ");
            __builder2.OpenElement(673, "div");
            __builder2.AddAttribute(674, "class", "row");
            __builder2.OpenComponent<HxButton>(675);
            __builder2.AddAttribute(676, "Settings", ButtonSettingsMap[ButtonType.Default]);
            __builder2.AddAttribute(677, "Text", (string)Loc.Shared["ButtonGlasses_Text"]);
            __builder2.AddAttribute(678, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
            {
                // Code 3 is the glasses option.
                await OnSaleOptionChanged(3);
            }));
            __builder2.CloseComponent();
            __builder2.CloseElement();
            __builder2.AddMarkupContent(679, "\n        ");
            __builder2.OpenElement(680, "div");
            __builder2.AddAttribute(681, "class", "row");
            __builder2.OpenComponent<HxButton>(682);
            __builder2.AddAttribute(683, "Settings", ButtonSettingsMap[ButtonType.Default]);
            __builder2.AddAttribute(684, "Text", (string)Loc.Shared["ButtonTemplates_Text"]);
            __builder2.AddAttribute(685, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
            {
                // Code 4 is the templates option, the last of the five codes.
                await OnSaleOptionChanged(4);
            }));
            __builder2.CloseComponent();
            __builder2.CloseElement();
        }));
        __builder.AddComponentReferenceCapture(686, (__value) =>
        {
            _offcanvas = (HxOffcanvas)__value;
        });
        __builder.CloseComponent();
        __builder.AddMarkupContent(687, "\n\n");
        // The grid dialog is typed on IOrderModel like the grid. It receives the current
        // ModelItem, GridDialogType and Settings on each render.
        __builder.OpenComponent<GridDialog<IOrderModel>>(688);
        // The grid dialog works on the currently selected row, which is null after a quick-view
        // modal closes.
        __builder.AddAttribute(689, "Item", ModelItem);
        // GridDialogType is read at render time, so it must be set before the dialog is shown for
        // the dialog to open in the right mode.
        __builder.AddAttribute(690, "Type", GridDialogType);
        __builder.AddAttribute(691, "Settings", Settings);
        __builder.AddComponentReferenceCapture(692, (__value) =>
        {
            GridDialog = (GridDialog<IOrderModel>)__value;
        });
        __builder.CloseComponent();
        __builder.AddMarkupContent(693, "\n\n");
        // The print dialog runs in Notes print mode. Its reference is captured into PrintDialog so
        // other code can open it.
        __builder.OpenComponent<PrintDialog>(694);
        // The note's dialog: BtnType says whether it saves or prints, NoteSaved whether the note is a
        // quotation.
        __builder.AddAttribute(695, "PrintMode", PrintMode.Notes);
        // BtnType and NoteSaved are passed on each render. Changing them and re-rendering updates
        // what the dialog receives.
        __builder.AddAttribute(696, "BtnType", BtnType);
        __builder.AddAttribute(697, "NoteSaved", NoteSaved);
        __builder.AddComponentReferenceCapture(698, (__value) =>
        {
            PrintDialog = (PrintDialog)__value;
        });
        __builder.CloseComponent();
    }
}
