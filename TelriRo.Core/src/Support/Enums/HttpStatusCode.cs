/*
 * Simplified response outcome with values 0 to 2, not numeric HTTP status codes.
 */
namespace TelriRo.Core.Support.Enums;

public enum HttpStatusCode
{
    Ok,
    Unauthorized,
    Unknown
}
