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
		Modal = 4, /* Displays a component inside a modal, where picking a row hands it to the parent. */
		Label = 5, /* Displays a grid cell as a coloured label of its item status. */
		StandAlone = 6, /* Displays a component as a page of its own, which sets the page title. */
		View = 7, /* Displays a saved record to look at, without tracking changes. */
	}
}
