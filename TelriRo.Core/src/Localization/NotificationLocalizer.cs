/*
 * Empty abstract class that ILocalizer uses as the type key for the Notification localizer.
 */
namespace TelriRo.Core.Localization;

public abstract class NotificationLocalizer
{
}
