/*
 * Pairs a SystemComponentBase with two coordinates, all init-only and set once at creation.
 */
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Support.Systems;
public class SystemPosition
{
    public SystemComponentBase Base { get; init; }
    public double X { get; init; }
    public double Y { get; init; }
}
