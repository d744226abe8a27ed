/*
 * Builds a sales-notes grid page by hand with RenderTreeBuilder rather than markup, on top of
 * GridComponent<NoteView, Note>, which supplies the shared state (Settings, ViewItem, Query,
 * ItemsPerPage, GridState, ShouldCall, Loc) and the handlers the callbacks route into. A card
 * holds a GridHeader for search, page size, print and add, and an HxGrid whose rows come from
 * ViewDataProvider. Beside the card sit a GridDialog and a PrintDialog. Header, grid and
 * row-option events all lead back into inherited methods, so this class mostly wires parameters
 * and defines columns.
 */
#pragma warning disable 0649, 8618, 8602, 8600, 8604, 8629

using System;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using TelriRo.Core.Models;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Support.Components.Settings;

using Havit.Blazor.Components.Web;
using Havit.Blazor.Components.Web.Bootstrap;

using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;


using System.Linq.Expressions;
using TelriRo.Web.Shared.GridTemplates;
using TelriRo.Web.Shared.DialogTemplates;
using TelriRo.Core.Localization.DependencyInjection;

namespace TelriRo.Web.Components.SalesLegacy
{
    public class SalesLegacy : TelriRo.Web.Support.Components.Base.GridComponent<NoteView, Note>
    {
        /// <summary>
        /// Emits three sibling components in a fixed order. The sequence numbers 0 to 8 must stay
        /// constant per call site, because Blazor's diffing matches nodes by sequence number rather
        /// than by position.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<HxCard>(0);
            builder.AddAttribute(1, "BodyTemplate", (RenderFragment)BuildCardBody);
            builder.CloseComponent();

            // The dialog receives the current ViewItem and GridDialogType on every render, so a
            // change to either in the base class reaches it after the next render.
            builder.OpenComponent<GridDialog<NoteView>>(2);
            builder.AddAttribute(3, "Item", ViewItem);
            builder.AddAttribute(4, "Type", GridDialogType);
            builder.AddAttribute(5, "Settings", Settings);
            // Reference captures fill GridDialog, PrintDialog, GridHeader and Grid only after this
            // render has been applied, so these fields are null before the first render finishes.
            builder.AddComponentReferenceCapture(6, value => GridDialog = (GridDialog<NoteView>)value);
            builder.CloseComponent();

            builder.OpenComponent<PrintDialog>(7);
            builder.AddComponentReferenceCapture(8, value => PrintDialog = (PrintDialog)value);
            builder.CloseComponent();
        }

        /// <summary>
        /// Card body passed as the HxCard BodyTemplate fragment; its sequence numbers start again
        /// at 0 because each RenderFragment has its own numbering scope.
        /// </summary>
        private void BuildCardBody(RenderTreeBuilder builder)
        {
            builder.OpenComponent<GridHeader>(0);
            builder.AddAttribute(1, "Settings", Settings);
            builder.AddAttribute(2, "ShouldCall", ShouldCall);
            // The header reports the query as a (string, string) tuple, the same shape as the
            // Query field, whose first element is later shown in the empty template.
            builder.AddAttribute(3, "Query", EventCallback.Factory.Create<(string, string)>(this, query => OnQueryChanged(query)));
            builder.AddAttribute(4, "ItemsPerPage", ItemsPerPage);
            builder.AddAttribute(5, "ItemsPerPageChanged", EventCallback.Factory.Create<int>(this, count => OnItemsPerPageChanged(count)));
            builder.AddAttribute(6, "PrintClicked", EventCallback.Factory.Create(this, () => PrintPdf()));
            builder.AddAttribute(7, "AddClicked", EventCallback.Factory.Create(this, () => OpenModal(ModalType.Add)));
            builder.AddComponentReferenceCapture(8, value => GridHeader = (GridHeader)value);
            builder.CloseComponent();

            builder.OpenComponent<HxGrid<NoteView>>(9);
            // The grid does not hold data itself; it asks ViewDataProvider for each page, using
            // the current sort and paging state.
            builder.AddAttribute(10, "DataProvider", new GridDataProviderDelegate<NoteView>(ViewDataProvider));
            builder.AddAttribute(11, "SelectedDataItem", ViewItem);
            builder.AddAttribute(12, "SelectedDataItemChanged", EventCallback.Factory.Create<NoteView>(this, item => SelectedDataItemChanged(item)));
            // Cast to int? to match the nullable PageSize parameter type; without it the attribute
            // value's type would not match.
            builder.AddAttribute(13, "PageSize", (int?)ItemsPerPage);
            builder.AddAttribute(14, "CurrentUserState", GridState);
            builder.AddAttribute(15, "CurrentUserStateChanged", EventCallback.Factory.Create<GridUserState>(this, state => OnGridStateChanged(state)));
            builder.AddAttribute(16, "Columns", (RenderFragment)BuildColumns);
            // Shown when the provider returns no rows; Query.Item1 lets GridEmpty tell a search
            // with no results apart from an empty list.
            builder.AddAttribute(17, "EmptyDataTemplate", (RenderFragment)(empty =>
            {
                empty.OpenComponent<GridEmpty>(0);
                empty.AddAttribute(1, "Settings", Settings);
                empty.AddAttribute(2, "SearchQuery", Query.Item1);
                empty.CloseComponent();
            }));
            builder.AddComponentReferenceCapture(18, value => Grid = (HxGrid<NoteView>)value);
            builder.CloseComponent();
        }

