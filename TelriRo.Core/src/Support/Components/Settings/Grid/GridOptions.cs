/*
 * Holds grid option flags from four constructor arguments and reports whether any is enabled.
 */
namespace TelriRo.Core.Support.Components.Settings.Grid
{
	public class GridOptions
	{
		public bool Print { get; }

		public bool Restore { get; }

		public bool Delete { get; }

		public bool Update { get; }

		public bool SavePrice { get; set; }

		public bool Visible { get => this.Print || this.Restore || this.Update || this.Delete || this.SavePrice; }

		public GridOptions(
			bool create = false,
			bool delete = false,
			bool edit = true,
			bool copy = true)
		{
			this.Print = create;

			// A single delete argument sets both Restore and Delete, so they always start equal.
			this.Restore = this.Delete = delete;
			this.Update = edit;
			this.SavePrice = copy;
		}
	}
}
