/*
 * Renders a read-only summary of one selected note change above a card-style tab panel that holds
 * the orders-changed and note-changed views. OnParametersSet turns the incoming
 * ExternalItemSelected into ModelItem, and BuildRenderTree then reads ModelItem for the header
 * fields and passes it on to both tab contents. The header appears only when ModelItem is a
 * NoteChanged; the tab panel is built on every render. Tab selection lives in the inherited
 * ActiveTab and is updated through the panel's change callback.
 */
using Havit.Blazor.Components.Web.Bootstrap;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Support.Components.Base;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace TelriRo.Web.Components.Report.Tabs;

public class GeneralTableChanges : TabComponent<OrdersChangedView, NoteChanged>
{
    /// <summary>
    /// The change picked in the table, as the change report hands it on.
    /// </summary>
    [Parameter] public object? ExternalItemSelected { get; set; }

    /// <summary>
    /// Builds the markup by hand with RenderTreeBuilder, so each call needs its own fixed sequence
    /// number; reusing or renumbering them changes how Blazor matches old and new output when it
    /// diffs between renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Without a selected change there is nothing to summarise, so the whole two-row header is
        // skipped and only the tab panel below is rendered.
        if (ModelItem != null)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row mb-5");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row");

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "col-2");
            // Each header field is a disabled Havit input. Value, ValueChanged and ValueExpression
            // are the same three parameters that a two-way bind on Value would produce, so the
            // input shows and tracks the model field while the user cannot edit it.
            builder.OpenComponent<HxInputNumber<int?>>(6);
            builder.AddAttribute(7, "Label", (string)Loc.Form["Label_Note"]);
            builder.AddAttribute(8, "Enabled", (bool?)false);
            builder.AddAttribute(9, "Value", ModelItem.NoteId);
            builder.AddAttribute(10, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => ModelItem.NoteId = value));
            builder.AddAttribute(11, "ValueExpression", (System.Linq.Expressions.Expression<Func<int?>>)(() => ModelItem.NoteId));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "col-2");
            builder.OpenComponent<HxInputDate<DateTime?>>(15);
            builder.AddAttribute(16, "Label", (string)Loc.Form["Label_Date"]);
            builder.AddAttribute(17, "Enabled", (bool?)false);
            builder.AddAttribute(18, "Value", ModelItem.Note.Date);
            builder.AddAttribute(19, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => ModelItem.Note.Date = value));
            builder.AddAttribute(20, "ValueExpression", (System.Linq.Expressions.Expression<Func<DateTime?>>)(() => ModelItem.Note.Date));
            builder.CloseComponent();
            builder.CloseElement();

            // The customer column is added only when the note has a customer. When both this block
            // and the seller block render, the row fills 2 + 2 + 4 + 4 = 12 Bootstrap columns; if
            // either is missing, the row is shorter.
            if (ModelItem?.Note?.Customer != null)
            {
                builder.OpenElement(21, "div");
                builder.AddAttribute(22, "class", "col-4");
                builder.OpenComponent<HxInputText>(23);
                builder.AddAttribute(24, "Label", (string)Loc.Form["Label_Customer"]);
                builder.AddAttribute(25, "Enabled", (bool?)false);
                builder.AddAttribute(26, "Value", ModelItem.Note.Customer.Name);
                builder.AddAttribute(27, "ValueChanged", EventCallback.Factory.Create<string>(this, value => ModelItem.Note.Customer.Name = value));
                builder.AddAttribute(28, "ValueExpression", (System.Linq.Expressions.Expression<Func<string>>)(() => ModelItem.Note.Customer.Name));
                builder.CloseComponent();
                builder.CloseElement();
            }

            // The seller field uses the same guard as the customer field, but it reads the note's
            // Employee rather than the change's own Employee, which the second row shows.
            if (ModelItem?.Note?.Employee != null)
            {
                builder.OpenElement(29, "div");
                builder.AddAttribute(30, "class", "col-4");
                builder.OpenComponent<HxInputText>(31);
                builder.AddAttribute(32, "Label", (string)Loc.Form["Label_Seller"]);
                builder.AddAttribute(33, "Enabled", (bool?)false);
                builder.AddAttribute(34, "Value", ModelItem.Note.Employee.Name);
                builder.AddAttribute(35, "ValueChanged", EventCallback.Factory.Create<string>(this, value => ModelItem.Note.Employee.Name = value));
                builder.AddAttribute(36, "ValueExpression", (System.Linq.Expressions.Expression<Func<string>>)(() => ModelItem.Note.Employee.Name));
                builder.CloseComponent();
                builder.CloseElement();
            }

            builder.CloseElement();

            // The second row describes the change itself: when it happened and who made it. Its
            // columns add up to 4 + 6 = 10.
            builder.OpenElement(38, "div");
            builder.AddAttribute(39, "class", "row");

            builder.OpenElement(40, "div");
            builder.AddAttribute(41, "class", "col-4");
            builder.OpenComponent<HxInputDate<DateTime?>>(42);
            builder.AddAttribute(43, "Label", (string)Loc.Form["Label_Date"]);
            builder.AddAttribute(44, "Enabled", (bool?)false);
            builder.AddAttribute(45, "Value", ModelItem!.DateOfChange);
            builder.AddAttribute(46, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => ModelItem.DateOfChange = value));
            builder.AddAttribute(47, "ValueExpression", (System.Linq.Expressions.Expression<Func<DateTime?>>)(() => ModelItem.DateOfChange));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(49, "div");
            builder.AddAttribute(50, "class", "col-6");
            builder.OpenComponent<HxInputText>(51);
            builder.AddAttribute(52, "Label", (string)Loc.Form["Label_EmployeeWhoChange"]);
            builder.AddAttribute(53, "Enabled", (bool?)false);
            builder.AddAttribute(54, "Value", ModelItem.Employee.Name);
            builder.AddAttribute(55, "ValueChanged", EventCallback.Factory.Create<string>(this, value => ModelItem.Employee.Name = value));
            builder.AddAttribute(56, "ValueExpression", (System.Linq.Expressions.Expression<Func<string>>)(() => ModelItem.Employee.Name));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
        }

        // RenderMode AllTabs has the panel render the content of every tab, not only the active
        // one. As a result, both child components below receive ModelItem on each render.
        builder.OpenComponent<HxTabPanel>(57);
        builder.AddAttribute(58, "RenderMode", TabPanelRenderMode.AllTabs);
        builder.AddAttribute(59, "Variant", TabPanelVariant.Card);
        builder.AddAttribute(60, "CardSettings", CardSettings);
        builder.AddAttribute(61, "ActiveTabId", ActiveTab);
        // Writing the chosen tab id back to ActiveTab keeps the selection across re-renders.
        // Without it, the next render would pass the old ActiveTab back in and reset the panel.
        builder.AddAttribute(62, "ActiveTabIdChanged", EventCallback.Factory.Create<string>(this, value => ActiveTab = value));
        builder.AddAttribute(63, "ChildContent", (RenderFragment)(tabs =>
        {
            tabs.OpenComponent<HxTab>(64);
            // The tab Id is taken from the TabType value, so ActiveTab must hold that same name
            // for this tab to appear selected.
            tabs.AddAttribute(65, "Id", TabType.OrdersChanged.GetName());
            tabs.AddAttribute(66, "Title", TabType.OrdersChanged.ToString(Loc, false));
            tabs.AddAttribute(67, "Enabled", (bool?)TabEnabled);
            tabs.AddAttribute(68, "Content", (RenderFragment)(content =>
            {
                content.OpenComponent<OrdersChangedC>(69);
                // The selected change is passed on as a plain object, and it is null when nothing
                // is selected. Each child then decides for itself how to use it.
                content.AddAttribute(70, "ExternalItemSelected", (object?)ModelItem);
                content.CloseComponent();
            }));
            tabs.CloseComponent();

            tabs.OpenComponent<HxTab>(72);
            tabs.AddAttribute(73, "Id", TabType.NoteChanged.GetName());
            tabs.AddAttribute(74, "Title", TabType.NoteChanged.ToString(Loc, false));
            tabs.AddAttribute(75, "Enabled", (bool?)TabEnabled);
            tabs.AddAttribute(76, "Content", (RenderFragment)(content =>
            {
                content.OpenComponent<NoteChangedC>(77);
                content.AddAttribute(78, "ExternalItemSelected", (object?)ModelItem);
                content.CloseComponent();
            }));
            tabs.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override void OnParametersSet()
    {
        // The `as` cast yields null both when no item was passed and when the item is not a
        // NoteChanged. In either case the header block is hidden on the next render, while the
        // tabs still render.
        ModelItem = ExternalItemSelected as NoteChanged;
    }

    private NoteChanged? _selectedNote;
}
