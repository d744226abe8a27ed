/*
 * Abstract base for view rows that gives Id and IsActive their captions. Display Order 0 and 98
 * mean that sorting by Order puts Id first and IsActive after subclass fields numbered from 1.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Models.Views.Base;

public abstract class ViewModel : IViewModel
{
	[Display(
		ResourceType = typeof(ModelLocalizer),
		Name = nameof(ModelLocalizer.Id_Label),
		Order = 0
	)]
	public int Id { get; set; }

	[Display(
		ResourceType = typeof(ModelLocalizer),
		Name = nameof(ModelLocalizer.IsActive),
		Order = 98
	)]
	public bool IsActive { get; set; }

	public object? this[string propertyName] => GetType().GetProperty(propertyName)?.GetValue(this);
}
