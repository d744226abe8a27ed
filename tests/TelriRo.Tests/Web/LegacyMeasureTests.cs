using System.Net.Http.Json;
using Bunit;
using Microsoft.AspNetCore.Components;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Support.Enums;
using TelriRo.Web.Components.SalesLegacy.Control.Tabs;

namespace TelriRo.Tests.Web;

/// <summary>
/// The legacy measure tabs, rendered as the legacy sales control hosts them: a measured line of the
/// seeded one-door model (system 30) in Claro 6 mm at the public price, 90 × 190 cm (the measure
/// tab's unit) or 900 × 1900 mm (the table's) for 1905.
/// </summary>
public class LegacyMeasureTests : AppContext
{
    [Fact]
    public async Task The_legacy_measure_tab_prices_a_new_line_of_the_model_with_its_frosted_glass()
    {
        // The app's shell sets the list service up for the tabs.
        await OpenAsAdministrator("/measure/disaggregated");
        var system = (await (await Client()).GetFromJsonAsync<List<SystemModel>>("api/systemmodel"))!.First(i => i.Id == 1);
        OrderMeasure? line = null;
        var tab = Render<MeasureLegacy>(p => p.Add(i => i.SystemModel, system).Add(i => i.SaleConcept, SaleConcept.FinishedMeasure)
            .Add(i => i.OrderMeasureChanged, (OrderMeasure i) => line = i));

        tab.WaitForAssertion(() => Fill(tab, "Tipo de vidrio=Claro"), TimeSpan.FromSeconds(5));
        tab.WaitForAssertion(() => Fill(tab, "Espesor=6mm"), TimeSpan.FromSeconds(5));
        Fill(tab, "Ancho de puertas=90;Alto de puertas=190;Tipo de precio=Público");
        tab.WaitForAssertion(() => Assert.Equal(1905, line?.Total));
        Assert.Equal((1, (int)SaleConcept.FinishedMeasure, (int)OrderStatus.Pending), (line!.SystemModelId, line.Concept, line.Status));

        // The frosted glass extra takes its type and side in its own form.
        tab.FindAll("button").Last(i => i.GetAttribute("title") == "Ver extras").Click();
        tab.WaitForAssertion(() => tab.FindAll("button").First(i => i.TextContent == "Esmerilado").Click());
        tab.WaitForAssertion(() => Fill(tab, "Tipo de esmerilado=Franjas;Lado del esmerilado=Frente, interior"), TimeSpan.FromSeconds(5));
        tab.Find(".modal.show form").Submit();
        tab.WaitForAssertion(() => Assert.True(line.Total > 1905));
        Assert.NotNull(line.FrostedGlassType);
    }

