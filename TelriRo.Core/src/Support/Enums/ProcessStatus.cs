namespace TelriRo.Core.Support.Enums
{
    /// <summary>
    /// Implicit values: Current 0, Disabled 1, Idle 2, Success 3; the order details' step states
    /// follow from 4.
    /// </summary>
    public enum ProcessStatus
    {
        Current,
        Disabled,
        Idle,
        Success,
        Default,
        Future,
        Active,
        Done,
        On
    }
}
