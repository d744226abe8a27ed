/*
 * Holds one employee's pay amounts for a payroll period and derives the totals from them. Subtotal
 * is stored, but Total and CashPayment are not, so they have a value only after Calculate has run
 * on a loaded or edited record.
 */
using System.ComponentModel.DataAnnotations.Schema;
using TelriRo.Core.Models.Base;

namespace TelriRo.Core.Models;

public class Payroll : DatabaseModel
{
    public float? Salary { get; set; }
    public float? PunctualityBonus { get; set; }
    public float? AssistanceBonus { get; set; }
    public float? AttitudeBonus { get; set; }
    public float? ExtraHours { get; set; }
    public float? ExtraHoursPayment { get; set; }
    public float? ExtraBonus { get; set; }
    public float? Adjustments { get; set; }
    public float? Debts { get; set; }
    public string? DebtsConcept { get; set; }
    public float? Saving { get; set; }
    public float? CardPayment { get; set; }
    public string? Annotations { get; set; }
    public float? Subtotal { get; set; }
    public int? PayrollPeriodId { get; set; }
    public int? EmployeeId { get; set; }

    public PayrollPeriod? PayrollPeriod { get; set; }
    public Employee? Employee { get; set; }

    [NotMapped]
    public float? CashPayment { get; set; }

    [NotMapped]
    public float? Total { get; set; }

    public void Calculate()
    {
        // These are lifted float? operations: if any one term is null, Subtotal becomes null, and
        // so do Total and CashPayment below. Example: a salary of 1000, 50 for each of the three
        // bonuses, 200 extra-hours pay, 0 extra bonus and -30 adjustments give 1320.
        Subtotal = Salary + AssistanceBonus + PunctualityBonus + AttitudeBonus + ExtraHoursPayment +
                   ExtraBonus + Adjustments;
        // Continuing the example, 100 in debts and 20 in saving give a Total of 1200, and a 500
        // card payment leaves 700 in CashPayment.
        Total = Subtotal - Debts - Saving;
        CashPayment = Total - CardPayment;
    }
}
