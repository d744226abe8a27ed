// Stand-in for itext7's iText.Layout.Properties.UnitValue (not served here): a length in points or in
// percent of the space available.
namespace iText.Layout.Properties;

public class UnitValue
{
    private UnitValue(bool isPercent, float value)
    {
        IsPercent = isPercent;
        Value = value;
    }

    internal bool IsPercent { get; }
    internal float Value { get; }

    public static UnitValue[] CreatePointArray(float[] values) => values.Select(v => new UnitValue(false, v)).ToArray();

    /// <summary>The values are taken relative to their sum, so [30, 70] and [3, 7] are the same.</summary>
    public static UnitValue[] CreatePercentArray(float[] values)
    {
        var sum = values.Sum();

        return values.Select(v => new UnitValue(true, sum > 0 ? v * 100 / sum : 0)).ToArray();
    }

    public static UnitValue CreatePercentValue(float percent) => new(true, percent);

    internal float Resolve(float available) => IsPercent ? available * Value / 100 : Value;
}
