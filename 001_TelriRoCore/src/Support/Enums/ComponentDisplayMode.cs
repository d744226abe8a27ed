namespace TelriRo.Core.Support.Enums
{
	/// <summary>
	/// Full is 0, so an unset field defaults to Full.
	/// </summary>
	public enum ComponentDisplayMode
	{
		Full = 0, /* Displays a component with all properties and controls. */
		Minimal = 1, /* Displays a component with the least amount of properties and controls. */
		List = 2, /* Displays a component as a list of records. */
		FilterIcon = 3, /* Displays a component whose grid columns open their filter dialogs. */
	}
}
