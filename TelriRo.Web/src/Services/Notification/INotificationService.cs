/*
 * Contract for a disposable notification store: callers show messages, clear them one at a time,
 * and watch for changes through two events.
 */
using TelriRo.Core.Support.Enums;
using TelriRo.Web.Support.Notification;

namespace TelriRo.Web.Services.Notification
{
    public interface INotificationService : IDisposable
    {
        event EventHandler NotificationChanged;
        event EventHandler NotificationTimerElapsed;

        bool HasNotifications { get; }

        IEnumerable<NotificationModel> Notifications { get; }

        /// <summary>
        /// The type defaults to Error, and title and content parameters are passed separately.
        /// </summary>
        void Show(NotificationMessage message, NotificationType type = NotificationType.Error, object[] titleParameters = null, params object[] contentParameters);

        void Clear(NotificationModel notification);
    }
}
