/*
 * Builds the whole sale-note screen by hand. It renders a form bound to Note with header fields,
 * an order-lines grid and a side panel of payment and total fields. After the form come several
 * modal dialogs, an off-canvas menu of sale options, and a grid dialog and a print dialog. Local
 * functions check Settings.UserRole, Settings.DisplayMode and Note on every render to decide which
 * inputs are enabled and which buttons exist. Edits go straight into Note or the selected order
 * objects, or through handler methods. The grid, modals and off-canvas are reached later through
 * references captured here into fields, so those fields are set only once the first render has
 * run.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Blazored.FluentValidation;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Support.Enums;
using TelriRo.Shared.Support;
using TelriRo.Web.Support.Components.Base;
using TelriRo.Web.Shared.DialogTemplates;
using TelriRo.Web.Shared.GridTemplates;
using TelriRo.Web.Components.Directory;
using TelriRo.Web.Components.Inventory;
using TelriRo.Web.Shared.ModalTemplates;
using TelriRo.Web.Support.Validation;
using ButtonType = TelriRo.Core.Support.Enums.ButtonType;
using CoreExtensions = TelriRo.Core.Support.Extensions.Extensions;
using TextDisplayMode = TelriRo.Core.Support.Enums.DisplayMode;

namespace TelriRo.Web.Components.SalesLegacy.Control.Tabs;

public partial class SaleNoteLegacy : GridComponent<IOrderModel, IOrderModel>
{
  //Render Codes
  protected override void BuildRenderTree(RenderTreeBuilder builder)
  {
    // Administration and Sales are the privileged roles, and any other role gets false. The sale
    // date's Enabled flag depends on this check alone, and CanEdit builds on it.
    bool IsPrivilegedUser() => Settings.UserRole is UserRole.Administration or UserRole.Sales;
    // Full mode lets every role edit, and any other mode falls back on the role. For example, a
    // Sales user in Minimal mode gets true. A role other than Administration or Sales in Minimal
    // mode gets false, which locks payment type, branch office, adjustments, advance, priority and
    // freight.
    bool CanEdit() => Settings.DisplayMode == ComponentDisplayMode.Full || IsPrivilegedUser();
    // Note.Priority is a nullable int, so a null priority is unequal to 1 and gives false.
    // Priority payment, date and hour are editable only when priority 1 is chosen and CanEdit
    // holds. For example, priority 2 in Full mode still locks those three fields.
    bool CanEditPriority() => Note.Priority == 1 && CanEdit();
    // && binds tighter than ||, so Full mode (a new note) always allows submit. In Minimal mode (a
    // saved note) Administration always can, and Sales too. For example, a Sales user in Minimal
    // gets the button on a quotation and on a regular note. Other display modes never show it.
    bool CanSubmit() => Settings.DisplayMode == ComponentDisplayMode.Full
      || Settings.DisplayMode == ComponentDisplayMode.Minimal
        && (Settings.UserRole == UserRole.Administration
          || (Note.Quotation
            ? Settings.UserRole is UserRole.Sales
            : Settings.UserRole == UserRole.Sales));

    // Adds one sortable grid column whose cells render GridItemOrder for the property named by id.
    // It takes sequence numbers from sequence up to sequence + 9, so callers space their bases at
    // least ten apart. That keeps every frame's sequence number distinct and the same between
    // renders, which the diffing of the render tree relies on.
    void AddOrderColumn(RenderTreeBuilder columns, int sequence, string id, string headerKey,
      Expression<Func<IOrderModel, IComparable>> sortKeySelector, bool isDefaultSortColumn = false)
    {
      columns.OpenComponent<HxGridColumn<IOrderModel>>(sequence);
      columns.AddAttribute(sequence + 1, "Id", id);
      columns.AddAttribute(sequence + 2, "HeaderText", Loc.Grid[headerKey].Value);
      columns.AddAttribute(sequence + 3, "SortKeySelector", sortKeySelector);
      // Only the Id column passes true, which makes it the first sort. The other columns leave
      // sequence + 4 unused, and gaps in sequence numbers are allowed.
      if (isDefaultSortColumn)
        columns.AddAttribute(sequence + 4, "IsDefaultSortColumn", true);
      // The cell template captures id and sequence from this call, so each column's cells show
      // that column's own property. The cell builder is a separate frame list, and its offsets
      // continue after the column's own offsets so numbers stay unique within the helper.
      columns.AddAttribute(sequence + 5, "ItemTemplate", (RenderFragment<IOrderModel>)(i => cell =>
      {
        cell.OpenComponent<GridItemOrder>(sequence + 6);
        cell.AddAttribute(sequence + 7, "Model", i);
        cell.AddAttribute(sequence + 8, "Property", id);
        // DisplayMode here is read from the component itself, not from Settings as the permission
        // checks above are.
        cell.AddAttribute(sequence + 9, "DisplayMode", DisplayMode);
        cell.CloseComponent();
      }));
      columns.CloseComponent();
    }

    // Adds one row holding an option button that reports option to OnSaleOptionChanged. It uses
    // sequence up to sequence + 5, and the callers below space their bases seven apart. Because
    // option is a parameter, each button's lambda keeps its own value. For example, the third call
    // always passes 2.
    void AddSaleOptionButton(RenderTreeBuilder body, int sequence, string textKey, int option)
    {
      body.OpenElement(sequence, "div");
      body.AddAttribute(sequence + 1, "class", "row");
      body.OpenComponent<HxButton>(sequence + 2);
      // The look comes from Constants.ButtonSettingsMap under ButtonType.Option, so every option
      // button shares one style.
      body.AddAttribute(sequence + 3, "Settings", Constants.ButtonSettingsMap[ButtonType.Option]);
      body.AddAttribute(sequence + 4, "Text", Loc.Shared[textKey].Value);
      body.AddAttribute(sequence + 5, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnSaleOptionChanged(option)));
      body.CloseComponent();
      body.CloseElement();
    }

    // Outer wrapper. A quotation gets the container-fluidSN class, and a regular note gets an
    // empty class attribute.
    builder.OpenElement(0, "div");
    builder.AddAttribute(1, "class", Note.Quotation ? "container-fluidSN" : string.Empty);
    // The main form edits Note in place. SaveOption runs only after the registered validator
    // passes, so an invalid note never reaches it.
    builder.OpenComponent<EditForm>(2);
    builder.AddAttribute(3, "Model", Note);
    builder.AddAttribute(4, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, () => SaveOption()));
    // ChildContent receives the EditContext, and the fragment writes into its own builder, named
    // form here. Its sequence numbers continue after the outer ones and stay unique.
    builder.AddAttribute(5, "ChildContent", (RenderFragment<EditContext>)(context => form =>
    {
      form.OpenComponent<FluentValidationValidator>(6);
      // Uses the All rule set. A new NoteValidator is created each time this content renders.
      form.AddAttribute(7, "Validator", new NoteValidator(Loc, NoteValidatorType.All));
      // Makes Blazored.FluentValidation use only the validator passed above instead of searching
      // assemblies for one.
      form.AddAttribute(8, "DisableAssemblyScanning", true);
      form.CloseComponent();

      form.OpenElement(10, "div");
      form.AddAttribute(11, "class", "row mb-auto");

      form.OpenElement(12, "div");
      form.AddAttribute(13, "class", "col-xxl-1 col-md-2 col-sm-4 col-12 mb-md-5 mb-3");
      form.OpenComponent<HxInputNumber<int>>(14);
      form.AddAttribute(15, "Label", Loc.Form["Label_Id"].Value);
      form.AddAttribute(16, "InputCssClass", "bg-transparent");
      // The Id is shown but never edited here. ValueExpression still ties the field to Note.Id in
      // the EditContext, so validation messages for the Id can attach to it.
      form.AddAttribute(17, "Enabled", false);
      form.AddAttribute(18, "Value", Note.Id);
      form.AddAttribute(19, "ValueChanged", EventCallback.Factory.Create<int>(this, value => Note.Id = value));
      form.AddAttribute(20, "ValueExpression", (Expression<Func<int>>)(() => Note.Id));
      form.CloseComponent();
      form.CloseElement();

      form.OpenElement(22, "div");
      form.AddAttribute(23, "class", "col-xxl-2 col-md-5 col-sm-4 col-12 mb-md-5 mb-3");
      form.OpenComponent<HxInputDate<DateTime?>>(24);
      form.AddAttribute(25, "Label", Loc.Form["Label_Date"].Value);
      // The picker offers no predefined dates and no clear button.
      form.AddAttribute(26, "ShowPredefinedDates", false);
      form.AddAttribute(27, "ShowClearButton", false);
      form.AddAttribute(28, "InputCssClass", "bg-transparent");
      // Only Administration and Sales can change the date, in every display mode. CanEdit is not
      // used here, so a non-privileged user in Full mode still sees the date locked.
      form.AddAttribute(29, "Enabled", IsPrivilegedUser());
      form.AddAttribute(30, "Value", Note.Date);
      form.AddAttribute(31, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => Note.Date = value));
      form.AddAttribute(32, "ValueExpression", (Expression<Func<DateTime?>>)(() => Note.Date));
      form.CloseComponent();
      form.CloseElement();

      form.OpenElement(34, "div");
      form.AddAttribute(35, "class", "col-xxl-3 col-md-5 col-sm-4 col-12 mb-md-5 mb-5");
      // The note number has no Enabled setting, so it is the one header input open to every role
      // and mode.
      form.OpenComponent<HxInputText>(36);
      form.AddAttribute(37, "Label", Loc.Form["Label_Note"].Value);
      form.AddAttribute(38, "Placeholder", Loc.Form["Label_NotePlaceholder"].Value);
      form.AddAttribute(39, "Value", Note.NoteNumber);
      form.AddAttribute(40, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Note.NoteNumber = value));
      form.AddAttribute(41, "ValueExpression", (Expression<Func<string>>)(() => Note.NoteNumber));
      form.CloseComponent();
      form.CloseElement();

      // Customer block: an id input and a name input stacked in one positioned box, with a search
      // button beside it. Both inputs are disabled, so the customer changes only through the
      // Customers modal.
      form.OpenElement(43, "div");
      form.AddAttribute(44, "class", "d-flex align-items-end col-12 col-sm-6 mb-5 col-md-6 mb-md-3 col-xxl-3 mb-xxl-5");
      form.OpenElement(45, "div");
      form.AddAttribute(46, "class", "position-relative w-100 h-100");
      form.OpenComponent<HxTooltip>(47);
      // The tooltip text is the customer's name, read from Note by the property path Customer.Name
      // through CoreExtensions.Selector.
      form.AddAttribute(48, "Text", CoreExtensions.Selector(Note, "Customer.Name"));
      form.AddAttribute(49, "ChildContent", (RenderFragment)(tooltip =>
      {
        // The number input supplies the label and the field border. CssClass pins it to the bottom
        // of the relative parent.
        tooltip.OpenComponent<HxInputNumber<int?>>(50);
        tooltip.AddAttribute(51, "Label", Loc.Form["Label_Customer"].Value);
        tooltip.AddAttribute(52, "CssClass", "position-absolute bottom-0 start-0 w-100");
        tooltip.AddAttribute(53, "InputCssClass", "bg-transparent");
        tooltip.AddAttribute(54, "Enabled", false);
        tooltip.AddAttribute(55, "Value", Note.CustomerId);
        tooltip.AddAttribute(56, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => Note.CustomerId = value));
        tooltip.AddAttribute(57, "ValueExpression", (Expression<Func<int?>>)(() => Note.CustomerId));
        tooltip.CloseComponent();

        // The name input is drawn after the number input at the same spot, so it lies over it. It
        // has no border, a 1px margin and a width 2px short of the parent, which leaves the number
        // input's border visible around the name.
        tooltip.OpenComponent<HxInputText>(59);
        tooltip.AddAttribute(60, "Enabled", false);
        tooltip.AddAttribute(61, "CssClass", "position-absolute bottom-0 start-0 w-100");
        tooltip.AddAttribute(62, "InputCssClass", "border-0");
        tooltip.AddAttribute(63, "style", "margin: 1px; width: calc(100% - 2px);");
        tooltip.AddAttribute(64, "Value", Note.CustomerName);
        tooltip.AddAttribute(65, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Note.CustomerName = value));
        tooltip.AddAttribute(66, "ValueExpression", (Expression<Func<string>>)(() => Note.CustomerName));
        tooltip.CloseComponent();
      }));
      form.CloseComponent();
      form.CloseElement();
      form.OpenComponent<HxButton>(68);
      form.AddAttribute(69, "Settings", Constants.ButtonSettingsMap[ButtonType.SearchCustomer]);
      form.AddAttribute(70, "Tooltip", Loc.Shared["ButtonCustomers_Tooltip"].Value);
      // Opens the Customers modal declared after the form. That modal hands the chosen customer to
      // OnCustomerChanged.
      form.AddAttribute(71, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OpenModal(ModalComponentType.Customers)));
      form.CloseComponent();
      form.CloseElement();

      // Seller block, laid out the same way as the customer block and filled from the Employees
      // modal through OnEmployeeChanged.
      form.OpenElement(73, "div");
      form.AddAttribute(74, "class", "d-flex align-items-end col-12 mb-5 col-sm-6 col-md-6 mb-md-3 col-xxl-3 mb-xxl-5");
      form.OpenElement(75, "div");
      form.AddAttribute(76, "class", "position-relative w-100 h-100");
      form.OpenComponent<HxTooltip>(77);
      form.AddAttribute(78, "Text", CoreExtensions.Selector(Note, "Employee.Name"));
      form.AddAttribute(79, "ChildContent", (RenderFragment)(tooltip =>
      {
        tooltip.OpenComponent<HxInputNumber<int?>>(80);
        tooltip.AddAttribute(81, "Label", Loc.Form["Label_Seller"].Value);
        tooltip.AddAttribute(82, "CssClass", "position-absolute bottom-0 start-0 w-100");
        // Unlike the customer id input, this number input also carries text-white.
        tooltip.AddAttribute(83, "InputCssClass", "text-white bg-transparent");
        tooltip.AddAttribute(84, "Enabled", false);
        tooltip.AddAttribute(85, "Value", Note.EmployeeId);
        tooltip.AddAttribute(86, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => Note.EmployeeId = value));
        tooltip.AddAttribute(87, "ValueExpression", (Expression<Func<int?>>)(() => Note.EmployeeId));
        tooltip.CloseComponent();

        tooltip.OpenComponent<HxInputText>(89);
        tooltip.AddAttribute(90, "Enabled", false);
        tooltip.AddAttribute(91, "CssClass", "position-absolute bottom-0 start-0 w-100");
        tooltip.AddAttribute(92, "InputCssClass", "border-0");
        tooltip.AddAttribute(93, "style", "margin: 1px; width: calc(100% - 2px);");
        tooltip.AddAttribute(94, "Value", Note.EmployeeName);
        tooltip.AddAttribute(95, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Note.EmployeeName = value));
        tooltip.AddAttribute(96, "ValueExpression", (Expression<Func<string>>)(() => Note.EmployeeName));
        tooltip.CloseComponent();
      }));
      form.CloseComponent();
      form.CloseElement();
      form.OpenComponent<HxButton>(98);
      form.AddAttribute(99, "Settings", Constants.ButtonSettingsMap[ButtonType.SearchEmployee]);
      form.AddAttribute(100, "Tooltip", Loc.Shared["ButtonEmployees_Tooltip"].Value);
      form.AddAttribute(101, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OpenModal(ModalComponentType.Employees)));
      form.CloseComponent();
      form.CloseElement();

      // Closes the header row that was opened before the Id field.
      form.CloseElement();

      // Extras and sale-option buttons for small screens. d-md-none hides this copy from the md
      // breakpoint up, where the copy at the top of the side column shows instead. Both copies
      // call the same handlers.
      form.OpenElement(103, "div");
      form.AddAttribute(104, "class", "d-md-none d-flex gap-2 justify-content-end");
      form.OpenComponent<HxButton>(105);
      form.AddAttribute(106, "Settings", Constants.ButtonSettingsMap[ButtonType.SaleExtras]);
      form.AddAttribute(107, "Tooltip", Loc.Shared["ButtonExtras_Tooltip"].Value);
      form.AddAttribute(108, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OpenExtrasModal()));
      form.CloseComponent();
      form.OpenComponent<HxButton>(110);
      form.AddAttribute(111, "Color", ThemeColor.Primary);
      form.AddAttribute(112, "Text", Loc.Form["ButtonSaleOptions_Text"].Value);
      form.AddAttribute(113, "Tooltip", Loc.Form["ButtonSaleOptions_Tooltip"].Value);
      // _offcanvas is set by the reference capture on the HxOffcanvas below. Clicks arrive only
      // after a render, by which time that capture has run.
      form.AddAttribute(114, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _offcanvas.ShowAsync()));
      form.CloseComponent();
      form.CloseElement();

      form.OpenElement(116, "div");
      form.AddAttribute(117, "class", "row");

      form.OpenElement(118, "div");
      form.AddAttribute(119, "class", "col-12 col-xxl-9");
      // Order-lines grid. NoteDataProvider supplies the rows for each request, each page holds
      // ItemsPerPage items, and the selected row goes out through OnSelectedItemChanged and comes
      // back in through ModelItem.
      form.OpenComponent<HxGrid<IOrderModel>>(120);
      form.AddAttribute(121, "DataProvider", new GridDataProviderDelegate<IOrderModel>(NoteDataProvider));
      form.AddAttribute(122, "SelectedDataItem", ModelItem);
      form.AddAttribute(123, "SelectedDataItemChanged", EventCallback.Factory.Create<IOrderModel>(this, OnSelectedItemChanged));
      form.AddAttribute(124, "PageSize", (int?)ItemsPerPage);
      form.AddAttribute(125, "Columns", (RenderFragment)(columns =>
      {
        // Bases go 126, then 137, then step by ten, matching the ten numbers AddOrderColumn
        // consumes. The last column starts at 187 and ends at 196, just before the Options column
        // at 197. Every sort key is read through CoreExtensions.Selector by property name, and Id
        // is the default sort.
        AddOrderColumn(columns, 126, "Id", "Header_Id", i => CoreExtensions.Selector(i, "Id", Loc), true);
        AddOrderColumn(columns, 137, "Specs", "Header_Specs", i => CoreExtensions.Selector(i, "Specs", Loc));
        AddOrderColumn(columns, 147, "Dimensions", "Header_Dimensions", i => CoreExtensions.Selector(i, "Dimensions", Loc));
        AddOrderColumn(columns, 157, "Concept", "Header_Concept", i => CoreExtensions.Selector(i, "Concept", Loc));
        AddOrderColumn(columns, 167, "Price", "Header_Price", i => CoreExtensions.Selector(i, "Price", Loc));
        AddOrderColumn(columns, 177, "Quantity", "Header_Quantity", i => CoreExtensions.Selector(i, "Quantity", Loc));
        // The Total property appears under the Header_Subtotal heading.
        AddOrderColumn(columns, 187, "Total", "Header_Subtotal", i => CoreExtensions.Selector(i, "Total", Loc));

        // The Options column is written inline rather than through AddOrderColumn because its
        // cells render GridOptionsOrder with callbacks. It gets no SortKeySelector.
        columns.OpenComponent<HxGridColumn<IOrderModel>>(197);
        columns.AddAttribute(198, "Id", "Options");
        columns.AddAttribute(199, "HeaderText", Loc.Grid["Header_Options"].Value);
        columns.AddAttribute(200, "ItemTemplate", (RenderFragment<IOrderModel>)(i => cell =>
        {
          cell.OpenComponent<GridOptionsOrder>(201);
          cell.AddAttribute(202, "Item", i);
          cell.AddAttribute(203, "Settings", Settings);
          cell.AddAttribute(204, "ShouldCall", ShouldCall);
          // Each row's lambdas capture that row's own i, so delete and restore act on the row that
          // was clicked.
          cell.AddAttribute(205, "DeleteButtonClicked", EventCallback.Factory.Create(this, () => DeleteClick(i)));
          cell.AddAttribute(206, "RestoreButtonClicked", EventCallback.Factory.Create(this, () => RestoreClick(i)));
          cell.CloseComponent();
        }));
        columns.CloseComponent();
      }));
      // Shown when the provider returns no rows. It receives the current search text from the
      // first element of Query.
      form.AddAttribute(207, "EmptyDataTemplate", (RenderFragment)(empty =>
      {
        empty.OpenComponent<GridEmpty>(208);
        empty.AddAttribute(209, "Settings", Settings);
        empty.AddAttribute(210, "SearchQuery", Query.Item1);
        empty.CloseComponent();
      }));
      // Keeps the grid in Grid so other methods can reach it after rendering.
      form.AddComponentReferenceCapture(211, value => Grid = (HxGrid<IOrderModel>)value);
      form.CloseComponent();
      form.CloseElement();

      form.OpenElement(213, "div");
      form.AddAttribute(214, "class", "col-12 col-xxl-3");

      // Desktop copy of the two buttons. d-none d-md-flex shows it only from md up, the reverse of
      // the small-screen copy above.
      form.OpenElement(215, "div");
      form.AddAttribute(216, "class", "d-none d-md-flex justify-content-between gap-2");
      form.OpenComponent<HxButton>(217);
      form.AddAttribute(218, "Settings", Constants.ButtonSettingsMap[ButtonType.SaleExtras]);
      form.AddAttribute(219, "Tooltip", Loc.Shared["ButtonExtras_Tooltip"].Value);
      form.AddAttribute(220, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OpenExtrasModal()));
      form.CloseComponent();
      form.OpenComponent<HxButton>(222);
      form.AddAttribute(223, "Color", ThemeColor.Primary);
      form.AddAttribute(224, "Text", Loc.Form["ButtonSaleOptions_Text"].Value);
      form.AddAttribute(225, "Tooltip", Loc.Form["ButtonSaleOptions_Tooltip"].Value);
      form.AddAttribute(226, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _offcanvas.ShowAsync()));
      form.CloseComponent();
      form.CloseElement();

      form.OpenElement(228, "div");

      form.OpenElement(229, "div");
      form.AddAttribute(230, "class", "row mt-5 mb-3");
      // The options are key and text pairs built from the PaymentType enum by
      // CoreExtensions.ToCollection with Loc. The key is stored in Note.PaymentType and the text
      // is shown. Nullable false gives no empty entry, and AutoSort false keeps the collection's
      // order.
      form.OpenComponent<HxSelect<int?, KeyValuePair<int, string>>>(231);
      form.AddAttribute(232, "Label", Loc.Form["Label_PaymentType"].Value);
      form.AddAttribute(233, "Data", CoreExtensions.ToCollection<PaymentType>(Loc));
      form.AddAttribute(234, "ValueSelector", (Func<KeyValuePair<int, string>, int?>)(i => i.Key));
      form.AddAttribute(235, "TextSelector", (Func<KeyValuePair<int, string>, string>)(i => i.Value));
      form.AddAttribute(236, "Nullable", false);
      form.AddAttribute(237, "AutoSort", false);
      form.AddAttribute(238, "Enabled", CanEdit());
      form.AddAttribute(239, "Value", Note.PaymentType);
      form.AddAttribute(240, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => Note.PaymentType = value));
      form.AddAttribute(241, "ValueExpression", (Expression<Func<int?>>)(() => Note.PaymentType));
      form.CloseComponent();
      form.CloseElement();

      form.OpenElement(243, "div");
      form.AddAttribute(244, "class", "row mb-3");
      form.OpenComponent<HxSelect<int?, TenantId>>(245);
      // Branch offices come straight from the TenantId enum. The int value is stored, and the
      // office's localized name is shown as text.
      form.AddAttribute(246, "Data", CoreExtensions.ToEnumCollection<TenantId>(false));
      form.AddAttribute(247, "Label", Loc.Form["Label_BranchOffice"].Value);
      form.AddAttribute(248, "ValueSelector", (Func<TenantId, int?>)(i => CoreExtensions.ToInt(i)));
      form.AddAttribute(249, "TextSelector", (Func<TenantId, string>)(i => CoreExtensions.ToString(i, Loc)));
      // No empty choice is offered, and the select is editable only while CanEdit holds.
      form.AddAttribute(250, "Nullable", false);
      form.AddAttribute(251, "Enabled", CanEdit());
      form.AddAttribute(252, "Value", Note.BranchOffice);
      form.AddAttribute(253, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => Note.BranchOffice = value));
      form.AddAttribute(254, "ValueExpression", (Expression<Func<int?>>)(() => Note.BranchOffice));
      form.CloseComponent();
      form.CloseElement();

      // Delivery type appears only when the note has glass fittings. It is nullable, so NullText
      // labels the empty choice, and NullDataText is shown when Data is null.
      if (Note.HasGlassFittings)
      {
        form.OpenElement(255, "div");
        form.AddAttribute(256, "class", "row mb-3");
        form.OpenComponent<HxSelect<int?, KeyValuePair<int, string>>>(257);
        form.AddAttribute(258, "Label", Loc.Form["Label_DeliveryType"].Value);
        form.AddAttribute(259, "Data", CoreExtensions.ToCollection<GlassFittingDeliveryType>(Loc));
        form.AddAttribute(260, "TextSelector", (Func<KeyValuePair<int, string>, string>)(i => i.Value));
        form.AddAttribute(261, "ValueSelector", (Func<KeyValuePair<int, string>, int?>)(i => i.Key));
        form.AddAttribute(262, "Nullable", true);
        form.AddAttribute(263, "AutoSort", false);
        form.AddAttribute(264, "NullText", Loc.Form["Select_NullItem"].Value);
        form.AddAttribute(265, "NullDataText", Loc.Form["Select_NullData"].Value);
        form.AddAttribute(266, "Value", Note.DeliveryType);
        form.AddAttribute(267, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => Note.DeliveryType = value));
        form.AddAttribute(268, "ValueExpression", (Expression<Func<int?>>)(() => Note.DeliveryType));
        form.CloseComponent();
        form.CloseElement();
      }

      // Row of subtotal and adjustments. Subtotal is always locked, and adjustments are editable
      // while CanEdit holds.
      form.OpenElement(269, "div");
      form.AddAttribute(270, "class", "row mb-3");
      form.OpenElement(271, "div");
      form.AddAttribute(272, "class", "col-6");
      form.OpenComponent<HxInputNumber<float?>>(273);
      form.AddAttribute(274, "Label", Loc.Form["Label_Subtotal"].Value);
      form.AddAttribute(275, "InputGroupStartText", "$");
      form.AddAttribute(276, "Enabled", false);
      form.AddAttribute(277, "Value", Note.Subtotal);
      form.AddAttribute(278, "ValueChanged", EventCallback.Factory.Create<float?>(this, value => Note.Subtotal = value));
      form.AddAttribute(279, "ValueExpression", (Expression<Func<float?>>)(() => Note.Subtotal));
      form.CloseComponent();
      form.CloseElement();
      form.OpenElement(281, "div");
      form.AddAttribute(282, "class", "col-6");
      form.OpenComponent<HxInputNumber<float?>>(283);
      form.AddAttribute(284, "Label", Loc.Form["Label_Adjustments"].Value);
      form.AddAttribute(285, "InputGroupStartText", "$");
      form.AddAttribute(286, "Value", Note.Adjustments);
      // A new value goes to OnAdjustmentsChanged instead of a plain assignment, so that method
      // decides how it reaches Note.Adjustments. ValueExpression still names Note.Adjustments for
      // validation.
      form.AddAttribute(287, "ValueChanged", EventCallback.Factory.Create<float?>(this, OnAdjustmentsChanged));
      form.AddAttribute(288, "ValueExpression", (Expression<Func<float?>>)(() => Note.Adjustments));
      form.AddAttribute(289, "Enabled", CanEdit());
      form.CloseComponent();
      form.CloseElement();
      form.CloseElement();

      form.OpenElement(291, "div");
      form.AddAttribute(292, "class", "row mb-3");
      // Total is shown large and locked, so it is never typed in here.
      form.OpenComponent<HxInputNumber<float?>>(293);
      form.AddAttribute(294, "Label", Loc.Form["Label_Total"].Value);
      form.AddAttribute(295, "InputGroupStartText", "$");
      form.AddAttribute(296, "InputSize", InputSize.Large);
      form.AddAttribute(297, "Enabled", false);
      form.AddAttribute(298, "Value", Note.Total);
      form.AddAttribute(299, "ValueChanged", EventCallback.Factory.Create<float?>(this, value => Note.Total = value));
      form.AddAttribute(300, "ValueExpression", (Expression<Func<float?>>)(() => Note.Total));
      form.CloseComponent();
      form.CloseElement();

      form.OpenElement(302, "div");
      form.AddAttribute(303, "class", "row mb-3");
      form.OpenElement(304, "div");
      form.AddAttribute(305, "class", "col-6");
      form.OpenComponent<HxInputNumber<float?>>(306);
      form.AddAttribute(307, "Label", Loc.Form["Label_Advance"].Value);
      form.AddAttribute(308, "InputGroupStartText", "$");
      form.AddAttribute(309, "Value", Note.Advance);
      // As with adjustments, a change to the advance goes through OnAdvancedChanged rather than a
      // direct assignment.
      form.AddAttribute(310, "ValueChanged", EventCallback.Factory.Create<float?>(this, OnAdvancedChanged));
      form.AddAttribute(311, "ValueExpression", (Expression<Func<float?>>)(() => Note.Advance));
      form.AddAttribute(312, "Enabled", CanEdit());
      form.CloseComponent();
      form.CloseElement();
      form.OpenElement(314, "div");
      form.AddAttribute(315, "class", "col-6");
      form.OpenComponent<HxInputNumber<float?>>(316);
      form.AddAttribute(317, "Label", Loc.Form["Label_Balance"].Value);
      form.AddAttribute(318, "InputGroupStartText", "$");
      // Balance is shown locked next to the advance.
      form.AddAttribute(319, "Enabled", false);
      form.AddAttribute(320, "Value", Note.Balance);
      form.AddAttribute(321, "ValueChanged", EventCallback.Factory.Create<float?>(this, value => Note.Balance = value));
      form.AddAttribute(322, "ValueExpression", (Expression<Func<float?>>)(() => Note.Balance));
      form.CloseComponent();
      form.CloseElement();
      form.CloseElement();

      // Closes the inner block of side-panel fields. The action bar that follows is still inside
      // the side column.
      form.CloseElement();

      // Action bar. The left group holds buttons that depend on the mode, and
      // justify-content-between pushes the submit button to the far right.
      form.OpenElement(324, "div");
      form.AddAttribute(325, "class", "d-flex mt-5 justify-content-between");
      form.OpenElement(326, "div");
      form.AddAttribute(327, "class", "d-flex gap-2");
      // Clear appears only in Full mode and calls AddSaleClick.
      if (Settings.DisplayMode == ComponentDisplayMode.Full)
      {
        form.OpenComponent<HxButton>(328);
        form.AddAttribute(329, "Settings", Constants.ButtonSettingsMap[ButtonType.Clear]);
        form.AddAttribute(330, "Tooltip", Loc.Shared["ButtonClearNote_Tooltip"].Value);
        form.AddAttribute(331, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AddSaleClick()));
        form.CloseComponent();
      }
      // Printing is offered only in Minimal mode, where an existing note is open. It is enabled only
      // while ShouldCall is true.
      if (Settings.DisplayMode == ComponentDisplayMode.Minimal)
      {
        form.OpenComponent<HxButton>(332);
        form.AddAttribute(333, "Settings", Constants.ButtonSettingsMap[ButtonType.Print]);
        form.AddAttribute(334, "Tooltip", Loc.Shared["ButtonPrint_Tooltip"].Value);
        form.AddAttribute(335, "Enabled", ShouldCall);
        form.AddAttribute(336, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => PrintPdf()));
        form.CloseComponent();
      }
      form.CloseElement();
      // CanSubmit decides whether the submit button is rendered at all, not just whether it is
      // enabled.
      if (CanSubmit())
      {
        // Full mode uses the Continue_Button text, and any other mode that reaches this point uses
        // Update_Button. For example, Administration in Minimal mode sees the update text.
        string submitKey = Settings.DisplayMode == ComponentDisplayMode.Full ? "Continue_Button" : "Update_Button";
        // HxSubmit submits the enclosing EditForm, so a click validates with the All rule set and
        // then calls SaveOption.
        form.OpenComponent<HxSubmit>(337);
        form.AddAttribute(338, "Text", Loc.Form[submitKey].Value);
        form.AddAttribute(339, "Tooltip", Loc.Form[submitKey].Value);
        form.AddAttribute(340, "Color", ThemeColor.Danger);
        form.AddAttribute(341, "CssClass", "text-white");
        form.CloseComponent();
      }
      form.CloseElement();

      form.CloseElement();
      form.CloseElement();
    }));
    builder.CloseComponent();
    builder.CloseElement();

    // Customer picker: the Customers component shown in Modal display mode, with a selection
    // calling OnCustomerChanged. The title key is the type name from CoreExtensions.GetName
    // followed by _Title.
    builder.OpenComponent<HxModal>(343);
    builder.AddAttribute(344, "Title", Loc.Modal[CoreExtensions.GetName(ModalComponentType.Customers, false, false) + "_Title"].Value);
    builder.AddAttribute(345, "Size", ModalSize.Large);
    builder.AddAttribute(346, "BodyTemplate", (RenderFragment)(body =>
    {
      body.AddContent(347, Theme.DialogTemplateLeft());
      body.OpenComponent<Customers>(349);
      body.AddAttribute(350, "DisplayMode", ComponentDisplayMode.Modal);
      body.AddAttribute(351, "ItemSelected", EventCallback.Factory.Create<CustomerView>(this, OnCustomerChanged));
      body.CloseComponent();
    }));
    // Stored in ModalCustomers for the code that shows or hides this dialog.
    builder.AddComponentReferenceCapture(352, value => ModalCustomers = (HxModal)value);
    builder.CloseComponent();

    // Seller picker, built the same way as the customer picker, with the Employees component and
    // OnEmployeeChanged.
    builder.OpenComponent<HxModal>(354);
    builder.AddAttribute(355, "Title", Loc.Modal[CoreExtensions.GetName(ModalComponentType.Employees, false, false) + "_Title"].Value);
    builder.AddAttribute(356, "Size", ModalSize.Large);
    builder.AddAttribute(357, "BodyTemplate", (RenderFragment)(body =>
    {
      body.AddContent(358, Theme.DialogTemplateLeft());
      body.OpenComponent<Employees>(360);
      body.AddAttribute(361, "DisplayMode", ComponentDisplayMode.Modal);
      body.AddAttribute(362, "ItemSelected", EventCallback.Factory.Create<EmployeeView>(this, OnEmployeeChanged));
      body.CloseComponent();
    }));
    builder.AddComponentReferenceCapture(363, value => ModalEmployees = (HxModal)value);
    builder.CloseComponent();

    // Extras dialog for priority details and freight. It hides the header close button, and its
    // footer offers only an accept button.
    builder.OpenComponent<HxModal>(365);
    builder.AddAttribute(366, "Title", Loc.Modal[CoreExtensions.GetName(ModalComponentType.Extras, false, false) + "_Title"].Value);
    builder.AddAttribute(367, "ShowCloseButton", false);
    builder.AddAttribute(368, "BodyTemplate", (RenderFragment)(body =>
    {
      body.AddContent(369, Theme.DialogTemplateLeft());
      body.OpenComponent<EditForm>(371);
      body.AddAttribute(372, "Model", Note);
      // EditFormAttributes2 supplies the form's extra HTML attributes. The footer's submit button
      // sits outside this form and reaches it through its FormId.
      body.AddAttribute(373, "AdditionalAttributes", EditFormAttributes2);
      // Accepting the extras validates with the Priority rule set, as the current note's extras
      // do, and then calls SavePriority.
      body.AddAttribute(374, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, () => SavePriority()));
      body.AddAttribute(375, "ChildContent", (RenderFragment<EditContext>)(context => extras =>
      {
        // Validates only with the Priority rule set, not the All set used by the main form.
        extras.OpenComponent<FluentValidationValidator>(376);
        extras.AddAttribute(377, "Validator", new NoteValidator(Loc, NoteValidatorType.Priority));
        extras.AddAttribute(378, "DisableAssemblyScanning", true);
        extras.CloseComponent();

        extras.OpenElement(380, "div");
        extras.AddAttribute(381, "class", "row");
        extras.OpenComponent<HxInputTextArea>(382);
        extras.AddAttribute(383, "Label", Loc.Form["Label_PriorityAnnotations"].Value);
        // Annotations are enabled for every role and mode.
        extras.AddAttribute(384, "Enabled", true);
        extras.AddAttribute(385, "Value", Note.PriorityAnnotations);
        extras.AddAttribute(386, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Note.PriorityAnnotations = value));
        extras.AddAttribute(387, "ValueExpression", (Expression<Func<string>>)(() => Note.PriorityAnnotations));
        extras.CloseComponent();
        extras.CloseElement();

        extras.OpenElement(389, "div");
        extras.AddAttribute(390, "class", "row");
        extras.OpenElement(391, "div");
        extras.AddAttribute(392, "class", "col-6");
        extras.OpenComponent<HxSelect<int?, KeyValuePair<int, string>>>(393);
        extras.AddAttribute(394, "Label", Loc.Form["Label_Priority"].Value);
        // Choices come from SaleDeliveryType. Changes go through OnPriorityChanged, and because
        // CanEditPriority reads Note.Priority, the payment, date and hour fields lock or unlock on
        // the next render.
        extras.AddAttribute(395, "Data", CoreExtensions.ToCollection<SaleDeliveryType>(Loc));
        extras.AddAttribute(396, "Value", Note.Priority);
        extras.AddAttribute(397, "ValueChanged", EventCallback.Factory.Create<int?>(this, OnPriorityChanged));
        extras.AddAttribute(398, "ValueExpression", (Expression<Func<int?>>)(() => Note.Priority));
        extras.AddAttribute(399, "ValueSelector", (Func<KeyValuePair<int, string>, int?>)(i => i.Key));
        extras.AddAttribute(400, "TextSelector", (Func<KeyValuePair<int, string>, string>)(i => i.Value));
        extras.AddAttribute(401, "Nullable", false);
        extras.AddAttribute(402, "AutoSort", false);
        extras.AddAttribute(403, "Enabled", CanEdit());
        extras.CloseComponent();
        extras.CloseElement();
        extras.OpenElement(405, "div");
        extras.AddAttribute(406, "class", "col-6");
        extras.OpenComponent<HxInputNumber<float?>>(407);
        extras.AddAttribute(408, "Label", Loc.Form["Label_PriorityPayment"].Value);
        extras.AddAttribute(409, "InputGroupStartText", "$");
        // Example: choosing priority 1 in Full mode enables this field, and choosing any other
        // priority disables it.
        extras.AddAttribute(410, "Enabled", CanEditPriority());
        extras.AddAttribute(411, "Value", Note.PriorityPayment);
        extras.AddAttribute(412, "ValueChanged", EventCallback.Factory.Create<float?>(this, value => Note.PriorityPayment = value));
        extras.AddAttribute(413, "ValueExpression", (Expression<Func<float?>>)(() => Note.PriorityPayment));
        extras.CloseComponent();
        extras.CloseElement();
        extras.CloseElement();

        extras.OpenElement(415, "div");
        extras.AddAttribute(416, "class", "row");
        extras.OpenElement(417, "div");
        extras.AddAttribute(418, "class", "col-6");
        extras.OpenComponent<HxInputDate<DateTime?>>(419);
        extras.AddAttribute(420, "Label", Loc.Form["Label_PriorityDate"].Value);
        extras.AddAttribute(421, "ShowPredefinedDates", false);
        extras.AddAttribute(422, "ShowClearButton", false);
        extras.AddAttribute(423, "Enabled", CanEditPriority());
        extras.AddAttribute(424, "Value", Note.PriorityDate);
        extras.AddAttribute(425, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => Note.PriorityDate = value));
        extras.AddAttribute(426, "ValueExpression", (Expression<Func<DateTime?>>)(() => Note.PriorityDate));
        extras.CloseComponent();
        extras.CloseElement();
        extras.OpenElement(428, "div");
        extras.AddAttribute(429, "class", "col-6");
        extras.OpenComponent<HxInputText>(430);
        // The hour is kept as free text in Note.PriorityHour rather than as a time value.
        extras.AddAttribute(431, "Label", Loc.Form["Label_PriorityHour"].Value);
        extras.AddAttribute(432, "Enabled", CanEditPriority());
        extras.AddAttribute(433, "Value", Note.PriorityHour);
        extras.AddAttribute(434, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Note.PriorityHour = value));
        extras.AddAttribute(435, "ValueExpression", (Expression<Func<string>>)(() => Note.PriorityHour));
        extras.CloseComponent();
        extras.CloseElement();
        extras.CloseElement();

        extras.OpenElement(437, "div");
        extras.AddAttribute(438, "class", "row");
        extras.OpenComponent<HxInputNumber<float?>>(439);
        extras.AddAttribute(440, "Label", Loc.Form["Label_Freight"].Value);
        extras.AddAttribute(441, "InputGroupStartText", "$");
        // Freight follows the general CanEdit rule, not the priority rule.
        extras.AddAttribute(442, "Enabled", CanEdit());
        extras.AddAttribute(443, "Value", Note.Freight);
        extras.AddAttribute(444, "ValueChanged", EventCallback.Factory.Create<float?>(this, value => Note.Freight = value));
        extras.AddAttribute(445, "ValueExpression", (Expression<Func<float?>>)(() => Note.Freight));
        extras.CloseComponent();
        extras.CloseElement();
      }));
      body.CloseComponent();
    }));
    builder.AddAttribute(446, "FooterTemplate", (RenderFragment)(footer =>
    {
      // Submits the extras form through FormId because the footer renders outside it. The glass
      // sheet quick view footer below uses the same id, and its form also takes
      // EditFormAttributes2.
      footer.OpenComponent<HxSubmit>(447);
      footer.AddAttribute(448, "Text", Loc.Shared["ButtonAccept_Text"].Value);
      footer.AddAttribute(449, "Color", ThemeColor.Primary);
      footer.AddAttribute(450, "FormId", "YadykUHBvQiKZVxlEEVd");
      footer.CloseComponent();
    }));
    builder.AddComponentReferenceCapture(451, value => ModalExtras = (HxModal)value);
    builder.CloseComponent();

    // Glass fitting picker. The GlassFittings component in Modal display mode reports a selection
    // to OnGlassFittingChanged.
    builder.OpenComponent<HxModal>(453);
    builder.AddAttribute(454, "Title", Loc.Modal[CoreExtensions.GetName(ModalComponentType.GlassFittings, false, false) + "_Title"].Value);
    builder.AddAttribute(455, "Size", ModalSize.Large);
    builder.AddAttribute(456, "BodyTemplate", (RenderFragment)(body =>
    {
      body.AddContent(457, Theme.DialogTemplateLeft());
      body.OpenComponent<GlassFittings>(459);
      body.AddAttribute(460, "DisplayMode", ComponentDisplayMode.Modal);
      body.AddAttribute(461, "ItemSelected", EventCallback.Factory.Create<GlassFittingView>(this, OnGlassFittingChanged));
      body.CloseComponent();
    }));
    builder.AddComponentReferenceCapture(462, value => ModalGlassFittings = (HxModal)value);
    builder.CloseComponent();

    // Glass sheet picker, built the same way and reporting to OnGlassSheetChanged.
    builder.OpenComponent<HxModal>(464);
    builder.AddAttribute(465, "Title", Loc.Modal[CoreExtensions.GetName(ModalComponentType.GlassSheets, false, false) + "_Title"].Value);
    builder.AddAttribute(466, "Size", ModalSize.Large);
    builder.AddAttribute(467, "BodyTemplate", (RenderFragment)(body =>
    {
      body.AddContent(468, Theme.DialogTemplateLeft());
      body.OpenComponent<GlassSheets>(470);
      body.AddAttribute(471, "DisplayMode", ComponentDisplayMode.Modal);
      body.AddAttribute(472, "ItemSelected", EventCallback.Factory.Create<GlassSheetView>(this, OnGlassSheetChanged));
      body.CloseComponent();
    }));
    builder.AddComponentReferenceCapture(473, value => ModalGlassSheets = (HxModal)value);
    builder.CloseComponent();

    // Quick view of the selected order line. Closing it sets ModelItem to null, and the grid's
    // SelectedDataItem and GridDialog both read ModelItem.
    builder.OpenComponent<HxModal>(475);
    builder.AddAttribute(476, "ShowCloseButton", false);
    builder.AddAttribute(477, "OnClosed", EventCallback.Factory.Create(this, () => ModelItem = null));
    builder.AddAttribute(478, "HeaderTemplate", (RenderFragment)(header =>
    {
      header.AddContent(479, Theme.DialogTemplateRight());
      // The title is formatted from QuickView_Title with one argument from MinimalConcept.
      header.AddContent(481, Loc.Modal["QuickView_Title", MinimalConcept((IOrderModel)null)].Value);
    }));
    builder.AddAttribute(482, "BodyTemplate", (RenderFragment)(body =>
    {
      body.OpenComponent<EditForm>(483);
      // Bound to ModelItem with no validator, and the handler is OnSubmit, so submitting does not
      // wait on validation.
      body.AddAttribute(484, "Model", ModelItem);
      body.AddAttribute(485, "AdditionalAttributes", EditFormAttributes3);
      // Hides the dialog and then raises OrderSelected with ModelItem, awaiting each step in turn.
      body.AddAttribute(486, "OnSubmit", EventCallback.Factory.Create<EditContext>(this, async () =>
      {
        await ModalQuickView.HideAsync();
        await OrderSelected.InvokeAsync(ModelItem);
      }));
      body.AddAttribute(487, "ChildContent", (RenderFragment<EditContext>)(context => content =>
      {
        // With nothing selected the body renders no specifications. Otherwise Specifications
        // formats the order using the frosted-glass and rounded-corner lists from ListService and
        // the Br line-break style.
        MarkupString? specifications = ModelItem == null
          ? null
          : CoreExtensions.Specifications(ModelItem, Loc, ListService.FrostedGlasses, ListService.RoundedCorners, true, LineBreak.Br);
        content.AddContent(488, specifications);
      }));
      body.CloseComponent();
    }));
    builder.AddAttribute(489, "FooterTemplate", (RenderFragment)(footer =>
    {
      // Footer with update and cancel buttons. Cancel only hides the dialog, and the modal's
      // OnClosed then clears ModelItem.
      footer.OpenComponent<QuickViewModalFooter>(490);
      footer.AddAttribute(491, "FormId", "OHCLSRqQYZWtQUOQTCPP");
      footer.AddAttribute(492, "SubmitButtonText", Loc.Shared["ButtonUpdate_Text"].Value);
      footer.AddAttribute(493, "CancelButtonText", Loc.Shared["ButtonCancel_Text"].Value);
      footer.AddAttribute(494, "ShouldCall", ShouldCall);
      footer.AddAttribute(495, "CancelButtonClicked", EventCallback.Factory.Create(this, () => ModalQuickView.HideAsync()));
      footer.AddAttribute(496, "HasHelp", true);
      footer.AddAttribute(497, "IsEditable", ModelItem.IsEditable);
      footer.CloseComponent();
    }));
    builder.AddComponentReferenceCapture(498, value => ModalQuickView = (HxModal)value);
    builder.CloseComponent();

    // Quick view for an order's glass fitting, editing _orderGlassFitting. Like the other quick
    // views, closing it clears ModelItem.
    builder.OpenComponent<HxModal>(500);
    builder.AddAttribute(501, "ShowCloseButton", false);
    builder.AddAttribute(502, "OnClosed", EventCallback.Factory.Create(this, () => ModelItem = null));
    builder.AddAttribute(503, "HeaderTemplate", (RenderFragment)(header =>
    {
      header.AddContent(504, Theme.DialogTemplateRight());
      header.AddContent(506, Loc.Modal["QuickView_Title", MinimalConcept(Component.GlassFitting)].Value);
    }));
    builder.AddAttribute(507, "BodyTemplate", (RenderFragment)(body =>
    {
      body.OpenComponent<EditForm>(508);
      body.AddAttribute(509, "Model", _orderGlassFitting);
      body.AddAttribute(510, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, () => SaveGlassFitting()));
      body.AddAttribute(511, "AdditionalAttributes", EditFormAttributes);
      body.AddAttribute(512, "ChildContent", (RenderFragment<EditContext>)(context => fitting =>
      {
        // Checks the data annotations on _orderGlassFitting, and SaveGlassFitting runs only when
        // they pass.
        fitting.OpenComponent<DataAnnotationsValidator>(513);
        fitting.CloseComponent();

        fitting.OpenElement(515, "div");
        fitting.AddAttribute(516, "class", "row");
        fitting.OpenElement(517, "div");
        fitting.AddAttribute(518, "class", "col-4");
        fitting.OpenComponent<HxInputText>(519);
        fitting.AddAttribute(520, "Label", Loc.Form["Label_Key"].Value);
        fitting.AddAttribute(521, "Enabled", false);
        // Key and name come from the fitting itself and are always locked.
        fitting.AddAttribute(522, "Value", _orderGlassFitting.GlassFitting.Key);
        fitting.AddAttribute(523, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _orderGlassFitting.GlassFitting.Key = value));
        fitting.AddAttribute(524, "ValueExpression", (Expression<Func<string>>)(() => _orderGlassFitting.GlassFitting.Key));
        fitting.CloseComponent();
        fitting.CloseElement();
        fitting.OpenElement(526, "div");
        fitting.AddAttribute(527, "class", "col-8");
        fitting.OpenComponent<HxInputText>(528);
        fitting.AddAttribute(529, "Label", Loc.Form["Label_Name"].Value);
        fitting.AddAttribute(530, "Enabled", false);
        fitting.AddAttribute(531, "Value", _orderGlassFitting.GlassFitting.Name);
        fitting.AddAttribute(532, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _orderGlassFitting.GlassFitting.Name = value));
        fitting.AddAttribute(533, "ValueExpression", (Expression<Func<string>>)(() => _orderGlassFitting.GlassFitting.Name));
        fitting.CloseComponent();
        fitting.CloseElement();
        fitting.CloseElement();

        fitting.OpenElement(535, "div");
        fitting.AddAttribute(536, "class", "row");
        fitting.OpenElement(537, "div");
        fitting.AddAttribute(538, "class", "col-8");
        // A non-nullable int select, so some price type is always set. It is editable only while
        // the order fitting is editable.
        fitting.OpenComponent<HxSelect<int, KeyValuePair<int, string>>>(539);
        fitting.AddAttribute(540, "Label", Loc.Form["Label_PriceType"].Value);
        fitting.AddAttribute(541, "Data", CoreExtensions.ToCollection<GlassFittingPriceType>(Loc));
        fitting.AddAttribute(542, "ValueSelector", (Func<KeyValuePair<int, string>, int>)(i => i.Key));
        fitting.AddAttribute(543, "TextSelector", (Func<KeyValuePair<int, string>, string>)(i => i.Value));
        fitting.AddAttribute(544, "Nullable", false);
        fitting.AddAttribute(545, "AutoSort", false);
        fitting.AddAttribute(546, "Enabled", _orderGlassFitting.IsEditable);
        fitting.AddAttribute(547, "Value", _orderGlassFitting.PriceType);
        fitting.AddAttribute(548, "ValueChanged", EventCallback.Factory.Create<int>(this, value => _orderGlassFitting.PriceType = value));
        fitting.AddAttribute(549, "ValueExpression", (Expression<Func<int>>)(() => _orderGlassFitting.PriceType));
        fitting.CloseComponent();
        fitting.CloseElement();
        fitting.OpenElement(551, "div");
        fitting.AddAttribute(552, "class", "col-4");
        fitting.OpenComponent<HxInputNumber<int?>>(553);
        fitting.AddAttribute(554, "Label", Loc.Form["Label_Quantity"].Value);
        fitting.AddAttribute(555, "Enabled", _orderGlassFitting.IsEditable);
        fitting.AddAttribute(556, "Value", _orderGlassFitting.Quantity);
        fitting.AddAttribute(557, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => _orderGlassFitting.Quantity = value));
        fitting.AddAttribute(558, "ValueExpression", (Expression<Func<int?>>)(() => _orderGlassFitting.Quantity));
        fitting.CloseComponent();
        fitting.CloseElement();
        fitting.CloseElement();
      }));
      body.CloseComponent();
    }));
    builder.AddAttribute(559, "FooterTemplate", (RenderFragment)(footer =>
    {
      footer.OpenComponent<QuickViewModalFooter>(560);
      // This footer's FormId is different from the one used by the extras and glass sheet footers.
      footer.AddAttribute(561, "FormId", "EnTEtermiKAdINdWInCE");
      footer.AddAttribute(562, "SubmitButtonText", Loc.Shared["ButtonAccept_Text"].Value);
      footer.AddAttribute(563, "CancelButtonText", Loc.Shared["ButtonCancel_Text"].Value);
      footer.AddAttribute(564, "ShouldCall", ShouldCall);
      footer.AddAttribute(565, "CancelButtonClicked", EventCallback.Factory.Create(this, () => ModalGlassFittingQuickView.HideAsync()));
      footer.AddAttribute(566, "HasHelp", true);
      footer.AddAttribute(567, "IsEditable", _orderGlassFitting.IsEditable);
      footer.CloseComponent();
    }));
    builder.AddComponentReferenceCapture(568, value => ModalGlassFittingQuickView = (HxModal)value);
    builder.CloseComponent();

    // Quick view for an order's glass sheet, editing _orderGlassSheet with the same close
    // behaviour.
    builder.OpenComponent<HxModal>(570);
    builder.AddAttribute(571, "ShowCloseButton", false);
    builder.AddAttribute(572, "OnClosed", EventCallback.Factory.Create(this, () => ModelItem = null));
    builder.AddAttribute(573, "HeaderTemplate", (RenderFragment)(header =>
    {
      header.AddContent(574, Theme.DialogTemplateRight());
      header.AddContent(576, Loc.Modal["QuickView_Title", MinimalConcept(Component.GlassSheetOrder)].Value);
    }));
    builder.AddAttribute(577, "BodyTemplate", (RenderFragment)(body =>
    {
      body.OpenComponent<EditForm>(578);
      body.AddAttribute(579, "Model", _orderGlassSheet);
      body.AddAttribute(580, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, () => SaveGlassSheet()));
      body.AddAttribute(581, "AdditionalAttributes", EditFormAttributes2);
      body.AddAttribute(582, "ChildContent", (RenderFragment<EditContext>)(context => sheet =>
      {
        sheet.OpenComponent<DataAnnotationsValidator>(583);
        sheet.CloseComponent();

        sheet.OpenElement(585, "div");
        sheet.AddAttribute(586, "class", "row");
        sheet.OpenElement(587, "div");
        sheet.AddAttribute(588, "class", "col-6");
        sheet.OpenComponent<HxInputText>(589);
        sheet.AddAttribute(590, "Label", Loc.Form["Label_Specs"].Value);
        sheet.AddAttribute(591, "Enabled", false);
        sheet.AddAttribute(592, "Value", _orderGlassSheet.Specs);
        sheet.AddAttribute(593, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _orderGlassSheet.Specs = value));
        sheet.AddAttribute(594, "ValueExpression", (Expression<Func<string>>)(() => _orderGlassSheet.Specs));
        sheet.CloseComponent();
        sheet.CloseElement();
        sheet.OpenElement(596, "div");
        sheet.AddAttribute(597, "class", "col-6");
        sheet.OpenComponent<HxInputText>(598);
        sheet.AddAttribute(599, "Label", Loc.Form["Label_Dimensions"].Value);
        sheet.AddAttribute(600, "Enabled", false);
        sheet.AddAttribute(601, "Value", _orderGlassSheet.Dimensions);
        sheet.AddAttribute(602, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _orderGlassSheet.Dimensions = value));
        sheet.AddAttribute(603, "ValueExpression", (Expression<Func<string>>)(() => _orderGlassSheet.Dimensions));
        sheet.CloseComponent();
        sheet.CloseElement();
        sheet.CloseElement();

        sheet.OpenElement(605, "div");
        sheet.AddAttribute(606, "class", "row");
        sheet.OpenElement(607, "div");
        sheet.AddAttribute(608, "class", "col-4");
        sheet.OpenComponent<HxInputNumber<int?>>(609);
        sheet.AddAttribute(610, "Label", Loc.Form["Label_Quantity"].Value);
        // Quantity is the only field here that can change, and only while the sheet order is
        // editable.
        sheet.AddAttribute(611, "Enabled", _orderGlassSheet.IsEditable);
        sheet.AddAttribute(612, "Value", _orderGlassSheet.Quantity);
        sheet.AddAttribute(613, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => _orderGlassSheet.Quantity = value));
        sheet.AddAttribute(614, "ValueExpression", (Expression<Func<int?>>)(() => _orderGlassSheet.Quantity));
        sheet.CloseComponent();
        sheet.CloseElement();
        sheet.CloseElement();
      }));
      body.CloseComponent();
    }));
    builder.AddAttribute(615, "FooterTemplate", (RenderFragment)(footer =>
    {
      footer.OpenComponent<QuickViewModalFooter>(616);
      footer.AddAttribute(617, "FormId", "YadykUHBvQiKZVxlEEVd");
      footer.AddAttribute(618, "SubmitButtonText", Loc.Shared["ButtonAccept_Text"].Value);
      footer.AddAttribute(619, "CancelButtonText", Loc.Shared["ButtonCancel_Text"].Value);
      footer.AddAttribute(620, "ShouldCall", ShouldCall);
      footer.AddAttribute(621, "CancelButtonClicked", EventCallback.Factory.Create(this, () => ModalGlassSheetQuickView.HideAsync()));
      footer.AddAttribute(622, "HasHelp", true);
      footer.AddAttribute(623, "IsEditable", _orderGlassSheet.IsEditable);
      footer.CloseComponent();
    }));
    builder.AddComponentReferenceCapture(624, value => ModalGlassSheetQuickView = (HxModal)value);
    builder.CloseComponent();

    // System generator dialog. Its body comes from RenderSystemModel, which receives its own
    // builder, so its sequence numbers are separate from these.
    builder.OpenComponent<HxModal>(626);
    builder.AddAttribute(627, "Title", Loc.Modal["SystemGenerator_Title"].Value);
    builder.AddAttribute(628, "ShowCloseButton", false);
    builder.AddAttribute(629, "BodyTemplate", new RenderFragment(RenderSystemModel));
    builder.AddComponentReferenceCapture(644, value => _modalSystemGenerator = (HxModal)value);
    builder.CloseComponent();

    // Small off-canvas panel listing the sale options. The sale-options buttons open it through
    // _offcanvas.
    builder.OpenComponent<HxOffcanvas>(646);
    builder.AddAttribute(647, "Title", Loc.Filter["Header_SaleOptions"].Value);
    builder.AddAttribute(648, "Size", OffcanvasSize.Small);
    builder.AddAttribute(649, "BodyCssClass", "d-flex flex-column m-2 gap-2");
    builder.AddAttribute(650, "BodyTemplate", (RenderFragment)(body =>
    {
      // Options 0 to 4 go to OnSaleOptionChanged. The bases run from 651 to 679 in steps of seven,
      // so the last button ends at 684, just before the capture at 685.
      AddSaleOptionButton(body, 651, "ButtonCutToSize_Text", 0);
      AddSaleOptionButton(body, 658, "ButtonTempered_Text", 1);
      AddSaleOptionButton(body, 665, "ButtonGlassFittings_Text", 2);
      AddSaleOptionButton(body, 672, "ButtonGlasses_Text", 3);
      AddSaleOptionButton(body, 679, "ButtonTemplates_Text", 4);
    }));
    builder.AddComponentReferenceCapture(685, value => _offcanvas = (HxOffcanvas)value);
    builder.CloseComponent();

    // Rendered with the current ModelItem, GridDialogType and Settings, and captured into
    // GridDialog for later calls.
    builder.OpenComponent<GridDialog<IOrderModel>>(687);
    builder.AddAttribute(688, "Item", ModelItem);
    builder.AddAttribute(689, "Type", GridDialogType);
    builder.AddAttribute(690, "Settings", Settings);
    builder.AddComponentReferenceCapture(691, value => GridDialog = (GridDialog<IOrderModel>)value);
    builder.CloseComponent();

    // Receives BtnType and NoteSaved from this component, and is captured into PrintDialog for
    // later calls.
    builder.OpenComponent<PrintDialog>(693);
    builder.AddAttribute(694, "PrintMode", Settings.DisplayMode == ComponentDisplayMode.Full ? PrintMode.Notes : PrintMode.Notes);
    builder.AddAttribute(695, "BtnType", BtnType);
    builder.AddAttribute(696, "NoteSaved", NoteSaved);
    builder.AddComponentReferenceCapture(697, value => PrintDialog = (PrintDialog)value);
    builder.CloseComponent();
  }
}
