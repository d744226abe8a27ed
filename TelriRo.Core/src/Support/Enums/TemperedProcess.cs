namespace TelriRo.Core.Support.Enums;

/// <summary>
/// The process a tempered price applies to; TemperedPrice.Type holds its number.
/// </summary>
public enum TemperedProcess
{
    SeamedEdge,
    FlatEdge,
    ProcessedTempered
}
