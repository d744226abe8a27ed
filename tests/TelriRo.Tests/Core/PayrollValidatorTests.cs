/*
 * Runs PayrollValidator and PayrollPeriodValidator on built models, checking which properties fail
 * and the Spanish messages they show under es-MX. Valid returns a new passing Payroll on each
 * call, so a test can break fields on its copy without touching other tests. The tests that check
 * messages set CurrentUICulture first, and Dispose restores the original UI culture.
 */
using System.Globalization;
using TelriRo.Core.Models;
using TelriRo.Core.Support.Validation;

namespace TelriRo.Tests.Core;

public class PayrollValidatorTests : IDisposable
{
    private readonly CultureInfo _uiCulture = CultureInfo.CurrentUICulture;

    public void Dispose() => CultureInfo.CurrentUICulture = _uiCulture;

    /// <summary>
    /// Every required field is filled, CardPayment equals the other amounts, and Adjustments is the
    /// only negative value, which the first test shows is allowed.
    /// </summary>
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
        payroll.EmployeeId = null;

        var errors = new PayrollValidator().Validate(payroll).Errors.ToDictionary(i => i.PropertyName, i => i.ErrorMessage);

        // The keys are expected in the order in which the validator reports its errors, not in the
        // order the fields were changed above; the dictionary keeps that order because nothing is
        // removed from it.
        Assert.Equal(["Salary", "Debts", "DebtsConcept", "CardPayment", "EmployeeId"], errors.Keys);
        Assert.Equal("Este campo es requerido", errors["Salary"]);
        Assert.Equal("Selecciona al menos uno", errors["CardPayment"]);
    }

    [Theory]
    [InlineData("2026-12-16", null, "Este campo es requerido")]
    [InlineData("2026-12-16 08:00", "2026-12-01", "Selecciona al menos uno")]
    [InlineData("2026-12-16 18:00", "2026-12-16 08:00", null)]
    public void A_period_needs_both_dates_and_may_not_start_after_its_end_day(string start, string? end, string? message)
    {
        CultureInfo.CurrentUICulture = new CultureInfo("es-MX");
        var period = new PayrollPeriod { DateTimeRange = new Havit.DateTimeRange(DateTime.Parse(start), end is null ? null : DateTime.Parse(end)) };

        // The third case passes even though its start hour is after its end hour, since the start
        // is compared with the end's day: 18:00 on the 16th is not after the 16th, while the 1st
        // in the second case is.
        Assert.Equal(message, new PayrollPeriodValidator().Validate(period).Errors.SingleOrDefault()?.ErrorMessage);
    }
}
