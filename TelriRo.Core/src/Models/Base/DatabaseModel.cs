/*
 * Abstract base for stored records that supplies Id, an IsActive flag and a string indexer that
 * reads or writes any public property by name.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Models.Base;

public abstract class DatabaseModel : IDatabaseModel
{
	/// <summary>
	/// Works through reflection. An unknown name returns null on get and is silently ignored on
	/// set, while a value of the wrong type makes SetValue throw.
	/// </summary>
	public object? this[string propertyName]
	{
		get => GetType().GetProperty(propertyName)?.GetValue(this);
		set => GetType().GetProperty(propertyName)?.SetValue(this, value);
	}

	[Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.Id_Label))]
	public int Id { get; set; }

	public bool IsActive { get; set; }
}
