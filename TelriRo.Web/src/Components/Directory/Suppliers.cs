/*
 * Builds the supplier directory screen as one render tree with three top-level parts. The first is
 * a card holding a search and page-size header above a sortable, paged grid of SupplierView rows.
 * The second is an edit modal whose form binds a supplier together with its address and postal
 * code data. The third is a pair of dialogs. Rows reach the grid only through ViewDataProvider,
 * while header, grid-state, row-button and form events flow back into inherited handlers such as
 * OnQueryChanged, OpenModal, RestoreItem and Save. Settings, ShouldCall, Loc, ItemsPerPage, Query,
 * ModalType, ModelItem, ViewItem and GridDialogType are state that several of these parts read
 * again on every render.
 */
using Blazor.Extensions.Canvas;
using Havit.Blazor.Components.Web.Bootstrap;
using iText.Layout.Borders;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.Localization;
using System.Collections;
using System.Collections.Generic;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Support.Components.Settings;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Shared.DialogTemplates;
using TelriRo.Web.Shared.GridTemplates;
using TelriRo.Web.Shared.ModalTemplates;
using TelriRo.Web.Support.Components.Base;

namespace TelriRo.Web.Components.Directory;

/// <summary>
/// The class declares no fields or handlers of its own and is not partial. Every other member the
/// markup reads, from Settings and Loc to ViewDataProvider and Save, is therefore inherited from
/// GridComponent, with SupplierView as the first type argument and Supplier as the second. Changing
/// either argument changes the types those inherited members expose to this markup.
/// </summary>
public class Suppliers : GridComponent<SupplierView, Supplier>
{
    #region Markup
    /// <summary>
    /// Runs each time the component renders and reads the current values of the inherited fields at
    /// that moment. Every callback below is created with this component as its receiver, so the
    /// component re-renders after each handler finishes. That re-render is how a new page size,
    /// query, grid state, modal mode or selected item reaches the markup. A field changed outside
    /// these callbacks shows only after something else causes a render.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // The component renders three siblings: the grid card, the edit modal, and the item and
        // print dialogs. The numeric first argument on every Open, Add and Close call is a fixed
        // sequence number that the renderer uses to match frames between renders. Each number must
        // stay a literal, unique within this method and increasing in source order. Reusing or
        // computing one makes diffing treat unrelated frames as the same, and inputs can lose
        // state.
        __builder.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxCard>(0);
        // The header and grid live inside the card's BodyTemplate fragment. They are built only
        // when HxCard renders that fragment, and their reference captures run at that point, not
        // when this method starts.
        __builder.AddAttribute(1, "BodyTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            // GridHeader is the first child of the card body, so the search, page-size, add and
            // print controls sit above the grid.
            __builder2.OpenComponent<global::TelriRo.Web.Shared.GridTemplates.GridHeader>(2);
            // The header receives the same Settings and ShouldCall as the row options and the
            // modal footer, so the add and print buttons follow the same permissions as the
            // per-row actions.
            __builder2.AddAttribute(3, "Settings", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::TelriRo.Core.Support.Components.Settings.ComponentSettings>(this.Settings));
            // A plain bool parameter. When ShouldCall changes, the header receives the new value
            // on the next render of this component, at the same moment as the row options and the
            // modal.
            __builder2.AddAttribute(4, "ShouldCall", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(this.ShouldCall));
            // The header reports the search as a pair of strings. OnQueryChanged stores it in
            // Query, and Query.Item1 is later shown as the search text in the empty-data template.
            __builder2.AddAttribute(5, "Query", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<(string, string)>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<(string, string)>(this, new Func<(string, string), Task>(OnQueryChanged))));
            // ItemsPerPage and ItemsPerPageChanged form a value and change-notification pair.
            // OnItemsPerPageChanged is a synchronous Action<int>, and wrapping it in an
            // EventCallback makes the component re-render after the field is updated. That render
            // hands the new size to the header and to the grid's PageSize together. For example,
            // picking 25 in the header stores 25, then both controls receive 25 in the same
            // render.
            __builder2.AddAttribute(6, "ItemsPerPage", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(this.ItemsPerPage));
            // Page size is shared: the header changes ItemsPerPage, and the same value is fed to
            // the grid's PageSize below. The two controls cannot drift apart.
            __builder2.AddAttribute(7, "ItemsPerPageChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<int>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, new Action<int>(OnItemsPerPageChanged))));
            // The add button opens the modal in create mode. ModalType then drives the modal title
            // through ModalTitle.
            __builder2.AddAttribute(8, "AddClicked", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this,
            async () => {
                // OpenModal is awaited inside the callback, so the re-render that follows the
                // click waits for it to complete. An exception thrown by OpenModal surfaces
                // through the event callback instead of being dropped.
                await OpenModal(ModalType.Add);
                return;
            }
            )));
            // The print callback passes no arguments to PrintPdf, unlike the row buttons, which
            // pass the clicked row. The re-render that follows waits until PrintPdf completes.
            __builder2.AddAttribute(9, "PrintClicked", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this,
            async () => {
                await PrintPdf();
                return;
            }
            )));
            // GridHeader, Grid, Modal, GridDialog and PrintDialog are assigned only when each
            // component is first rendered. Any code that reaches these fields before the first
            // render completes finds them null.
            __builder2.AddComponentReferenceCapture(10, (__value) => {
                // The captured value arrives as object and is cast to GridHeader. If the header is
                // ever removed and rendered again, this callback runs again and the field points
                // to the new instance. Read the field at the point of use rather than keeping a
                // copy of it.
                this.GridHeader = (global::TelriRo.Web.Shared.GridTemplates.GridHeader)__value;
            }
            );
            // The reference capture before this line must follow every AddAttribute for the
            // header. The render tree builder rejects an attribute added after any frame other
            // than its component or another attribute.
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(11, "\n        \n        ");
            // The grid's type argument, SupplierView, must match every column, every ItemTemplate,
            // GridOptions and the type of the Grid field set at the end of this frame. The
            // DataProvider delegate is created from ViewDataProvider on each render. The grid
            // calls it with a request describing the page and sort it needs, and it renders
            // whatever rows come back.
            __builder2.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxGrid<global::TelriRo.Core.Models.Views.SupplierView>>(12);
            // Rows are fetched on demand through ViewDataProvider, not from a bound list. The grid
            // calls it for every page, sort or refresh, and any filtering by Query must happen
            // inside that provider.
            __builder2.AddAttribute(13, "DataProvider", (global::System.Object)(new global::Havit.Blazor.Components.Web.Bootstrap.GridDataProviderDelegate<global::TelriRo.Core.Models.Views.SupplierView>(ViewDataProvider)));
            // PageSize is nullable on the grid, but it is always given a value here from
            // ItemsPerPage.
            __builder2.AddAttribute(14, "PageSize", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<int>>(ItemsPerPage));
            // The grid's user state (current page and sort) is supplied by GridState, and every
            // change is passed back through OnGridStateChanged. This lets the component restore or
            // inspect the current sort and page between renders.
            __builder2.AddAttribute(15, "CurrentUserState", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Havit.Blazor.Components.Web.Bootstrap.GridUserState>(GridState));
            // OnGridStateChanged is an Action, so storing the new GridUserState triggers a
            // re-render. That render passes the same state back in as CurrentUserState, which
            // keeps the grid and GridState in step. A handler that changed GridState without this
            // round trip would leave the grid showing its previous page or sort until the next
            // render.
            __builder2.AddAttribute(16, "CurrentUserStateChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::Havit.Blazor.Components.Web.Bootstrap.GridUserState>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Havit.Blazor.Components.Web.Bootstrap.GridUserState>(this, new Action<global::Havit.Blazor.Components.Web.Bootstrap.GridUserState>(OnGridStateChanged))));
            // Row selection is turned off. Edit, restore and delete act only through the buttons
            // in the Options column.
            __builder2.AddAttribute(17, "SelectionEnabled", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
            // Columns appear in the order they are declared here: Id, name, phone, email, RFC,
            // person type, status and options, eight in all. Each block opens and closes its own
            // HxGridColumn, so a column can be moved as a whole. Moving a block changes its
            // position on screen.
            __builder2.AddAttribute(18, "Columns", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                // One parameter expression "i" is shared by every SortKeySelector lambda in this
                // Columns fragment. Each lambda must use this same instance, or the expression
                // tree is invalid.
                global::System.Linq.Expressions.ParameterExpression parameter = global::System.Linq.Expressions.Expression.Parameter(typeof(TelriRo.Core.Models.Views.SupplierView), "i");
                // Every sortable column repeats the same pattern: Id, localized header, sort
                // expression, SortString, then an ItemTemplate. The Id string is the grid's name
                // for the column.
                __builder3.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<global::TelriRo.Core.Models.Views.SupplierView>>(19);
                __builder3.AddAttribute(20, "Id", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("Id"));
                // The header text is read from Loc.Grid during render, so changed localizer values
                // appear on the next render. The key names here must match the entries in the grid
                // resources.
                __builder3.AddAttribute(21, "HeaderText", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(Loc.Grid["Header_Id"]));
                // The sort key is built as an expression tree that calls
                // Extensions.Selector(IViewModel, string, ILocalizer). The method is looked up by
                // reflection with exactly these three parameter types. If that signature is
                // renamed or changed, GetMethod returns null and Expression.Call throws while the
                // grid columns render, not at build time. Loc is passed as a property read on
                // this, so the key is computed with the localizer current at sort time.
                __builder3.AddAttribute(22, "SortKeySelector", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<global::System.Func<global::TelriRo.Core.Models.Views.SupplierView, global::System.IComparable>>>(global::System.Linq.Expressions.Expression.Lambda<global::System.Func<global::TelriRo.Core.Models.Views.SupplierView, global::System.IComparable>>(global::System.Linq.Expressions.Expression.Call(null, typeof(global::TelriRo.Core.Support.Extensions.Extensions).GetMethod("Selector", new Type[] { typeof(global::TelriRo.Core.Models.Views.Base.IViewModel), typeof(System.String), typeof(global::TelriRo.Core.Localization.DependencyInjection.ILocalizer) }), new global::System.Linq.Expressions.Expression[] { parameter, global::System.Linq.Expressions.Expression.Constant("Id"), global::System.Linq.Expressions.Expression.Property(global::System.Linq.Expressions.Expression.Constant(this, typeof(global::TelriRo.Web.Components.Directory.Suppliers)), "Loc") }), parameter)));
                // The column carries two sort descriptions: the expression above and this plain
                // name, which travels with the grid's sort request. Keeping both on "Id" makes
                // sorting by expression and sorting by name agree. Changing only one of them would
                // let the two disagree about which column a sort refers to.
                __builder3.AddAttribute(23, "SortString", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>("Id"));
                // IsDefaultSortColumn here and on the Name column are exact opposites of
                // Settings.Grid.SortById. Exactly one of the two is always the default sort.
                // Changing one without the other gives either two defaults or none.
                __builder3.AddAttribute(24, "IsDefaultSortColumn", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(Settings.Grid.SortById));
                // The Id column can be hidden through settings. Name, Phone, Email, RFC and person
                // type have no Visible binding, so they always show.
                __builder3.AddAttribute(25, "Visible", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(Settings.Grid.Id));
                // GridItem renders the cell by property name. The Property string must match a
                // property of SupplierView.
                __builder3.AddAttribute(26, "ItemTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<global::TelriRo.Core.Models.Views.SupplierView>)((i) => (__builder4) => {
                    // Each ItemTemplate receives the row as i and hands it unchanged to GridItem.
                    // What the cell shows depends only on that row and the Property name, not on
                    // any other state of this component.
                    __builder4.OpenComponent<global::TelriRo.Web.Shared.GridTemplates.GridItem<global::TelriRo.Core.Models.Views.SupplierView>>(27);
                    __builder4.AddAttribute(28, "Item", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::TelriRo.Core.Models.Views.SupplierView>(i));
                    __builder4.AddAttribute(29, "Property", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>("Id"));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(30, "\n                ");
                __builder3.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<global::TelriRo.Core.Models.Views.SupplierView>>(31);
                // The header key is Header_BusinessName, while the column Id, the sort key and the
                // cell Property all use Name. Only the three Name strings must match each other
                // and SupplierView. The header key belongs to the resources.
                __builder3.AddAttribute(32, "Id", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("Name"));
                __builder3.AddAttribute(33, "HeaderText", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(Loc.Grid["Header_BusinessName"]));
                // Same Selector lookup as the Id column with the key "Name". The string passed to
                // Selector, the column Id and the SortString must stay the same word, or sorting
                // and display refer to different properties.
                __builder3.AddAttribute(34, "SortKeySelector", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<global::System.Func<global::TelriRo.Core.Models.Views.SupplierView, global::System.IComparable>>>(global::System.Linq.Expressions.Expression.Lambda<global::System.Func<global::TelriRo.Core.Models.Views.SupplierView, global::System.IComparable>>(global::System.Linq.Expressions.Expression.Call(null, typeof(global::TelriRo.Core.Support.Extensions.Extensions).GetMethod("Selector", new Type[] { typeof(global::TelriRo.Core.Models.Views.Base.IViewModel), typeof(System.String), typeof(global::TelriRo.Core.Localization.DependencyInjection.ILocalizer) }), new global::System.Linq.Expressions.Expression[] { parameter, global::System.Linq.Expressions.Expression.Constant("Name"), global::System.Linq.Expressions.Expression.Property(global::System.Linq.Expressions.Expression.Constant(this, typeof(global::TelriRo.Web.Components.Directory.Suppliers)), "Loc") }), parameter)));
                __builder3.AddAttribute(35, "SortString", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>("Name"));
                // The mirror of the Id column's flag: Name is the default sort whenever SortById
                // is false.
                __builder3.AddAttribute(36, "IsDefaultSortColumn", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(!Settings.Grid.SortById));
                __builder3.AddAttribute(37, "ItemTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<global::TelriRo.Core.Models.Views.SupplierView>)((i) => (__builder4) => {
                    __builder4.OpenComponent<global::TelriRo.Web.Shared.GridTemplates.GridItem<global::TelriRo.Core.Models.Views.SupplierView>>(38);
                    __builder4.AddAttribute(39, "Item", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::TelriRo.Core.Models.Views.SupplierView>(i));
                    __builder4.AddAttribute(40, "Property", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>("Name"));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(41, "\n                ");
                __builder3.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<global::TelriRo.Core.Models.Views.SupplierView>>(42);
                __builder3.AddAttribute(43, "Id", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("Phone"));
                __builder3.AddAttribute(44, "HeaderText", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(Loc.Grid["Header_Phone"]));
                // Same Selector lookup with the key "Phone". Keep it in step with the column Id,
                // the SortString and the GridItem Property below.
                __builder3.AddAttribute(45, "SortKeySelector", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<global::System.Func<global::TelriRo.Core.Models.Views.SupplierView, global::System.IComparable>>>(global::System.Linq.Expressions.Expression.Lambda<global::System.Func<global::TelriRo.Core.Models.Views.SupplierView, global::System.IComparable>>(global::System.Linq.Expressions.Expression.Call(null, typeof(global::TelriRo.Core.Support.Extensions.Extensions).GetMethod("Selector", new Type[] { typeof(global::TelriRo.Core.Models.Views.Base.IViewModel), typeof(System.String), typeof(global::TelriRo.Core.Localization.DependencyInjection.ILocalizer) }), new global::System.Linq.Expressions.Expression[] { parameter, global::System.Linq.Expressions.Expression.Constant("Phone"), global::System.Linq.Expressions.Expression.Property(global::System.Linq.Expressions.Expression.Constant(this, typeof(global::TelriRo.Web.Components.Directory.Suppliers)), "Loc") }), parameter)));
                __builder3.AddAttribute(46, "SortString", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>("Phone"));
                __builder3.AddAttribute(47, "ItemTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<global::TelriRo.Core.Models.Views.SupplierView>)((i) => (__builder4) => {
                    __builder4.OpenComponent<global::TelriRo.Web.Shared.GridTemplates.GridItem<global::TelriRo.Core.Models.Views.SupplierView>>(48);
                    __builder4.AddAttribute(49, "Item", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::TelriRo.Core.Models.Views.SupplierView>(i));
                    __builder4.AddAttribute(50, "Property", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>("Phone"));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(51, "\n                ");
                __builder3.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<global::TelriRo.Core.Models.Views.SupplierView>>(52);
                __builder3.AddAttribute(53, "Id", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("Email"));
                __builder3.AddAttribute(54, "HeaderText", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(Loc.Grid["Header_Email"]));
                // Same Selector lookup with the key "Email". Keep it in step with the column Id,
                // the SortString and the GridItem Property below.
                __builder3.AddAttribute(55, "SortKeySelector", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<global::System.Func<global::TelriRo.Core.Models.Views.SupplierView, global::System.IComparable>>>(global::System.Linq.Expressions.Expression.Lambda<global::System.Func<global::TelriRo.Core.Models.Views.SupplierView, global::System.IComparable>>(global::System.Linq.Expressions.Expression.Call(null, typeof(global::TelriRo.Core.Support.Extensions.Extensions).GetMethod("Selector", new Type[] { typeof(global::TelriRo.Core.Models.Views.Base.IViewModel), typeof(System.String), typeof(global::TelriRo.Core.Localization.DependencyInjection.ILocalizer) }), new global::System.Linq.Expressions.Expression[] { parameter, global::System.Linq.Expressions.Expression.Constant("Email"), global::System.Linq.Expressions.Expression.Property(global::System.Linq.Expressions.Expression.Constant(this, typeof(global::TelriRo.Web.Components.Directory.Suppliers)), "Loc") }), parameter)));
                __builder3.AddAttribute(56, "SortString", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>("Email"));
                __builder3.AddAttribute(57, "ItemTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<global::TelriRo.Core.Models.Views.SupplierView>)((i) => (__builder4) => {
                    __builder4.OpenComponent<global::TelriRo.Web.Shared.GridTemplates.GridItem<global::TelriRo.Core.Models.Views.SupplierView>>(58);
                    __builder4.AddAttribute(59, "Item", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::TelriRo.Core.Models.Views.SupplierView>(i));
                    __builder4.AddAttribute(60, "Property", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>("Email"));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(61, "\n                ");
                __builder3.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<global::TelriRo.Core.Models.Views.SupplierView>>(62);
                // The column Id, the sort key and the cell Property spell the name as Rfc. The
                // header and form label keys spell it RFC. Only the three Rfc strings have to
                // match SupplierView; the RFC keys must match the resources.
                __builder3.AddAttribute(63, "Id", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("Rfc"));
                __builder3.AddAttribute(64, "HeaderText", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(Loc.Grid["Header_RFC"]));
                // Same Selector lookup with the key "Rfc". Keep it in step with the column Id, the
                // SortString and the GridItem Property below.
                __builder3.AddAttribute(65, "SortKeySelector", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<global::System.Func<global::TelriRo.Core.Models.Views.SupplierView, global::System.IComparable>>>(global::System.Linq.Expressions.Expression.Lambda<global::System.Func<global::TelriRo.Core.Models.Views.SupplierView, global::System.IComparable>>(global::System.Linq.Expressions.Expression.Call(null, typeof(global::TelriRo.Core.Support.Extensions.Extensions).GetMethod("Selector", new Type[] { typeof(global::TelriRo.Core.Models.Views.Base.IViewModel), typeof(System.String), typeof(global::TelriRo.Core.Localization.DependencyInjection.ILocalizer) }), new global::System.Linq.Expressions.Expression[] { parameter, global::System.Linq.Expressions.Expression.Constant("Rfc"), global::System.Linq.Expressions.Expression.Property(global::System.Linq.Expressions.Expression.Constant(this, typeof(global::TelriRo.Web.Components.Directory.Suppliers)), "Loc") }), parameter)));
                __builder3.AddAttribute(66, "SortString", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>("Rfc"));
                __builder3.AddAttribute(67, "ItemTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<global::TelriRo.Core.Models.Views.SupplierView>)((i) => (__builder4) => {
                    __builder4.OpenComponent<global::TelriRo.Web.Shared.GridTemplates.GridItem<global::TelriRo.Core.Models.Views.SupplierView>>(68);
                    __builder4.AddAttribute(69, "Item", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::TelriRo.Core.Models.Views.SupplierView>(i));
                    __builder4.AddAttribute(70, "Property", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>("Rfc"));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(71, "\n                ");
                __builder3.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<global::TelriRo.Core.Models.Views.SupplierView>>(72);
                // This is the person type column, as its header key Header_PersonType shows. The
                // row property it reads and sorts on is Type.
                __builder3.AddAttribute(73, "Id", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("Type"));
                __builder3.AddAttribute(74, "HeaderText", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(Loc.Grid["Header_PersonType"]));
                // Same Selector lookup with the key "Type". Because the localizer is passed in,
                // the person type may be sorted by its localized text rather than its stored
                // number.
                __builder3.AddAttribute(75, "SortKeySelector", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<global::System.Func<global::TelriRo.Core.Models.Views.SupplierView, global::System.IComparable>>>(global::System.Linq.Expressions.Expression.Lambda<global::System.Func<global::TelriRo.Core.Models.Views.SupplierView, global::System.IComparable>>(global::System.Linq.Expressions.Expression.Call(null, typeof(global::TelriRo.Core.Support.Extensions.Extensions).GetMethod("Selector", new Type[] { typeof(global::TelriRo.Core.Models.Views.Base.IViewModel), typeof(System.String), typeof(global::TelriRo.Core.Localization.DependencyInjection.ILocalizer) }), new global::System.Linq.Expressions.Expression[] { parameter, global::System.Linq.Expressions.Expression.Constant("Type"), global::System.Linq.Expressions.Expression.Property(global::System.Linq.Expressions.Expression.Constant(this, typeof(global::TelriRo.Web.Components.Directory.Suppliers)), "Loc") }), parameter)));
                __builder3.AddAttribute(76, "SortString", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>("Type"));
                __builder3.AddAttribute(77, "ItemTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<global::TelriRo.Core.Models.Views.SupplierView>)((i) => (__builder4) => {
                    __builder4.OpenComponent<global::TelriRo.Web.Shared.GridTemplates.GridItem<global::TelriRo.Core.Models.Views.SupplierView>>(78);
                    __builder4.AddAttribute(79, "Item", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::TelriRo.Core.Models.Views.SupplierView>(i));
                    // GridItem decides how Type is displayed in the cell. The sort expression
                    // above receives the localizer directly. If GridItem shows something other
                    // than what Selector returns for "Type", the visible order of the column can
                    // differ from the order of its text.
                    __builder4.AddAttribute(80, "Property", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>("Type"));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(81, "\n                ");
                __builder3.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<global::TelriRo.Core.Models.Views.SupplierView>>(82);
                // IsActive is the only column sorted on a typed property instead of through
                // Selector. Its sort expression reads the getter declared on ViewModel from a
                // SupplierView parameter. SupplierView must therefore derive from ViewModel, or
                // Expression.Property throws when this column is built.
                __builder3.AddAttribute(83, "Id", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>("IsActive"));
                __builder3.AddAttribute(84, "HeaderText", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(Loc.Grid["Header_Status"]));
                // Unlike the other columns, status sorts on the IsActive getter of ViewModel
                // directly, with no Selector call. The bool is boxed to IComparable, so false
                // sorts before true. The getter is found by the name "get_IsActive"; renaming the
                // property makes GetMethod return null and the column fails when built.
                __builder3.AddAttribute(85, "SortKeySelector", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<global::System.Func<global::TelriRo.Core.Models.Views.SupplierView, global::System.IComparable>>>(global::System.Linq.Expressions.Expression.Lambda<global::System.Func<global::TelriRo.Core.Models.Views.SupplierView, global::System.IComparable>>(global::System.Linq.Expressions.Expression.Convert(global::System.Linq.Expressions.Expression.Property(parameter, typeof(global::TelriRo.Core.Models.Views.Base.ViewModel).GetMethod("get_IsActive")), typeof(System.IComparable)), parameter)));
                // The expression reads IsActive directly, but the SortString is still "IsActive".
                // A sort request by name therefore treats status like any other column.
                __builder3.AddAttribute(86, "SortString", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>("IsActive"));
                // Status is the second column with a settings switch, read from
                // Settings.Grid.Status on every render, so toggling that setting takes effect on
                // the next render.
                __builder3.AddAttribute(87, "Visible", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(Settings.Grid.Status));
                // The status cell takes only the row's IsActive flag, not the whole item.
                __builder3.AddAttribute(88, "ItemTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<global::TelriRo.Core.Models.Views.SupplierView>)((context) => (__builder4) => {
                    // GridStatus receives a single bool. It can show only whether the row is
                    // active, nothing else about the supplier.
                    __builder4.OpenComponent<global::TelriRo.Web.Shared.GridTemplates.GridStatus>(89);
                    __builder4.AddAttribute(90, "IsActive", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(context.IsActive));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(91, "\n                ");
                __builder3.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<global::TelriRo.Core.Models.Views.SupplierView>>(92);
                // The Options column has no sort key and no SortString, so it cannot be sorted.
                // Its Id is passed without a type check, unlike the other columns.
                __builder3.AddAttribute(93, "Id", ("Options"));
                // The Options header is localized like the other headers even though the column
                // cannot be sorted.
                __builder3.AddAttribute(94, "HeaderText", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(Loc.Grid["Header_Options"]));
                // Options visibility comes from its own settings node, separate from the column
                // flags on Settings.Grid.
                __builder3.AddAttribute(95, "Visible", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(Settings.Grid.Options.Visible));
                __builder3.AddAttribute(96, "ItemTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<global::TelriRo.Core.Models.Views.SupplierView>)((context) => (__builder4) => {
                    // GridOptions gets the whole row together with Settings and ShouldCall, the
                    // same pair the header and the modal footer get. The three callbacks below are
                    // the only way its buttons reach this component.
                    __builder4.OpenComponent<global::TelriRo.Web.Shared.GridTemplates.GridOptions<global::TelriRo.Core.Models.Views.SupplierView>>(97);
                    __builder4.AddAttribute(98, "Item", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::TelriRo.Core.Models.Views.SupplierView>(context));
                    __builder4.AddAttribute(99, "Settings", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::TelriRo.Core.Support.Components.Settings.ComponentSettings>(this.Settings));
                    __builder4.AddAttribute(100, "ShouldCall", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(this.ShouldCall));
                    // Each callback captures the row's context, so restore, update and delete
                    // always act on the row whose button was clicked, not on any shared current
                    // item.
                    __builder4.AddAttribute(101, "RestoreButtonClicked", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this,
                    async () => {
                        // RestoreItem receives the clicked row as a SupplierView and is awaited.
                        // The re-render after the click therefore waits until it completes.
                        await RestoreItem(context);
                        return;
                    }
                    )));
                    __builder4.AddAttribute(102, "UpdateButtonClicked", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this,
                    async () => {
                        // UpdateItem receives the same row. The modal form binds ModelItem, not
                        // this row, so for the form to show this supplier, ModelItem has to be
                        // filled from the row before the modal renders.
                        await UpdateItem(context);
                        return;
                    }
                    )));
                    __builder4.AddAttribute(103, "DeleteButtonClicked", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this,
                    async () => {
                        // DeleteItem receives the row directly. The confirmation GridDialog,
                        // however, shows ViewItem. It displays the clicked supplier only if
                        // ViewItem is set to this row before the dialog is shown.
                        await DeleteItem(context);
                        return;
                    }
                    )));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
            }));
            // Shown when the provider returns no rows. The search text is passed so the message
            // can tell an empty list apart from an empty search result.
            __builder2.AddAttribute(104, "EmptyDataTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                // GridEmpty receives Settings and the current search text. It gets no row count or
                // page number.
                __builder3.OpenComponent<global::TelriRo.Web.Shared.GridTemplates.GridEmpty>(105);
                __builder3.AddAttribute(106, "Settings", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::TelriRo.Core.Support.Components.Settings.ComponentSettings>(this.Settings));
                // Query must never be left unset at render time, because Item1 is read
                // unconditionally here.
                __builder3.AddAttribute(107, "SearchQuery", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(this.Query.Item1));
                __builder3.CloseComponent();
            }));
            // Grid is assigned when the HxGrid instance is created inside the card body. If that
            // part of the tree is ever removed and rendered again, this capture runs again and the
            // field is replaced by the new grid.
            __builder2.AddComponentReferenceCapture(108, (__value) => {
                this.Grid = (global::Havit.Blazor.Components.Web.Bootstrap.HxGrid<global::TelriRo.Core.Models.Views.SupplierView>)__value;
            }
            );
            __builder2.CloseComponent();
        }
        )
        );
        // Closes the card. Everything after this line is a top-level sibling of the card, outside
        // its body.
        __builder.CloseComponent();
        __builder.AddMarkupContent(109, "\n\n");
        // A single HxModal serves both adding and editing. What it shows depends on ModalType,
        // which picks the title, and on whatever ModelItem holds when it renders.
        __builder.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxModal>(110);
        // The title is chosen from the current ModalType, so ModalType must be set before the
        // modal is shown, or it opens with the previous title.
        __builder.AddAttribute(111, "Title", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(this.Settings.Component.ModalTitle(ModalType, Loc)));
        // The dialog CSS class is read from ModalCss on each render. A change made before opening
        // takes effect on the modal's next render.
        __builder.AddAttribute(112, "DialogCssClass", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ModalCss));
        // The close button follows ShouldCall, the same flag that gates the grid actions. When
        // ShouldCall is false the modal can only be left through the footer.
        __builder.AddAttribute(113, "ShowCloseButton", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<bool>>(this.ShouldCall));
        // The body holds only the form. The modal's buttons come from the separate FooterTemplate
        // further down.
        __builder.AddAttribute(114, "BodyTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            // EditForm creates a new EditContext whenever the Model reference changes. Assigning a
            // new ModelItem object therefore clears earlier validation messages and field state.
            // Changing properties on the same object keeps them.
            __builder2.OpenComponent<global::Microsoft.AspNetCore.Components.Forms.EditForm>(115);
            // The whole form binds to ModelItem. Every field below reads ModelItem,
            // ModelItem.Address and ModelItem.Address.PostalCode directly, so none of these may be
            // null when the modal renders, including for a new supplier.
            __builder2.AddAttribute(116, "Model", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Object>(ModelItem));
            // Save runs only after validation succeeds. An invalid form never reaches Save.
            __builder2.AddAttribute(117, "OnValidSubmit", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Forms.EditContext>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Forms.EditContext>(this,
            async () => {
                // Save is awaited, so the re-render after a valid submit happens once it finishes.
                // The EditContext handed to OnValidSubmit is not passed on, so Save gets nothing
                // from this call beyond being invoked.
                await Save();
                return;
            }
            )));
            // The entries of EditFormAttributes are added to the rendered form element as extra
            // HTML attributes.
            __builder2.AddAttribute(118, "AdditionalAttributes", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.IReadOnlyDictionary<string, object>>(EditFormAttributes));
            // The EditContext parameter named context is not used inside this fragment. Each input
            // finds its field through its own ValueExpression instead.
            __builder2.AddAttribute(119, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment<global::Microsoft.AspNetCore.Components.Forms.EditContext>)((context) => (__builder3) => {
                // The object-graph validator also walks nested objects, so data annotations on
                // Address and PostalCode are checked. A plain DataAnnotationsValidator would check
                // only the top-level supplier fields.
                __builder3.OpenComponent<global::Microsoft.AspNetCore.Components.Forms.ObjectGraphDataAnnotationsValidator>(120);
                // The validator takes no parameters and renders nothing visible. It attaches
                // validation to the form's EditContext, so it must stay inside the EditForm to
                // have any effect.
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(121, "\n            ");
                // All fields sit in one Bootstrap row, and the col- classes split the
                // twelve-column width between pairs. From the small breakpoint up, Id takes 3 and
                // name 9, making 3 + 9 = 12, one full line. Below that breakpoint, col-12 puts
                // each of the two on its own line.
                __builder3.OpenElement(122, "div");
                __builder3.AddAttribute(123, "class", "row");
                __builder3.OpenElement(124, "div");
                __builder3.AddAttribute(125, "class", "col-12 col-sm-3 mb-3");
                // The Id is bound both ways as a plain int. A new supplier shows whatever Id
                // ModelItem was created with, typically 0.
                __builder3.OpenComponent<HxInputNumber<int>>(126);
                __builder3.AddAttribute(127, "Label", (string)Loc.Form["Label_Id"]);
                __builder3.AddAttribute(128, "Required", false);
                // ReadOnly stops the user from typing an Id. The value binding on the next lines
                // is still needed because inputs built on InputBase require a ValueExpression to
                // locate their field in the EditContext.
                __builder3.AddAttribute(128, "ReadOnly", (bool?)true);
                __builder3.AddAttribute(129, "Value", ModelItem.Id);
                // The setter lambda writes straight into ModelItem.Id. The third argument, the
                // current value, only lets the callback's type be inferred and is not stored.
                __builder3.AddAttribute(130, "ValueChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Int32>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => ModelItem.Id = __value, ModelItem.Id)));
                __builder3.AddAttribute(131, "ValueExpression", (System.Linq.Expressions.Expression<Func<int>>)(() => ModelItem.Id));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(132, "\n                ");
                __builder3.OpenElement(133, "div");
                __builder3.AddAttribute(134, "class", "col-12 col-sm-9 mb-3");
                // Each text field below uses the same three-part binding. Value reads the
                // property, ValueChanged assigns the typed text back to ModelItem, and
                // ValueExpression names the property so that validation messages appear under the
                // right field.
                __builder3.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxInputText>(135);
                __builder3.AddAttribute(136, "Label", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(Loc.Form["Label_BusinessName"]));
                __builder3.AddAttribute(137, "Value", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ModelItem.Name));
                __builder3.AddAttribute(138, "ValueChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<System.String>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => ModelItem.Name = __value, ModelItem.Name))));
                __builder3.AddAttribute(139, "ValueExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<Func<System.String>>>(() => ModelItem.Name));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(140, "\n                ");
                __builder3.OpenElement(141, "div");
                __builder3.AddAttribute(142, "class", "col-5 col-sm-5 mb-3");
                // The select's value type is int? while its items are key and text pairs. The
                // selectors on the following lines translate between an item and the value stored
                // in ModelItem.Type.
                __builder3.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxSelect<System.Nullable<System.Int32>, System.Collections.Generic.KeyValuePair<System.Int32, System.String>>>(143);
                __builder3.AddAttribute(144, "Label", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(Loc.Form["Label_PersonType"]));
                // The options come from the PersonType enum, localized into key and text pairs.
                // The int key is what is stored in ModelItem.Type.
                __builder3.AddAttribute(145, "Data", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<System.Int32, System.String>>>(Loc.ToCollection<PersonType>()));
                // The visible text is the localized Value of each pair, and the stored value is
                // its Key as an int?. For example, picking the pair with Key 1 stores 1 in
                // ModelItem.Type, and a Type of 1 shows that pair as selected.
                __builder3.AddAttribute(146, "TextSelector", (Func<global::System.Collections.Generic.KeyValuePair<System.Int32, System.String>, System.String>)((i) => i.Value));
                __builder3.AddAttribute(147, "ValueSelector", (Func<global::System.Collections.Generic.KeyValuePair<System.Int32, System.String>, System.Nullable<System.Int32>>)((i) => i.Key));
                // With Nullable set to false, no empty choice is offered. Once the user picks a
                // value, Type cannot be set back to null from this select. It can still be null if
                // ModelItem starts that way.
                __builder3.AddAttribute(148, "Nullable", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<System.Boolean>>(false));
                __builder3.AddAttribute(149, "Value", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<System.Int32>>(ModelItem.Type));
                __builder3.AddAttribute(150, "ValueChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<global::System.Nullable<System.Int32>>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.Nullable<System.Int32>>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => ModelItem.Type = __value, ModelItem.Type))));
                __builder3.AddAttribute(151, "ValueExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<Func<global::System.Nullable<System.Int32>>>>(() => ModelItem.Type));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(152, "\n                ");
                __builder3.OpenElement(153, "div");
                __builder3.AddAttribute(154, "class", "col-7 col-sm-7 mb-3");
                // RFC shares its line with person type at every screen width, because col-5 and
                // col-sm-5 are equal, as are col-7 and col-sm-7. That gives 5 + 7 = 12 columns in
                // both cases.
                __builder3.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxInputText>(155);
                __builder3.AddAttribute(156, "Label", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(Loc.Form["Label_RFC"]));
                __builder3.AddAttribute(157, "Value", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ModelItem.Rfc));
                __builder3.AddAttribute(158, "ValueChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<System.String>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => ModelItem.Rfc = __value, ModelItem.Rfc))));
                __builder3.AddAttribute(159, "ValueExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<Func<System.String>>>(() => ModelItem.Rfc));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(160, "\n                ");
                __builder3.OpenElement(161, "div");
                __builder3.AddAttribute(162, "class", "col-12 col-sm-6 mb-3");
                // Email and phone each take half the line from the small breakpoint up (6 + 6 =
                // 12) and the full width below it.
                __builder3.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxInputText>(163);
                __builder3.AddAttribute(164, "Label", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(Loc.Form["Label_Email"]));
                __builder3.AddAttribute(165, "Value", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ModelItem.Email));
                __builder3.AddAttribute(166, "ValueChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<System.String>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => ModelItem.Email = __value, ModelItem.Email))));
                __builder3.AddAttribute(167, "ValueExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<Func<System.String>>>(() => ModelItem.Email));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(168, "\n                ");
                __builder3.OpenElement(169, "div");
                __builder3.AddAttribute(170, "class", "col-12 col-sm-6 mb-3");
                __builder3.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxInputText>(171);
                __builder3.AddAttribute(172, "Label", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(Loc.Form["Label_Phone"]));
                __builder3.AddAttribute(173, "Value", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ModelItem.Phone));
                __builder3.AddAttribute(174, "ValueChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<System.String>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => ModelItem.Phone = __value, ModelItem.Phone))));
                __builder3.AddAttribute(175, "ValueExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<Func<System.String>>>(() => ModelItem.Phone));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(176, "\n                ");
                __builder3.OpenElement(177, "div");
                __builder3.AddAttribute(178, "class", "col-12 col-sm-9 mb-3");
                __builder3.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxInputText>(179);
                __builder3.AddAttribute(180, "Label", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(Loc.Form["Label_Street"]));
                // The street is bound through Address, so the address object must already exist on
                // ModelItem before rendering.
                __builder3.AddAttribute(181, "Value", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ModelItem.Address.Street));
                // The change callback assigns through ModelItem.Address each time it fires. If the
                // Address object is replaced between renders, later edits go to the new object.
                __builder3.AddAttribute(182, "ValueChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<System.String>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => ModelItem.Address.Street = __value, ModelItem.Address.Street))));
                // Because the expression runs through Address, validation messages from the nested
                // Address, checked by the object-graph validator, appear under the street field.
                __builder3.AddAttribute(183, "ValueExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<Func<System.String>>>(() => ModelItem.Address.Street));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(184, "\n                ");
                __builder3.OpenElement(185, "div");
                __builder3.AddAttribute(186, "class", "col-6 col-sm-3 mb-3");
                __builder3.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxInputText>(187);
                __builder3.AddAttribute(188, "Label", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(Loc.Form["Label_Number"]));
                // Number and apartment are strings, so values containing letters or dashes are
                // stored as typed. Only the postal code is numeric.
                __builder3.AddAttribute(189, "Value", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ModelItem.Address.Number));
                __builder3.AddAttribute(190, "ValueChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<System.String>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => ModelItem.Address.Number = __value, ModelItem.Address.Number))));
                __builder3.AddAttribute(191, "ValueExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<Func<System.String>>>(() => ModelItem.Address.Number));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(192, "\n                ");
                __builder3.OpenElement(193, "div");
                __builder3.AddAttribute(194, "class", "col-6 col-sm-3 mb-3");
                // Apartment starts a new line on small screens and up, because street 9 plus
                // number 3 already fill twelve columns. Apartment 3 plus suburb 9 then fill the
                // next line.
                __builder3.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxInputText>(195);
                __builder3.AddAttribute(196, "Label", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(Loc.Form["Label_Apartment"]));
                __builder3.AddAttribute(197, "Value", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ModelItem.Address.Apartment));
                __builder3.AddAttribute(198, "ValueChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<System.String>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => ModelItem.Address.Apartment = __value, ModelItem.Address.Apartment))));
                __builder3.AddAttribute(199, "ValueExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<Func<System.String>>>(() => ModelItem.Address.Apartment));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(200, "\n                ");
                __builder3.OpenElement(201, "div");
                __builder3.AddAttribute(202, "class", "col-12 col-sm-9 mb-3");
                __builder3.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxInputText>(203);
                __builder3.AddAttribute(204, "Label", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(Loc.Form["Label_Suburb"]));
                __builder3.AddAttribute(205, "Value", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ModelItem.Address.Suburb));
                __builder3.AddAttribute(206, "ValueChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<System.String>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => ModelItem.Address.Suburb = __value, ModelItem.Address.Suburb))));
                __builder3.AddAttribute(207, "ValueExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<Func<System.String>>>(() => ModelItem.Address.Suburb));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(208, "\n                ");
                __builder3.OpenElement(209, "div");
                __builder3.AddAttribute(210, "class", "col-5 col-sm-4 mb-3");
                // The postal code is a nullable int. An empty box yields null, and leading zeros
                // typed by the user are not kept.
                __builder3.OpenComponent<HxInputNumber<int?>>(211);
                __builder3.AddAttribute(212, "Label", (string)Loc.Form["Label_PostalCode"]);
                // Code is the only numeric value bound through PostalCode. The other postal fields
                // below are strings.
                __builder3.AddAttribute(213, "Value", ModelItem.Address.PostalCode.Code);
                // Because the input type is int?, clearing the box writes null into
                // PostalCode.Code rather than 0.
                __builder3.AddAttribute(214, "ValueChanged", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.Nullable<System.Int32>>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => ModelItem.Address.PostalCode.Code = __value, ModelItem.Address.PostalCode.Code)));
                // The expression points at PostalCode.Code, so a validation message for the code
                // appears under this box.
                __builder3.AddAttribute(215, "ValueExpression", (System.Linq.Expressions.Expression<Func<int?>>)(() => ModelItem.Address.PostalCode.Code));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(216, "\n                ");
                __builder3.OpenElement(217, "div");
                __builder3.AddAttribute(218, "class", "col-7 col-sm-8 mb-3");
                // State, municipality and country are free text entered here. Nothing in this
                // markup fills them from the postal code number.
                __builder3.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxInputText>(219);
                __builder3.AddAttribute(220, "Label", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(Loc.Form["Label_State"]));
                // State, municipality and country belong to PostalCode, not to Address. PostalCode
                // must exist before rendering, just like Address.
                __builder3.AddAttribute(221, "Value", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ModelItem.Address.PostalCode.State));
                __builder3.AddAttribute(222, "ValueChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<System.String>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => ModelItem.Address.PostalCode.State = __value, ModelItem.Address.PostalCode.State))));
                __builder3.AddAttribute(223, "ValueExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<Func<System.String>>>(() => ModelItem.Address.PostalCode.State));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(224, "\n                ");
                __builder3.OpenElement(225, "div");
                // The last two fields have no mb-3 class because they form the bottom row of the
                // form.
                __builder3.AddAttribute(226, "class", "col-6 col-sm-7");
                __builder3.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxInputText>(227);
                __builder3.AddAttribute(228, "Label", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(Loc.Form["Label_Municipality"]));
                __builder3.AddAttribute(229, "Value", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ModelItem.Address.PostalCode.Municipality));
                __builder3.AddAttribute(230, "ValueChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<System.String>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => ModelItem.Address.PostalCode.Municipality = __value, ModelItem.Address.PostalCode.Municipality))));
                __builder3.AddAttribute(231, "ValueExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<Func<System.String>>>(() => ModelItem.Address.PostalCode.Municipality));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(232, "\n                ");
                __builder3.OpenElement(233, "div");
                __builder3.AddAttribute(234, "class", "col-6 col-sm-5");
                __builder3.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxInputText>(235);
                __builder3.AddAttribute(236, "Label", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(Loc.Form["Label_Country"]));
                __builder3.AddAttribute(237, "Value", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>(ModelItem.Address.PostalCode.Country));
                __builder3.AddAttribute(238, "ValueChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.EventCallback<System.String>>(global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => ModelItem.Address.PostalCode.Country = __value, ModelItem.Address.PostalCode.Country))));
                __builder3.AddAttribute(239, "ValueExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Linq.Expressions.Expression<Func<System.String>>>(() => ModelItem.Address.PostalCode.Country));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                // Closes the row div opened before the Id field. All fourteen inputs of the form
                // are children of this single row.
                __builder3.CloseElement();
            }
            )
            );
            __builder2.CloseComponent();
        }
        )
        );
        // The footer is rendered in the modal's footer area, outside the form element that lives
        // in the body. Pressing Enter inside a field submits the form, but a footer button is not
        // nested in the form.
        __builder.AddAttribute(240, "FooterTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenComponent<global::TelriRo.Web.Shared.ModalTemplates.ModalFooter>(241);
            __builder2.AddAttribute(242, "Settings", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::TelriRo.Core.Support.Components.Settings.ComponentSettings>(Settings));
            __builder2.AddAttribute(243, "ShouldCall", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(ShouldCall));
            // HasHelp is fixed to true, so this modal's footer always offers help, whatever the
            // settings say.
            __builder2.AddAttribute(244, "HasHelp", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
            __builder2.CloseComponent();
        }
        )
        );
        __builder.AddComponentReferenceCapture(245, (__value) => {
            // The markup passes no open or visible parameter to the modal. Showing and hiding it
            // from this component therefore goes through this reference.
            this.Modal = (Havit.Blazor.Components.Web.Bootstrap.HxModal)__value;
        }
        );
        __builder.CloseComponent();
        __builder.AddMarkupContent(246, "\n\n");
        // One GridDialog instance serves every row. It never receives the clicked row from the
        // grid, only ViewItem and GridDialogType from this component's state.
        __builder.OpenComponent<global::TelriRo.Web.Shared.DialogTemplates.GridDialog<TelriRo.Core.Models.Views.SupplierView>>(247);
        // The grid dialog shows ViewItem together with the dialog kind held in GridDialogType.
        // Both must be set before the dialog is opened for restore or delete.
        __builder.AddAttribute(248, "Item", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<TelriRo.Core.Models.Views.SupplierView>(ViewItem));
        // GridDialogType selects what the dialog presents for the item. A value left from an
        // earlier use stays in place until a handler changes it.
        __builder.AddAttribute(249, "Type", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<TelriRo.Core.Support.Enums.GridDialogType>(GridDialogType));
        __builder.AddAttribute(250, "Settings", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::TelriRo.Core.Support.Components.Settings.ComponentSettings>(Settings));
        __builder.AddComponentReferenceCapture(251, (__value) => {
            // The cast uses GridDialog<SupplierView>, the same type argument as the OpenComponent
            // call above. If the two differ, the cast throws when the dialog is first rendered.
            this.GridDialog = (global::TelriRo.Web.Shared.DialogTemplates.GridDialog<SupplierView>)__value;
        }
        );
        __builder.CloseComponent();
        __builder.AddMarkupContent(252, "\n\n");
        // The print dialog takes no parameters. It is driven only through the captured PrintDialog
        // reference.
        __builder.OpenComponent<global::TelriRo.Web.Shared.DialogTemplates.PrintDialog>(253);
        __builder.AddComponentReferenceCapture(254, (__value) => {
            // The print dialog receives no parameters, so re-rendering this component does not
            // re-render it. Anything it shows changes only through calls made on this reference.
            this.PrintDialog = (global::TelriRo.Web.Shared.DialogTemplates.PrintDialog)__value;
        }
        );
        __builder.CloseComponent();
    }
    #endregion
}
