/*
 * Renders a card holding a grid header and a paged HxGrid of NoteView rows, followed by an item
 * dialog and a print dialog, all built by hand with a RenderTreeBuilder. The header's query,
 * page-size, print and add events, and the grid's selection and user-state events, go to handlers
 * inherited from GridComponent. The grid pulls its rows through ViewDataProvider rather than
 * receiving a list. References to the header, grid, dialog and print dialog are captured into
 * inherited members so those handlers can drive them after render. BuildColumns defines the
 * columns, most of them through the shared SortKey and ItemTemplate helpers keyed by a property
 * name.
 */
using System;
using System.Linq.Expressions;
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using TelriRo.Web.Support.Components.Base;
using Havit.Blazor.Components.Web;
using Havit.Blazor.Components.Web.Bootstrap;
using TelriRo.Web.Shared.GridTemplates;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Models;
using TelriRo.Web.Shared.DialogTemplates;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Support.Components.Settings;

namespace TelriRo.Web.Components.Sales
{
	///<summary>
	///    Grid of sales notes with search, print, add, update, delete
	///    and restore options.
	///</summary>
	public class Sales : GridComponent<NoteView, Note>
	{
		/// <summary>
		/// Sequence numbers are fixed literals because the renderer matches frames between renders
		/// by them. Keep them constant for each source position and unique within each fragment,
		/// and never compute them in loops.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenComponent<HxCard>(0);
			builder.AddAttribute(1, "BodyTemplate", (RenderFragment)(body =>
			{
				body.OpenComponent<GridHeader>(2);
				body.AddAttribute(3, "Settings", Settings);
				body.AddAttribute(4, "ShouldCall", ShouldCall);
				// The query arrives as a pair of strings; its first item is later shown as the
				// search text in the empty-data template.
				body.AddAttribute(5, "Query", EventCallback.Factory.Create<(string, string)>(this, OnQueryChanged));
				body.AddAttribute(6, "ItemsPerPage", ItemsPerPage);
				body.AddAttribute(7, "ItemsPerPageChanged", EventCallback.Factory.Create<int>(this, OnItemsPerPageChanged));
				body.AddAttribute(8, "PrintClicked", EventCallback.Factory.Create(this, async () => await PrintPdf()));
				body.AddAttribute(9, "AddClicked", EventCallback.Factory.Create(this, async () => await OpenModal(ModalType.Add)));
				// The capture is assigned only when the header is rendered, so GridHeader is null
				// before the first render finishes.
				body.AddComponentReferenceCapture(10, value => GridHeader = (GridHeader)value);
				body.CloseComponent();

				body.OpenComponent<HxGrid<NoteView>>(12);
				// The grid asks ViewDataProvider for each page and sort order on demand, so data
				// loading belongs there and not in this markup.
				body.AddAttribute(13, "DataProvider", new GridDataProviderDelegate<NoteView>(ViewDataProvider));
				body.AddAttribute(14, "SelectedDataItem", ViewItem);
				body.AddAttribute(15, "SelectedDataItemChanged", EventCallback.Factory.Create<NoteView>(this, SelectedDataItemChanged));
				body.AddAttribute(16, "PageSize", (int?)ItemsPerPage);
				// Together with the callback below, this binds the grid's page and sort state both
				// ways, so GridState keeps the user's current view across re-renders.
				body.AddAttribute(17, "CurrentUserState", GridState);
				body.AddAttribute(18, "CurrentUserStateChanged", EventCallback.Factory.Create<GridUserState>(this, OnGridStateChanged));
				// The columns are a method-group fragment, so Settings and Loc are read each time
				// the grid renders the fragment, not once here.
				body.AddAttribute(19, "Columns", (RenderFragment)BuildColumns);
				// Shown when the provider returns no rows; GridEmpty gets the current search text
				// so it can reflect what was searched.
				body.AddAttribute(126, "EmptyDataTemplate", (RenderFragment)(empty =>
				{
					empty.OpenComponent<GridEmpty>(127);
					empty.AddAttribute(128, "Settings", Settings);
					empty.AddAttribute(129, "SearchQuery", Query.Item1);
					empty.CloseComponent();
				}));
				// The grid reference lets inherited handlers reach the grid instance after a
				// query, page-size or item change.
				body.AddComponentReferenceCapture(130, value => Grid = (HxGrid<NoteView>)value);
				body.CloseComponent();
			}));
			builder.CloseComponent();

