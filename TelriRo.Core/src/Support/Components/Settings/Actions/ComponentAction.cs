/*
 * Stores a fixed set of action flags plus nested ActionOptions, and derives whether any counted
 * action is visible.
 */
namespace TelriRo.Core.Support.Components.Settings.Actions
{
	public class ComponentAction
	{
		public bool Search { get; }

		public bool PriceType { get; }

		public bool Print { get; }

		public bool Add { get; set; }

		public bool Info { get; set; }

		public bool Barcode { get; set; }

		public bool SystemSubType { get; set; }

		public ActionOptions Options { get; }

		/// <summary>
		/// Recomputed on each read, so later changes to Add, Barcode or SystemSubType show up;
		/// Search and Info never affect it.
		/// </summary>
		public bool Visible { get => this.PriceType || this.Print || this.Add || this.Barcode || this.Options.Visible || this.SystemSubType; }

		public ComponentAction(
			bool viewVisible = true,
			bool editVisible = false,
			bool detailsVisible = false,
			bool deleteVisible = false,
			bool customActionsVisible = false,
			bool processOrder = false,
			bool disaggregatedMeasureValues = false,
			ActionOptions el = null)
		{
			// Parameters map by position onto differently named properties; by default only Search
			// is true among the flags.
			this.Search = viewVisible;
			this.PriceType = editVisible;
			this.Print = detailsVisible;
			this.Add = deleteVisible;
			this.Info = customActionsVisible;
			this.Barcode = processOrder;
			this.SystemSubType = disaggregatedMeasureValues;
			// A null el turns on both filter and display, which alone makes Visible true.
			this.Options = el ?? new ActionOptions(true, true);
		}
	}
}
