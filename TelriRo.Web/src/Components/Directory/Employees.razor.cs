/*
 * Builds the employee directory screen: a header bar, a paged and sortable grid of EmployeeView
 * rows, an add/edit modal form bound to ModelItem, a per-row confirmation dialog and a print
 * dialog. Data and behaviour come from the GridComponent base, and this method only wires them
 * together. The grid pulls rows through ViewDataProvider using the shared ItemsPerPage, GridState
 * and Query values. Header, grid and modal events call back into base methods such as OpenModal,
 * Save, UpdateItem and DeleteItem. Those handlers change base fields, and the next render reads
 * them back. Each child component is stored in a field, so base code can call it directly.
 */
using System.Linq.Expressions;
using Havit.Blazor.Components.Web;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.CompilerServices;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Support.Enums;
using TelriRo.Web.Shared.GridTemplates;
using TelriRo.Web.Support.Components.Base;

namespace TelriRo.Web.Components.Directory;

/// <summary>
/// Employee grid screen whose behaviour lives in GridComponent, with EmployeeView as the grid row
/// type and Employee as the second type argument; this class adds only the markup.
/// </summary>
public class Employees : GridComponent<EmployeeView, Employee>
{
    #region Methods  
    /// <summary>
    /// Builds the render tree in a fixed order: header, grid, modal, grid dialog, then print
    /// dialog. The integer passed with each call is a sequence number that Blazor uses to match
    /// nodes between renders, so it must stay constant for a given position and must not be
    /// computed at runtime.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // Theme-supplied content is placed before every other part of the screen.
        __builder.AddContent(0, Theme.ComponentTemplateBottom());
        __builder.AddMarkupContent(1, "\n\n");
        // The header gets the same Settings, DisplayMode and ShouldCall values the rest of the
        // screen uses, so its buttons and search box follow the same mode.
        __builder.OpenComponent<TelriRo.Web.Shared.GridTemplates.GridHeader>(2);
        __builder.AddAttribute(3, "Settings", RuntimeHelpers.TypeCheck<TelriRo.Core.Support.Components.Settings.ComponentSettings>(Settings));
        __builder.AddAttribute(4, "DisplayMode", RuntimeHelpers.TypeCheck<TelriRo.Core.Support.Enums.ComponentDisplayMode>(DisplayMode));
        __builder.AddAttribute(5, "ShouldCall", RuntimeHelpers.TypeCheck<bool>(ShouldCall));
        // Search input reaches OnQueryChanged as a pair of strings. Item1 of the stored Query is
        // later shown by the empty-state template. Because each callback is created with this
        // component as receiver, the component re-renders after the handler finishes.
        __builder.AddAttribute(6, "Query", RuntimeHelpers.TypeCheck<EventCallback<(string, string)>>(EventCallback.Factory.Create<(string, string)>((object)this, OnQueryChanged)));
        // ItemsPerPage is passed to the header and also to the grid's PageSize. A change picked in
        // the header goes through OnItemsPerPageChanged, and the re-render then hands the new size
        // to the grid.
        __builder.AddAttribute(7, "ItemsPerPage", RuntimeHelpers.TypeCheck<int>(ItemsPerPage));
        __builder.AddAttribute(8, "ItemsPerPageChanged", RuntimeHelpers.TypeCheck<EventCallback<int>>(EventCallback.Factory.Create<int>((object)this, OnItemsPerPageChanged)));
        // The add button opens the shared modal in Add mode. ModalType also feeds the modal title,
        // so the title reflects this mode on the next render.
        __builder.AddAttribute(9, "AddClicked", RuntimeHelpers.TypeCheck<EventCallback>(EventCallback.Factory.Create((object)this, async () =>
        {
            await OpenModal(TelriRo.Core.Support.Enums.ModalType.Add);
            return;
        }
        )));
        // The print button only starts PrintPdf; the PrintDialog captured at the end of this
        // method is a separate component the base code can reach through its field.
        __builder.AddAttribute(10, "PrintClicked", RuntimeHelpers.TypeCheck<EventCallback>(EventCallback.Factory.Create((object)this, async () =>
        {
            await PrintPdf();
            return;
        }
        )));
        // Component references are assigned only after the child has been rendered. GridHeader is
        // therefore null until the first render has completed, and code that runs earlier must not
        // rely on it.
        __builder.AddComponentReferenceCapture(11, __value =>
        {
            GridHeader = (TelriRo.Web.Shared.GridTemplates.GridHeader)__value;
        }
        );
        __builder.CloseComponent();
        __builder.AddMarkupContent(12, "\n        \n");
        // The grid does not hold a list of rows. It calls ViewDataProvider whenever it needs a
        // page, passing its current paging and sorting state.
        __builder.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxGrid<EmployeeView>>(13);
        __builder.AddAttribute(14, "DataProvider", new GridDataProviderDelegate<EmployeeView>(ViewDataProvider));
        // Clicking a row raises ItemSelected with the row's EmployeeView, but only while selection
        // is enabled further down.
        __builder.AddAttribute(15, "SelectedDataItemChanged", RuntimeHelpers.TypeCheck<EventCallback<EmployeeView>>(EventCallback.Factory.Create<EmployeeView>((object)this, ItemSelected)));
        __builder.AddAttribute(16, "PageSize", RuntimeHelpers.TypeCheck<int?>(ItemsPerPage));
        // Grid paging and sorting state is bound both ways: GridState is read on render and
        // OnGridStateChanged receives the grid's updates. Without the changed callback, the next
        // render would push the old state back into the grid.
        __builder.AddAttribute(17, "CurrentUserState", RuntimeHelpers.TypeCheck<Havit.Blazor.Components.Web.Bootstrap.GridUserState>(GridState));
        __builder.AddAttribute(18, "CurrentUserStateChanged", RuntimeHelpers.TypeCheck<EventCallback<Havit.Blazor.Components.Web.Bootstrap.GridUserState>>(EventCallback.Factory.Create<Havit.Blazor.Components.Web.Bootstrap.GridUserState>((object)this, OnGridStateChanged)));
        // Rows become selectable only when the component is shown as a modal. In every other
        // display mode, SelectedDataItemChanged never fires and ItemSelected is not reached from
        // the grid.
        __builder.AddAttribute(19, "SelectionEnabled", RuntimeHelpers.TypeCheck<bool>(Settings.DisplayMode == TelriRo.Core.Support.Enums.ComponentDisplayMode.Modal));
        // Column order here is the on-screen order: Id, Name, Phone, Role, Status, Options. Each
        // sortable column gives a SortKeySelector expression and a SortString that the data
        // provider receives.
        __builder.AddAttribute(20, "Columns", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<EmployeeView>>(21);
            __builder2.AddAttribute(22, "Id", RuntimeHelpers.TypeCheck<string>("Id"));
            __builder2.AddAttribute(23, "HeaderText", RuntimeHelpers.TypeCheck<string>(Loc.Grid["Header_Id"]));
            // The sort key is produced by the shared Selector extension from the property name and
            // the localizer, not by a direct member access, so the ordering follows whatever value
            // that helper returns for "Id".
            __builder2.AddAttribute(24, "SortKeySelector", RuntimeHelpers.TypeCheck<Expression<Func<EmployeeView, System.IComparable>>>((Expression<Func<EmployeeView, System.IComparable>>)(i => TelriRo.Core.Support.Extensions.Extensions.Selector(i, "Id", Loc))));
            __builder2.AddAttribute(25, "SortString", RuntimeHelpers.TypeCheck<string>("Id"));
            // Exactly one of Id and Name is the default sort column, because this uses SortById
            // and the Name column uses its negation. For example, SortById false makes Name the
            // initial sort.
            __builder2.AddAttribute(26, "IsDefaultSortColumn", RuntimeHelpers.TypeCheck<bool>(Settings.Grid.SortById));
            // The Id column can be hidden through settings. Name, Phone and Role set no Visible
            // attribute here, so they keep the column's default visibility.
            __builder2.AddAttribute(27, "Visible", RuntimeHelpers.TypeCheck<bool>(Settings.Grid.Id));
            // Each cell is drawn by GridItem from the row and a property name, so the name given
            // here must match the name used for sorting.
            __builder2.AddAttribute(28, "ItemTemplate", (RenderFragment<EmployeeView>)(i => __itemBuilder =>
            {
                __itemBuilder.OpenComponent<TelriRo.Web.Shared.GridTemplates.GridItem<EmployeeView>>(29);
                __itemBuilder.AddAttribute(30, "Item", RuntimeHelpers.TypeCheck<EmployeeView>(i));
                __itemBuilder.AddAttribute(31, "Property", RuntimeHelpers.TypeCheck<string>("Id"));
                __itemBuilder.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(32, "\n        ");
            __builder2.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<EmployeeView>>(33);
            __builder2.AddAttribute(34, "Id", RuntimeHelpers.TypeCheck<string>("Name"));
            __builder2.AddAttribute(35, "HeaderText", RuntimeHelpers.TypeCheck<string>(Loc.Grid["Header_Name"]));
            // The Name sort key goes through the same Selector helper, keyed by "Name".
            __builder2.AddAttribute(36, "SortKeySelector", RuntimeHelpers.TypeCheck<Expression<Func<EmployeeView, System.IComparable>>>((Expression<Func<EmployeeView, System.IComparable>>)(i => TelriRo.Core.Support.Extensions.Extensions.Selector(i, "Name", Loc))));
            __builder2.AddAttribute(37, "SortString", RuntimeHelpers.TypeCheck<string>("Name"));
            // Default sort whenever SortById is false; see the Id column.
            __builder2.AddAttribute(38, "IsDefaultSortColumn", RuntimeHelpers.TypeCheck<bool>(!Settings.Grid.SortById));
            __builder2.AddAttribute(39, "ItemTemplate", (RenderFragment<EmployeeView>)(i => __itemBuilder =>
            {
                __itemBuilder.OpenComponent<TelriRo.Web.Shared.GridTemplates.GridItem<EmployeeView>>(40);
                __itemBuilder.AddAttribute(41, "Item", RuntimeHelpers.TypeCheck<EmployeeView>(i));
                __itemBuilder.AddAttribute(42, "Property", RuntimeHelpers.TypeCheck<string>("Name"));
                __itemBuilder.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(43, "\n        ");
            __builder2.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<EmployeeView>>(44);
            __builder2.AddAttribute(45, "Id", RuntimeHelpers.TypeCheck<string>("Phone"));
            __builder2.AddAttribute(46, "HeaderText", RuntimeHelpers.TypeCheck<string>(Loc.Grid["Header_Phone"]));
            // Phone has no IsDefaultSortColumn or Visible attribute, unlike Id and Name.
            __builder2.AddAttribute(47, "SortKeySelector", RuntimeHelpers.TypeCheck<Expression<Func<EmployeeView, System.IComparable>>>((Expression<Func<EmployeeView, System.IComparable>>)(i => TelriRo.Core.Support.Extensions.Extensions.Selector(i, "Phone", Loc))));
            __builder2.AddAttribute(48, "SortString", RuntimeHelpers.TypeCheck<string>("Phone"));
            __builder2.AddAttribute(49, "ItemTemplate", (RenderFragment<EmployeeView>)(i => __itemBuilder =>
            {
                __itemBuilder.OpenComponent<TelriRo.Web.Shared.GridTemplates.GridItem<EmployeeView>>(50);
                __itemBuilder.AddAttribute(51, "Item", RuntimeHelpers.TypeCheck<EmployeeView>(i));
                __itemBuilder.AddAttribute(52, "Property", RuntimeHelpers.TypeCheck<string>("Phone"));
                __itemBuilder.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(53, "\n        ");
            __builder2.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<EmployeeView>>(54);
            __builder2.AddAttribute(55, "Id", RuntimeHelpers.TypeCheck<string>("Role"));
            __builder2.AddAttribute(56, "HeaderText", RuntimeHelpers.TypeCheck<string>(Loc.Grid["Header_Role"]));
            // Role is sorted through Selector with the localizer. The order therefore follows the
            // value that helper returns for Role, not necessarily the stored number.
            __builder2.AddAttribute(57, "SortKeySelector", RuntimeHelpers.TypeCheck<Expression<Func<EmployeeView, System.IComparable>>>((Expression<Func<EmployeeView, System.IComparable>>)(i => TelriRo.Core.Support.Extensions.Extensions.Selector(i, "Role", Loc))));
            __builder2.AddAttribute(58, "SortString", RuntimeHelpers.TypeCheck<string>("Role"));
            __builder2.AddAttribute(59, "ItemTemplate", (RenderFragment<EmployeeView>)(i => __itemBuilder =>
            {
                __itemBuilder.OpenComponent<TelriRo.Web.Shared.GridTemplates.GridItem<EmployeeView>>(60);
                __itemBuilder.AddAttribute(61, "Item", RuntimeHelpers.TypeCheck<EmployeeView>(i));
                __itemBuilder.AddAttribute(62, "Property", RuntimeHelpers.TypeCheck<string>("Role"));
                __itemBuilder.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(63, "\n        ");
            __builder2.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<EmployeeView>>(64);
            __builder2.AddAttribute(65, "Id", RuntimeHelpers.TypeCheck<string>("IsActive"));
            __builder2.AddAttribute(66, "HeaderText", RuntimeHelpers.TypeCheck<string>(Loc.Grid["Header_Status"]));
            // Unlike the other columns, Status sorts directly on the IsActive boolean instead of
            // going through the Selector helper.
            __builder2.AddAttribute(67, "SortKeySelector", RuntimeHelpers.TypeCheck<Expression<Func<EmployeeView, System.IComparable>>>((Expression<Func<EmployeeView, System.IComparable>>)(i => i.IsActive)));
            __builder2.AddAttribute(68, "SortString", RuntimeHelpers.TypeCheck<string>("IsActive"));
            // The status column is shown or hidden by Settings.Grid.Status.
            __builder2.AddAttribute(69, "Visible", RuntimeHelpers.TypeCheck<bool>(Settings.Grid.Status));
            __builder2.AddAttribute(70, "ItemTemplate", (RenderFragment<EmployeeView>)(context => __itemBuilder =>
            {
                __itemBuilder.OpenComponent<TelriRo.Web.Shared.GridTemplates.GridStatus>(71);
                // IsActive is read through the ViewModel view of the row, and GridStatus draws it
                // from that boolean alone.
                __itemBuilder.AddAttribute(72, "IsActive", RuntimeHelpers.TypeCheck<bool>(((ViewModel)context).IsActive));
                __itemBuilder.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(73, "\n        ");
            __builder2.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<EmployeeView>>(74);
            __builder2.AddAttribute(75, "Id", "Options");
            __builder2.AddAttribute(76, "HeaderText", RuntimeHelpers.TypeCheck<string>(Loc.Grid["Header_Options"]));
            // The whole Options column, with its restore, update and delete buttons, is controlled
            // by a single visibility setting.
            __builder2.AddAttribute(77, "Visible", RuntimeHelpers.TypeCheck<bool>(Settings.Grid.Options.Visible));
            __builder2.AddAttribute(78, "ItemTemplate", (RenderFragment<EmployeeView>)(context => __itemBuilder =>
            {
                __itemBuilder.OpenComponent<TelriRo.Web.Shared.GridTemplates.GridOptions<EmployeeView>>(79);
                __itemBuilder.AddAttribute(80, "Item", RuntimeHelpers.TypeCheck<EmployeeView>(context));
                __itemBuilder.AddAttribute(81, "Settings", RuntimeHelpers.TypeCheck<TelriRo.Core.Support.Components.Settings.ComponentSettings>(Settings));
                __itemBuilder.AddAttribute(82, "ShouldCall", RuntimeHelpers.TypeCheck<bool>(ShouldCall));
                // Each button lambda captures the row item (context), so restore, update and
                // delete act on the row that was clicked, not on the currently selected item.
                __itemBuilder.AddAttribute(83, "RestoreButtonClicked", RuntimeHelpers.TypeCheck<EventCallback>(EventCallback.Factory.Create((object)this, async () => await RestoreItem(context))));
                __itemBuilder.AddAttribute(84, "UpdateButtonClicked", RuntimeHelpers.TypeCheck<EventCallback>(EventCallback.Factory.Create((object)this, async () => await UpdateItem(context))));
                __itemBuilder.AddAttribute(85, "DeleteButtonClicked", RuntimeHelpers.TypeCheck<EventCallback>(EventCallback.Factory.Create((object)this, async () => await DeleteItem(context))));
                __itemBuilder.CloseComponent();
            }));
            __builder2.CloseComponent();
        }
        ));
        // Shown when the data provider returns no rows. It is given the current search text so the
        // message can refer to the query that produced nothing.
        __builder.AddAttribute(86, "EmptyDataTemplate", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<TelriRo.Web.Shared.GridTemplates.GridEmpty>(87);
            __builder2.AddAttribute(88, "Settings", RuntimeHelpers.TypeCheck<TelriRo.Core.Support.Components.Settings.ComponentSettings>(Settings));
            __builder2.AddAttribute(89, "SearchQuery", RuntimeHelpers.TypeCheck<string>(Query.Item1));
            __builder2.CloseComponent();
        }
        ));
        // The grid reference is stored so base code can act on the grid directly; like the other
        // references, it is set only after the first render.
        __builder.AddComponentReferenceCapture(90, __value =>
        {
            Grid = (Havit.Blazor.Components.Web.Bootstrap.HxGrid<EmployeeView>)__value;
        }
        );
        __builder.CloseComponent();
        __builder.AddMarkupContent(91, "\n\n");
        // One modal serves both add and edit. ModalType picks the title, and ModelItem supplies
        // the field values.
        __builder.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxModal>(92);
        // The title is built from the component kind in settings, the current ModalType and the
        // localizer.
        __builder.AddAttribute(93, "Title", RuntimeHelpers.TypeCheck<string>(TelriRo.Core.Support.Extensions.Extensions.ModalTitle(Settings.Component, ModalType, Loc)));
        __builder.AddAttribute(94, "DialogCssClass", RuntimeHelpers.TypeCheck<string>(ModalCss));
        // The close button is shown only when ShouldCall is true, so in the other case the modal
        // has to be closed some other way.
        __builder.AddAttribute(95, "ShowCloseButton", RuntimeHelpers.TypeCheck<bool?>(new bool?(ShouldCall)));
        __builder.AddAttribute(96, "BodyTemplate", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<Microsoft.AspNetCore.Components.Forms.EditForm>(97);
            // The form edits ModelItem in place: every input below writes straight into it or into
            // its Address and PostalCode members.
            __builder2.AddAttribute(98, "Model", RuntimeHelpers.TypeCheck<object>((object)ModelItem));
            // Save runs only after EditForm validation has passed; an invalid submit never reaches
            // it.
            __builder2.AddAttribute(99, "OnValidSubmit", RuntimeHelpers.TypeCheck<EventCallback<EditContext>>(EventCallback.Factory.Create<EditContext>((object)this, async () =>
            {
                await Save();
                return;
            }
            )));
            // Extra HTML attributes for the form element come from EditFormAttributes in the base.
            __builder2.AddAttribute(100, "AdditionalAttributes", RuntimeHelpers.TypeCheck<IReadOnlyDictionary<string, object>>(EditFormAttributes));
            __builder2.AddAttribute(101, "ChildContent", (RenderFragment<EditContext>)(context => __builder3 =>
            {
                // This validator follows nested objects as well as top-level properties, so
                // annotations on members such as Address and PostalCode can also block submit, as
                // far as those members are set up for complex validation.
                __builder3.OpenComponent<Microsoft.AspNetCore.Components.Forms.ObjectGraphDataAnnotationsValidator>(102);
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(103, "\n            ");
                __builder3.OpenElement(104, "div");
                __builder3.AddAttribute(105, "class", "row");
                __builder3.OpenElement(106, "div");
                __builder3.AddAttribute(107, "class", "col-12 col-sm-3 mb-3");
                // The Id is displayed read-only and is not required. It stays bound so the value
                // is still carried on ModelItem through the form.
                __builder3.OpenComponent<HxInputNumber<int>>(108);
                __builder3.AddAttribute(109, "Label", (string)Loc.Form["Label_Id"]);
                __builder3.AddAttribute(110, "Required", new bool?(false));
                __builder3.AddAttribute(110, "ReadOnly", new bool?(true));
                __builder3.AddAttribute(111, "Value", ModelItem.Id);
                __builder3.AddAttribute(112, "ValueChanged", EventCallback.Factory.Create(this, RuntimeHelpers.CreateInferredEventCallback((Employees)this, (System.Action<int>)(__value => ModelItem.Id = __value), ModelItem.Id)));
                // ValueExpression tells the input which model member it represents, so validation
                // messages and field state are tied to ModelItem.Id.
                __builder3.AddAttribute(113, "ValueExpression", (Expression<System.Func<int>>)(() => ModelItem.Id));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(114, "\n                ");
                __builder3.OpenElement(115, "div");
                __builder3.AddAttribute(116, "class", "col-12 col-sm-9 mb-3");
                __builder3.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxInputText>(117);
                __builder3.AddAttribute(118, "Label", RuntimeHelpers.TypeCheck<string>((string)Loc.Form["Label_Name"]));
                // Name, and every text field below, follow the same pattern: Value reads from
                // ModelItem, ValueChanged writes the typed value back, and ValueExpression names
                // the member for validation.
                __builder3.AddAttribute(119, "Value", RuntimeHelpers.TypeCheck<string>(ModelItem.Name));
                __builder3.AddAttribute(120, "ValueChanged", RuntimeHelpers.TypeCheck<EventCallback<string>>(EventCallback.Factory.Create<string>((object)this, RuntimeHelpers.CreateInferredEventCallback((Employees)this, (System.Action<string>)(__value => ModelItem.Name = __value), ModelItem.Name))));
                __builder3.AddAttribute(121, "ValueExpression", RuntimeHelpers.TypeCheck<Expression<System.Func<string>>>((Expression<System.Func<string>>)(() => ModelItem.Name)));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(122, "\n                ");
                __builder3.OpenElement(123, "div");
                __builder3.AddAttribute(124, "class", "col-12 col-sm-6 mb-3");
                __builder3.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxInputText>(125);
                __builder3.AddAttribute(126, "Label", RuntimeHelpers.TypeCheck<string>((string)Loc.Form["Label_Phone"]));
                __builder3.AddAttribute(127, "Value", RuntimeHelpers.TypeCheck<string>(ModelItem.Phone));
                __builder3.AddAttribute(128, "ValueChanged", RuntimeHelpers.TypeCheck<EventCallback<string>>(EventCallback.Factory.Create<string>((object)this, RuntimeHelpers.CreateInferredEventCallback((Employees)this, (System.Action<string>)(__value => ModelItem.Phone = __value), ModelItem.Phone))));
                __builder3.AddAttribute(129, "ValueExpression", RuntimeHelpers.TypeCheck<Expression<System.Func<string>>>((Expression<System.Func<string>>)(() => ModelItem.Phone)));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(130, "\n                ");
                __builder3.OpenElement(131, "div");
                __builder3.AddAttribute(132, "class", "col-12 col-sm-6 mb-3");
                // Role is chosen from key/value pairs. The int key is stored on ModelItem.Role and
                // the text is what the user sees.
                __builder3.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxSelect<int?, KeyValuePair<int, string>>>(133);
                __builder3.AddAttribute(134, "Label", RuntimeHelpers.TypeCheck<string>((string)Loc.Form["Label_RoleType"]));
                // Options come from the UserRole enum, turned into pairs with localized text by
                // ToCollection.
                __builder3.AddAttribute(135, "Data", RuntimeHelpers.TypeCheck<IEnumerable<KeyValuePair<int, string>>>(TelriRo.Core.Support.Extensions.Extensions.ToCollection<UserRole>(Loc)));
                __builder3.AddAttribute(136, "TextSelector", (Func<KeyValuePair<int, string>, string>)(i => i.Value));
                __builder3.AddAttribute(137, "ValueSelector", (Func<KeyValuePair<int, string>, int?>)(i => new int?(i.Key)));
                // Nullable is false, so the user must pick a role. AutoSort is false, so options
                // stay in the order ToCollection returns.
                __builder3.AddAttribute(138, "Nullable", RuntimeHelpers.TypeCheck<bool?>(new bool?(false)));
                __builder3.AddAttribute(139, "AutoSort", RuntimeHelpers.TypeCheck<bool>(false));
                __builder3.AddAttribute(140, "Value", RuntimeHelpers.TypeCheck<int?>(ModelItem.Role));
                __builder3.AddAttribute(141, "ValueChanged", RuntimeHelpers.TypeCheck<EventCallback<int?>>(EventCallback.Factory.Create<int?>((object)this, RuntimeHelpers.CreateInferredEventCallback((Employees)this, (System.Action<int?>)(__value => ModelItem.Role = __value), ModelItem.Role))));
                __builder3.AddAttribute(142, "ValueExpression", RuntimeHelpers.TypeCheck<Expression<System.Func<int?>>>((Expression<System.Func<int?>>)(() => ModelItem.Role)));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(143, "\n                ");
                __builder3.OpenElement(144, "div");
                __builder3.AddAttribute(145, "class", "col-12 col-sm-9 mb-3");
                __builder3.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxInputText>(146);
                __builder3.AddAttribute(147, "Label", RuntimeHelpers.TypeCheck<string>((string)Loc.Form["Label_Street"]));
                // Address fields dereference ModelItem.Address, and later fields also dereference
                // Address.PostalCode, so both must be non-null whenever this body is rendered, or
                // rendering throws.
                __builder3.AddAttribute(148, "Value", RuntimeHelpers.TypeCheck<string>(ModelItem.Address.Street));
                __builder3.AddAttribute(149, "ValueChanged", RuntimeHelpers.TypeCheck<EventCallback<string>>(EventCallback.Factory.Create<string>((object)this, RuntimeHelpers.CreateInferredEventCallback((Employees)this, (System.Action<string>)(__value => ModelItem.Address.Street = __value), ModelItem.Address.Street))));
                __builder3.AddAttribute(150, "ValueExpression", RuntimeHelpers.TypeCheck<Expression<System.Func<string>>>((Expression<System.Func<string>>)(() => ModelItem.Address.Street)));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(151, "\n                ");
                __builder3.OpenElement(152, "div");
                __builder3.AddAttribute(153, "class", "col-6 col-sm-3 mb-3");
                __builder3.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxInputText>(154);
                __builder3.AddAttribute(155, "Label", RuntimeHelpers.TypeCheck<string>((string)Loc.Form["Label_Number"]));
                __builder3.AddAttribute(156, "Value", RuntimeHelpers.TypeCheck<string>(ModelItem.Address.Number));
                __builder3.AddAttribute(157, "ValueChanged", RuntimeHelpers.TypeCheck<EventCallback<string>>(EventCallback.Factory.Create<string>((object)this, RuntimeHelpers.CreateInferredEventCallback((Employees)this, (System.Action<string>)(__value => ModelItem.Address.Number = __value), ModelItem.Address.Number))));
                __builder3.AddAttribute(158, "ValueExpression", RuntimeHelpers.TypeCheck<Expression<System.Func<string>>>((Expression<System.Func<string>>)(() => ModelItem.Address.Number)));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(159, "\n                ");
                __builder3.OpenElement(160, "div");
                __builder3.AddAttribute(161, "class", "col-6 col-sm-3 mb-3");
                __builder3.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxInputText>(162);
                __builder3.AddAttribute(163, "Label", RuntimeHelpers.TypeCheck<string>((string)Loc.Form["Label_Apartment"]));
                __builder3.AddAttribute(164, "Value", RuntimeHelpers.TypeCheck<string>(ModelItem.Address.Apartment));
                __builder3.AddAttribute(165, "ValueChanged", RuntimeHelpers.TypeCheck<EventCallback<string>>(EventCallback.Factory.Create<string>((object)this, RuntimeHelpers.CreateInferredEventCallback((Employees)this, (System.Action<string>)(__value => ModelItem.Address.Apartment = __value), ModelItem.Address.Apartment))));
                __builder3.AddAttribute(166, "ValueExpression", RuntimeHelpers.TypeCheck<Expression<System.Func<string>>>((Expression<System.Func<string>>)(() => ModelItem.Address.Apartment)));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(167, "\n                ");
                __builder3.OpenElement(168, "div");
                __builder3.AddAttribute(169, "class", "col-12 col-sm-9 mb-3");
                __builder3.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxInputText>(170);
                __builder3.AddAttribute(171, "Label", RuntimeHelpers.TypeCheck<string>((string)Loc.Form["Label_Suburb"]));
                __builder3.AddAttribute(172, "Value", RuntimeHelpers.TypeCheck<string>(ModelItem.Address.Suburb));
                __builder3.AddAttribute(173, "ValueChanged", RuntimeHelpers.TypeCheck<EventCallback<string>>(EventCallback.Factory.Create<string>((object)this, RuntimeHelpers.CreateInferredEventCallback((Employees)this, (System.Action<string>)(__value => ModelItem.Address.Suburb = __value), ModelItem.Address.Suburb))));
                __builder3.AddAttribute(174, "ValueExpression", RuntimeHelpers.TypeCheck<Expression<System.Func<string>>>((Expression<System.Func<string>>)(() => ModelItem.Address.Suburb)));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(175, "\n                ");
                __builder3.OpenElement(176, "div");
                __builder3.AddAttribute(177, "class", "col-4 col-sm-3 mb-3");
                // The postal code is entered as a nullable int, so clearing the field stores null
                // instead of zero.
                __builder3.OpenComponent<HxInputNumber<int?>>(178);
                __builder3.AddAttribute(179, "Label", (string)Loc.Form["Label_PostalCode"]);
                __builder3.AddAttribute(180, "Value", ModelItem.Address.PostalCode.Code);
                __builder3.AddAttribute(181, "ValueChanged", EventCallback.Factory.Create(this, RuntimeHelpers.CreateInferredEventCallback((Employees)this, (System.Action<int?>)(__value => ModelItem.Address.PostalCode.Code = __value), ModelItem.Address.PostalCode.Code)));
                __builder3.AddAttribute(182, "ValueExpression", (Expression<System.Func<int?>>)(() => ModelItem.Address.PostalCode.Code));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(183, "\n                ");
                __builder3.OpenElement(184, "div");
                __builder3.AddAttribute(185, "class", "col-8 col-sm-9 mb-3");
                __builder3.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxInputText>(186);
                __builder3.AddAttribute(187, "Label", RuntimeHelpers.TypeCheck<string>((string)Loc.Form["Label_State"]));
                // State, Municipality and Country are written into the PostalCode object, next to
                // Code, not onto Address itself.
                __builder3.AddAttribute(188, "Value", RuntimeHelpers.TypeCheck<string>(ModelItem.Address.PostalCode.State));
                __builder3.AddAttribute(189, "ValueChanged", RuntimeHelpers.TypeCheck<EventCallback<string>>(EventCallback.Factory.Create<string>((object)this, RuntimeHelpers.CreateInferredEventCallback((Employees)this, (System.Action<string>)(__value => ModelItem.Address.PostalCode.State = __value), ModelItem.Address.PostalCode.State))));
                __builder3.AddAttribute(190, "ValueExpression", RuntimeHelpers.TypeCheck<Expression<System.Func<string>>>((Expression<System.Func<string>>)(() => ModelItem.Address.PostalCode.State)));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(191, "\n                ");
                __builder3.OpenElement(192, "div");
                __builder3.AddAttribute(193, "class", "col-6 col-sm-6");
                __builder3.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxInputText>(194);
                __builder3.AddAttribute(195, "Label", RuntimeHelpers.TypeCheck<string>((string)Loc.Form["Label_Municipality"]));
                __builder3.AddAttribute(196, "Value", RuntimeHelpers.TypeCheck<string>(ModelItem.Address.PostalCode.Municipality));
                __builder3.AddAttribute(197, "ValueChanged", RuntimeHelpers.TypeCheck<EventCallback<string>>(EventCallback.Factory.Create<string>((object)this, RuntimeHelpers.CreateInferredEventCallback((Employees)this, (System.Action<string>)(__value => ModelItem.Address.PostalCode.Municipality = __value), ModelItem.Address.PostalCode.Municipality))));
                __builder3.AddAttribute(198, "ValueExpression", RuntimeHelpers.TypeCheck<Expression<System.Func<string>>>((Expression<System.Func<string>>)(() => ModelItem.Address.PostalCode.Municipality)));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(199, "\n                ");
                __builder3.OpenElement(200, "div");
                __builder3.AddAttribute(201, "class", "col-6 col-sm-6");
                __builder3.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxInputText>(202);
                __builder3.AddAttribute(203, "Label", RuntimeHelpers.TypeCheck<string>((string)Loc.Form["Label_Country"]));
                __builder3.AddAttribute(204, "Value", RuntimeHelpers.TypeCheck<string>(ModelItem.Address.PostalCode.Country));
                __builder3.AddAttribute(205, "ValueChanged", RuntimeHelpers.TypeCheck<EventCallback<string>>(EventCallback.Factory.Create<string>((object)this, RuntimeHelpers.CreateInferredEventCallback((Employees)this, (System.Action<string>)(__value => ModelItem.Address.PostalCode.Country = __value), ModelItem.Address.PostalCode.Country))));
                __builder3.AddAttribute(206, "ValueExpression", RuntimeHelpers.TypeCheck<Expression<System.Func<string>>>((Expression<System.Func<string>>)(() => ModelItem.Address.PostalCode.Country)));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.CloseElement();
            }
            ));
            __builder2.CloseComponent();
        }
        ));
        // The footer receives the same Settings and ShouldCall as the header. HasHelp is set to
        // true for this screen.
        __builder.AddAttribute(207, "FooterTemplate", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<TelriRo.Web.Shared.ModalTemplates.ModalFooter>(208);
            __builder2.AddAttribute(209, "Settings", RuntimeHelpers.TypeCheck<TelriRo.Core.Support.Components.Settings.ComponentSettings>(Settings));
            __builder2.AddAttribute(210, "ShouldCall", RuntimeHelpers.TypeCheck<bool>(ShouldCall));
            __builder2.AddAttribute(211, "HasHelp", RuntimeHelpers.TypeCheck<bool>(true));
            __builder2.CloseComponent();
        }
        ));
        // Modal is filled after render, and OpenModal in the base needs it to show the form.
        __builder.AddComponentReferenceCapture(212, __value =>
        {
            Modal = (Havit.Blazor.Components.Web.Bootstrap.HxModal)__value;
        }
        );
        __builder.CloseComponent();
        __builder.AddMarkupContent(213, "\n\n");
        // The confirmation dialog shows whatever ViewItem and GridDialogType currently hold. The
        // base sets those before it opens the dialog through the GridDialog field.
        __builder.OpenComponent<TelriRo.Web.Shared.DialogTemplates.GridDialog<EmployeeView>>(214);
        __builder.AddAttribute(215, "Item", RuntimeHelpers.TypeCheck<EmployeeView>(ViewItem));
        __builder.AddAttribute(216, "Type", RuntimeHelpers.TypeCheck<TelriRo.Core.Support.Enums.GridDialogType>(GridDialogType));
        __builder.AddAttribute(217, "Settings", RuntimeHelpers.TypeCheck<TelriRo.Core.Support.Components.Settings.ComponentSettings>(Settings));
        __builder.AddComponentReferenceCapture(218, __value =>
        {
            GridDialog = (TelriRo.Web.Shared.DialogTemplates.GridDialog<EmployeeView>)__value;
        }
        );
        __builder.CloseComponent();
        __builder.AddMarkupContent(219, "\n\n");
        // The print dialog takes no parameters here; everything it needs is reached through the
        // PrintDialog field captured below.
        __builder.OpenComponent<TelriRo.Web.Shared.DialogTemplates.PrintDialog>(220);
        __builder.AddComponentReferenceCapture(221, __value =>
        {
            PrintDialog = (TelriRo.Web.Shared.DialogTemplates.PrintDialog)__value;
        }
        );
        __builder.CloseComponent();
    }
    #endregion
}
