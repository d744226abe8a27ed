namespace TelriRo.Core.Support.Enums;

/// <summary>
/// Whether an income statement entry brings money in or takes it out.
/// </summary>
public enum StatementConcept
{
    Income,
    Expense
}