    [Fact]
    public async Task The_legacy_measure_table_adds_a_line_prices_the_chosen_one_and_removes_it()
    {
        await OpenAsAdministrator("/measure/disaggregated");
        var system = (await (await Client()).GetFromJsonAsync<List<SystemModel>>("api/systemmodel"))!.First(i => i.Id == 1);
        var lines = new List<OrderMeasure> { new() { Quantity = 1, Concept = (int)SaleConcept.FinishedMeasure, SystemModelId = 1, SystemModel = system, Index = (int)IndexType.Puerta, LinearMeasure = (int)LinearMeasure.MM, IsActive = true } };
        var deleted = new List<IOrderModel>();
        var table = Render<MeasureTableLegacy>(p => p.Add(i => i.SystemModel, system).Add(i => i.MeasureModels, lines).Add(i => i.Index, 0)
            .Add(i => i.OrderDeleted, (IOrderModel i) => deleted.Add(i)));

        // Another line of the model, as the current table starts one.
        table.WaitForAssertion(() => table.FindAll("button").First(i => i.QuerySelector(".bi-plus") is not null).Click(), TimeSpan.FromSeconds(5));
        table.WaitForAssertion(() => Assert.Equal(2, lines.Count));
        Assert.Equal((1, (int)SaleConcept.FinishedMeasure, (int)OrderStatus.WithMeasuring, (int?)null), (lines[1].SystemModelId, lines[1].Concept, lines[1].Status, lines[1].PriceType));

        table.WaitForAssertion(() => Fill(table, "Tipo de vidrio=Claro"), TimeSpan.FromSeconds(5));
        table.WaitForAssertion(() => Fill(table, "Espesor=6mm"), TimeSpan.FromSeconds(5));
        Fill(table, "Ancho de puertas=900;Alto de puertas=1900;Tipo de precio=Público");
        table.WaitForAssertion(() => Assert.Equal(1905, lines[0].Total));

        // The design extra keeps its side on the line.
        table.FindAll("button").Last(i => i.GetAttribute("title") == "Ver extras").Click();
        table.WaitForAssertion(() => table.FindAll("button").First(i => i.TextContent == "Diseño").Click());
        table.WaitForAssertion(() => Fill(table, "Precio por metro=50;Lado del diseño=Frente, interior"), TimeSpan.FromSeconds(5));
        table.Find(".modal.show form").Submit();
        table.WaitForAssertion(() => Assert.Equal(1955, lines[0].Total));
        Assert.NotNull(lines[0].DesignSide);

        table.FindAll("button").First(i => i.GetAttribute("title") == "Eliminar pedido").Click();
        table.WaitForAssertion(() => Assert.Same(lines[0], Assert.Single(deleted)));
    }

    [Fact]
    public async Task The_legacy_measure_tab_and_table_take_the_fixed_pane_s_height_of_a_one_door_and_fixed_line()
    {
        await OpenAsAdministrator("/measure/disaggregated");
        var system = (await (await Client()).GetFromJsonAsync<List<SystemModel>>("api/systemmodel"))!.First(i => i.Id == 2);
        OrderMeasure? line = null;
        var tab = Render<MeasureLegacy>(p => p.Add(i => i.SystemModel, system).Add(i => i.SaleConcept, SaleConcept.FinishedMeasure)
            .Add(i => i.OrderMeasureChanged, (OrderMeasure i) => line = i));

        // Claro 6 mm: the door (10 cm wider for the system) and the fixed pane, (0.8 + 0.6) × 1.9 m, and
        // 100 for each of the two panes over 0.45 m², rounded up to 3010.
        tab.WaitForAssertion(() => Fill(tab, "Tipo de vidrio=Claro"), TimeSpan.FromSeconds(5));
        tab.WaitForAssertion(() => Fill(tab, "Espesor=6mm"), TimeSpan.FromSeconds(5));
        Fill(tab, "Ancho de puerta=70;Alto de puerta=190;Ancho del fijo=60;Alto del fijo=190;Tipo de precio=Público");
        tab.WaitForAssertion(() => Assert.Equal(3010, line?.Total));

        var table = Render<MeasureTableLegacy>(p => p.Add(i => i.SystemModel, system).Add(i => i.MeasureModels, [line!]).Add(i => i.Index, 0));
        table.WaitForAssertion(() => Assert.Equal("190", table.Find($"#{table.FindAll("label").First(i => i.TextContent == "Alto del fijo").GetAttribute("for")}").GetAttribute("value")), TimeSpan.FromSeconds(5));
    }

    /// <summary>
    /// Types "Label=value" pairs into the fields of those labels (a list by the text of its choice),
    /// in the open modal first.
    /// </summary>
    private static void Fill<T>(IRenderedComponent<T> tab, string fields) where T : IComponent
    {
        foreach (var (label, value) in fields.Split(';').Select(i => i.Split('=')).Select(i => (i[0], i[1])))
        {
            var field = tab.Find($"#{tab.FindAll(".modal.show label").Concat(tab.FindAll("label")).First(i => i.TextContent == label).GetAttribute("for")}");
            field.Change(field.TagName == "SELECT" ? field.QuerySelectorAll("option").First(i => i.TextContent == value).GetAttribute("value") : value);
        }
    }
}
