using System.Net.Http.Json;
using System.Text.RegularExpressions;
using Bunit;
using TelriRo.Core.Models;
using TelriRo.Core.Support.Enums;
using TelriRo.Web.Shared.Measure;

namespace TelriRo.Tests.Web;

/// <summary>
/// The disaggregated measure values at /measure/disaggregated: the rows of a system subtype, edited
/// in place and saved.
/// </summary>
public class DisaggregatedValuesTests : AppContext
{
    [Fact]
    public async Task A_subtype_shows_the_rows_of_its_systems_and_an_edited_value_is_stored()
    {
        var app = await OpenAsAdministrator("/measure/disaggregated");
        app.WaitForAssertion(() => Assert.Equal(4, app.FindAll("table tbody tr").Count), TimeSpan.FromSeconds(5));

        // The one-door model is the system 30, which two rows serve.
        var subType = app.Find("select");
        subType.Change(subType.QuerySelectorAll("option").First(i => i.TextContent == "1D").GetAttribute("value"));
        app.WaitForAssertion(() => Assert.Equal(2, app.FindAll("table tbody tr").Count), TimeSpan.FromSeconds(5));

        // A finished-measure row opens its values for editing once chosen.
        app.WaitForAssertion(() => app.FindAll("table tbody tr").First(i => i.TextContent.Contains("Tamaño final")).QuerySelector("td")!.Click());
        app.WaitForAssertion(() => app.FindAll("table tbody tr input")[0].Change("-0.7"));
        Click(app, "table tbody tr button", "Guardar");

        var client = await Client();
        for (var i = 0; i < 50 && (await client.GetFromJsonAsync<Disaggregated>("api/disaggregated/2"))!.DoorWidth != -0.7f; i++)
        {
            await Task.Delay(100);
        }
        Assert.Equal(-0.7f, (await client.GetFromJsonAsync<Disaggregated>("api/disaggregated/2"))!.DoorWidth);
    }

    [Fact]
    public async Task A_finished_measure_is_cut_with_its_allowance()
    {
        await OpenAsAdministrator("/measure/disaggregated");
        var measure = new OrderMeasure { FixedWidth = 90, FixedHeight = 190, Quantity = 1, Concept = (int)SaleConcept.FinishedMeasure };

        var cuts = Render<DisaggregatedMeasures>(p => p
            .Add(i => i.MeasureModel, measure).Add(i => i.SaleConcept, SaleConcept.FinishedMeasure).Add(i => i.IsSalesControl, true)
            .Add(i => i.SystemModel, new SystemModel { Type = SystemType.Bacalar, SubType = SystemSubType.OneDoor, Remark = SystemRemark.None, Uid = 30 }));
        // The breakdown is taken once the stored allowances have loaded.
        await Task.Delay(500);
        await cuts.InvokeAsync(cuts.Instance.Disaggregate);

        // The one-door system 30 takes the measure as its door, cut 3 mm over each side.
        cuts.WaitForAssertion(() => Assert.Equal(["90.30", "190.30"], Regex.Matches(cuts.Markup, @"\d+\.30").Select(i => i.Value)));
    }

    [Fact]
    public async Task A_door_with_an_extra_piece_shows_that_piece_s_width_beside_the_door_height()
    {
        await OpenAsAdministrator("/measure/disaggregated");
        var measure = new OrderMeasure { FixedWidth = 90, FixedHeight = 190, DoorWidth = 40, DoorHeight = 50, Quantity = 1, Concept = (int)SaleConcept.FinishedMeasure };

        var cuts = Render<DisaggregatedMeasures>(p => p
            .Add(i => i.MeasureModel, measure).Add(i => i.SaleConcept, SaleConcept.FinishedMeasure).Add(i => i.IsSalesControl, true)
            .Add(i => i.SystemModel, new SystemModel { Type = SystemType.Bacalar, SubType = SystemSubType.OneDoor, Remark = SystemRemark.None, Uid = 6 }));
        await Task.Delay(500);
        await cuts.InvokeAsync(cuts.Instance.Disaggregate);

        // The system 6 takes the measure as its door (its width halved) and the door inputs as an
        // extra piece, 40 wide and 50 high: row one holds the piece's height over the door's width,
        // and its width beside the door's height.
        cuts.WaitForAssertion(() => Assert.Equal(["50.30/45.30", "190.30/40.30"], Regex.Matches(cuts.Markup, @"[\d.]+/[\d.]+").Select(i => i.Value)));
    }
}
