/*
 * Renders the glass sheet inventory screen. It has a header bar, a paged and sortable grid of
 * GlassSheetView rows, an add and edit form in a modal, a confirm dialog and a print dialog. The
 * header, the grid and the row buttons send user actions back through callbacks whose receiver is
 * this component. Because of that, the search, the page size, the grid state, ModelItem, ViewItem
 * and GridDialogType are kept by this component and its base class, not by the child components.
 * The form binds directly to ModelItem fields. Its five number inputs go through the TypeInference
 * helpers, which take the HxInputNumber value type from each bound field.
 */
using Microsoft.AspNetCore.Components;

using Havit.Blazor.Components.Web.Bootstrap;

using TelriRo.Core.Models;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Support.Components.Base;
using static TelriRo.Core.Support.Extensions.Extensions;

namespace TelriRo.Web.Components.Inventory
{
/// <summary>
/// Grid screen for glass sheets. Rows are GlassSheetView items, and GlassSheet is the entity type
/// given to GridComponent. Data loading, paging, saving and the modal state all come from the base
/// class. This file only lays out the markup and wires it to those members.
/// </summary>
public class GlassSheets : GridComponent<GlassSheetView, GlassSheet>
{
    #region RenderTreeBuilder
    
     /// <summary>
     /// Builds the header, the grid, the edit modal, the confirm dialog and the print dialog, in
     /// that order. Every sequence number must stay fixed and unique within this method, because
     /// Blazor diffs each render by those numbers. If they are renumbered or reused, elements are
     /// rebuilt or matched to the wrong node.
     /// </summary>
     protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // The header gets the current search, the page size and the add and print actions. It
        // reports changes back through callbacks, so this component keeps the state and the header
        // does not.
        __builder.OpenComponent<global::TelriRo.Web.Shared.GridTemplates.GridHeader>(0);
        // TypeCheck returns the value it is given. It only makes the build fail if Settings stops
        // matching the ComponentSettings type that GridHeader expects. The same Settings object
        // also goes to the row options, the empty template, the modal footer and the confirm
        // dialog, so all of them read one shared configuration.
        __builder.AddAttribute(1, "Settings", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::TelriRo.Core.Support.Components.Settings.ComponentSettings>(
#nullable restore
#line 2 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                                   Settings

#line default
#line hidden
#nullable disable
        ));
        // DisplayMode is handed over as a plain value. Like any component parameter, the header
        // only sees a new value when this component renders again.
        __builder.AddAttribute(2, "DisplayMode", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::TelriRo.Core.Support.Enums.ComponentDisplayMode>(
#nullable restore
#line 3 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                                         DisplayMode

#line default
#line hidden
#nullable disable
        ));
        // ShouldCall is the same flag that is later given to the row options, the modal close
        // button and the modal footer. One value therefore drives all of those parts on each
        // render.
        __builder.AddAttribute(3, "ShouldCall", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(
#nullable restore
#line 4 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
               ShouldCall

#line default
#line hidden
#nullable disable
        ));
        // Search input comes back as a string pair. Only Item1 is read in this file, to show the
        // empty-result text.
        __builder.AddAttribute(4, "Query", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<global::System.ValueTuple<System.String, System.String>>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::System.ValueTuple<System.String, System.String>>(this, 
#nullable restore
#line 5 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                              OnQueryChanged

#line default
#line hidden
#nullable disable
        )));

