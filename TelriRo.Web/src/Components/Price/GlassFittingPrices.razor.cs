/*
 * Renders a paged, sortable grid of glass fitting rows with a toolbar above it, an add/edit modal
 * with a validated form for one glass fitting, a picture preview modal, a grid dialog and a print
 * dialog. Almost every field, handler and service used here is inherited from GridComponent; this
 * class only describes the markup. Rows reach the grid through ViewDataProvider. Header and row
 * buttons call inherited methods such as OpenModal, UpdateItem, DeleteItem and PrintPdf. The edit
 * form writes directly into ModelItem and calls Save only after FluentValidation passes. ViewItem
 * is shared by the grid selection, the preview modal and the GridDialog, and each child component
 * reference is stored in an inherited field for later calls.
 */
using FluentValidation;
using Havit.Blazor.Components.Web;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.CompilerServices;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Shared.DialogTemplates;
using TelriRo.Web.Shared.GridTemplates;
using TelriRo.Web.Shared.ModalTemplates;
using TelriRo.Web.Support.Components.Base;
using TelriRo.Web.Support.Validation;

namespace TelriRo.Web.Components.Price;

/// <summary>
/// GlassFittingView is the row type shown and sorted in the grid, and GlassFitting is the model
/// type edited in the modal. Every member referenced below that is not declared here, such as
/// Settings, Loc, ModelItem, ViewItem and Query, comes from the GridComponent base.
/// </summary>
public class GlassFittingPrices : GridComponent<GlassFittingView, GlassFitting>
{
    /// <summary>
    /// The integer passed first to every builder call is a sequence number that Blazor's diff uses
    /// to match frames between renders. Each number must stay fixed for its frame and be unique
    /// within this method. Frames inside the if/else branches keep their own numbers, so switching
    /// branches adds or removes only those frames.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // The toolbar above the grid. It shares Settings, DisplayMode and ShouldCall with the rest
        // of the page and reports search, paging, add and print actions back through callbacks
        // bound to this component.
        __builder.OpenComponent<GridHeader>(0);
        __builder.AddAttribute(1, "Settings", RuntimeHelpers.TypeCheck<TelriRo.Core.Support.Components.Settings.ComponentSettings>(Settings));
        __builder.AddAttribute(2, "DisplayMode", RuntimeHelpers.TypeCheck<global::TelriRo.Core.Support.Enums.ComponentDisplayMode>(DisplayMode));
        __builder.AddAttribute(3, "ShouldCall", RuntimeHelpers.TypeCheck<bool>(ShouldCall));
        // The header reports the search as a pair of strings, and OnQueryChanged receives the
        // whole pair. Only Item1 of the stored Query is read later in this method, by the
        // empty-data template.
        __builder.AddAttribute(4, "Query", RuntimeHelpers.TypeCheck<EventCallback<global::System.ValueTuple<string, string>>>(EventCallback.Factory.Create<global::System.ValueTuple<string, string>>(this, OnQueryChanged)));
        __builder.AddAttribute(5, "ItemsPerPage", RuntimeHelpers.TypeCheck<int>(ItemsPerPage));
        // The header and the grid (PageSize below) both read ItemsPerPage. A change in the header
        // reaches the grid only after OnItemsPerPageChanged has run and this component has
        // re-rendered.
        __builder.AddAttribute(6, "ItemsPerPageChanged", RuntimeHelpers.TypeCheck<EventCallback<int>>(EventCallback.Factory.Create<int>(this, OnItemsPerPageChanged)));
        // Because the callbacks use this component as receiver, Blazor re-renders the component
        // after the awaited OpenModal or PrintPdf finishes. That re-render is what lets the modal
        // title, which is computed from ModalType, reflect the new mode.
        __builder.AddAttribute(7, "AddClicked", RuntimeHelpers.TypeCheck<EventCallback>(EventCallback.Factory.Create(this,  async () => await OpenModal(ModalType.Add))));
        __builder.AddAttribute(8, "PrintClicked", RuntimeHelpers.TypeCheck<EventCallback>(EventCallback.Factory.Create(this,  async () => await PrintPdf())));
        // Reference captures run after the component is rendered. GridHeader, like Grid, Modal,
        // ModalPreview, GridDialog and PrintDialog captured below, holds nothing usable before the
        // first render completes.
        __builder.AddComponentReferenceCapture(9, __value => { GridHeader = (GridHeader)__value; });
        __builder.CloseComponent();
        __builder.AddMarkupContent(10, "\n\n");
        // The grid has no Data parameter. Every page, sort and reload request goes through
        // ViewDataProvider, so changes to filtering or paging have to be made there.
        __builder.OpenComponent<HxGrid<GlassFittingView>>(11);
        __builder.AddAttribute(12, "DataProvider", new GridDataProviderDelegate<GlassFittingView>(ViewDataProvider));
        // SelectedDataItem and SelectedDataItemChanged together bind the selected row to ViewItem.
        // The same ViewItem drives the preview modal title and image and the GridDialog item, so
        // one selection feeds all three.
        __builder.AddAttribute(13, "SelectedDataItem", RuntimeHelpers.TypeCheck<global::TelriRo.Core.Models.Views.GlassFittingView>(ViewItem));
        __builder.AddAttribute(14, "SelectedDataItemChanged", RuntimeHelpers.TypeCheck<EventCallback<global::TelriRo.Core.Models.Views.GlassFittingView>>(EventCallback.Factory.Create<global::TelriRo.Core.Models.Views.GlassFittingView>(this, SelectedDataItemChanged)));
        __builder.AddAttribute(15, "PageSize", RuntimeHelpers.TypeCheck<global::System.Nullable<int>>(ItemsPerPage));
        // The grid's user state, including its current page and sorting, is held in GridState. The
        // grid writes it back through OnGridStateChanged, so the state can survive re-renders of
        // this component.
        __builder.AddAttribute(16, "CurrentUserState", RuntimeHelpers.TypeCheck<global::Havit.Blazor.Components.Web.Bootstrap.GridUserState>(GridState));
        __builder.AddAttribute(17, "CurrentUserStateChanged", RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::Havit.Blazor.Components.Web.Bootstrap.GridUserState>>(EventCallback.Factory.Create<global::Havit.Blazor.Components.Web.Bootstrap.GridUserState>(this, OnGridStateChanged)));
        __builder.AddAttribute(18, "Columns", (RenderFragment)((__builder2) => {
            __builder2.OpenComponent<HxGridColumn<GlassFittingView>>(19);
            // Each column below repeats the same pattern. Id and SortString use the same property
            // name, and the ItemTemplate renders a GridItem for that property name. A new column
            // should keep these three strings in agreement.
            __builder2.AddAttribute(20, "Id", RuntimeHelpers.TypeCheck<global::System.String>("Id"));
            __builder2.AddAttribute(21, "HeaderText", RuntimeHelpers.TypeCheck<global::System.String>(Loc.Grid["Header_Id"]));
            // Sorting uses the value that the Selector extension returns for the row, the property
            // name and the localizer, not the raw property. The sort order therefore follows
            // whatever Selector produces.
            __builder2.AddAttribute(22, "SortKeySelector", RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<global::System.Func<global::TelriRo.Core.Models.Views.GlassFittingView, global::System.IComparable>>>((global::System.Linq.Expressions.Expression<global::System.Func<global::TelriRo.Core.Models.Views.GlassFittingView, global::System.IComparable>>)((i) => global::TelriRo.Core.Support.Extensions.Extensions.Selector(i, "Id", Loc))));
            __builder2.AddAttribute(23, "SortString", RuntimeHelpers.TypeCheck<global::System.String>("Id"));
            // Exactly one of the Id and Key columns is the default sort column, because the Key
            // column uses the negation of this same flag. With SortById true the grid starts
            // sorted by Id; with false it starts sorted by Key.
            __builder2.AddAttribute(24, "IsDefaultSortColumn", RuntimeHelpers.TypeCheck<bool>(Settings.Grid.SortById));
            // Visibility of the Id column is a separate setting from SortById, so the two can be
            // changed independently.
            __builder2.AddAttribute(25, "Visible", RuntimeHelpers.TypeCheck<bool>(Settings.Grid.Id));
            __builder2.AddAttribute(26, "ItemTemplate", (RenderFragment<global::TelriRo.Core.Models.Views.GlassFittingView>)((i) => (__builder3) => {
                __builder3.OpenComponent<GridItem<GlassFittingView>>(27);
                __builder3.AddAttribute(28, "Item", RuntimeHelpers.TypeCheck<global::TelriRo.Core.Models.Views.GlassFittingView>(i));
                __builder3.AddAttribute(29, "Property", RuntimeHelpers.TypeCheck<System.String>("Id"));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(30, "\n        ");
            __builder2.OpenComponent<HxGridColumn<GlassFittingView>>(31);
            // The Picture column has no SortKeySelector or SortString, so it cannot be sorted. It
            // renders an image instead of a GridItem.
            __builder2.AddAttribute(32, "Id", RuntimeHelpers.TypeCheck<global::System.String>("Picture"));
            __builder2.AddAttribute(33, "HeaderText", RuntimeHelpers.TypeCheck<global::System.String>(Loc.Grid["Header_Preview"]));
            __builder2.AddAttribute(34, "ItemTemplate", (RenderFragment<global::TelriRo.Core.Models.Views.GlassFittingView>)((context) => (__builder3) => {
                __builder3.OpenElement(35, "div");
                __builder3.AddAttribute(36, "class", "d-flex justify-content-center");
                __builder3.AddAttribute(37, "style", "background-color: #f6f6f6");
                __builder3.OpenElement(38, "img");
                // A fixed height with automatic width keeps every thumbnail on the same row height
                // while preserving each image's aspect ratio.
                __builder3.AddAttribute(39, "style", "width: auto; height: 71px;");
                // The image source is the string Selector returns for "Picture", the same helper
                // the preview modal uses for its image.
                __builder3.AddAttribute(40, "src", global::TelriRo.Core.Support.Extensions.Extensions.Selector(context, "Picture", Loc));
                __builder3.AddAttribute(41, "alt", "...");
                __builder3.CloseElement();
                __builder3.CloseElement();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(42, "\n        ");
            __builder2.OpenComponent<HxGridColumn<GlassFittingView>>(43);
            __builder2.AddAttribute(44, "Id", RuntimeHelpers.TypeCheck<global::System.String>("Key"));
            __builder2.AddAttribute(45, "HeaderText", RuntimeHelpers.TypeCheck<global::System.String>(Loc.Grid["Header_Key"]));
            __builder2.AddAttribute(46, "SortKeySelector", RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<global::System.Func<global::TelriRo.Core.Models.Views.GlassFittingView, global::System.IComparable>>>((global::System.Linq.Expressions.Expression<global::System.Func<global::TelriRo.Core.Models.Views.GlassFittingView, global::System.IComparable>>)((i) => global::TelriRo.Core.Support.Extensions.Extensions.Selector(i, "Key", Loc))));
            __builder2.AddAttribute(47, "SortString", RuntimeHelpers.TypeCheck<global::System.String>("Key"));
            // This is the complement of the Id column's default flag; see the Id column for how
            // the two interact.
            __builder2.AddAttribute(48, "IsDefaultSortColumn", RuntimeHelpers.TypeCheck<bool>(!Settings.Grid.SortById));
            __builder2.AddAttribute(49, "ItemTemplate", (RenderFragment<global::TelriRo.Core.Models.Views.GlassFittingView>)((i) => (__builder3) => {
                __builder3.OpenComponent<GridItem<GlassFittingView>>(50);
                __builder3.AddAttribute(51, "Item", RuntimeHelpers.TypeCheck<global::TelriRo.Core.Models.Views.GlassFittingView>(i));
                __builder3.AddAttribute(52, "Property", RuntimeHelpers.TypeCheck<System.String>("Key"));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(53, "\n        ");
            __builder2.OpenComponent<HxGridColumn<GlassFittingView>>(54);
            __builder2.AddAttribute(55, "Id", RuntimeHelpers.TypeCheck<global::System.String>("Name"));
            __builder2.AddAttribute(56, "HeaderText", RuntimeHelpers.TypeCheck<global::System.String>(Loc.Grid["Header_Name"]));
            // Name, Color, Brand and Cost all sort on their Selector value in the same way as Id
            // and Key. For Color and Brand, the sort therefore follows the Selector value for the
            // row rather than any key or identifier behind it.
            __builder2.AddAttribute(57, "SortKeySelector", RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<global::System.Func<global::TelriRo.Core.Models.Views.GlassFittingView, global::System.IComparable>>>((global::System.Linq.Expressions.Expression<global::System.Func<global::TelriRo.Core.Models.Views.GlassFittingView, global::System.IComparable>>)((i) => global::TelriRo.Core.Support.Extensions.Extensions.Selector(i, "Name", Loc))));
            __builder2.AddAttribute(58, "SortString", RuntimeHelpers.TypeCheck<global::System.String>("Name"));
            __builder2.AddAttribute(59, "ItemTemplate", (RenderFragment<global::TelriRo.Core.Models.Views.GlassFittingView>)((i) => (__builder3) => {
                __builder3.OpenComponent<GridItem<GlassFittingView>>(60);
                __builder3.AddAttribute(61, "Item", RuntimeHelpers.TypeCheck<global::TelriRo.Core.Models.Views.GlassFittingView>(i));
                __builder3.AddAttribute(62, "Property", RuntimeHelpers.TypeCheck<System.String>("Name"));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(63, "\n        ");
            __builder2.OpenComponent<HxGridColumn<GlassFittingView>>(64);
            __builder2.AddAttribute(65, "Id", RuntimeHelpers.TypeCheck<global::System.String>("Color"));
            __builder2.AddAttribute(66, "HeaderText", RuntimeHelpers.TypeCheck<global::System.String>(Loc.Grid["Header_Color"]));
            // In the Color and Brand columns SortString is set before SortKeySelector. Component
            // parameters are matched by name, so the order of these attributes has no effect.
            __builder2.AddAttribute(67, "SortString", RuntimeHelpers.TypeCheck<global::System.String>("Color"));
            __builder2.AddAttribute(68, "SortKeySelector", RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<global::System.Func<global::TelriRo.Core.Models.Views.GlassFittingView, global::System.IComparable>>>((global::System.Linq.Expressions.Expression<global::System.Func<global::TelriRo.Core.Models.Views.GlassFittingView, global::System.IComparable>>)((i) => global::TelriRo.Core.Support.Extensions.Extensions.Selector(i, "Color", Loc))));
            __builder2.AddAttribute(69, "ItemTemplate", (RenderFragment<global::TelriRo.Core.Models.Views.GlassFittingView>)((i) => (__builder3) => {
                __builder3.OpenComponent<GridItem<GlassFittingView>>(70);
                __builder3.AddAttribute(71, "Item", RuntimeHelpers.TypeCheck<global::TelriRo.Core.Models.Views.GlassFittingView>(i));
                __builder3.AddAttribute(72, "Property", RuntimeHelpers.TypeCheck<System.String>("Color"));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(73, "\n        ");
            __builder2.OpenComponent<HxGridColumn<GlassFittingView>>(74);
            __builder2.AddAttribute(75, "Id", RuntimeHelpers.TypeCheck<global::System.String>("Brand"));
            __builder2.AddAttribute(76, "HeaderText", RuntimeHelpers.TypeCheck<global::System.String>(Loc.Grid["Header_Brand"]));
            __builder2.AddAttribute(77, "SortString", RuntimeHelpers.TypeCheck<global::System.String>("Brand"));
            __builder2.AddAttribute(78, "SortKeySelector", RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<global::System.Func<global::TelriRo.Core.Models.Views.GlassFittingView, global::System.IComparable>>>((global::System.Linq.Expressions.Expression<global::System.Func<global::TelriRo.Core.Models.Views.GlassFittingView, global::System.IComparable>>)((i) => global::TelriRo.Core.Support.Extensions.Extensions.Selector(i, "Brand", Loc))));
            __builder2.AddAttribute(79, "ItemTemplate", (RenderFragment<global::TelriRo.Core.Models.Views.GlassFittingView>)((i) => (__builder3) => {
                __builder3.OpenComponent<GridItem<GlassFittingView>>(80);
                __builder3.AddAttribute(81, "Item", RuntimeHelpers.TypeCheck<global::TelriRo.Core.Models.Views.GlassFittingView>(i));
                __builder3.AddAttribute(82, "Property", RuntimeHelpers.TypeCheck<System.String>("Brand"));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(83, "\n        ");
            __builder2.OpenComponent<HxGridColumn<GlassFittingView>>(84);
            __builder2.AddAttribute(85, "Id", RuntimeHelpers.TypeCheck<global::System.String>("Cost"));
            __builder2.AddAttribute(86, "HeaderText", RuntimeHelpers.TypeCheck<global::System.String>(Loc.Grid["Header_Cost"]));
            // Cost sorts on its Selector value, like the text columns above it.
            __builder2.AddAttribute(87, "SortKeySelector", RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<global::System.Func<global::TelriRo.Core.Models.Views.GlassFittingView, global::System.IComparable>>>((global::System.Linq.Expressions.Expression<global::System.Func<global::TelriRo.Core.Models.Views.GlassFittingView, global::System.IComparable>>)((i) => global::TelriRo.Core.Support.Extensions.Extensions.Selector(i, "Cost", Loc))));
            __builder2.AddAttribute(88, "SortString", RuntimeHelpers.TypeCheck<global::System.String>("Cost"));
            __builder2.AddAttribute(89, "ItemTemplate", (RenderFragment<global::TelriRo.Core.Models.Views.GlassFittingView>)((i) => (__builder3) => {
                __builder3.OpenComponent<GridItem<GlassFittingView>>(90);
                __builder3.AddAttribute(91, "Item", RuntimeHelpers.TypeCheck<global::TelriRo.Core.Models.Views.GlassFittingView>(i));
                __builder3.AddAttribute(92, "Property", RuntimeHelpers.TypeCheck<System.String>("Cost"));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(93, "\n        ");
            __builder2.OpenComponent<HxGridColumn<GlassFittingView>>(94);
            __builder2.AddAttribute(95, "Id", RuntimeHelpers.TypeCheck<global::System.String>("InCost"));
            __builder2.AddAttribute(96, "HeaderText", RuntimeHelpers.TypeCheck<global::System.String>(Loc.Grid["Header_InCost"]));
            __builder2.AddAttribute(97, "SortString", RuntimeHelpers.TypeCheck<global::System.String>("InCost"));
            // InCost is the only sorted column whose sort key is the property itself rather than a
            // Selector value, so its order follows the property's own comparison.
            __builder2.AddAttribute(98, "SortKeySelector", RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<global::System.Func<global::TelriRo.Core.Models.Views.GlassFittingView, global::System.IComparable>>>((global::System.Linq.Expressions.Expression<global::System.Func<global::TelriRo.Core.Models.Views.GlassFittingView, global::System.IComparable>>)((i) => i.InCost)));
            __builder2.AddAttribute(99, "ItemTemplate", (RenderFragment<global::TelriRo.Core.Models.Views.GlassFittingView>)((i) => (__builder3) => {
                __builder3.OpenComponent<GridItem<GlassFittingView>>(100);
                __builder3.AddAttribute(101, "Item", RuntimeHelpers.TypeCheck<global::TelriRo.Core.Models.Views.GlassFittingView>(i));
                __builder3.AddAttribute(102, "Property", RuntimeHelpers.TypeCheck<System.String>("InCost"));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(103, "\n        ");
            __builder2.OpenComponent<HxGridColumn<GlassFittingView>>(104);
            __builder2.AddAttribute(105, "Id", RuntimeHelpers.TypeCheck<global::System.String>("Options"));
            __builder2.AddAttribute(106, "HeaderText", RuntimeHelpers.TypeCheck<global::System.String>(Loc.Grid["Header_Options"]));
            // When Settings.Grid.Options.Visible is false, the whole Options column is hidden, and
            // with it every restore, update and delete button.
            __builder2.AddAttribute(107, "Visible", RuntimeHelpers.TypeCheck<bool>(Settings.Grid.Options.Visible));
            __builder2.AddAttribute(108, "ItemTemplate", (RenderFragment<global::TelriRo.Core.Models.Views.GlassFittingView>)((context) => (__builder3) => {
                __builder3.OpenComponent<GridOptions<GlassFittingView>>(109);
                __builder3.AddAttribute(110, "Item", RuntimeHelpers.TypeCheck<global::TelriRo.Core.Models.Views.GlassFittingView>(context));
                __builder3.AddAttribute(111, "Settings", RuntimeHelpers.TypeCheck<global::TelriRo.Core.Support.Components.Settings.ComponentSettings>(Settings));
                __builder3.AddAttribute(112, "ShouldCall", RuntimeHelpers.TypeCheck<bool>(ShouldCall));
                // Each row's lambda captures that row's context, so the buttons act on the row
                // they are rendered in, not on the selected ViewItem.
                __builder3.AddAttribute(113, "RestoreButtonClicked", RuntimeHelpers.TypeCheck<EventCallback>(EventCallback.Factory.Create(this, async () => await RestoreItem(context))));
                __builder3.AddAttribute(114, "UpdateButtonClicked", RuntimeHelpers.TypeCheck<EventCallback>(EventCallback.Factory.Create(this,  async () => await UpdateItem(context))));
                __builder3.AddAttribute(115, "DeleteButtonClicked", RuntimeHelpers.TypeCheck<EventCallback>(EventCallback.Factory.Create(this,  async () => await DeleteItem(context))));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        // Shown by the grid when the data provider returns no rows. It receives only the first
        // element of the Query tuple, so it can display the search text that produced the empty
        // result.
        __builder.AddAttribute(116, "EmptyDataTemplate", (RenderFragment)((__builder2) => {
            __builder2.OpenComponent<GridEmpty>(117);
            __builder2.AddAttribute(118, "Settings", RuntimeHelpers.TypeCheck<TelriRo.Core.Support.Components.Settings.ComponentSettings>(Settings));
            __builder2.AddAttribute(119, "SearchQuery", RuntimeHelpers.TypeCheck<global::System.String>(Query.Item1));
            __builder2.CloseComponent();
        }));
        // Grid holds the HxGrid instance once it has rendered, for inherited code that needs to
        // call the grid directly.
        __builder.AddComponentReferenceCapture(120, __value => { Grid = (HxGrid<GlassFittingView>)__value; });
        __builder.CloseComponent();
        __builder.AddMarkupContent(121, "\n\n");
        // The add/edit modal. Its body is an EditForm over ModelItem, and its footer is the shared
        // ModalFooter.
        __builder.OpenComponent<HxModal>(122);
        // The title is recomputed from ModalType on every render. The same modal therefore serves
        // each ModalType value, including Add from the header button.
        __builder.AddAttribute(123, "Title", RuntimeHelpers.TypeCheck<global::System.String>(Settings.Component.ModalTitle(ModalType, Loc)));
        __builder.AddAttribute(124, "DialogCssClass", RuntimeHelpers.TypeCheck<global::System.String>(ModalCss));
        // ShouldCall is passed where the modal expects a nullable bool. When it is false, the
        // modal renders without its close button.
        __builder.AddAttribute(125, "ShowCloseButton", RuntimeHelpers.TypeCheck<global::System.Nullable<bool>>(ShouldCall));
        __builder.AddAttribute(126, "BodyTemplate", (RenderFragment)((__builder2) => {
            __builder2.OpenComponent<EditForm>(127);
            // EditForm builds its EditContext from ModelItem. Replacing ModelItem with a new
            // instance makes EditForm create a new context, which clears any validation messages.
            // Changing properties on the same instance keeps them.
            __builder2.AddAttribute(128, "Model", RuntimeHelpers.TypeCheck<object>(ModelItem));
            // Save runs only when validation succeeds. An invalid submit leaves the modal open
            // with messages from the FluentValidation validator below.
            __builder2.AddAttribute(129, "OnValidSubmit", RuntimeHelpers.TypeCheck<EventCallback<Microsoft.AspNetCore.Components.Forms.EditContext>>(EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Forms.EditContext>(this,  async () => await Save())));
            // The extra HTML attributes for the form element come from EditFormAttributes.
            __builder2.AddAttribute(130, "AdditionalAttributes", RuntimeHelpers.TypeCheck<global::System.Collections.Generic.IReadOnlyDictionary<global::System.String, global::System.Object>>(EditFormAttributes));
            __builder2.AddAttribute(131, "ChildContent", (RenderFragment<Microsoft.AspNetCore.Components.Forms.EditContext>)((context) => (__builder3) => {
                __builder3.OpenComponent<global::Blazored.FluentValidation.FluentValidationValidator>(132);
                // A new GlassFittingValidator is built each time the form body renders, from the
                // current Loc and Settings.Component. Its messages and rules therefore follow
                // those values at render time.
                __builder3.AddAttribute(133, "Validator", RuntimeHelpers.TypeCheck<global::FluentValidation.IValidator>(new GlassFittingValidator(Loc, Settings.Component)));
                // With assembly scanning turned off, the Validator passed above is the only
                // validator used for this form.
                __builder3.AddAttribute(134, "DisableAssemblyScanning", RuntimeHelpers.TypeCheck<bool>(true));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(135, "\n            ");
                __builder3.OpenElement(136, "div");
                __builder3.AddAttribute(137, "class", "row");
                __builder3.OpenElement(138, "div");
                __builder3.AddAttribute(139, "class", "col-12 col-sm-3 mb-3");
                __builder3.OpenComponent<HxInputNumber<int>>(140);
                __builder3.AddAttribute(141, "Label", RuntimeHelpers.TypeCheck<global::System.String>(Loc.Form["Label_Id"]));
                // The Id input is display-only. It is still bound to ModelItem.Id, so the value
                // shown always matches the model, but the user cannot change it.
                __builder3.AddAttribute(142, "Enabled", RuntimeHelpers.TypeCheck<global::System.Nullable<bool>>(false));
                __builder3.AddAttribute(143, "Value", RuntimeHelpers.TypeCheck<int>(ModelItem.Id));
                // Value, ValueChanged and ValueExpression together form a two-way binding.
                // ValueChanged writes the edited value back into ModelItem, and ValueExpression
                // lets validation messages for that property appear on this input. The inputs
                // below follow the same pattern.
                __builder3.AddAttribute(144, "ValueChanged", RuntimeHelpers.TypeCheck<EventCallback<int>>(EventCallback.Factory.Create<int>(this, RuntimeHelpers.CreateInferredEventCallback(this, __value => ModelItem.Id = __value, ModelItem.Id))));
                __builder3.AddAttribute(145, "ValueExpression", RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<int>>>(() => ModelItem.Id));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(146, "\n                ");
                __builder3.OpenElement(147, "div");
                __builder3.AddAttribute(148, "class", "col-12 col-sm-9 mb-3");
                __builder3.OpenComponent<HxInputText>(149);
                __builder3.AddAttribute(150, "Label", RuntimeHelpers.TypeCheck<global::System.String>(Loc.Form["Label_Key"]));
                __builder3.AddAttribute(151, "Value", RuntimeHelpers.TypeCheck<global::System.String>(ModelItem.Key));
                __builder3.AddAttribute(152, "ValueChanged", RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::System.String>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.String>(this, RuntimeHelpers.CreateInferredEventCallback(this, __value => ModelItem.Key = __value, ModelItem.Key))));
                __builder3.AddAttribute(153, "ValueExpression", RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<System.String>>>(() => ModelItem.Key));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(154, "\n                ");
                __builder3.OpenElement(155, "div");
                __builder3.AddAttribute(156, "class", "col-12 col-sm-9 mb-3");
                __builder3.OpenComponent<HxInputText>(157);
                __builder3.AddAttribute(158, "Label", RuntimeHelpers.TypeCheck<global::System.String>(Loc.Form["Label_Name"]));
                __builder3.AddAttribute(159, "Value", RuntimeHelpers.TypeCheck<global::System.String>(ModelItem.Name));
                __builder3.AddAttribute(160, "ValueChanged", RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::System.String>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.String>(this, RuntimeHelpers.CreateInferredEventCallback(this, __value => ModelItem.Name = __value, ModelItem.Name))));
                __builder3.AddAttribute(161, "ValueExpression", RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<System.String>>>(() => ModelItem.Name));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(162, "\n                ");
                __builder3.OpenElement(163, "div");
                __builder3.AddAttribute(164, "class", " col-6 col-sm-8 mb-3");
                __builder3.OpenComponent<HxSelect<int?, GlassFittingColor>>(165);
                __builder3.AddAttribute(166, "Label", RuntimeHelpers.TypeCheck<global::System.String>(Loc.Form["Label_GlassFittingColor"]));
                // The color options come from ListService.GlassFittingColor. Each option shows the
                // Name and stores the Id in ModelItem.GlassFittingColorId.
                __builder3.AddAttribute(167, "Data", RuntimeHelpers.TypeCheck<System.Collections.Generic.IEnumerable<TelriRo.Core.Models.GlassFittingColor>>(ListService.GlassFittingColor));
                __builder3.AddAttribute(168, "TextSelector", new System.Func<TelriRo.Core.Models.GlassFittingColor, System.String>((GlassFittingColor i) => i.Name));
                __builder3.AddAttribute(169, "ValueSelector", new System.Func<TelriRo.Core.Models.GlassFittingColor, global::System.Nullable<System.Int32>>((GlassFittingColor i) => i.Id));
                // Nullable makes the select offer an empty choice labelled NullText, which binds
                // null to the id. NullDataText is the text the Havit select shows while its Data
                // is null.
                __builder3.AddAttribute(170, "Nullable", RuntimeHelpers.TypeCheck<global::System.Nullable<bool>>(true));
                __builder3.AddAttribute(171, "NullText", RuntimeHelpers.TypeCheck<global::System.String>(Loc.Form["Select_NullItem"]));
                __builder3.AddAttribute(172, "NullDataText", RuntimeHelpers.TypeCheck<global::System.String>(Loc.Form["Select_NullData"]));
                __builder3.AddAttribute(173, "Value", RuntimeHelpers.TypeCheck<global::System.Nullable<System.Int32>>(ModelItem.GlassFittingColorId));
                __builder3.AddAttribute(174, "ValueChanged", RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::System.Nullable<System.Int32>>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.Nullable<System.Int32>>(this, RuntimeHelpers.CreateInferredEventCallback(this, __value => ModelItem.GlassFittingColorId = __value, ModelItem.GlassFittingColorId))));
                __builder3.AddAttribute(175, "ValueExpression", RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<global::System.Nullable<System.Int32>>>>(() => ModelItem.GlassFittingColorId));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(176, "\n                ");
                __builder3.OpenElement(177, "div");
                __builder3.AddAttribute(178, "class", "col-6 col-sm-4 mb-3");
                __builder3.OpenComponent<HxSelect<int?, GlassFittingBrand>>(179);
                __builder3.AddAttribute(180, "Label", RuntimeHelpers.TypeCheck<global::System.String>(Loc.Form["Label_GlassFittingBrand"]));
                // The brand select works like the color select, using
                // ListService.GlassFittingBrands and binding ModelItem.GlassFittingBrandId.
                __builder3.AddAttribute(181, "Data", RuntimeHelpers.TypeCheck<System.Collections.Generic.IEnumerable<TelriRo.Core.Models.GlassFittingBrand>>(ListService.GlassFittingBrands));
                __builder3.AddAttribute(182, "TextSelector", new System.Func<TelriRo.Core.Models.GlassFittingBrand, System.String>((GlassFittingBrand i) => i.Name));
                __builder3.AddAttribute(183, "ValueSelector", new System.Func<TelriRo.Core.Models.GlassFittingBrand, global::System.Nullable<System.Int32>>((GlassFittingBrand i) => i.Id));
                __builder3.AddAttribute(184, "Nullable", RuntimeHelpers.TypeCheck<global::System.Nullable<bool>>(true));
                __builder3.AddAttribute(185, "NullText", RuntimeHelpers.TypeCheck<global::System.String>(Loc.Form["Select_NullItem"]));
                __builder3.AddAttribute(186, "NullDataText", RuntimeHelpers.TypeCheck<global::System.String>(Loc.Form["Select_NullData"]));
                __builder3.AddAttribute(187, "Value", RuntimeHelpers.TypeCheck<global::System.Nullable<System.Int32>>(ModelItem.GlassFittingBrandId));
                __builder3.AddAttribute(188, "ValueChanged", RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::System.Nullable<System.Int32>>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.Nullable<System.Int32>>(this, RuntimeHelpers.CreateInferredEventCallback(this, __value => ModelItem.GlassFittingBrandId = __value, ModelItem.GlassFittingBrandId))));
                __builder3.AddAttribute(189, "ValueExpression", RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<global::System.Nullable<System.Int32>>>>(() => ModelItem.GlassFittingBrandId));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(190, "\n                ");
                __builder3.OpenElement(191, "div");
                __builder3.AddAttribute(192, "class", "col-6 col-sm-6 mb-3 ");
                // Cost is bound as a nullable float, so clearing the box stores null in
                // ModelItem.Cost rather than zero. The "$" is display text in the input group
                // only.
                __builder3.OpenComponent<HxInputNumber<float?>>(193);
                __builder3.AddAttribute(194, "Label", RuntimeHelpers.TypeCheck<global::System.String>(Loc.Form["Label_Cost"]));
                __builder3.AddAttribute(195, "InputGroupStartText", RuntimeHelpers.TypeCheck<global::System.String>("$"));
                __builder3.AddAttribute(196, "Value", RuntimeHelpers.TypeCheck<float?>(ModelItem.Cost));
                __builder3.AddAttribute(197, "ValueChanged", RuntimeHelpers.TypeCheck<EventCallback<float?>>(EventCallback.Factory.Create<float?>(this, RuntimeHelpers.CreateInferredEventCallback(this, __value => ModelItem.Cost = __value, ModelItem.Cost))));
                __builder3.AddAttribute(198, "ValueExpression", RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<float?>>>(() => ModelItem.Cost));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(199, "\n                ");
                __builder3.OpenElement(200, "div");
                __builder3.AddAttribute(201, "class", "flex-grow-1 w-100");
                __builder3.OpenComponent<HxInputFile>(202);
                __builder3.AddAttribute(203, "Label", RuntimeHelpers.TypeCheck<global::System.String>(Loc.Form["Label_Picture"]));
                // Choosing a file only stores the event arguments in FileChangeEventArgs. Nothing
                // here reads or uploads the file; whatever consumes FileChangeEventArgs does that.
                __builder3.AddAttribute(204, "OnChange", RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::Microsoft.AspNetCore.Components.Forms.InputFileChangeEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Forms.InputFileChangeEventArgs>(this, (InputFileChangeEventArgs i) => FileChangeEventArgs = i)));
                // Accept only filters the browser's file picker to image types. It is a hint to
                // the browser and does not check the selected file.
                __builder3.AddAttribute(205, "Accept", "image/*");
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(206, "\n                ");
                __builder3.OpenElement(207, "div");
                __builder3.AddAttribute(208, "class", "flex-fill ms-3 mt-auto");
                // With no picture set, this area shows nothing, or a spinner while UploadingFile
                // is true. Once Picture has a value, a toggle button appears that opens the
                // preview below.
                if (string.IsNullOrEmpty(ModelItem.Picture))
                {
                    if (UploadingFile)
                    {
                        __builder3.OpenComponent<HxSpinner>(209);
                        __builder3.AddAttribute(210, "Color", RuntimeHelpers.TypeCheck<global::Havit.Blazor.Components.Web.Bootstrap.ThemeColor>(ThemeColor.Primary));
                        __builder3.CloseComponent();
                    }
                }
                else
                {
                    // The button toggles a collapse region and does not navigate. It is rendered
                    // only when ModelItem.Picture is neither null nor empty.
                    __builder3.OpenComponent<HxCollapseToggleButton>(211);
                    __builder3.AddAttribute(212, "Icon", RuntimeHelpers.TypeCheck<Havit.Blazor.Components.Web.IconBase>(BootstrapIcon.Eye));
                    // This selector must match the Id of the HxCollapse below. Renaming either one
                    // stops the button from opening the preview.
                    __builder3.AddAttribute(213, "CollapseTarget", "#picturePreview");
                    __builder3.AddAttribute(214, "Color", RuntimeHelpers.TypeCheck<global::System.Nullable<Havit.Blazor.Components.Web.Bootstrap.ThemeColor>>(ThemeColor.Primary));
                    __builder3.AddAttribute(215, "Outline", RuntimeHelpers.TypeCheck<global::System.Nullable<bool>>(true));
                    __builder3.CloseComponent();
                }
                __builder3.CloseElement();
                __builder3.AddMarkupContent(216, "\n                ");
                __builder3.OpenElement(217, "div");
                // The bottom margin is added only when Picture equals the empty string exactly. A
                // null Picture gets an empty class here.
                __builder3.AddAttribute(218, "class", ModelItem.Picture == string.Empty ? "mb-3" : "");
                __builder3.OpenComponent<HxCollapse>(219);
                __builder3.AddAttribute(220, "Id", "picturePreview");
                __builder3.AddAttribute(221, "ChildContent", (RenderFragment)((__builder4) => {
                    __builder4.OpenComponent<HxCard>(222);
                    // The preview card shows ModelItem.Picture directly, so it updates as soon as
                    // the model's Picture changes and this component re-renders.
                    __builder4.AddAttribute(223, "ImageSrc", RuntimeHelpers.TypeCheck<global::System.String>(ModelItem.Picture));
                    __builder4.AddAttribute(224, "ImageAlt", RuntimeHelpers.TypeCheck<global::System.String>(Loc.Form["Label_PictureAlt"]));
                    __builder4.AddAttribute(225, "ImagePlacement", RuntimeHelpers.TypeCheck<global::Havit.Blazor.Components.Web.Bootstrap.CardImagePlacement>(Havit.Blazor.Components.Web.Bootstrap.CardImagePlacement.Top));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.CloseElement();
            }));
            __builder2.CloseComponent();
        }));
        __builder.AddAttribute(226, "FooterTemplate", (RenderFragment)((__builder2) => {
            // The shared modal footer. HasHelp is always true for this page.
            __builder2.OpenComponent<ModalFooter>(227);
            __builder2.AddAttribute(228, "Settings", RuntimeHelpers.TypeCheck<TelriRo.Core.Support.Components.Settings.ComponentSettings>(Settings));
            __builder2.AddAttribute(229, "ShouldCall", RuntimeHelpers.TypeCheck<bool>(ShouldCall));
            __builder2.AddAttribute(230, "HasHelp", RuntimeHelpers.TypeCheck<bool>(true));
            __builder2.CloseComponent();
        }));
        // Modal holds this edit modal once rendered, for inherited code that opens or closes it.
        __builder.AddComponentReferenceCapture(231, __value => { Modal = (HxModal)__value; });
        __builder.CloseComponent();
        __builder.AddMarkupContent(232, "\n\n");
        // The picture preview modal. It reads everything from ViewItem, the selected grid row,
        // rather than from ModelItem.
        __builder.OpenComponent<HxModal>(233);
        // The localized title is a format string for which the row's Selector value for "Name" is
        // supplied as the argument.
        __builder.AddAttribute(234, "Title", RuntimeHelpers.TypeCheck<global::System.String>(Loc.Modal["GlassFittingPreview_Title", ViewItem.Selector("Name", Loc)]));
        // Below the XL breakpoint the preview fills the screen; from XL up it is a small dialog.
        __builder.AddAttribute(235, "Fullscreen", RuntimeHelpers.TypeCheck<global::System.Nullable<Havit.Blazor.Components.Web.Bootstrap.ModalFullscreen>>(ModalFullscreen.XlDown));
        __builder.AddAttribute(236, "Size", RuntimeHelpers.TypeCheck<global::System.Nullable<Havit.Blazor.Components.Web.Bootstrap.ModalSize>>(ModalSize.Small));
        // Closing the preview clears ViewItem. Because the grid selection is bound to ViewItem,
        // the selected row is cleared as well.
        __builder.AddAttribute(237, "OnClosed", RuntimeHelpers.TypeCheck<EventCallback>(EventCallback.Factory.Create(this, () => ViewItem = null)));
        __builder.AddAttribute(238, "BodyTemplate", (RenderFragment)((__builder2) => {
            __builder2.OpenComponent<HxCard>(239);
            // The card image uses the same Selector value for "Picture" as the grid's thumbnail
            // column.
            __builder2.AddAttribute(240, "ImageSrc", RuntimeHelpers.TypeCheck<global::System.String>(ViewItem.Selector("Picture", Loc)));
            __builder2.AddAttribute(241, "ImageAlt", RuntimeHelpers.TypeCheck<global::System.String>(Loc.Form["Label_PictureAlt"]));
            __builder2.AddAttribute(242, "ImagePlacement", RuntimeHelpers.TypeCheck<global::Havit.Blazor.Components.Web.Bootstrap.CardImagePlacement>(Havit.Blazor.Components.Web.Bootstrap.CardImagePlacement.Top));
            __builder2.CloseComponent();
        }));
        __builder.AddComponentReferenceCapture(243, __value => { ModalPreview = (HxModal)__value; });
        __builder.CloseComponent();
        __builder.AddMarkupContent(244, "\n\n");
        // The GridDialog receives the same ViewItem as the grid selection, and its dialog type
        // comes from GridDialogType. The base can therefore set the type and then show the dialog
        // for the selected row.
        __builder.OpenComponent<GridDialog<global::TelriRo.Core.Models.Views.GlassFittingView>>(245);
        __builder.AddAttribute(246, "Item", RuntimeHelpers.TypeCheck<global::TelriRo.Core.Models.Views.GlassFittingView>(ViewItem));
        __builder.AddAttribute(247, "Type", RuntimeHelpers.TypeCheck<global::TelriRo.Core.Support.Enums.GridDialogType>(GridDialogType));
        __builder.AddAttribute(248, "Settings", RuntimeHelpers.TypeCheck<global::TelriRo.Core.Support.Components.Settings.ComponentSettings>(Settings));
        __builder.AddComponentReferenceCapture(249, __value => { GridDialog = (GridDialog<GlassFittingView>)__value; });
        __builder.CloseComponent();
        __builder.AddMarkupContent(250, "\n\n");
        // PrintDialog receives no parameters here. It is only captured into PrintDialog, for use
        // by inherited code such as PrintPdf.
        __builder.OpenComponent<PrintDialog>(251);
        __builder.AddComponentReferenceCapture(252, __value => { PrintDialog = (PrintDialog)__value; });
        __builder.CloseComponent();
    }
}
