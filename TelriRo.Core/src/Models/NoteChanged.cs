using TelriRo.Core.Models.Base;

namespace TelriRo.Core.Models;

/// <summary>
/// One recorded change to a note. The Serialization members hold JSON written by the server: the
/// note with its Differences, and per line type a list of (line id, differences) pairs. The
/// client reads them with Newtonsoft.Json.
/// </summary>
public class NoteChanged : DatabaseModel
{
    public int? NoteId { get; set; }

    /// <summary>
    /// Non-null only when loaded; NoteId is the stored link.
    /// </summary>
    public Note Note { get; set; } = null!;

    public DateTime? DateOfChange { get; set; }

    /// <summary>
    /// The change report's employee column reads this; the note's seller is Note.Employee.
    /// </summary>
    public Employee? Employee { get; set; }

    /// <summary>
    /// The change report shows the customer of Note, not this member.
    /// </summary>
    public Customer? Customer { get; set; }

    public string? SerializationNote { get; set; }

    public string? SerializationOrderCutToSize { get; set; }

    public string? SerializationOrderGlassFitting { get; set; }

    public string? SerializationOrderGlassSheet { get; set; }

    public string? SerializationOrderMeasure { get; set; }
}
