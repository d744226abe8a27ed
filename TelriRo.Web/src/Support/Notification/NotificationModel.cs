/*
 * Immutable toast notification data whose Destroy flag turns true five seconds after it is
 * created.
 */
using Havit.Blazor.Components.Web.Bootstrap;

namespace TelriRo.Web.Support.Notification
{
	public class NotificationModel
	{
		private NotificationModel(string css, BootstrapIcon icon, string title, string message)
		{
			Css = css;
			Icon = icon;
			Title = title;
			Message = message;
			TimeToDestroy = DateTimeOffset.Now.AddSeconds(5);
		}
		/// <summary>
		/// Takes icon before css, the reverse of the constructor's order.
		/// </summary>
		public static NotificationModel Create(BootstrapIcon icon, string css, string title, string message)
		{
			return new NotificationModel(css, icon, title, message);
		}
		public string Css { get; }
		public BootstrapIcon Icon { get; }
		public string Title { get; }
		public string Message { get; }
		private DateTimeOffset TimeToDestroy{ get; }
		/// <summary>
		/// A notification made at 12:00:00 keeps Destroy false until just after 12:00:05.
		/// </summary>
		public bool Destroy => TimeToDestroy < DateTimeOffset.Now;
	}
}