			// The dialog sits outside the card and receives the selected ViewItem and the current
			// GridDialogType, so it always reflects the row last selected.
			builder.OpenComponent<GridDialog<NoteView>>(132);
			builder.AddAttribute(133, "Item", ViewItem);
			builder.AddAttribute(134, "Type", GridDialogType);
			builder.AddAttribute(135, "Settings", Settings);
			builder.AddComponentReferenceCapture(136, value => GridDialog = (GridDialog<NoteView>)value);
			builder.CloseComponent();

			builder.OpenComponent<PrintDialog>(138);
			builder.AddComponentReferenceCapture(139, value => PrintDialog = (PrintDialog)value);
			builder.CloseComponent();
		}

		/// <summary>
		/// Id is flagged as the default sort column unconditionally, and NoteNumber is flagged as
		/// well whenever Settings.Grid.SortById is false.
		/// </summary>
		private void BuildColumns(RenderTreeBuilder columns)
		{
			columns.OpenComponent<HxGridColumn<NoteView>>(20);
			columns.AddAttribute(21, "Id", "Id");
			columns.AddAttribute(22, "HeaderText", (string)Loc.Grid["Header_Id"]);
			// Id sets only a SortString and no SortKeySelector, unlike the property columns that
			// follow.
			columns.AddAttribute(23, "SortString", "Id");
			columns.AddAttribute(24, "IsDefaultSortColumn", true);
			columns.AddAttribute(25, "ItemTemplate", ItemTemplate("Id"));
			columns.CloseComponent();

			columns.OpenComponent<HxGridColumn<NoteView>>(30);
			columns.AddAttribute(31, "Id", "NoteNumber");
			columns.AddAttribute(32, "HeaderText", (string)Loc.Grid["Header_NoteNumber"]);
			// Each property column pairs a SortKeySelector from SortKey with a matching SortString
			// and renders through ItemTemplate with the same property name.
			columns.AddAttribute(33, "SortKeySelector", SortKey("NoteNumber"));
			columns.AddAttribute(34, "SortString", "NoteNumber");
			columns.AddAttribute(35, "IsDefaultSortColumn", !Settings.Grid.SortById);
			columns.AddAttribute(36, "ItemTemplate", ItemTemplate("NoteNumber"));
			columns.CloseComponent();

			columns.OpenComponent<HxGridColumn<NoteView>>(41);
			columns.AddAttribute(42, "Id", "Date");
			columns.AddAttribute(43, "HeaderText", (string)Loc.Grid["Header_Date"]);
			columns.AddAttribute(44, "SortKeySelector", SortKey("Date"));
			columns.AddAttribute(45, "SortString", "Date");
			columns.AddAttribute(46, "ItemTemplate", ItemTemplate("Date"));
			columns.CloseComponent();

			columns.OpenComponent<HxGridColumn<NoteView>>(51);
			columns.AddAttribute(52, "Id", "Customer");
			columns.AddAttribute(53, "HeaderText", (string)Loc.Grid["Header_Customer"]);
			columns.AddAttribute(54, "SortKeySelector", SortKey("Customer"));
			columns.AddAttribute(55, "SortString", "Customer");
			columns.AddAttribute(56, "ItemTemplate", ItemTemplate("Customer"));
			columns.CloseComponent();

			columns.OpenComponent<HxGridColumn<NoteView>>(61);
			columns.AddAttribute(62, "Id", "Process");
			columns.AddAttribute(63, "HeaderText", (string)Loc.Grid["Header_Process"]);
			columns.AddAttribute(64, "SortKeySelector", SortKey("Process"));
			columns.AddAttribute(65, "SortString", "Process");
			columns.AddAttribute(66, "ItemTemplate", ItemTemplate("Process"));
			columns.CloseComponent();

			columns.OpenComponent<HxGridColumn<NoteView>>(71);
			columns.AddAttribute(72, "Id", "Total");
			columns.AddAttribute(73, "HeaderText", (string)Loc.Grid["Header_Total"]);
			columns.AddAttribute(74, "SortString", "Total");
			columns.AddAttribute(75, "SortKeySelector", SortKey("Total"));
			columns.AddAttribute(76, "ItemTemplate", ItemTemplate("Total"));
			columns.CloseComponent();

			columns.OpenComponent<HxGridColumn<NoteView>>(81);
			columns.AddAttribute(82, "Id", "Balance");
			columns.AddAttribute(83, "HeaderText", (string)Loc.Grid["Header_Balance"]);
			columns.AddAttribute(84, "SortKeySelector", SortKey("Balance"));
			columns.AddAttribute(85, "SortString", "Balance");
			columns.AddAttribute(86, "ItemTemplate", ItemTemplate("Balance"));
			columns.CloseComponent();

			columns.OpenComponent<HxGridColumn<NoteView>>(91);
			columns.AddAttribute(92, "Id", "Quotation");
			columns.AddAttribute(93, "HeaderText", (string)Loc.Grid["Header_SaleType"]);
			columns.AddAttribute(94, "SortString", "Quotation");
			// The boolean is boxed to IComparable, so in ascending order false (sales) sorts
			// before true (quotations).
			columns.AddAttribute(95, "SortKeySelector", (Expression<Func<NoteView, IComparable>>)(i => i.Quotation));
			columns.AddAttribute(96, "ItemTemplate", (RenderFragment<NoteView>)(context => cell =>
			{
				// A quotation shows a warning-colored badge, while a plain sale shows only
				// localized text with no badge.
				if (context.Quotation)
				{
					cell.OpenComponent<HxBadge>(97);
					cell.AddAttribute(98, "Type", (BadgeType?)BadgeType.Regular);
					cell.AddAttribute(99, "Color", (ThemeColor?)ThemeColor.Warning);
					cell.AddAttribute(100, "ChildContent", (RenderFragment)(content => content.AddContent(101, (string)Loc.Enum["Quotation_Done"])));
					cell.CloseComponent();
				}
				else
				{
					cell.AddContent(102, (string)Loc.Enum["Sale_Done"]);
				}
			}));
			columns.CloseComponent();

			columns.OpenComponent<HxGridColumn<NoteView>>(104);
			columns.AddAttribute(105, "Id", "IsActive");
			columns.AddAttribute(106, "HeaderText", (string)Loc.Grid["Header_Status"]);
			columns.AddAttribute(107, "SortString", "IsActive");
			columns.AddAttribute(108, "SortKeySelector", (Expression<Func<NoteView, IComparable>>)(i => i.IsActive));
			// Settings.Grid.Status decides whether the status column is shown at all.
			columns.AddAttribute(109, "Visible", Settings.Grid.Status);
			columns.AddAttribute(110, "ItemTemplate", (RenderFragment<NoteView>)(context => cell =>
			{
				cell.OpenComponent<GridStatus>(111);
				cell.AddAttribute(112, "IsActive", context.IsActive);
				cell.CloseComponent();
			}));
			columns.CloseComponent();

			columns.OpenComponent<HxGridColumn<NoteView>>(114);
			columns.AddAttribute(115, "Id", "Options");
			columns.AddAttribute(116, "HeaderText", (string)Loc.Grid["Header_Options"]);
			// This column sets no SortString or sort key, so it only holds per-row action buttons.
			columns.AddAttribute(117, "Visible", Settings.Grid.Options.Visible);
			columns.AddAttribute(118, "ItemTemplate", (RenderFragment<NoteView>)(context => cell =>
			{
				cell.OpenComponent<GridOptions<NoteView>>(119);
				cell.AddAttribute(120, "Item", context);
				cell.AddAttribute(121, "Settings", Settings);
				cell.AddAttribute(122, "ShouldCall", ShouldCall);
				// Each callback captures this row's context, so every button acts on the row it is
				// drawn in. The screen has no form modal: editing opens the note as a row click does.
				cell.AddAttribute(123, "RestoreButtonClicked", EventCallback.Factory.Create(this, async () => await RestoreItem(context)));
				cell.AddAttribute(124, "UpdateButtonClicked", EventCallback.Factory.Create(this, async () => await SelectedDataItemChanged(context)));
				cell.AddAttribute(125, "DeleteButtonClicked", EventCallback.Factory.Create(this, async () => await DeleteItem(context)));
				cell.CloseComponent();
			}));
			columns.CloseComponent();
		}

		/// <summary>
		/// Returns an expression that calls Extensions.Selector with the row, the property name and
		/// the localizer, capturing both values in the closure. For example, SortKey("Total")
		/// yields i =&gt; Selector(i, "Total", Loc), which the grid uses to order rows.
		/// </summary>
		private Expression<Func<NoteView, IComparable>> SortKey(string property)
		{
			return i => TelriRo.Core.Support.Extensions.Extensions.Selector(i, property, Loc);
		}

		/// <summary>
		/// Static and shared by every property column: each cell delegates its display to GridItem,
		/// passing the row and the property name. Its sequence numbers restart at zero because each
		/// fragment builds its own frames.
		/// </summary>
		private static RenderFragment<NoteView> ItemTemplate(string property)
		{
			return item => cell =>
			{
				cell.OpenComponent<GridItem<NoteView>>(0);
				cell.AddAttribute(1, "Item", item);
				cell.AddAttribute(2, "Property", property);
				cell.CloseComponent();
			};
		}
	}
}
