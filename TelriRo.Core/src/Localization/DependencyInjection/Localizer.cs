/*
 * Fills ILocalizer by taking all sixteen typed IStringLocalizer instances in its constructor and
 * storing each one in the matching property. A consumer reads a group through its property, for
 * example Grid, and passes a resource key to that localizer.
 */
using Microsoft.Extensions.Localization;

namespace TelriRo.Core.Localization.DependencyInjection;

/// <summary>
/// Gathers one IStringLocalizer per resource group so a component can take a single dependency
/// instead of sixteen.
/// </summary>
public class Localizer : ILocalizer
{
	/// <summary>
	/// Each argument is assigned without a null check, so a null passed in is returned unchanged by
	/// its property.
	/// </summary>
	public Localizer(
		IStringLocalizer<ComponentLocalizer> component,
		IStringLocalizer<DialogLocalizer> dialog,
		IStringLocalizer<EnumLocalizer> @enum,
		IStringLocalizer<FilterLocalizer> filter,
		IStringLocalizer<FormLocalizer> form,
		IStringLocalizer<GridLocalizer> grid,
		IStringLocalizer<HeaderLocalizer> header,
		IStringLocalizer<ModalLocalizer> modal,
		IStringLocalizer<ModelLocalizer> model,
		IStringLocalizer<NotificationLocalizer> notification,
		IStringLocalizer<SharedLocalizer> shared,
		IStringLocalizer<SystemLocalizer> system,
		IStringLocalizer<TabLocalizer> tab,
		IStringLocalizer<ExtraLocalizer> extra,
		IStringLocalizer<SidebarLocalizer> sidebar,
		IStringLocalizer<AuthLocalizer> auth
	)
	{
		Component = component;
		Dialog = dialog;
		Enum = @enum;
		Filter = filter;
		Form = form;
		Grid = grid;
		Header = header;
		Modal = modal;
		Model = model;
		Notification = notification;
		Shared = shared;
		System = system;
		Tab = tab;
		Extra = extra;
		Sidebar = sidebar;
		Auth = auth;
	}
	/// <summary>
	/// The setters go beyond the get-only ILocalizer contract, so code holding the concrete class
	/// can swap any localizer after construction.
	/// </summary>
	public IStringLocalizer<ComponentLocalizer> Component { get; set; }

	public IStringLocalizer<DialogLocalizer> Dialog { get; set; }

	/// <summary>
	/// Inside this class the simple name Enum refers to this property, so code that needs the
	/// System.Enum type must qualify it.
	/// </summary>
	public IStringLocalizer<EnumLocalizer> Enum { get; set; }

	public IStringLocalizer<FilterLocalizer> Filter { get; set; }

	public IStringLocalizer<FormLocalizer> Form { get; set; }

	public IStringLocalizer<GridLocalizer> Grid { get; set; }

	public IStringLocalizer<HeaderLocalizer> Header { get; set; }

	public IStringLocalizer<ModalLocalizer> Modal { get; set; }

	public IStringLocalizer<ModelLocalizer> Model { get; set; }

	public IStringLocalizer<NotificationLocalizer> Notification { get; set; }

	public IStringLocalizer<SharedLocalizer> Shared { get; set; }

	/// <summary>
	/// This property hides the System namespace inside the class, so any added code that needs that
	/// namespace must write global::System.
	/// </summary>
	public IStringLocalizer<SystemLocalizer> System { get; set; }

	public IStringLocalizer<TabLocalizer> Tab { get; set; }

	public IStringLocalizer<ExtraLocalizer> Extra { get; set; }

	public IStringLocalizer<SidebarLocalizer> Sidebar { get; set; }

	public IStringLocalizer<AuthLocalizer> Auth { get; set; }
}
