// Stand-in for Havit.Core's Havit.DateTimeRange, which no registry serves here: a date range whose
// ends may be open, the members TelriRo calls.
namespace Havit;

public struct DateTimeRange
{
    public DateTimeRange(DateTime? startDate, DateTime? endDate)
    {
        StartDate = startDate;
        EndDate = endDate;
    }

    public DateTime? StartDate { get; set; }
    public DateTime? EndDate { get; set; }

    public readonly void Deconstruct(out DateTime? startDate, out DateTime? endDate)
    {
        startDate = StartDate;
        endDate = EndDate;
    }
}
