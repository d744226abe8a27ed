namespace TelriRo.Core.Support.Exceptions;

/// <summary>
/// Error model wrapper
/// </summary>
public class ErrorWrapper
{
    /// <summary>
    /// Property Error
    /// </summary>
    public Error Error { get; set; } = new();
}
