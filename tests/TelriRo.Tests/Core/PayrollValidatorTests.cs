using System.Globalization;
using TelriRo.Core.Models;
using TelriRo.Core.Support.Validation;

namespace TelriRo.Tests.Core;

public class PayrollValidatorTests : IDisposable
{
    private readonly CultureInfo _uiCulture = CultureInfo.CurrentUICulture;

    public void Dispose() => CultureInfo.CurrentUICulture = _uiCulture;

    private static Payroll Valid() => new()
    {
        EmployeeId = 3, PayrollPeriodId = 1, Salary = 1000, PunctualityBonus = 0, AssistanceBonus = 0, AttitudeBonus = 0,
        ExtraHours = 0, ExtraHoursPayment = 0, ExtraBonus = 0, Adjustments = -150.5f, Debts = 0, Saving = 0,
        Subtotal = 1000, Total = 1000, CardPayment = 1000
    };

    [Fact]
    public void A_complete_payroll_passes_and_only_adjustments_may_be_negative()
        => Assert.True(new PayrollValidator().Validate(Valid()).IsValid);

    [Fact]
    public void Missing_amounts_overpaid_cards_and_long_texts_fail_with_the_shared_messages()
    {
        CultureInfo.CurrentUICulture = new CultureInfo("es-MX");
        var payroll = Valid();
        payroll.Salary = null;
        payroll.CardPayment = 1000.01f;
        payroll.DebtsConcept = new string('x', 81);
        payroll.Debts = -1;

        var errors = new PayrollValidator().Validate(payroll).Errors.ToDictionary(i => i.PropertyName, i => i.ErrorMessage);

        Assert.Equal(["Salary", "Debts", "DebtsConcept", "CardPayment"], errors.Keys);
        Assert.Equal("Este campo es requerido", errors["Salary"]);
        Assert.Equal("Selecciona al menos uno", errors["CardPayment"]);
    }
}
