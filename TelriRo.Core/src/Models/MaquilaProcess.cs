using TelriRo.Core.Models.Base;

namespace TelriRo.Core.Models;

/// <summary>
/// The price of one finishing process (MaquilaProcessType) for a thickness. Which of the three
/// prices applies depends on the process; the others stay null.
/// </summary>
public class MaquilaProcess : DatabaseModel
{
    public int? Thickness { get; set; }
    public int? Process { get; set; }
    public float? PriceOne { get; set; }
    public float? PriceTwo { get; set; }
    public float? PriceThree { get; set; }
}
