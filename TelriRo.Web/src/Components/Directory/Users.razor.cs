/*
 * Renders the user directory screen in code: a card holding a GridHeader and a sortable, paged
 * grid of UserView rows, plus a modal with an edit form for one user, a GridDialog and a
 * PrintDialog. The data provider, the query, paging and grid-state handlers, and the open, save,
 * restore, update, delete and print actions are all inherited from GridComponent. This class lays
 * out the markup and binds those members as parameters and callbacks. Component reference captures
 * store the grid, header, modal and dialogs into inherited properties. The modal form edits
 * ModelItem directly, and Save runs only once its data annotations validate.
 */
using System.Linq.Expressions;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Support.Components.Settings;
using TelriRo.Core.Support.Enums;
using TelriRo.Web.Shared.DialogTemplates;
using TelriRo.Web.Shared.GridTemplates;
using TelriRo.Web.Shared.ModalTemplates;
using TelriRo.Web.Support.Components.Base;
using TelriRo.Core.Models;
using TelriRo.Core.Support.Extensions;
using BlazorDownloadFile;
using Havit.Blazor.Components.Web;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;

namespace TelriRo.Web.Components.Directory;
#pragma warning disable CA1050
#pragma warning disable CA1822
public class Users : GridComponent<UserView, User>
{
    /// <summary>
    /// A single instance is reused on every render so the username input always gets autocomplete
    /// turned off.
    /// </summary>
    private readonly Dictionary<string, object> _inputUsernameAttributes = new() { { "autocomplete", "off" } };
    /// <summary>
    /// The HTML value "new-password" tells browsers not to fill in a saved password; both password
    /// inputs share this dictionary.
    /// </summary>
    private readonly Dictionary<string, object> _inputPasswordAttributes = new() { { "autocomplete", "new-password" } };

    /// <summary>
    /// Sequence numbers are hand-written literals that rise in source order across the whole file,
    /// and Blazor diffs the tree by them. When editing, keep each call's number a fixed constant
    /// that is unique among its siblings, never a computed value.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<HxCard>(0);
        builder.AddAttribute(1, "BodyTemplate", (RenderFragment)RenderCardBody);
        builder.CloseComponent();

        builder.OpenComponent<HxModal>(80);
        // The title is recomputed on every render from ModalType, so switching between add and
        // update modes changes it without rebuilding the modal.
        builder.AddAttribute(81, "Title", Extensions.ModalTitle(Settings.Component, ModalType, Loc));
        builder.AddAttribute(82, "DialogCssClass", ModalCss);
        // The close button follows the same ShouldCall flag that is passed to the header, the
        // footer and each row's options.
        builder.AddAttribute(83, "ShowCloseButton", ShouldCall);
        builder.AddAttribute(84, "BodyTemplate", (RenderFragment)RenderModalBody);
        builder.AddAttribute(138, "FooterTemplate", (RenderFragment)RenderModalFooter);
        // The reference is assigned when the render is applied, so Modal stays null until this
        // component has rendered once.
        builder.AddComponentReferenceCapture(143, value => Modal = (HxModal)value);
        builder.CloseComponent();

        // ViewItem and GridDialogType are inherited state, read again on each render, so the
        // dialog shows whatever item and type were last set.
        builder.OpenComponent<GridDialog<UserView>>(145);
        builder.AddAttribute(146, "Item", ViewItem);
        builder.AddAttribute(147, "Type", GridDialogType);
        builder.AddAttribute(148, "Settings", Settings);
        builder.AddComponentReferenceCapture(149, value => GridDialog = (GridDialog<UserView>)value);
        builder.CloseComponent();

