/*
 * Exercises the payroll page: adding a pay period, then adding employee payrolls inside a period.
 * The form's computed totals and its validation are checked in the markup, and saved records are
 * checked through the API. AddEmployees seeds employees over HTTP, OpenPeriods lands on the tab
 * that adds periods, and OpenPeriod picks the first period and opens a new payroll form in it.
 * Tests call them in that order.
 */
using System.Net.Http.Json;
using Bunit;
using TelriRo.Core.Models.Views;
using TelriRo.Core.Support;

namespace TelriRo.Tests.Web;

/// <summary>
/// The pay periods and each employee's payroll at /Payrolls.
/// </summary>
public class PayrollTests : AppContext
{
    [Fact]
    public async Task A_period_is_added_and_a_payroll_is_saved_in_it_with_the_computed_total()
    {
        await AddEmployees("Ana Ruiz");
        var app = await OpenPeriods();

        Click(app, ".tab-pane.active button", "Agregar quincena de pago");
        // Periodo actual fills the range with the current period, so no dates are typed.
        Click(app, ".modal.show button", "Periodo actual");
        app.Find(".modal.show form").Submit();
        // The new period is listed as active before its payrolls are opened.
        app.WaitForAssertion(() => Assert.Contains("Activo", app.Find(".tab-pane.active table tbody tr").TextContent), TimeSpan.FromSeconds(5));

        var payroll = OpenPeriod(app);
        // Expected figures: 5000 salary plus 200, 300 and 100 in bonuses plus 400 overtime pay is
        // 6000. Less 500 debts and 200 savings gives 5300, and less 3000 by card leaves 2300 in
        // cash. The overtime hours do not enter these figures.
        Fill(app, "Empleado=Ana Ruiz;Sueldo=5000;Bono de asistencia=200;Bono de puntualidad=300;Bono de actitud=100;Horas extra=4;" +
                  "Pago de horas extra=400;Bono extra=0;Ajustes=0;Adeudos=500;Ahorro=200;Pago con tarjeta=3000");
        await app.WaitForAssertionAsync(() => Assert.Equal(("6000", "5300", "2300"),
            (Field(app, "Subtotal").GetAttribute("value"), Field(app, "Total").GetAttribute("value"), Field(app, "Pago en efectivo").GetAttribute("value"))), TimeSpan.FromSeconds(5));
        // Submits the form element that OpenPeriod returned.
        payroll.Submit();

        // The list shows the total with a thousands separator and two decimals.
        app.WaitForAssertion(() => Assert.Contains("5,300.00", app.Find(".tab-pane.active table tbody tr").TextContent), TimeSpan.FromSeconds(5));
        var saved = (await (await Client()).GetFromJsonAsync<PagedResult<PayrollView>>("api/payroll/view"))!.Items!.Single();
        Assert.Equal(("Ana Ruiz", 5300f), (saved.Employee, saved.Total));
    }

    [Fact]
    public async Task A_range_with_one_date_or_its_end_before_its_start_is_refused()
    {
        var app = await OpenPeriods();
        Click(app, ".tab-pane.active button", "Agregar quincena de pago");
        var (start, end) = (app.FindAll(".modal.show input[type=date]")[0], app.FindAll(".modal.show input[type=date]")[1]);

        // With only the start date set, the end is reported as required.
        start.Change("2026-12-16");
        app.Find(".modal.show form").Submit();
        Assert.Contains("Este campo es requerido", app.Find(".modal.show").TextContent);

        // An end before the start is refused with the shown message, and no period reaches the
        // API.
        app.FindAll(".modal.show input[type=date]")[1].Change("2026-12-01");
        app.Find(".modal.show form").Submit();
        Assert.Contains("Selecciona al menos uno", app.Find(".modal.show").TextContent);
        Assert.Empty((await (await Client()).GetFromJsonAsync<List<TelriRo.Core.Models.PayrollPeriod>>("api/payrollperiod"))!);
    }

