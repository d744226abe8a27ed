/*
 * Defines one object that exposes sixteen IStringLocalizer instances, each keyed by a different
 * marker class. A consumer picks a resource group by property name, for example Grid or Enum,
 * instead of taking a separate localizer for each group. Every property here is get-only. The
 * Localizer class that implements this contract also adds public setters.
 */
using Microsoft.Extensions.Localization;

namespace TelriRo.Core.Localization.DependencyInjection;

public interface ILocalizer
{
	public IStringLocalizer<ComponentLocalizer> Component { get; }

	public IStringLocalizer<DialogLocalizer> Dialog { get; }

	public IStringLocalizer<EnumLocalizer> Enum { get; }

	public IStringLocalizer<FilterLocalizer> Filter { get; }

	public IStringLocalizer<FormLocalizer> Form { get; }

	public IStringLocalizer<GridLocalizer> Grid { get; }

	public IStringLocalizer<HeaderLocalizer> Header { get; }

	public IStringLocalizer<ModalLocalizer> Modal { get; }

	public IStringLocalizer<ModelLocalizer> Model { get; }

	public IStringLocalizer<NotificationLocalizer> Notification { get; }

	public IStringLocalizer<SharedLocalizer> Shared { get; }

	public IStringLocalizer<SystemLocalizer> System { get; }

	public IStringLocalizer<TabLocalizer> Tab { get; }

	public IStringLocalizer<ExtraLocalizer> Extra { get; }

	public IStringLocalizer<SidebarLocalizer> Sidebar { get; }

	public IStringLocalizer<AuthLocalizer> Auth { get; }
}
