using System.ComponentModel.DataAnnotations.Schema;
using ObjectsComparer;
using TelriRo.Core.Models.Base;

namespace TelriRo.Core.Models;

/// <summary>
/// A sale note, or a quotation when Quotation is set. Enum-backed fields (PaymentType, Priority,
/// DeliveryType, DeliveryStatus, Book, BranchOffice, Status) are stored as ints and read back with
/// To&lt;TEnum&gt;(). Nothing here keeps Subtotal, Total and Balance in step with the lines; the
/// sale screen recalculates them before saving.
/// </summary>
public class Note : DatabaseModel
{
    /// <summary>
    /// Free text typed by the user (the booklet number), not the Id.
    /// </summary>
    public string? NoteNumber { get; set; }

    public DateTime? Date { get; set; }

    public int? CustomerId { get; set; }

    /// <summary>
    /// Navigation is filled only when loaded; it is nulled before a note is sent.
    /// </summary>
    public Customer? Customer { get; set; }

    /// <summary>
    /// The unmapped names below are filled per view and never stored.
    /// </summary>
    [NotMapped]
    public string? CustomerName { get; set; }

    public int? EmployeeId { get; set; }

    public Employee? Employee { get; set; }

    [NotMapped]
    public string? EmployeeName { get; set; }

    public int? PaymentType { get; set; }

    public int? Priority { get; set; }

    /// <summary>
    /// The due date; a new note starts five business days after Date.
    /// </summary>
    public DateTime? PriorityDate { get; set; }

    /// <summary>
    /// The due hour as "HH:mm" text, kept apart from PriorityDate.
    /// </summary>
    public string? PriorityHour { get; set; }

    public float? PriorityPayment { get; set; }

    public string? PriorityAnnotations { get; set; }

    public int? DeliveryType { get; set; }

    public int? DeliveryStatus { get; set; }

    public int? Book { get; set; }

    public string? GlassFittingAnnotation { get; set; }

    public DateTime? DeliveryDateGlassFitting { get; set; }

    public float? Freight { get; set; }

    public int? BranchOffice { get; set; }

    public float? Subtotal { get; set; }

    public float? Adjustments { get; set; }

    public float? Total { get; set; }

    public float? Advance { get; set; }

    public float? Balance { get; set; }

    public bool Quotation { get; set; }

    public int? Status { get; set; }

    /// <summary>
    /// Only the legacy note screen sets this, with the id of the employee who made the change.
    /// </summary>
    public int? EmployeeWhoChanges { get; set; }

    /// <summary>
    /// No caller reads or writes a value here; the PDF report names it as the header key of the
    /// customer column.
    /// </summary>
    [NotMapped]
    public string? BusinessName { get; set; }

    /// <summary>
    /// Set by the sale screen from the loaded lines; it is not stored.
    /// </summary>
    [NotMapped]
    public bool HasGlassFittings { get; set; }

    /// <summary>
    /// Holds ObjectsComparer results against the note as loaded; null until a comparison runs.
    /// </summary>
    [NotMapped]
    public List<Difference>? Differences { get; set; }

    /// <summary>
    /// Lists start empty, never null, so callers can add lines or iterate without a check.
    /// </summary>
    public List<OrderCutToSize> CutToSizeOrders { get; set; } = new();

    public List<OrderGlassFitting> GlassFittingOrders { get; set; } = new();

    public List<OrderGlassSheet> GlassSheetOrders { get; set; } = new();

    public List<OrderMeasure> MeasureOrders { get; set; } = new();
}