        builder.OpenComponent<PrintDialog>(151);
        builder.AddComponentReferenceCapture(152, value => PrintDialog = (PrintDialog)value);
        builder.CloseComponent();
    }

    private void RenderCardBody(RenderTreeBuilder builder)
    {
        builder.OpenComponent<GridHeader>(2);
        builder.AddAttribute(3, "Settings", Settings);
        builder.AddAttribute(4, "ShouldCall", ShouldCall);
        // The header reports a pair of strings through OnQueryChanged; the first element of the
        // stored Query is later shown by the empty-data template.
        builder.AddAttribute(5, "Query", EventCallback.Factory.Create<(string, string)>(this, OnQueryChanged));
        builder.AddAttribute(6, "ItemsPerPage", ItemsPerPage);
        builder.AddAttribute(7, "ItemsPerPageChanged", EventCallback.Factory.Create<int>(this, OnItemsPerPageChanged));
        // Opening in ModalType.Add is the only path here that enables the username field in the
        // form.
        builder.AddAttribute(8, "AddClicked", EventCallback.Factory.Create(this, async () => await OpenModal(ModalType.Add)));
        builder.AddAttribute(9, "PrintClicked", EventCallback.Factory.Create(this, async () => await PrintPdf()));
        builder.AddComponentReferenceCapture(10, value => GridHeader = (GridHeader)value);
        builder.CloseComponent();

        builder.OpenComponent<HxGrid<UserView>>(12);
        // Rows come from the inherited ViewDataProvider, and PageSize uses the same ItemsPerPage
        // value the header shows and changes through OnItemsPerPageChanged.
        builder.AddAttribute(13, "DataProvider", new GridDataProviderDelegate<UserView>(ViewDataProvider));
        builder.AddAttribute(14, "PageSize", ItemsPerPage);
        // Sort and page state is two-way bound, so each change is passed to OnGridStateChanged and
        // read back from GridState on the next render.
        builder.AddAttribute(15, "CurrentUserState", GridState);
        builder.AddAttribute(16, "CurrentUserStateChanged", EventCallback.Factory.Create<GridUserState>(this, OnGridStateChanged));
        // Row selection is off; a row is acted on only through its options column.
        builder.AddAttribute(17, "SelectionEnabled", false);
        builder.AddAttribute(18, "Columns", (RenderFragment)RenderGridColumns);
        // Shown when the provider returns no rows, with the current search text so GridEmpty can
        // reflect the active query.
        builder.AddAttribute(74, "EmptyDataTemplate", (RenderFragment)(emptyBuilder =>
        {
            emptyBuilder.OpenComponent<GridEmpty>(75);
            emptyBuilder.AddAttribute(76, "Settings", Settings);
            emptyBuilder.AddAttribute(77, "SearchQuery", Query.Item1);
            emptyBuilder.CloseComponent();
        }));
        builder.AddComponentReferenceCapture(78, value => Grid = (HxGrid<UserView>)value);
        builder.CloseComponent();
    }

    /// <summary>
    /// Five columns: Id, Username, Role, IsActive and Options. Text columns sort by
    /// Extensions.Selector with the column name and Loc, while SortString names the same property.
    /// </summary>
    private void RenderGridColumns(RenderTreeBuilder builder)
    {
        builder.OpenComponent<HxGridColumn<UserView>>(19);
        builder.AddAttribute(20, "Id", "Id");
        builder.AddAttribute(21, "HeaderText", Loc.Grid["Header_Id"].Value);
        builder.AddAttribute(22, "SortKeySelector", (Expression<Func<UserView, IComparable>>)(i => Extensions.Selector(i, "Id", Loc)));
        builder.AddAttribute(23, "SortString", "Id");
        // Exactly one default sort column exists, because Id takes SortById and Username takes its
        // negation; with SortById false the grid first sorts by Username.
        builder.AddAttribute(24, "IsDefaultSortColumn", Settings.Grid.SortById);
        // Only Id, IsActive and Options have a Visible setting; Username and Role are always
        // shown.
        builder.AddAttribute(25, "Visible", Settings.Grid.Id);
        builder.AddAttribute(26, "ItemTemplate", (RenderFragment<UserView>)(i => RenderGridItem(i, "Id")));
        builder.CloseComponent();

        builder.OpenComponent<HxGridColumn<UserView>>(31);
        builder.AddAttribute(32, "Id", "Username");
        builder.AddAttribute(33, "HeaderText", Loc.Grid["Header_Username"].Value);
        builder.AddAttribute(34, "SortKeySelector", (Expression<Func<UserView, IComparable>>)(i => Extensions.Selector(i, "Username", Loc)));
        builder.AddAttribute(35, "SortString", "Username");
        builder.AddAttribute(36, "IsDefaultSortColumn", !Settings.Grid.SortById);
        builder.AddAttribute(37, "ItemTemplate", (RenderFragment<UserView>)(i => RenderGridItem(i, "Username")));
        builder.CloseComponent();

        builder.OpenComponent<HxGridColumn<UserView>>(42);
        builder.AddAttribute(43, "Id", "Role");
        builder.AddAttribute(44, "HeaderText", Loc.Grid["Header_Role"].Value);
        builder.AddAttribute(45, "SortKeySelector", (Expression<Func<UserView, IComparable>>)(i => Extensions.Selector(i, "Role", Loc)));
        builder.AddAttribute(46, "SortString", "Role");
        builder.AddAttribute(47, "ItemTemplate", (RenderFragment<UserView>)(i => RenderGridItem(i, "Role")));
        builder.CloseComponent();

        builder.OpenComponent<HxGridColumn<UserView>>(52);
        builder.AddAttribute(53, "Id", "IsActive");
        builder.AddAttribute(54, "HeaderText", Loc.Grid["Header_Status"].Value);
        // This column sorts on the raw IsActive boolean, not a localized selector.
        builder.AddAttribute(55, "SortKeySelector", (Expression<Func<UserView, IComparable>>)(i => i.IsActive));
        builder.AddAttribute(56, "Visible", Settings.Grid.Status);
        builder.AddAttribute(57, "SortString", "IsActive");
        builder.AddAttribute(58, "ItemTemplate", (RenderFragment<UserView>)(context => statusBuilder =>
        {
            statusBuilder.OpenComponent<GridStatus>(59);
            statusBuilder.AddAttribute(60, "IsActive", context.IsActive);
            statusBuilder.CloseComponent();
        }));
        builder.CloseComponent();

        // No SortKeySelector or SortString is given, so the options column cannot be sorted.
        builder.OpenComponent<HxGridColumn<UserView>>(62);
        builder.AddAttribute(63, "Id", "Options");
        builder.AddAttribute(64, "HeaderText", Loc.Grid["Header_Options"].Value);
        builder.AddAttribute(65, "Visible", Settings.Grid.Options.Visible);
        builder.AddAttribute(66, "ItemTemplate", (RenderFragment<UserView>)(context => optionsBuilder =>
        {
            optionsBuilder.OpenComponent<GridOptions<UserView>>(67);
            optionsBuilder.AddAttribute(68, "Item", context);
            optionsBuilder.AddAttribute(69, "Settings", Settings);
            optionsBuilder.AddAttribute(70, "ShouldCall", ShouldCall);
            // Each callback closes over this row's context, so restore, update and delete act on
            // the row whose button was clicked.
            optionsBuilder.AddAttribute(71, "RestoreButtonClicked", EventCallback.Factory.Create(this, async () => await RestoreItem(context)));
            optionsBuilder.AddAttribute(72, "UpdateButtonClicked", EventCallback.Factory.Create(this, async () => await UpdateItem(context)));
            optionsBuilder.AddAttribute(73, "DeleteButtonClicked", EventCallback.Factory.Create(this, async () => await DeleteItem(context)));
            optionsBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// The fragment is built by a separate builder call, so its sequence numbers start again at 0
    /// without clashing with the grid's.
    /// </summary>
    private static RenderFragment RenderGridItem(UserView item, string property) => builder =>
    {
        builder.OpenComponent<GridItem<UserView>>(0);
        builder.AddAttribute(1, "Item", item);
        builder.AddAttribute(2, "Property", property);
        builder.CloseComponent();
    };

    private void RenderModalBody(RenderTreeBuilder builder)
    {
        builder.OpenComponent<EditForm>(85);
        builder.AddAttribute(86, "Model", ModelItem);
        // Save runs only on a valid submit, after the DataAnnotationsValidator placed first in the
        // form has checked the annotations on ModelItem's type.
        builder.AddAttribute(87, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, async () => await Save()));
        builder.AddAttribute(88, "AdditionalAttributes", EditFormAttributes);
        // The EditContext argument is ignored; each field binds straight to ModelItem, and its
        // ValueExpression lets validation messages map to the right property.
        builder.AddAttribute(89, "ChildContent", (RenderFragment<EditContext>)(context => RenderFormFields));
        builder.CloseComponent();
    }

    private void RenderFormFields(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DataAnnotationsValidator>(90);
        builder.CloseComponent();

        builder.OpenElement(92, "div");
        builder.AddAttribute(93, "class", "row");

        builder.OpenElement(94, "div");
        builder.AddAttribute(95, "class", "col-12 col-sm-6 mb-3");
        builder.OpenComponent<HxInputText>(96);
        builder.AddAttribute(97, "Label", Loc.Form["Label_Username"].Value);
        builder.AddAttribute(98, "Type", InputType.Text);
        builder.AddAttribute(99, "AdditionalAttributes", _inputUsernameAttributes);
        // The username can be typed only in add mode; in any other mode the field shows the
        // existing name disabled.
        builder.AddAttribute(100, "Enabled", ModalType == ModalType.Add);
        builder.AddAttribute(101, "Value", ModelItem.Username);
        builder.AddAttribute(102, "ValueChanged", EventCallback.Factory.Create<string>(this, value => ModelItem.Username = value));
        builder.AddAttribute(103, "ValueExpression", (Expression<Func<string>>)(() => ModelItem.Username));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(105, "div");
        builder.AddAttribute(106, "class", "col-12 col-sm-6 mb-3");
        builder.OpenComponent<HxSelect<UserRole, KeyValuePair<string, string>>>(107);
        builder.AddAttribute(108, "Label", Loc.Form["Label_RoleType"].Value);
        // Lists every role except Unknown, matched by its enum name. Unknown can never be chosen here.
        builder.AddAttribute(109, "Data", Extensions.ToStringCollection<UserRole>(Loc).Where(i => i.Key != Extensions.GetName(UserRole.Unknown, false, false)));
        builder.AddAttribute(110, "TextSelector", (Func<KeyValuePair<string, string>, string>)(i => i.Value));
        // The key is parsed back into a UserRole, so each key from ToStringCollection must be an
        // exact enum name or Enum.Parse throws.
        builder.AddAttribute(111, "ValueSelector", (Func<KeyValuePair<string, string>, UserRole>)(i => Enum.Parse<UserRole>(i.Key)));
        // With Nullable on, the NullText entry is offered besides the roles, and NullDataText is
        // used when the filtered list is empty.
        builder.AddAttribute(112, "Nullable", true);
        builder.AddAttribute(113, "NullText", Loc.Form["Select_NullItem"].Value);
        builder.AddAttribute(114, "NullDataText", Loc.Form["Select_NullData"].Value);
        builder.AddAttribute(115, "Value", ModelItem.Role);
        builder.AddAttribute(116, "ValueChanged", EventCallback.Factory.Create<UserRole>(this, value => ModelItem.Role = value));
        builder.AddAttribute(117, "ValueExpression", (Expression<Func<UserRole>>)(() => ModelItem.Role));
        builder.CloseComponent();
        builder.CloseElement();

        // Both password inputs stay enabled in every modal mode, unlike the username input.
        builder.OpenElement(119, "div");
        builder.AddAttribute(120, "class", "col-12 col-sm-6");
        builder.OpenComponent<HxInputText>(121);
        builder.AddAttribute(122, "Label", Loc.Form["Label_Password"].Value);
        builder.AddAttribute(123, "Type", InputType.Password);
        builder.AddAttribute(124, "AdditionalAttributes", _inputPasswordAttributes);
        builder.AddAttribute(125, "Value", ModelItem.Password);
        builder.AddAttribute(126, "ValueChanged", EventCallback.Factory.Create<string>(this, value => ModelItem.Password = value));
        builder.AddAttribute(127, "ValueExpression", (Expression<Func<string>>)(() => ModelItem.Password));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(129, "div");
        builder.AddAttribute(130, "class", "col-12 col-sm-6");
        builder.OpenComponent<HxInputText>(131);
        builder.AddAttribute(132, "Label", Loc.Form["Label_ConfirmPassword"].Value);
        builder.AddAttribute(133, "Type", InputType.Password);
        builder.AddAttribute(134, "AdditionalAttributes", _inputPasswordAttributes);
        builder.AddAttribute(135, "Value", ModelItem.ConfirmPassword);
        builder.AddAttribute(136, "ValueChanged", EventCallback.Factory.Create<string>(this, value => ModelItem.ConfirmPassword = value));
        builder.AddAttribute(137, "ValueExpression", (Expression<Func<string>>)(() => ModelItem.ConfirmPassword));
        builder.CloseComponent();
        builder.CloseElement();

        // Closes the row div opened before the first field, so all four inputs share one Bootstrap
        // row.
        builder.CloseElement();
    }

    /// <summary>
    /// The footer gets the same Settings and ShouldCall as the header, with HasHelp fixed to true
    /// for this screen.
    /// </summary>
    private void RenderModalFooter(RenderTreeBuilder builder)
    {
        builder.OpenComponent<ModalFooter>(139);
        builder.AddAttribute(140, "Settings", Settings);
        builder.AddAttribute(141, "ShouldCall", ShouldCall);
        builder.AddAttribute(142, "HasHelp", true);
        builder.CloseComponent();
    }
}
#pragma warning restore CA1822
#pragma warning restore CA1050