    [Fact]
    public async Task An_employee_paid_in_the_period_is_not_offered_again()
    {
        // Two employees, so once one is paid exactly the other remains to be offered.
        await AddEmployees("Ana Ruiz", "Luis Pérez");
        (await (await Client()).PostAsJsonAsync("api/payrollperiod", new { StartDate = "2026-12-01", EndDate = "2026-12-15", IsActive = true })).EnsureSuccessStatusCode();
        var app = await OpenPeriods();

        var payroll = OpenPeriod(app);
        Fill(app, "Empleado=Ana Ruiz;Sueldo=5000;Bono de asistencia=0;Bono de puntualidad=0;Bono de actitud=0;Horas extra=0;Pago de horas extra=0;" +
                  "Bono extra=0;Ajustes=0;Adeudos=0;Ahorro=0;Pago con tarjeta=0");
        payroll.Submit();
        app.WaitForAssertion(() => Assert.Contains("Ana Ruiz", app.Find(".tab-pane.active table tbody tr").TextContent), TimeSpan.FromSeconds(5));

        Click(app, ".tab-pane.active button", "Agregar nómina de empleado");
        // Only the placeholder and the unpaid employee are offered.
        app.WaitForAssertion(() => Assert.Equal(["Selecciona una opción", "Luis Pérez"],
            Field(app, "Empleado").QuerySelectorAll("option").Select(i => i.TextContent)), TimeSpan.FromSeconds(5));
    }

    [Fact]
    public async Task A_payroll_paying_more_by_card_than_its_total_is_refused()
    {
        await AddEmployees("Ana Ruiz");
        (await (await Client()).PostAsJsonAsync("api/payrollperiod", new { StartDate = "2026-12-01", EndDate = "2026-12-15", IsActive = true })).EnsureSuccessStatusCode();
        var app = await OpenPeriods();

        var payroll = OpenPeriod(app);
        // A card payment of 2000 above a salary of 1000, which is the only pay filled in.
        Fill(app, "Empleado=Ana Ruiz;Sueldo=1000;Pago con tarjeta=2000");
        payroll.Submit();

        // Refused: the message shows, and no payroll is stored.
        await app.WaitForAssertionAsync(() => Assert.Contains("Selecciona al menos uno", app.Find(".modal.show").TextContent), TimeSpan.FromSeconds(5));
        Assert.Empty((await (await Client()).GetFromJsonAsync<List<TelriRo.Core.Models.Payroll>>("api/payroll"))!);
    }

    private async Task AddEmployees(params string[] names)
    {
        var client = await Client();
        foreach (var name in names)
        {
            (await client.PostAsJsonAsync("api/employee", new
            {
                Name = name, Phone = "6690000000", Role = 1, IsActive = true,
                Address = new { Street = "Calle 1", Number = "2", Suburb = "Centro", PostalCode = new { Code = 82000, State = "Sinaloa", Municipality = "Mazatlán" } }
            })).EnsureSuccessStatusCode();
        }
    }

    /// <summary>
    /// /Payrolls on its periods tab.
    /// </summary>
    private async Task<IRenderedComponent<TelriRo.Web.App>> OpenPeriods()
    {
        var app = await OpenAsAdministrator("/Payrolls");
        Click(app, ".nav-link", "Agregar");
        app.WaitForAssertion(() => Assert.Contains("Agregar quincena de pago", app.Find(".tab-pane.active").TextContent));
        return app;
    }

    /// <summary>
    /// Picks the first period, which opens its payrolls in the Edit tab, and opens the form of a new payroll there.
    /// </summary>
    private static AngleSharp.Dom.IElement OpenPeriod(IRenderedComponent<TelriRo.Web.App> app)
    {
        // The click sits inside WaitForAssertion so that it retries until the first period row is
        // rendered.
        app.WaitForAssertion(() => app.Find(".tab-pane.active table tbody tr td").Click(), TimeSpan.FromSeconds(5));
        // Picking a period switches to the Edit tab, whose label starts with "Editar (".
        app.WaitForAssertion(() => Assert.Contains("Editar (", app.Find(".nav-link.active").TextContent));
        Click(app, ".tab-pane.active button", "Agregar nómina de empleado");
        // Returns the form so that the caller can fill it and then submit it.
        return app.WaitForElement(".modal.show form");
    }
}
