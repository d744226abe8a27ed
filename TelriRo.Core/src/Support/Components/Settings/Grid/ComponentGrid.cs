/*
 * Holds three read-only grid flags and a GridOptions instance chosen at construction.
 */
namespace TelriRo.Core.Support.Components.Settings.Grid
{
	public class ComponentGrid
	{
		public bool Id { get; }

		public bool SortById { get; }

		public bool Status { get; }

		public GridOptions Options { get; }

		public ComponentGrid(
			bool columnChooser = true,
			bool savingState = true,
			bool select = false,
			GridOptions options = null)
		{
			this.Id = columnChooser;
			this.SortById = savingState;
			this.Status = select;
			// The default options enable only Update and SavePrice, which already makes
			// Options.Visible true.
			this.Options = options ?? new GridOptions(false, false, true, true);
		}
	}
}
