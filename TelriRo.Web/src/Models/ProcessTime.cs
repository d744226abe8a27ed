/*
 * Holds one integer per production step, from cut to delivery, as a plain settable container with
 * no logic of its own.
 */
namespace TelriRo.Web.Models;

public class ProcessTime
{
    public int Cut { get; set; }
    public int FlatEdge { get; set; }
    public int BevelEdge { get; set; }
    public int Process { get; set; }
    public int Tempered { get; set; }
    public int Laminate { get; set; }
    public int Duovent { get; set; }
    public int FrostedGlass { get; set; }
    public int Delivery { get; set; }
}
