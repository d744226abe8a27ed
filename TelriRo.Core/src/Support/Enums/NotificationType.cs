/*
 * Eight uncaptioned notification kinds, implicitly Danger 0 through Warn 7.
 */
namespace TelriRo.Core.Support.Enums
{
    public enum NotificationType
    {
        Danger,
        Success,
        Warning,
        Caution,
        Error,
        Info,
        Successful,
        Warn
    }
}
