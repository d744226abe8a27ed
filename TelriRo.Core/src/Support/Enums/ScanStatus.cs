namespace TelriRo.Core.Support.Enums
{
    /// <summary>
    /// Implicit values: Unexpected 0, Idle 1, First 2, Second 3, Timeout 4.
    /// </summary>
    public enum ScanStatus
    {
        Unexpected,
        Idle,
        First,
        Second,
        Timeout
    }
}
