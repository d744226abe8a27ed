/*
 * Renders the shared Tx components with bUnit under the es-MX UI culture and drives them as a user
 * would. The grid loads, sorts and searches its rows, the search box filters which queries it
 * raises, and the date filter dialog checks its range before it completes. The culture is set in
 * the constructor and restored in Dispose, so it does not outlive the test.
 */
using System.Globalization;
using Bunit;
using Havit;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.Extensions.DependencyInjection;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Functions;
using TelriRo.Shared.Support.Settings;
using TelriRo.Shared.Templates;
using TelriRo.Shared.Templates.Dialogs;

namespace TelriRo.Tests.Shared;

/// <summary>
/// The Tx templates of TelriRo.Shared, rendered with the services Program.cs registers.
/// </summary>
public class TxTemplatesTests : BunitContext
{
    /// <summary>
    /// Holds the culture in effect before the test, so Dispose can restore it and later tests do
    /// not run under es-MX.
    /// </summary>
    private readonly CultureInfo _uiCulture = CultureInfo.CurrentUICulture;

    public TxTemplatesTests()
    {
        // es-MX makes the localized texts the Spanish ones that the assertions expect.
        CultureInfo.CurrentUICulture = new CultureInfo("es-MX");
        Services.AddLogging().AddLocalization(options => options.ResourcesPath = "Resources").AddSingleton<ILocalizer, Localizer>();
    }

    protected override void Dispose(bool disposing)
    {
        CultureInfo.CurrentUICulture = _uiCulture;
        base.Dispose(disposing);
    }

    /// <summary>
    /// A new settings object is built on every read, so no test sees another's changes to it.
    /// </summary>
    private static TxComponentSettings Settings => new(Component.Statements, ComponentDisplayMode.List, UserRole.Administration);

    [Fact]
    public async Task TxGrid_shows_its_provider_rows_sorts_by_the_clicked_column_and_searches()
    {
        var cut = Render<TxGrid<StatementView>>(parameters => parameters.Add(i => i.Settings, Settings));
        // Reduces each body row to Test or Test2, so the row order can be compared as a short
        // string.
        string Annotations() => string.Join(",", cut.FindAll("tbody tr").Select(i => i.TextContent.Contains("Test2") ? "Test2" : "Test"));
        // Takes the Total column's header from the display data, so the header cell can be found
        // by its text.
        string total = Functions.GetDisplayData<StatementView>().Single(i => i.Key == nameof(StatementView.Total)).Header;

        // The default sort is by Id.
        cut.WaitForAssertion(() => Assert.Equal("Test,Test2", Annotations()));

        // The first click on Total reverses the default order, and the second click restores it.
        await cut.FindAll("th").Single(i => i.TextContent.Contains(total)).ClickAsync(new());
        Assert.Equal("Test2,Test", Annotations());

        await cut.FindAll("th").Single(i => i.TextContent.Contains(total)).ClickAsync(new());
        Assert.Equal("Test,Test2", Annotations());

        cut.Find("input[type=search]").Input("vidrio");
        cut.WaitForAssertion(() => Assert.Contains("No hay coincidencias para «vidrio»", cut.Find("tbody").TextContent));
    }

    [Fact]
    public void TxSearchBox_raises_new_queries_and_a_cleared_search_once_but_never_a_barcode()
    {
        List<string> queries = [];
        var cut = Render<TxSearchBox>(parameters => parameters
            .Add(i => i.Settings, Settings)
            .Add(i => i.SearchQueryChanged, (string query) => queries.Add(query)));

        // Of these five inputs, only the first and one empty search are raised. The upper-case
        // repeat, the barcode-like text and the second empty search are not.
        foreach (string text in new[] { "cristal", "CRISTAL", "A'12345", "", "" })
        {
            cut.Find("input").Input(text);
        }

        Assert.Equal(["cristal", ""], queries);
    }

    [Fact]
    public async Task TxDateFilterDialog_returns_the_chosen_range_and_refuses_an_end_before_the_start()
    {
        var cut = Render<TxDateFilterDialog>(parameters => parameters.Add(i => i.MaxDate, new DateTime(2026, 12, 14)));
        // ShowAsync runs on the renderer's dispatcher, and its task stays pending until the dialog
        // closes.
        Task<DialogResult<DateTimeRange>> shown = cut.InvokeAsync(() => cut.Instance.ShowAsync());

        // The footer's save button submits the dialog's form.
        Assert.Equal(cut.Find("form").Id, cut.Find("button[type=submit]").GetAttribute("form"));

        var dates = cut.FindAll("input[type=date]");
        dates[0].Change("2026-12-10");
        cut.FindAll("input[type=date]")[1].Change("2026-12-01");
        cut.Find("form").Submit();

        // An end date before the start date fails validation, so the dialog stays open.
        Assert.False(shown.IsCompleted);
        Assert.Contains("Selecciona al menos uno", cut.Find(".invalid-feedback").TextContent);

        cut.FindAll("input[type=date]")[1].Change("2026-12-12");
        cut.Find("form").Submit();

        DialogResult<DateTimeRange> result = await shown;
        Assert.True(result.Successful);
        Assert.Equal((new DateTime(2026, 12, 10), new DateTime(2026, 12, 12)), (result.Value.StartDate, result.Value.EndDate));
        // Once the result is returned, the dialog's form leaves the markup.
        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll("form")));
    }
}
