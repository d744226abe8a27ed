/*
 * Renders the legacy measure table on its own inside MainLayout, signed in as the administrator,
 * with a list of measured lines and three callbacks bound as a note would bind them. One test
 * deletes, restores and adds lines, and checks which callback fires and what happens to the shared
 * list. The other builds a line from nothing and checks that it is priced only once both its glass
 * and its measures are set. Table does the set-up, Line builds lines, and Press and Choose click a
 * row's button or pick an option by its text.
 */
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.DependencyInjection;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web;
using TelriRo.Web.Components.SalesLegacy.Control.Tabs;

namespace TelriRo.Tests.Web;

/// <summary>
/// The legacy measure table on its own, in the layout, handed a note's measured lines as a host hands
/// them: it tells the host of a line deleted, restored or added, and prices a line once it is complete.
/// </summary>
public class MeasureTable1LegacyTests : AppContext
{
    /// <summary>
    /// The one system model given to the table and to every line, so a line's model can be compared
    /// by reference.
    /// </summary>
    private readonly SystemModel _system = new() { Id = 1, Uid = 1, Type = SystemType.vc, SubType = SystemSubType.Herraje, Remark = SystemRemark.None, Components = new() };

    /// <summary>
    /// Builds an editable measured line on _system with the given id and item status. Added lines
    /// differ only in the third Visibility flag, which is true for them.
    /// </summary>
    private OrderMeasure Line(int id, ItemStatus status) => new()
    {
        Id = id, Guid = Guid.NewGuid(), ItemStatus = status.ToInt(), IsActive = true, IsEditable = true, Quantity = 1,
        Concept = SaleConcept.MeasureChangeFromCustomer.ToInt(), Status = OrderStatus.WithMeasuring.ToInt(),
        SystemModel = _system, SystemModelId = _system.Id, LinearMeasure = LinearMeasure.CM.ToInt(), Adjustments = 0,
        Visibility = status == ItemStatus.Added ? (false, true, true) : (false, true, false)
    };

    /// <summary>
    /// Signs in, cascades the authentication state and renders the table as MainLayout's body;
    /// callbacks left null do nothing. It returns once a body row is rendered, or fails after five
    /// seconds.
    /// </summary>
    private async Task<IRenderedComponent<CascadingValue<Task<AuthenticationState>>>> Table(List<OrderMeasure> lines,
        Action<IOrderModel>? deleted = null, Action<IOrderModel>? restored = null, Action<List<OrderMeasure>>? changed = null)
    {
        await SignedInAs("administrator", "Vidrio-2026");
        var state = await Services.GetRequiredService<AuthenticationStateProvider>().GetAuthenticationStateAsync();
        // A plain object serves as the callbacks' receiver, so a callback only runs its delegate
        // and no host component re-renders.
        var host = new object();
        RenderFragment table = b =>
        {
            b.OpenComponent<MeasureTable1Legacy>(0);
            // The test's own list is passed in, so the assertions see the changes the table makes
            // to it.
            b.AddAttribute(1, "MeasureModels", lines);
            b.AddAttribute(2, "SystemModel", _system);
            b.AddAttribute(3, "DisplayMode", ComponentDisplayMode.Full);
            b.AddAttribute(4, "OrderDeleted", EventCallback.Factory.Create<IOrderModel>(host, i => deleted?.Invoke(i)));
            b.AddAttribute(5, "OrderRestored", EventCallback.Factory.Create<IOrderModel>(host, i => restored?.Invoke(i)));
            b.AddAttribute(6, "MeasureModelsChanged", EventCallback.Factory.Create<List<OrderMeasure>>(host, i => changed?.Invoke(i)));
            b.CloseComponent();
        };
        var cut = Render<CascadingValue<Task<AuthenticationState>>>(p => p.Add(i => i.Value, Task.FromResult(state))
            .AddChildContent<MainLayout>(l => l.Add(i => i.Body, table)));
        cut.WaitForElement("table tbody tr", TimeSpan.FromSeconds(5));
        return cut;
    }

    /// <summary>
    /// Clicks the first button in the given body row whose markup contains the icon name, such as
    /// trash or pencil.
    /// </summary>
    private static void Press(IRenderedComponent<CascadingValue<Task<AuthenticationState>>> cut, int row, string icon) =>
        cut.FindAll("table tbody tr")[row].QuerySelectorAll("button").First(i => i.InnerHtml.Contains(icon)).Click();