        /// <summary>
        /// Defines nine columns, each in its own block of ten sequence numbers (0, 10, ..., 90), so
        /// attributes can be added within a block without renumbering the rest.
        /// </summary>
        private void BuildColumns(RenderTreeBuilder builder)
        {
            builder.OpenComponent<HxGridColumn<NoteView>>(0);
            builder.AddAttribute(1, "Id", "Id");
            builder.AddAttribute(2, "HeaderText", (string)Loc.Grid["Header_Id"]);
            builder.AddAttribute(3, "SortString", "Id");
            // The Id column sets only SortString and no SortKeySelector, so its ordering depends
            // on how the data provider reads the sort string. It is always flagged as a default
            // sort column.
            builder.AddAttribute(4, "IsDefaultSortColumn", true);
            builder.AddAttribute(5, "ItemTemplate", GridItemTemplate("Id"));
            builder.CloseComponent();

            builder.OpenComponent<HxGridColumn<NoteView>>(10);
            builder.AddAttribute(11, "Id", "NoteNumber");
            builder.AddAttribute(12, "HeaderText", (string)Loc.Grid["Header_NoteNumber"]);
            // Sort keys go through the Selector extension with the property name and Loc, so
            // ordering can follow the same localized value the cell displays.
            builder.AddAttribute(13, "SortKeySelector", (Expression<Func<NoteView, IComparable>>)(i => i.Selector("NoteNumber", Loc)));
            builder.AddAttribute(14, "SortString", "NoteNumber");
            // This flag is the negation of Settings.Grid.SortById: with SortById true only Id
            // carries the default flag; with it false NoteNumber carries it as well.
            builder.AddAttribute(15, "IsDefaultSortColumn", !Settings.Grid.SortById);
            builder.AddAttribute(16, "ItemTemplate", GridItemTemplate("NoteNumber"));
            builder.CloseComponent();

            builder.OpenComponent<HxGridColumn<NoteView>>(20);
            builder.AddAttribute(21, "Id", "Date");
            builder.AddAttribute(22, "HeaderText", (string)Loc.Grid["Header_Date"]);
            builder.AddAttribute(23, "SortKeySelector", (Expression<Func<NoteView, IComparable>>)(i => i.Selector("Date", Loc)));
            builder.AddAttribute(24, "SortString", "Date");
            builder.AddAttribute(25, "ItemTemplate", GridItemTemplate("Date"));
            builder.CloseComponent();

            builder.OpenComponent<HxGridColumn<NoteView>>(30);
            builder.AddAttribute(31, "Id", "Customer");
            builder.AddAttribute(32, "HeaderText", (string)Loc.Grid["Header_Customer"]);
            builder.AddAttribute(33, "SortKeySelector", (Expression<Func<NoteView, IComparable>>)(i => i.Selector("Customer", Loc)));
            builder.AddAttribute(34, "SortString", "Customer");
            builder.AddAttribute(35, "ItemTemplate", GridItemTemplate("Customer"));
            builder.CloseComponent();

            builder.OpenComponent<HxGridColumn<NoteView>>(40);
            builder.AddAttribute(41, "Id", "Process");
            builder.AddAttribute(42, "HeaderText", (string)Loc.Grid["Header_Process"]);
            builder.AddAttribute(43, "SortKeySelector", (Expression<Func<NoteView, IComparable>>)(i => i.Selector("Process", Loc)));
            builder.AddAttribute(44, "SortString", "Process");
            // Process is an enum, rendered through GetDisplayValue in Description mode rather than
            // through GridItem like most other columns.
            builder.AddAttribute(45, "ItemTemplate", (RenderFragment<NoteView>)(i => content =>
            {
                content.AddContent(0, i.Process.GetDisplayValue(TelriRo.Core.Support.Enums.DisplayMode.Description, false));
            }));
            builder.CloseComponent();

            builder.OpenComponent<HxGridColumn<NoteView>>(50);
            builder.AddAttribute(51, "Id", "Total");
            builder.AddAttribute(52, "HeaderText", (string)Loc.Grid["Header_Total"]);
            builder.AddAttribute(53, "SortString", "Total");
            builder.AddAttribute(54, "SortKeySelector", (Expression<Func<NoteView, IComparable>>)(i => i.Selector("Total", Loc)));
            builder.AddAttribute(55, "ItemTemplate", GridItemTemplate("Total"));
            builder.CloseComponent();

            builder.OpenComponent<HxGridColumn<NoteView>>(60);
            builder.AddAttribute(61, "Id", "Balance");
            builder.AddAttribute(62, "HeaderText", (string)Loc.Grid["Header_Balance"]);
            builder.AddAttribute(63, "SortKeySelector", (Expression<Func<NoteView, IComparable>>)(i => i.Selector("Balance", Loc)));
            builder.AddAttribute(64, "SortString", "Balance");
            builder.AddAttribute(65, "ItemTemplate", GridItemTemplate("Balance"));
            builder.CloseComponent();

            builder.OpenComponent<HxGridColumn<NoteView>>(70);
            builder.AddAttribute(71, "Id", "Quotation");
            builder.AddAttribute(72, "HeaderText", (string)Loc.Grid["Header_SaleType"]);
            builder.AddAttribute(73, "SortString", "Quotation");
            // Quotation is a bool boxed to IComparable, so false sorts before true.
            builder.AddAttribute(74, "SortKeySelector", (Expression<Func<NoteView, IComparable>>)(i => i.Quotation));
            builder.AddAttribute(75, "ItemTemplate", (RenderFragment<NoteView>)(context => content =>
            {
                // Quotations render as a warning-colored badge and sales as plain text. The two
                // branches use different sequence numbers (0 to 3 against 4) so the diff never
                // treats one as the other.
                if (context.Quotation)
                {
                    content.OpenComponent<HxBadge>(0);
                    content.AddAttribute(1, "Type", BadgeType.Regular);
                    content.AddAttribute(2, "Color", ThemeColor.Warning);
                    content.AddAttribute(3, "ChildContent", (RenderFragment)(badge =>
                    {
                        badge.AddContent(0, (string)Loc.Enum["Quotation_Done"]);
                    }));
                    content.CloseComponent();
                    // Leaving here keeps a quotation row from also getting the Sale_Done text.
                    return;
                }
                content.AddContent(4, (string)Loc.Enum["Sale_Done"]);
            }));
            builder.CloseComponent();

            builder.OpenComponent<HxGridColumn<NoteView>>(80);
            builder.AddAttribute(81, "Id", "IsActive");
            builder.AddAttribute(82, "HeaderText", (string)Loc.Grid["Header_Status"]);
            builder.AddAttribute(83, "SortString", "IsActive");
            builder.AddAttribute(84, "SortKeySelector", (Expression<Func<NoteView, IComparable>>)(i => i.IsActive));
            // Visibility comes from Settings and is read on each render, so changing
            // Settings.Grid.Status only shows or hides the column after a re-render.
            builder.AddAttribute(85, "Visible", Settings.Grid.Status);
            builder.AddAttribute(86, "ItemTemplate", (RenderFragment<NoteView>)(context => content =>
            {
                content.OpenComponent<GridStatus>(0);
                content.AddAttribute(1, "IsActive", context.IsActive);
                content.CloseComponent();
            }));
            builder.CloseComponent();

            builder.OpenComponent<HxGridColumn<NoteView>>(90);
            builder.AddAttribute(91, "Id", "Options");
            builder.AddAttribute(92, "HeaderText", (string)Loc.Grid["Header_Options"]);
            // The options column has no sort string or selector, so it cannot be sorted.
            builder.AddAttribute(93, "Visible", Settings.Grid.Options.Visible);
            builder.AddAttribute(94, "ItemTemplate", (RenderFragment<NoteView>)(context => content =>
            {
                content.OpenComponent<GridOptions<NoteView>>(0);
                content.AddAttribute(1, "Item", context);
                content.AddAttribute(2, "Settings", Settings);
                content.AddAttribute(3, "ShouldCall", ShouldCall);
                // Each lambda captures its own row's context, so a button click acts on the row it
                // was rendered in and not on the selected item.
                content.AddAttribute(4, "RestoreButtonClicked", EventCallback.Factory.Create(this, () => RestoreItem(context)));
                content.AddAttribute(5, "UpdateButtonClicked", EventCallback.Factory.Create(this, () => UpdateItem(context)));
                content.AddAttribute(6, "DeleteButtonClicked", EventCallback.Factory.Create(this, () => DeleteItem(context)));
                content.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Shared cell template for plain property columns. It is static and closes over only the
        /// property name, returning a fragment that hands both the row and that name to GridItem;
        /// for example, GridItemTemplate("Total") makes each row render GridItem with Property
        /// "Total".
        /// </summary>
        private static RenderFragment<NoteView> GridItemTemplate(string property) => item => content =>
        {
            content.OpenComponent<GridItem<NoteView>>(0);
            content.AddAttribute(1, "Item", item);
            content.AddAttribute(2, "Property", property);
            content.CloseComponent();
        };
    }
}