        // The same ItemsPerPage value is also passed to the grid as PageSize. When the header
        // changes it, the grid page size follows on the next render.
        __builder.AddAttribute(5, "ItemsPerPage", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Int32>(
#nullable restore
#line 6 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
               ItemsPerPage

#line default
#line hidden
#nullable disable
        ));
        // The header does not keep a new page size itself. It raises this callback with the chosen
        // number, and OnItemsPerPageChanged decides what ItemsPerPage becomes. If that handler
        // leaves ItemsPerPage unchanged, the header and the grid show the old count again on the
        // next render.
        __builder.AddAttribute(6, "ItemsPerPageChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.Int32>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Int32>(this, 
#nullable restore
#line 6 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                                                     OnItemsPerPageChanged

#line default
#line hidden
#nullable disable
        )));

        // A callback made with this component as its receiver re-renders this component once the
        // awaited task ends. Because of that, the modal picks up its new ModalType without an
        // explicit StateHasChanged.
        __builder.AddAttribute(7, "AddClicked", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, async () => {
#nullable restore
#line 7 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                    // The add button opens the modal with ModalType.Add. The modal title further
                    // down is built from ModalType, so this value also sets the title that is
                    // shown for adding.
                    await OpenModal(ModalType.Add)

#line default
#line hidden
#nullable disable
        ;
        // The handler is an async lambda that returns a Task. EventCallback waits for OpenModal to
        // finish before it runs the re-render that ends the event.
        return;
    })));
        // PrintPdf gets no argument from the header. What gets printed is decided by members of
        // this component and its base class, not by anything the header passes.
        __builder.AddAttribute(8, "PrintClicked", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, async () => {
#nullable restore
#line 8 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                       // No try or catch wraps this call. An exception from PrintPdf leaves the
                       // event handler and goes on to the renderer.
                       await PrintPdf()

#line default
#line hidden
#nullable disable
        ;
        return;
    })));
        // The captured references are only set after the first render. Before that, GridHeader,
        // Grid, Modal, GridDialog and PrintDialog are null, so code that runs during
        // initialization must not use them.
        __builder.AddComponentReferenceCapture(9, (__value) => {
#nullable restore
#line 1 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
// The cast matches the component type opened above. The capture runs when the header instance is
// created, and the field then keeps that instance for as long as the header stays in the tree.
GridHeader = (global::TelriRo.Web.Shared.GridTemplates.GridHeader)__value;

#line default
#line hidden
#nullable disable
        }
        );
        // All attributes of a component must be added right after OpenComponent and before this
        // close. The builder throws if an attribute comes after a child frame.
        __builder.CloseComponent();
        // This markup frame only holds the whitespace between the header and the grid. It still
        // owns its sequence number, so that number must not be given to another frame.
        __builder.AddMarkupContent(10, "\n        \n");
        // HxGrid calls ViewDataProvider to fetch each page, and passes it the sort and paging
        // state.
        __builder.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxGrid<global::TelriRo.Core.Models.Views.GlassSheetView>>(11);
        // The delegate is cast to GridDataProviderDelegate<GlassSheetView> instead of going
        // through TypeCheck, so ViewDataProvider must match that delegate type. HxGrid hands it a
        // request that carries the current sorting and the page range, and expects the page of
        // rows and the total count in return.
        __builder.AddAttribute(12, "DataProvider", (Havit.Blazor.Components.Web.Bootstrap.GridDataProviderDelegate<global::TelriRo.Core.Models.Views.GlassSheetView>)(
#nullable restore
#line 12 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                      ViewDataProvider

#line default
#line hidden
#nullable disable
        ));
        // ItemSelected receives the clicked GlassSheetView row, not the GlassSheet entity. Any
        // work on the entity has to start from that row.
        __builder.AddAttribute(13, "SelectedDataItemChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<global::TelriRo.Core.Models.Views.GlassSheetView>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::TelriRo.Core.Models.Views.GlassSheetView>(this, 
#nullable restore
#line 14 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                              ItemSelected

#line default
#line hidden
#nullable disable
        )));

        // PageSize is a nullable int on the grid, while ItemsPerPage is a plain int. The value is
        // converted implicitly, so this screen always gives the grid a number and never null.
        __builder.AddAttribute(14, "PageSize", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<System.Int32>>(
#nullable restore
#line 15 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
               ItemsPerPage

#line default
#line hidden
#nullable disable
        ));
        // The grid state is kept in GridState, which the base class owns. OnGridStateChanged keeps
        // it in step when the user sorts or pages, so the state survives later renders.
        __builder.AddAttribute(15, "CurrentUserState", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Havit.Blazor.Components.Web.Bootstrap.GridUserState>(
#nullable restore
#line 16 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                 GridState

#line default
#line hidden
#nullable disable
        ));
        __builder.AddAttribute(16, "CurrentUserStateChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Havit.Blazor.Components.Web.Bootstrap.GridUserState>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Havit.Blazor.Components.Web.Bootstrap.GridUserState>(this, 
#nullable restore
#line 17 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                                   OnGridStateChanged

#line default
#line hidden
#nullable disable
        )));

        // Rows can only be selected in Modal (picker) display mode. In every other mode,
        // ItemSelected is never raised.
        __builder.AddAttribute(17, "SelectionEnabled", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(
#nullable restore
#line 18 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                         Settings.DisplayMode == ComponentDisplayMode.Modal

#line default
#line hidden
#nullable disable
        ));
        // The Columns fragment is built with its own builder. Its sequence numbers continue the
        // outer count, and inside the fragment they must also stay fixed and unique. Each column
        // is an HxGridColumn with an Id, a localized header, sort settings and an ItemTemplate
        // that draws one cell per row.
        __builder.AddAttribute(18, "Columns", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<global::TelriRo.Core.Models.Views.GlassSheetView>>(19);
            // The column Id names the column to the grid. It is separate from SortString, and the
            // Specs and Dimensions columns below show that the two can differ.
            __builder2.AddAttribute(20, "Id", 
#nullable restore
#line 21 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
       "Id"

#line default
#line hidden
#nullable disable
            );
            // Header texts are looked up in Loc.Grid under keys named Header_ followed by the
            // column. The Status column is the exception: its key is Header_Status while its Id is
            // IsActive.
            __builder2.AddAttribute(21, "HeaderText", 
#nullable restore
#line 22 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
              Loc.Grid["Header_Id"]

#line default
#line hidden
#nullable disable
            );
            // Sorting in memory uses the key that Selector builds for this column, with Loc.
            // SortString is the key name that is sent out instead.
            __builder2.AddAttribute(22, "SortKeySelector", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<global::TelriRo.Core.Models.Views.GlassSheetView, System.IComparable>>>(
#nullable restore
#line 23 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
               i => i.Selector("Id", Loc)

#line default
#line hidden
#nullable disable
            ));
            // The Id column uses the same name for its Id, its Selector argument and its
            // SortString. That makes it the simplest column to use as a pattern when adding a new
            // one.
            __builder2.AddAttribute(23, "SortString", 
#nullable restore
#line 24 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
               "Id"

#line default
#line hidden
#nullable disable
            );
            // Exactly one of Id and Specs is the default sort column, because Specs is given the
            // negation of SortById. Both must read the same flag, or the grid ends up with two
            // default sort columns or none.
            __builder2.AddAttribute(24, "IsDefaultSortColumn", 
#nullable restore
#line 25 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                            Settings.Grid.SortById

#line default
#line hidden
#nullable disable
            );
            // The Id column can be hidden through settings. Its sort flag still applies while it
            // is hidden.
            __builder2.AddAttribute(25, "Visible", 
#nullable restore
#line 26 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
              Settings.Grid.Id

#line default
#line hidden
#nullable disable
            );
            // Each cell is a GridItem that gets the whole row and a property name. How the cell is
            // formatted is decided inside GridItem, and the name string here is the only link
            // between the column and the value it shows.
            __builder2.AddAttribute(26, "ItemTemplate", (Microsoft.AspNetCore.Components.RenderFragment<global::TelriRo.Core.Models.Views.GlassSheetView>)((i) => (__builder3) => {
                __builder3.OpenComponent<global::TelriRo.Web.Shared.GridTemplates.GridItem<global::TelriRo.Core.Models.Views.GlassSheetView>>(27);
                __builder3.AddAttribute(28, "Item", 
#nullable restore
#line 28 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
            i

#line default
#line hidden
#nullable disable
                );
                // This name matches the column Id and the Selector argument. If the three are
                // renamed, they have to be renamed together to keep the column, its cell and its
                // sort in step.
                __builder3.AddAttribute(29, "Property", 
#nullable restore
#line 29 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                "Id"

#line default
#line hidden
#nullable disable
                );
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
            // Whitespace between columns. It does not change the output, but it keeps its own
            // sequence number.
            __builder2.AddMarkupContent(30, "\n        ");
            // The Specs column has no Visible attribute, unlike the Id, Status and Options
            // columns. It is therefore shown whatever the grid settings say, and the same holds
            // for Dimensions, Stock and Price.
            __builder2.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<global::TelriRo.Core.Models.Views.GlassSheetView>>(31);
            __builder2.AddAttribute(32, "Id", 
#nullable restore
#line 33 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
       "Specs"

#line default
#line hidden
#nullable disable
            );
            __builder2.AddAttribute(33, "HeaderText", 
#nullable restore
#line 34 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
              Loc.Grid["Header_Specs"]

#line default
#line hidden
#nullable disable
            );
            // Selector gets "Specs" here while SortString below is "Type". The in-memory sort key
            // and the key name sent out use different names for this column.
            __builder2.AddAttribute(34, "SortKeySelector", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<global::TelriRo.Core.Models.Views.GlassSheetView, System.IComparable>>>(
#nullable restore
#line 35 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
               i => i.Selector("Specs", Loc)

#line default
#line hidden
#nullable disable
            ));
            // The Specs column sorts by the key name "Type", not by its own id. Anything that
            // reads SortString sees "Type" for this column.
            __builder2.AddAttribute(35, "SortString", 
#nullable restore
#line 36 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
               "Type"

#line default
#line hidden
#nullable disable
            );
            // As a worked case, SortById set to true makes Id the default sort column and leaves
            // Specs off. Set to false, Specs becomes the default and Id does not.
            __builder2.AddAttribute(36, "IsDefaultSortColumn", 
#nullable restore
#line 37 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                            !Settings.Grid.SortById

#line default
#line hidden
#nullable disable
            );
            // The template works the same way as the Id cell. Only the property name passed to
            // GridItem changes, here Specs.
            __builder2.AddAttribute(37, "ItemTemplate", (Microsoft.AspNetCore.Components.RenderFragment<global::TelriRo.Core.Models.Views.GlassSheetView>)((i) => (__builder3) => {
                __builder3.OpenComponent<global::TelriRo.Web.Shared.GridTemplates.GridItem<global::TelriRo.Core.Models.Views.GlassSheetView>>(38);
                __builder3.AddAttribute(39, "Item", 
#nullable restore
#line 39 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
            i

#line default
#line hidden
#nullable disable
                );
                __builder3.AddAttribute(40, "Property", 
#nullable restore
#line 40 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                "Specs"

#line default
#line hidden
#nullable disable
                );
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(41, "\n        ");
            // The Dimensions column shows one cell that GridItem builds from the Dimensions name.
            // Its sort, by contrast, is tied to a single field through SortString.
            __builder2.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<global::TelriRo.Core.Models.Views.GlassSheetView>>(42);
            __builder2.AddAttribute(43, "Id", 
#nullable restore
#line 43 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
       "Dimensions"

#line default
#line hidden
#nullable disable
            );
            __builder2.AddAttribute(44, "HeaderText", 
#nullable restore
#line 44 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
              Loc.Grid["Header_Dimensions"]

#line default
#line hidden
#nullable disable
            );
            // The Dimensions column sends "Width" as its sort key, so sorting on this column
            // orders by width alone.
            __builder2.AddAttribute(45, "SortString", 
#nullable restore
#line 45 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
               "Width"

#line default
#line hidden
#nullable disable
            );
            // Here SortString is added before SortKeySelector, while the other columns add them
            // the other way round. Component parameters are matched by name, so the order has no
            // effect.
            __builder2.AddAttribute(46, "SortKeySelector", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<global::TelriRo.Core.Models.Views.GlassSheetView, System.IComparable>>>(
#nullable restore
#line 46 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                     i => i.Selector("Dimensions", Loc)

#line default
#line hidden
#nullable disable
            ));
            __builder2.AddAttribute(47, "ItemTemplate", (Microsoft.AspNetCore.Components.RenderFragment<global::TelriRo.Core.Models.Views.GlassSheetView>)((i) => (__builder3) => {
                __builder3.OpenComponent<global::TelriRo.Web.Shared.GridTemplates.GridItem<global::TelriRo.Core.Models.Views.GlassSheetView>>(48);
                __builder3.AddAttribute(49, "Item", 
#nullable restore
#line 47 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
            i

#line default
#line hidden
#nullable disable
                );
                // GridItem gets "Dimensions" even though the sort key sent out is "Width". The
                // shown text and the sent sort field are chosen separately.
                __builder3.AddAttribute(50, "Property", 
#nullable restore
#line 48 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                "Dimensions"

#line default
#line hidden
#nullable disable
                );
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(51, "\n        ");
            // The Stock column follows the same pattern as Id, with one name used for its Id, its
            // Selector argument, its SortString and its cell property.
            __builder2.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<global::TelriRo.Core.Models.Views.GlassSheetView>>(52);
            __builder2.AddAttribute(53, "Id", 
#nullable restore
#line 51 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
       "Stock"

#line default
#line hidden
#nullable disable
            );
            __builder2.AddAttribute(54, "HeaderText", 
#nullable restore
#line 52 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
              Loc.Grid["Header_Stock"]

#line default
#line hidden
#nullable disable
            );
            // Stock sorts through Selector with the localizer like the text columns, not through a
            // raw field the way Status does. The in-memory sort key is whatever Selector returns
            // for Stock.
            __builder2.AddAttribute(55, "SortKeySelector", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<global::TelriRo.Core.Models.Views.GlassSheetView, System.IComparable>>>(
#nullable restore
#line 53 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
               i => i.Selector("Stock", Loc)

#line default
#line hidden
#nullable disable
            ));
            __builder2.AddAttribute(56, "SortString", 
#nullable restore
#line 54 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
               "Stock"

#line default
#line hidden
#nullable disable
            );
            __builder2.AddAttribute(57, "ItemTemplate", (Microsoft.AspNetCore.Components.RenderFragment<global::TelriRo.Core.Models.Views.GlassSheetView>)((i) => (__builder3) => {
                __builder3.OpenComponent<global::TelriRo.Web.Shared.GridTemplates.GridItem<global::TelriRo.Core.Models.Views.GlassSheetView>>(58);
                __builder3.AddAttribute(59, "Item", 
#nullable restore
#line 55 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
            i

#line default
#line hidden
#nullable disable
                );
                __builder3.AddAttribute(60, "Property", 
#nullable restore
#line 56 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                "Stock"

#line default
#line hidden
#nullable disable
                );
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(61, "\n        ");
            // The Price column has the same shape as Stock, with the name Price used in every
            // place.
            __builder2.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<global::TelriRo.Core.Models.Views.GlassSheetView>>(62);
            __builder2.AddAttribute(63, "Id", 
#nullable restore
#line 59 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
       "Price"

#line default
#line hidden
#nullable disable
            );
            __builder2.AddAttribute(64, "HeaderText", 
#nullable restore
#line 60 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
              Loc.Grid["Header_Price"]

#line default
#line hidden
#nullable disable
            );
            // Price also goes through Selector. If Selector returns formatted text for this name,
            // an in-memory sort compares that text and not the number.
            __builder2.AddAttribute(65, "SortKeySelector", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<global::TelriRo.Core.Models.Views.GlassSheetView, System.IComparable>>>(
#nullable restore
#line 61 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
               i => i.Selector("Price", Loc)

#line default
#line hidden
#nullable disable
            ));
            __builder2.AddAttribute(66, "SortString", 
#nullable restore
#line 62 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
               "Price"

#line default
#line hidden
#nullable disable
            );
            __builder2.AddAttribute(67, "ItemTemplate", (Microsoft.AspNetCore.Components.RenderFragment<global::TelriRo.Core.Models.Views.GlassSheetView>)((i) => (__builder3) => {
                __builder3.OpenComponent<global::TelriRo.Web.Shared.GridTemplates.GridItem<global::TelriRo.Core.Models.Views.GlassSheetView>>(68);
                __builder3.AddAttribute(69, "Item", 
#nullable restore
#line 63 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
            i

#line default
#line hidden
#nullable disable
                );
                __builder3.AddAttribute(70, "Property", 
#nullable restore
#line 64 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                "Price"

#line default
#line hidden
#nullable disable
                );
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(71, "\n        ");
            // The status column uses IsActive as its Id and its SortString. These names are tied
            // to the view property, not to the header key.
            __builder2.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<global::TelriRo.Core.Models.Views.GlassSheetView>>(72);
            __builder2.AddAttribute(73, "Id", 
#nullable restore
#line 67 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
       "IsActive"

#line default
#line hidden
#nullable disable
            );
            __builder2.AddAttribute(74, "HeaderText", 
#nullable restore
#line 68 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
              Loc.Grid["Header_Status"]

#line default
#line hidden
#nullable disable
            );
            // The Status column sorts straight on the IsActive bool and does not go through
            // Selector, so the sort does not depend on the localized status text.
            __builder2.AddAttribute(75, "SortKeySelector", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<global::TelriRo.Core.Models.Views.GlassSheetView, System.IComparable>>>(
#nullable restore
#line 69 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
               i => i.IsActive

#line default
#line hidden
#nullable disable
            ));
            // The status column is shown or hidden by settings. When it is hidden, sheets with
            // either status still appear in the list.
            __builder2.AddAttribute(76, "Visible", 
#nullable restore
#line 70 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
              Settings.Grid.Status

#line default
#line hidden
#nullable disable
            );
            // Because both SortKeySelector and SortString name IsActive, the in-memory sort and
            // the key name sent out refer to the same field for this column.
            __builder2.AddAttribute(77, "SortString", 
#nullable restore
#line 71 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
               "IsActive"

#line default
#line hidden
#nullable disable
            );
            // Status is drawn by GridStatus from the bool alone, not by GridItem through a
            // property name like the other columns.
            __builder2.AddAttribute(78, "ItemTemplate", (Microsoft.AspNetCore.Components.RenderFragment<global::TelriRo.Core.Models.Views.GlassSheetView>)((context) => (__builder3) => {
                // The template parameter here is called context, not i. It is the same
                // GlassSheetView row, and GridStatus only gets its IsActive value.
                __builder3.OpenComponent<global::TelriRo.Web.Shared.GridTemplates.GridStatus>(79);
                __builder3.AddAttribute(80, "IsActive", 
#nullable restore
#line 73 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                  context.IsActive

#line default
#line hidden
#nullable disable
                );
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(81, "\n        ");
            // Options is the last column. Its Id is a plain string literal, and it has no
            // SortKeySelector and no SortString.
            __builder2.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxGridColumn<global::TelriRo.Core.Models.Views.GlassSheetView>>(82);
            // The Options column has a fixed id and no sort key, so it can never be sorted.
            __builder2.AddAttribute(83, "Id", "Options");
            __builder2.AddAttribute(84, "HeaderText", 
#nullable restore
#line 76 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
              Loc.Grid["Header_Options"]

#line default
#line hidden
#nullable disable
            );
            // Visibility is read from Settings.Grid.Options.Visible, a nested settings object. The
            // Id and Status columns read plain flags on Settings.Grid instead.
            __builder2.AddAttribute(85, "Visible", 
#nullable restore
#line 77 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
              Settings.Grid.Options.Visible

#line default
#line hidden
#nullable disable
            );
            // Each row gets restore, update and delete buttons. Each button passes that row's view
            // item to the matching method from the base class.
            __builder2.AddAttribute(86, "ItemTemplate", (Microsoft.AspNetCore.Components.RenderFragment<global::TelriRo.Core.Models.Views.GlassSheetView>)(context => __builder3 => {
                // GridOptions gets the row, the settings and ShouldCall, plus one callback per
                // action. It decides which buttons to show, and this component only decides what
                // each button does.
                __builder3.OpenComponent<global::TelriRo.Web.Shared.GridTemplates.GridOptions<global::TelriRo.Core.Models.Views.GlassSheetView>>(87);
                __builder3.AddAttribute(88, "Item", 
#nullable restore
#line 80 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
            context

#line default
#line hidden
#nullable disable
                );
                // Settings is passed without TypeCheck here. GridOptions still receives the same
                // object that the header and the dialogs get.
                __builder3.AddAttribute(89, "Settings", 
#nullable restore
#line 81 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                     Settings

#line default
#line hidden
#nullable disable
                );
                // ShouldCall is passed on so the row buttons can react to it in the same way as
                // the header and the footer.
                __builder3.AddAttribute(90, "ShouldCall", 
#nullable restore
#line 82 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                 ShouldCall

#line default
#line hidden
#nullable disable
                );
                // The three row callbacks are created again for every row on every render, each
                // with this component as receiver. The component re-renders after any of them
                // finishes.
                __builder3.AddAttribute(91, "RestoreButtonClicked", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, async () => {
#nullable restore
#line 84 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                                         // context is the row this template was drawn for,
                                         // captured by the lambda. The restore button therefore
                                         // always acts on its own row, even though a new lambda is
                                         // made on each render.
                                         await RestoreItem(context)

#line default
#line hidden
#nullable disable
                ;
                return;
            })));
                // The update handler gets the view row, not the GlassSheet entity. The form binds
                // to ModelItem, so the base class has to fill ModelItem from this row before the
                // modal is shown.
                __builder3.AddAttribute(92, "UpdateButtonClicked", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, async () => {
#nullable restore
#line 85 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                                         await UpdateItem(context)

#line default
#line hidden
#nullable disable
                ;
                return;
            })));
                __builder3.AddAttribute(93, "DeleteButtonClicked", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, async () => {
#nullable restore
#line 86 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                                         // Delete receives the row in the same way. The confirm
                                         // dialog further down shows ViewItem and GridDialogType,
                                         // so this path goes through members of the base class and
                                         // not through anything passed here.
                                         await DeleteItem(context)

#line default
#line hidden
#nullable disable
                ;
                return;
            })));
                __builder3.CloseComponent();
            }
            ));
            // This closes the last column. After this point the Columns fragment ends and the
            // grid's remaining attributes follow.
            __builder2.CloseComponent();
        }
        ));
        // Shown when the provider returns no rows. It gets the current search text, so the message
        // can differ between an empty table and a search with no match.
        __builder.AddAttribute(94, "EmptyDataTemplate", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            // GridEmpty replaces the grid body when the data provider returns no rows. It gets the
            // shared Settings and the current search text.
            __builder2.OpenComponent<global::TelriRo.Web.Shared.GridTemplates.GridEmpty>(95);
            __builder2.AddAttribute(96, "Settings", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::TelriRo.Core.Support.Components.Settings.ComponentSettings>(
#nullable restore
#line 121 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                                   Settings

#line default
#line hidden
#nullable disable
            ));
            // Query.Item1 is read when the empty template renders. It shows the search that
            // applied when the grid last drew its empty state.
            __builder2.AddAttribute(97, "SearchQuery", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(
#nullable restore
#line 122 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                   Query.Item1

#line default
#line hidden
#nullable disable
            ));
            __builder2.CloseComponent();
        }
        ));
        __builder.AddComponentReferenceCapture(98, (__value) => {
#nullable restore
#line 1 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
// The Grid reference lets members outside this method act on this HxGrid instance. It is set when
// the grid is created and stays valid while the grid remains in the tree.
Grid = (global::Havit.Blazor.Components.Web.Bootstrap.HxGrid<global::TelriRo.Core.Models.Views.GlassSheetView>)__value;

#line default
#line hidden
#nullable disable
        }
        );
        __builder.CloseComponent();
        // Whitespace between the grid and the modal. The modal and both dialogs are siblings of
        // the grid, not children of it.
        __builder.AddMarkupContent(99, "\n\n");
        // A single modal is used for both add and edit. Its title is worked out from ModalType on
        // every render.
        __builder.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxModal>(100);
        // The title is worked out while rendering. If ModalType changes without a re-render, an
        // open modal keeps its old title until the next render.
        __builder.AddAttribute(101, "Title", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(
#nullable restore
#line 126 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
         Settings.Component.ModalTitle(ModalType, Loc)

#line default
#line hidden
#nullable disable
        ));
        // ModalCss is applied to the modal's dialog element. Whatever CSS classes it holds decide
        // the dialog's size and look.
        __builder.AddAttribute(102, "DialogCssClass", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(
#nullable restore
#line 127 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                 ModalCss

#line default
#line hidden
#nullable disable
        ));
        // The close button is only shown while ShouldCall is true.
        __builder.AddAttribute(103, "ShowCloseButton", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<System.Boolean>>(
#nullable restore
#line 128 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                     ShouldCall

#line default
#line hidden
#nullable disable
        ));
        // The form edits ModelItem in place. A new add or edit has to replace ModelItem before the
        // modal opens, or the form shows the last item.
        __builder.AddAttribute(104, "BodyTemplate", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            // The form lives inside the modal body. Its inputs exist in the render tree only while
            // the modal renders its body.
            __builder2.OpenComponent<global::Microsoft.AspNetCore.Components.Forms.EditForm>(105);
            // EditForm makes a new EditContext when it gets a different Model instance. Replacing
            // ModelItem with a new object therefore also drops validation messages left over from
            // the previous item.
            __builder2.AddAttribute(106, "Model", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Object>(
#nullable restore
#line 130 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                       ModelItem

#line default
#line hidden
#nullable disable
            ));
            // Save runs only after DataAnnotationsValidator has passed every rule on ModelItem. If
            // validation fails, the form stays open and Save is not called.
            __builder2.AddAttribute(107, "OnValidSubmit", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Forms.EditContext>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Forms.EditContext>(this, async (editContext) => {
#nullable restore
#line 131 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                                                     // The handler ignores editContext and calls Save
                                                     // with no arguments. Save has to read the edited
                                                     // values from ModelItem itself.
                                                     await Save()

#line default
#line hidden
#nullable disable
            ;
            return;
        })));
            // The entries of EditFormAttributes are written as HTML attributes on the rendered
            // form element, so each key must be a valid attribute name.
            __builder2.AddAttribute(108, "AdditionalAttributes", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IReadOnlyDictionary<System.String, System.Object>>(
#nullable restore
#line 132 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                                    EditFormAttributes

#line default
#line hidden
#nullable disable
            ));
            // The child content gets the form's EditContext as context, but the inputs below do
            // not use it. They bind through ModelItem and their ValueExpression instead.
            __builder2.AddAttribute(109, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<Microsoft.AspNetCore.Components.Forms.EditContext>)((context) => (__builder3) => {
                // Without this validator, the data annotations on ModelItem would not be checked
                // at all, and every submit would count as valid.
                __builder3.OpenComponent<global::Microsoft.AspNetCore.Components.Forms.DataAnnotationsValidator>(110);
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(111, "\n            ");
                // The Bootstrap grid row of the form. At medium width and above, the Id takes 3 of
                // 12 columns, the glass type 5 and the thickness 4, which fills the first line (3
                // + 5 + 4 = 12). On small screens the Id spans the full width and the two selects
                // share the next line at 6 each.
                __builder3.OpenElement(112, "div");
                __builder3.AddAttribute(113, "class", "row");
                __builder3.OpenElement(114, "div");
                __builder3.AddAttribute(115, "class", "col-12 col-md-3 mb-3");
                // The Id field is bound read-only, in both add and edit mode.
                __Blazor.TelriRo.Web.Components.Inventory.GlassSheets.TypeInference.CreateHxInputNumber_0(__builder3, 116, 117, 
#nullable restore
#line 138 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                 Loc.Form["Label_Id"]

#line default
#line hidden
#nullable disable
                , 118, 
#nullable restore
#line 139 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                       true

#line default
#line hidden
#nullable disable
                , 119, 
#nullable restore
#line 140 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                    ModelItem.Id

#line default
#line hidden
#nullable disable
                , 120, Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Int32>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => 
#nullable restore
#line 140 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                                                                 ModelItem.Id = __value

#line default
#line hidden
#nullable disable
                , 
#nullable restore
#line 140 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                                                                                               ModelItem.Id

#line default
#line hidden
#nullable disable
                )), 121, () => ModelItem.Id);
                // This closes the Id column div. Each OpenElement in this form has a matching
                // CloseElement, and an unclosed element makes the render fail.
                __builder3.CloseElement();
                __builder3.AddMarkupContent(122, "\n                ");
                __builder3.OpenElement(123, "div");
                __builder3.AddAttribute(124, "class", "col-6 col-md-5 mb-3");
                // The glass type list allows null, so a new sheet starts with no type chosen. The
                // null text is shown for that empty choice, and the null data text is shown if
                // GlassTypes is null.
                __builder3.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxSelect<System.Nullable<System.Int32>, global::TelriRo.Core.Models.GlassType>>(125);
                __builder3.AddAttribute(126, "Label", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(
#nullable restore
#line 142 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                   Loc.Form["Label_GlassType"]

#line default
#line hidden
#nullable disable
                ));
                // The options come from ListService.GlassTypes at render time. When that list is
                // null, NullDataText is shown instead of the options.
                __builder3.AddAttribute(127, "Data", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IEnumerable<global::TelriRo.Core.Models.GlassType>>(
#nullable restore
#line 143 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                   ListService.GlassTypes

#line default
#line hidden
#nullable disable
                ));
                // The option text is the glass type's Name. The value kept for each option is
                // given by ValueSelector below.
                __builder3.AddAttribute(128, "TextSelector", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Func<global::TelriRo.Core.Models.GlassType, System.String>>(
#nullable restore
#line 144 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                        i => i.Name

#line default
#line hidden
#nullable disable
                ));
                // The value is the GlassType Id as an int?, the same type as
                // ModelItem.GlassTypeId. Choosing an option stores the id on the model, not the
                // GlassType object.
                __builder3.AddAttribute(129, "ValueSelector", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Func<global::TelriRo.Core.Models.GlassType, System.Nullable<System.Int32>>>(
#nullable restore
#line 145 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                         i => i.Id

#line default
#line hidden
#nullable disable
                ));
                // Nullable is set to true, so the empty choice is a valid value. Selecting it
                // writes null into ModelItem.GlassTypeId through ValueChanged.
                __builder3.AddAttribute(130, "Nullable", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<System.Boolean>>(
#nullable restore
#line 146 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                    true

#line default
#line hidden
#nullable disable
                ));
                __builder3.AddAttribute(131, "NullText", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(
#nullable restore
#line 147 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                   Loc.Form["Select_NullItem"]

#line default
#line hidden
#nullable disable
                ));
                __builder3.AddAttribute(132, "NullDataText", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(
#nullable restore
#line 148 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                       Loc.Form["Select_NullData"]

#line default
#line hidden
#nullable disable
                ));
                __builder3.AddAttribute(133, "Value", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<System.Int32>>(
#nullable restore
#line 149 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                ModelItem.GlassTypeId

#line default
#line hidden
#nullable disable
                ));
                // ValueChanged writes the chosen id straight into ModelItem.GlassTypeId. No other
                // code runs when the selection changes.
                __builder3.AddAttribute(134, "ValueChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.Nullable<System.Int32>>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Nullable<System.Int32>>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => 
#nullable restore
#line 149 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                                              ModelItem.GlassTypeId = __value

#line default
#line hidden
#nullable disable
                , 
#nullable restore
#line 149 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                                                                     ModelItem.GlassTypeId

#line default
#line hidden
#nullable disable
                ))));
                // ValueExpression tells validation which ModelItem field this input belongs to.
                // Without it, no error message can be tied to the field.
                __builder3.AddAttribute(135, "ValueExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<System.Nullable<System.Int32>>>>(() => ModelItem.GlassTypeId));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(136, "\n                ");
                __builder3.OpenElement(137, "div");
                __builder3.AddAttribute(138, "class", "col-6 col-md-4 mb-3");
                // The thickness select has the same shape as the glass type select. Its
                // differences are its list source, its option text and its sort setting.
                __builder3.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxSelect<System.Nullable<System.Int32>, global::TelriRo.Core.Models.Thickness>>(139);
                __builder3.AddAttribute(140, "Label", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(
#nullable restore
#line 154 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                   Loc.Form["Label_Thickness"]

#line default
#line hidden
#nullable disable
                ));
                // Thicknesses come from ListService.Thicknesses, which is read on each render like
                // the glass types.
                __builder3.AddAttribute(141, "Data", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IEnumerable<global::TelriRo.Core.Models.Thickness>>(
#nullable restore
#line 155 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                   ListService.Thicknesses

#line default
#line hidden
#nullable disable
                ));
                // Each thickness is shown as a millimetre value formatted with Loc. The stored
                // value is the thickness Id, not the number.
                __builder3.AddAttribute(142, "TextSelector", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Func<global::TelriRo.Core.Models.Thickness, System.String>>(
#nullable restore
#line 156 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                        i => LinearMeasure.MM.FromValue(Loc, i.Value)

#line default
#line hidden
#nullable disable
                ));
                // As with the glass type, the select stores the Thickness Id as an int?. That
                // value goes into ModelItem.ThicknessId.
                __builder3.AddAttribute(143, "ValueSelector", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Func<global::TelriRo.Core.Models.Thickness, System.Nullable<System.Int32>>>(
#nullable restore
#line 157 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                         i => i.Id

#line default
#line hidden
#nullable disable
                ));
                // Automatic sorting is turned off, so thicknesses keep the order that ListService
                // gives them instead of being sorted by their text.
                __builder3.AddAttribute(144, "AutoSort", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(
#nullable restore
#line 158 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                    false

#line default
#line hidden
#nullable disable
                ));
                __builder3.AddAttribute(145, "Nullable", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<System.Boolean>>(
#nullable restore
#line 159 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                    true

#line default
#line hidden
#nullable disable
                ));
                __builder3.AddAttribute(146, "NullText", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(
#nullable restore
#line 160 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                   Loc.Form["Select_NullItem"]

#line default
#line hidden
#nullable disable
                ));
                __builder3.AddAttribute(147, "NullDataText", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(
#nullable restore
#line 161 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                       Loc.Form["Select_NullData"]

#line default
#line hidden
#nullable disable
                ));
                // The current ThicknessId picks the selected option. A null value matches the
                // empty choice, which Nullable allows.
                __builder3.AddAttribute(148, "Value", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<System.Int32>>(
#nullable restore
#line 162 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                ModelItem.ThicknessId

#line default
#line hidden
#nullable disable
                ));
                __builder3.AddAttribute(149, "ValueChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.Nullable<System.Int32>>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Nullable<System.Int32>>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => 
#nullable restore
#line 162 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                                               ModelItem.ThicknessId = __value

#line default
#line hidden
#nullable disable
                , 
#nullable restore
#line 162 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                                                                           ModelItem.ThicknessId

#line default
#line hidden
#nullable disable
                ))));
                // ValueExpression points validation at ModelItem.ThicknessId, so any message about
                // that field appears next to this select.
                __builder3.AddAttribute(150, "ValueExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<System.Nullable<System.Int32>>>>(() => ModelItem.ThicknessId));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(151, "\n                ");
                __builder3.OpenElement(152, "div");
                // Stock and Price share one line in two halves at every screen width, and so do
                // Width and Height below. Both col-6 and col-md-6 give 6 of 12 columns.
                __builder3.AddAttribute(153, "class", "col-6 col-md-6 mb-3");
                // Stock is a nullable int, so a cleared field reaches validation as null rather
                // than 0.
                __Blazor.TelriRo.Web.Components.Inventory.GlassSheets.TypeInference.CreateHxInputNumber_1(__builder3, 154, 155, 
#nullable restore
#line 166 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                 Loc.Form["Label_Stock"]

#line default
#line hidden
#nullable disable
                , 156, 
#nullable restore
#line 167 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                       ModelItem.Stock

#line default
#line hidden
#nullable disable
                , 157, Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Nullable<System.Int32>>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => 
#nullable restore
#line 166 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                                                                                              ModelItem.Stock = __value

#line default
#line hidden
#nullable disable
                , 
#nullable restore
#line 166 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                                                                                                                                  ModelItem.Stock

#line default
#line hidden
#nullable disable
                )), 158, () => ModelItem.Stock);
                // This closes the Stock div. The next div holds Price.
                __builder3.CloseElement();
                __builder3.AddMarkupContent(159, "\n                ");
                __builder3.OpenElement(160, "div");
                __builder3.AddAttribute(161, "class", "col-6 col-md-6 mb-3");
                // Price is a nullable float shown with a "$" prefix. The prefix is only display
                // text and is never stored in ModelItem.Price.
                __Blazor.TelriRo.Web.Components.Inventory.GlassSheets.TypeInference.CreateHxInputNumber_2(__builder3, 162, 163, 
#nullable restore
#line 170 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                 Loc.Form["Label_Price"]

#line default
#line hidden
#nullable disable
                , 164, 
#nullable restore
#line 171 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                  "$"

#line default
#line hidden
#nullable disable
                , 165, 
#nullable restore
#line 172 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                       ModelItem.Price

#line default
#line hidden
#nullable disable
                , 166, Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Nullable<System.Single>>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => 
#nullable restore
#line 170 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                                                                                              ModelItem.Price = __value

#line default
#line hidden
#nullable disable
                , 
#nullable restore
#line 170 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                                                                                                                                  ModelItem.Price

#line default
#line hidden
#nullable disable
                )), 167, () => ModelItem.Price);
                __builder3.CloseElement();
                __builder3.AddMarkupContent(168, "\n                ");
                __builder3.OpenElement(169, "div");
                // The last line of fields has no mb-3, so the bottom margin that the lines above
                // use is left off after the final inputs.
                __builder3.AddAttribute(170, "class", "col-6 col-md-6");
                // The width label takes the metre unit text, from LinearMeasure.M, as its format
                // argument. The value is entered in metres.
                __Blazor.TelriRo.Web.Components.Inventory.GlassSheets.TypeInference.CreateHxInputNumber_3(__builder3, 171, 172, 
#nullable restore
#line 175 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                 Loc.Form["Label_Width", LinearMeasure.M.ToString(Loc, false)]

#line default
#line hidden
#nullable disable
                , 173, 
#nullable restore
#line 176 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                       ModelItem.Width

#line default
#line hidden
#nullable disable
                , 174, Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Nullable<System.Single>>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => 
#nullable restore
#line 175 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                                                                                               ModelItem.Width = __value

#line default
#line hidden
#nullable disable
                , 
#nullable restore
#line 175 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                                                                                                                                   ModelItem.Width

#line default
#line hidden
#nullable disable
                )), 175, () => ModelItem.Width);
                // This closes the Width div. The Height input follows in a div with the same
                // classes.
                __builder3.CloseElement();
                __builder3.AddMarkupContent(176, "\n                ");
                __builder3.OpenElement(177, "div");
                __builder3.AddAttribute(178, "class", "col-6 col-md-6");
                // Height is entered in metres as well, and its label is built the same way as the
                // width label.
                __Blazor.TelriRo.Web.Components.Inventory.GlassSheets.TypeInference.CreateHxInputNumber_4(__builder3, 179, 180, 
#nullable restore
#line 179 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                 Loc.Form["Label_Height", LinearMeasure.M.ToString(Loc, false)]

#line default
#line hidden
#nullable disable
                , 181, 
#nullable restore
#line 180 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                       ModelItem.Height

#line default
#line hidden
#nullable disable
                , 182, Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Nullable<System.Single>>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => 
#nullable restore
#line 179 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                                                                                                ModelItem.Height = __value

#line default
#line hidden
#nullable disable
                , 
#nullable restore
#line 179 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                                                                                                                                    ModelItem.Height

#line default
#line hidden
#nullable disable
                )), 183, () => ModelItem.Height);
                __builder3.CloseElement();
                // The second close ends the row div opened at the start of the form content. The
                // first close ends the Height column.
                __builder3.CloseElement();
            }
            ));
            // This closes the EditForm. The modal footer below lies outside the form element.
            __builder2.CloseComponent();
        }
        ));
        // The footer gets ShouldCall and has help switched on. Its submit and cancel actions live
        // inside ModalFooter.
        __builder.AddAttribute(184, "FooterTemplate", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            // The footer gets settings and flags, but no callbacks from this component. Whatever
            // its buttons do is done inside ModalFooter.
            __builder2.OpenComponent<global::TelriRo.Web.Shared.ModalTemplates.ModalFooter>(185);
            __builder2.AddAttribute(186, "Settings", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::TelriRo.Core.Support.Components.Settings.ComponentSettings>(
#nullable restore
#line 186 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                                   Settings

#line default
#line hidden
#nullable disable
            ));
            __builder2.AddAttribute(187, "ShouldCall", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(
#nullable restore
#line 187 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                   ShouldCall

#line default
#line hidden
#nullable disable
            ));
            // HasHelp is fixed to true for this screen, so it does not depend on Settings.
            __builder2.AddAttribute(188, "HasHelp", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(
#nullable restore
#line 188 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
                    true

#line default
#line hidden
#nullable disable
            ));
            __builder2.CloseComponent();
        }
        ));
        __builder.AddComponentReferenceCapture(189, (__value) => {
#nullable restore
#line 125 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
// The Modal reference lets code outside this method show and hide this HxModal. The reference is
// set when the modal instance is created.
Modal = (Havit.Blazor.Components.Web.Bootstrap.HxModal)__value;

#line default
#line hidden
#nullable disable
        }
        );
        __builder.CloseComponent();
        __builder.AddMarkupContent(190, "\n\n");
        // A confirm dialog that is shared by every row action. It shows ViewItem and picks its
        // wording from GridDialogType, so both must be set before the dialog opens.
        __builder.OpenComponent<global::TelriRo.Web.Shared.DialogTemplates.GridDialog<global::TelriRo.Core.Models.Views.GlassSheetView>>(191);
        // Item is ViewItem, a GlassSheetView. The dialog shows the view row, not ModelItem, so row
        // actions that confirm need ViewItem set and not the form model.
        __builder.AddAttribute(192, "Item", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::TelriRo.Core.Models.Views.GlassSheetView>(
#nullable restore
#line 194 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
            ViewItem

#line default
#line hidden
#nullable disable
        ));
        // Type chooses the dialog wording. It is read on each render, so setting it after the
        // dialog is already shown only changes the text on the next render.
        __builder.AddAttribute(193, "Type", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::TelriRo.Core.Support.Enums.GridDialogType>(
#nullable restore
#line 195 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
             GridDialogType

#line default
#line hidden
#nullable disable
        ));
        __builder.AddAttribute(194, "Settings", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::TelriRo.Core.Support.Components.Settings.ComponentSettings>(
#nullable restore
#line 196 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
             Settings

#line default
#line hidden
#nullable disable
        ));
        __builder.AddComponentReferenceCapture(195, (__value) => {
#nullable restore
#line 193 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
// The GridDialog reference is set when the dialog instance is created. It lets code outside this
// method open the confirm dialog.
GridDialog = (global::TelriRo.Web.Shared.DialogTemplates.GridDialog<global::TelriRo.Core.Models.Views.GlassSheetView>)__value;

#line default
#line hidden
#nullable disable
        }
        );
        __builder.CloseComponent();
        __builder.AddMarkupContent(196, "\n\n");
        // The print dialog takes no parameters here. It is only reached through the PrintDialog
        // reference.
        __builder.OpenComponent<global::TelriRo.Web.Shared.DialogTemplates.PrintDialog>(197);
        __builder.AddComponentReferenceCapture(198, (__value) => {
#nullable restore
#line 199 "Telriro-webapp.wasm/InventoryGrids/Implentations/GlassSheets.razor"
// This capture is the only link this component has to the print dialog, since no parameters are
// passed to it.
PrintDialog = (global::TelriRo.Web.Shared.DialogTemplates.PrintDialog)__value;

#line default
#line hidden
#nullable disable
        }
        );
        // This closes the print dialog, the last top-level component. The screen's order is
        // header, grid, modal, confirm dialog, print dialog.
        __builder.CloseComponent();
    }

    #endregion

}
}
namespace __Blazor.TelriRo.Web.Components.Inventory.GlassSheets
{
    #line hidden
    /// <summary>
    /// Helpers that open an HxInputNumber&lt;TValue&gt; where TValue is taken from the type of the
    /// bound value. Each one matches a single input in the form, so changing which attributes an
    /// input passes means changing its matching helper too.
    /// </summary>
    internal static class TypeInference
    {
        /// <summary>
        /// The Id input. It passes ReadOnly as a nullable bool, so leaving it null is different
        /// from passing false. TValue comes from the bound Id, which is an int.
        /// </summary>
        public static void CreateHxInputNumber_0<TValue>(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.String __arg0, int __seq1, global::System.Nullable<System.Boolean> __arg1, int __seq2, TValue __arg2, int __seq3, global::Microsoft.AspNetCore.Components.EventCallback<TValue> __arg3, int __seq4, global::System.Linq.Expressions.Expression<global::System.Func<TValue>> __arg4)
        {
        // The caller passes the component's sequence number and one number for each attribute, so
        // the numbers match the form layout. For the Id input, 116 is the component and 117 to 121
        // are its five attributes.
        __builder.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxInputNumber<TValue>>(seq);
        __builder.AddAttribute(__seq0, "Label", __arg0);
        // ReadOnly is typed as a nullable bool. The Id caller passes true, so the field is shown
        // but cannot be edited.
        __builder.AddAttribute(__seq1, "ReadOnly", __arg1);
        // Value is typed by TValue. With the Id bound, TValue is int, because the callback is
        // created for Int32.
        __builder.AddAttribute(__seq2, "Value", __arg2);
        __builder.AddAttribute(__seq3, "ValueChanged", __arg3);
        // ValueExpression is the expression that links this input to its model field, so
        // validation messages for that field appear here.
        __builder.AddAttribute(__seq4, "ValueExpression", __arg4);
        __builder.CloseComponent();
        }
        /// <summary>
        /// The Stock input. TValue is a nullable int here, so the field can be cleared and sent as
        /// null.
        /// </summary>
        public static void CreateHxInputNumber_1<TValue>(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.String __arg0, int __seq1, TValue __arg1, int __seq2, global::Microsoft.AspNetCore.Components.EventCallback<TValue> __arg2, int __seq3, global::System.Linq.Expressions.Expression<global::System.Func<TValue>> __arg3)
        {
        // The Stock caller passes 154 for the component and 155 to 158 for its four attributes.
        // TValue is int? because the callback is created for Nullable<Int32>.
        __builder.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxInputNumber<TValue>>(seq);
        __builder.AddAttribute(__seq0, "Label", __arg0);
        // There is no ReadOnly attribute here, so Stock can be edited. The value typed by the user
        // comes back through ValueChanged.
        __builder.AddAttribute(__seq1, "Value", __arg1);
        __builder.AddAttribute(__seq2, "ValueChanged", __arg2);
        __builder.AddAttribute(__seq3, "ValueExpression", __arg3);
        __builder.CloseComponent();
        }
        /// <summary>
        /// The Price input. It adds a Prepend string that is shown in front of the field.
        /// </summary>
        public static void CreateHxInputNumber_2<TValue>(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.String __arg0, int __seq1, global::System.String __arg1, int __seq2, TValue __arg2, int __seq3, global::Microsoft.AspNetCore.Components.EventCallback<TValue> __arg3, int __seq4, global::System.Linq.Expressions.Expression<global::System.Func<TValue>> __arg4)
        {
        __builder.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxInputNumber<TValue>>(seq);
        __builder.AddAttribute(__seq0, "Label", __arg0);
        // Prepend gets the string "$" from the caller. HxInputNumber shows it in front of the
        // input, and it plays no part in the bound value.
        __builder.AddAttribute(__seq1, "Prepend", __arg1);
        // For Price, TValue is float? because the callback is created for Nullable<Single>, so the
        // field can hold fractional values or be empty.
        __builder.AddAttribute(__seq2, "Value", __arg2);
        __builder.AddAttribute(__seq3, "ValueChanged", __arg3);
        __builder.AddAttribute(__seq4, "ValueExpression", __arg4);
        __builder.CloseComponent();
        }
        /// <summary>
        /// The Width input. Its label gets the unit text from its caller.
        /// </summary>
        public static void CreateHxInputNumber_3<TValue>(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.String __arg0, int __seq1, TValue __arg1, int __seq2, global::Microsoft.AspNetCore.Components.EventCallback<TValue> __arg2, int __seq3, global::System.Linq.Expressions.Expression<global::System.Func<TValue>> __arg3)
        {
        // The Width caller passes 171 for the component and 172 to 175 for its attributes. TValue
        // is float?, matching ModelItem.Width.
        __builder.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxInputNumber<TValue>>(seq);
        // The label arrives already formatted, with the metre unit text filled in by the caller
        // through Loc.Form.
        __builder.AddAttribute(__seq0, "Label", __arg0);
        __builder.AddAttribute(__seq1, "Value", __arg1);
        __builder.AddAttribute(__seq2, "ValueChanged", __arg2);
        __builder.AddAttribute(__seq3, "ValueExpression", __arg3);
        __builder.CloseComponent();
        }
        /// <summary>
        /// The Height input. It has the same shape as the Width helper, but they are kept as
        /// separate helpers.
        /// </summary>
        public static void CreateHxInputNumber_4<TValue>(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.String __arg0, int __seq1, TValue __arg1, int __seq2, global::Microsoft.AspNetCore.Components.EventCallback<TValue> __arg2, int __seq3, global::System.Linq.Expressions.Expression<global::System.Func<TValue>> __arg3)
        {
        // The Height caller passes 179 for the component and 180 to 183 for its attributes. TValue
        // is float?, matching ModelItem.Height.
        __builder.OpenComponent<global::Havit.Blazor.Components.Web.Bootstrap.HxInputNumber<TValue>>(seq);
        __builder.AddAttribute(__seq0, "Label", __arg0);
        __builder.AddAttribute(__seq1, "Value", __arg1);
        __builder.AddAttribute(__seq2, "ValueChanged", __arg2);
        // ValueExpression points validation at ModelItem.Height, so messages about height are tied
        // to this input.
        __builder.AddAttribute(__seq3, "ValueExpression", __arg3);
        __builder.CloseComponent();
        }
    }
}