    [Fact]
    public async Task The_legacy_measure_table_tells_the_note_of_a_line_deleted_restored_or_added()
    {
        var (added, saved) = (Line(0, ItemStatus.Added), Line(5, ItemStatus.Unchanged));
        var lines = new List<OrderMeasure> { added, saved };
        var (deleted, restored, changed) = (new List<IOrderModel>(), new List<IOrderModel>(), new List<List<OrderMeasure>>());
        // As the note does, a saved line it is told of is marked deleted and offered for restoring.
        var cut = await Table(lines, i =>
        {
            deleted.Add(i);
            // Only a line that is already saved is marked deleted; an added line is only reported.
            if (i.ItemStatus == ItemStatus.Unchanged.ToInt()) (i.ItemStatus, i.Visibility) = (ItemStatus.Deleted.ToInt(), (true, false, false));
        }, restored.Add, changed.Add);
        Assert.Equal(2, cut.FindAll("table tbody tr").Count);

        cut.WaitForAssertion(() => Press(cut, 0, "trash"));
        // Deleting the added line reports it and removes it from both the table and the list.
        cut.WaitForAssertion(() => Assert.Equal(new IOrderModel[] { added }, deleted));
        cut.WaitForAssertion(() => Assert.Single(cut.FindAll("table tbody tr")));
        Assert.Equal(new[] { saved }, lines);

        cut.WaitForAssertion(() => Press(cut, 0, "trash"));
        cut.WaitForAssertion(() => Assert.Equal(new IOrderModel[] { added, saved }, deleted));
        // Deleting the saved line keeps it listed; the callback marked it Deleted, and it is left
        // inactive.
        Assert.Equal((ItemStatus.Deleted.ToInt(), false), (saved.ItemStatus, saved.IsActive));

        cut.WaitForAssertion(() => Press(cut, 0, "arrow-counterclockwise"));
        cut.WaitForAssertion(() => Assert.Equal(new IOrderModel[] { saved }, restored));
        // Restoring reports the line and leaves it active and editable again.
        Assert.True(saved.IsActive && saved.IsEditable);

        cut.WaitForAssertion(() => cut.FindAll("button").First(i => i.TextContent.Contains("Agregar")).Click());
        cut.WaitForAssertion(() => Assert.Single(changed));
        // Adding reports the same list object, which now holds a new Added line on _system.
        Assert.Same(lines, changed[0]);
        Assert.Equal((2, ItemStatus.Added.ToInt(), _system), (lines.Count, lines[1].ItemStatus, lines[1].SystemModel));
        cut.WaitForAssertion(() => Assert.Equal(2, cut.FindAll("table tbody tr").Count));
    }

    [Fact]
    public async Task A_new_legacy_measured_line_is_priced_once_its_glass_and_measures_are_in()
    {
        var lines = new List<OrderMeasure>();
        var cut = await Table(lines);
        var priceType = cut.Find("select");
        // The public price type is chosen before the line is added.
        priceType.Change(priceType.QuerySelectorAll("option").First(i => i.TextContent == "Público").GetAttribute("value"));
        cut.WaitForAssertion(() => cut.FindAll("button").First(i => i.TextContent.Contains("Agregar")).Click());
        cut.WaitForAssertion(() => Assert.NotNull(cut.Find("table tbody tr").QuerySelector("button")), TimeSpan.FromSeconds(5));
        // Found and clicked in one turn of the renderer, so a re-render in between can't leave a stale row.
        await cut.InvokeAsync(() => cut.Find("table tbody tr").Click());

        // Glass: its type, then a thickness of that type.
        cut.WaitForAssertion(() => Press(cut, 0, "pencil"));
        cut.WaitForAssertion(() => Assert.Contains(cut.FindAll(".modal.show select")[0].QuerySelectorAll("option"), i => i.TextContent == "Claro"), TimeSpan.FromSeconds(5));
        Choose(cut.FindAll(".modal.show select")[0], "Claro");
        cut.WaitForAssertion(() => Assert.Contains(cut.FindAll(".modal.show select")[1].QuerySelectorAll("option"), i => i.TextContent == "6mm"), TimeSpan.FromSeconds(5));
        Choose(cut.FindAll(".modal.show select")[1], "6mm");
        cut.Find(".modal.show form").Submit();
        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll(".modal")), TimeSpan.FromSeconds(3));
        // Glass alone leaves the total at 0.
        Assert.Equal(0f, lines[0].Total);

        // Measures: the measure type in the card's header, width and height in its form.
        cut.WaitForAssertion(() => cut.FindAll("table tbody tr")[0].QuerySelectorAll("button").Where(i => i.InnerHtml.Contains("pencil")).ElementAt(1).Click());
        cut.WaitForElement(".modal.show form");
        Choose(cut.Find(".modal.show select"), "Unidad");
        cut.FindAll(".modal.show form input")[0].Change("100");
        cut.FindAll(".modal.show form input")[1].Change("200");
        cut.Find(".modal.show form").Submit();
        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll(".modal")), TimeSpan.FromSeconds(3));

        // Width 100 and height 200 in Unidad complete the line, and a total above zero appears.
        cut.WaitForAssertion(() => Assert.True(lines[0].Total > 0), TimeSpan.FromSeconds(5));
        // The table's heading shows that total in currency form.
        Assert.Contains(lines[0].Total.ToCurrency(), cut.Find("h4").TextContent);
    }

    /// <summary>
    /// Picks an option of a select by its visible text and sends that option's value as the change.
    /// </summary>
    private static void Choose(AngleSharp.Dom.IElement select, string text) =>
        select.Change(select.QuerySelectorAll("option").First(i => i.TextContent == text).GetAttribute("value"));
}
