/*
 * Keeps an in-memory list of notifications for the UI. Show adds localized entries and Clear
 * removes them. Entries whose Destroy flag is set are purged on each one-second timer tick and
 * whenever Notifications is read. Each change raises NotificationChanged once, whether it comes
 * from a purge or from an add or remove, and every tick also raises NotificationTimerElapsed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using Havit.Blazor.Components.Web.Bootstrap;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Support.Notification;
using Timer = System.Timers.Timer;

namespace TelriRo.Web.Services.Notification;

public class NotificationService : INotificationService, IDisposable
{
    public NotificationService(ILocalizer localizer)
    {
        _localizer = localizer;

        // Ticks every 1000 ms and keeps repeating because AutoReset is true, so flagged entries
        // disappear within about a second.
        _timer.Interval = 1000;
        _timer.AutoReset = true;
        _timer.Elapsed += TimerElapsed;
        _timer.Start();
    }

    public void Dispose()
    {
        _timer.Elapsed -= TimerElapsed;
        _timer.Stop();
    }

    public event EventHandler? NotificationChanged;
    public event EventHandler? NotificationTimerElapsed;

    public bool HasNotifications => _notifications.Count > 0;
    public IEnumerable<NotificationModel> Notifications
    {
        get
        {
            ClearNotifications();
            return _notifications;
        }
    }

    /// <summary>
    /// Returns true only when at least one flagged entry was removed, in which case
    /// NotificationChanged has already fired. Callers raise it themselves on false, so one change
    /// yields one event.
    /// </summary>
    private bool ClearNotifications()
    {
        // ToList takes a copy first, since removing from _notifications while enumerating the
        // Where query would throw.
        var toDelete = _notifications.Where(i => i.Destroy).ToList();
        if (toDelete.Count <= 0) return false;

        toDelete.ForEach(i => _notifications.Remove(i));
        NotificationChanged?.Invoke(this, EventArgs.Empty);
        return true;
    }
    private void TimerElapsed(object? sender, ElapsedEventArgs e)
    {
        ClearNotifications();
        NotificationTimerElapsed?.Invoke(this, EventArgs.Empty);
    }
    private BootstrapIcon Icon(NotificationType type)
    {
        return type switch
        {
            NotificationType.Error or NotificationType.Danger => BootstrapIcon.XCircleFill,
            NotificationType.Success or NotificationType.Successful => BootstrapIcon.CheckCircleFill,
            NotificationType.Warning or NotificationType.Warn or NotificationType.Caution => BootstrapIcon.ExclamationCircleFill,
            NotificationType.Info => BootstrapIcon.InfoCircle,
            _ => throw new ArgumentOutOfRangeException(nameof(type), type, null)
        };
    }

    /// <summary>
    /// A type outside Error, Success, Warning and Info and their other names (Danger; Successful;
    /// Warn, Caution) throws in Icon before anything is added. Missing
    /// parameters become empty arrays.
    /// </summary>
    public void Show(NotificationMessage message, NotificationType type = NotificationType.Error, object[]? titleParameters = null,
        params object[]? contentParameters)
    {
        // Title and content are looked up under keys that join the message name, Title or Content,
        // and the type name. The CSS class is text-bg- followed by another form of the type name.
        _notifications.Add(NotificationModel.Create(Icon(type), $"text-bg-{type.GetName(false, true)}",
            _localizer.Notification[$"{message.GetName(false, false)}Title-{type.GetName(false, false)}", titleParameters ?? Array.Empty<object>()],
            _localizer.Notification[$"{message.GetName(false, false)}Content-{type.GetName(false, false)}", contentParameters ?? Array.Empty<object>()]));

        if (!ClearNotifications())
            NotificationChanged?.Invoke(this, EventArgs.Empty);
    }
    public void Clear(NotificationModel notification)
    {
        // An unknown or already removed entry returns here without raising any event.
        if (!_notifications.Contains(notification))
            return;
        _notifications.Remove(notification);

        if (!ClearNotifications())
            NotificationChanged?.Invoke(this, EventArgs.Empty);
    }

    private readonly ILocalizer _localizer;

    private readonly List<NotificationModel> _notifications = new();
    private readonly Timer _timer = new();
}
