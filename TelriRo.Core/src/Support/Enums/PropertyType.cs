/*
 * Eleven uncaptioned payroll fields, implicitly PayrollSalary 0 through PayrollCardPayment 10;
 * inserting one renumbers those after it.
 */
namespace TelriRo.Core.Support.Enums
{
    public enum PropertyType
    {
        PayrollSalary,
        PayrollAssistanceBonus,
        PayrollPunctualityBonus,
        PayrollAttitudeBonus,
        PayrollExtraHoursPayment,
        PayrollExtraBonus,
        PayrollAdjustments,
        PayrollSubtotal,
        PayrollDebts,
        PayrollSaving,
        PayrollCardPayment
    }
}
