/*
 * Plain data holder whose properties are all init-only, so each value is fixed when the object is
 * initialized; it holds no logic.
 */
using System;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Support.Systems;
public class SystemMeasure
{
    public int Index { get; init; }
    public int? NullIndex { get; init; }
    public float Radians { get; init; }
    public double X { get; init; }
    public double Y { get; init; }
    public int Canvas { get; init; }
    public double XBar { get; init; }
    public double YBar { get; init; }
}
