namespace TelriRo.Core.Support.Exceptions;

/// <summary>
/// Error model
/// </summary>
public class Error
{
    /// <summary>
    /// Error type
    /// </summary>
    public string Type { get; set; } = string.Empty;

    /// <summary>
    /// Error message
    /// </summary>
    public string Message { get; set; } = string.Empty;

    /// <summary>
    /// Error HttpResponse code
    /// </summary>
    public int Code { get; set; } = 500;
}
