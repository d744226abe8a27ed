/*
 * Holds two read-only flags set once at construction, with a combined visibility check.
 */
namespace TelriRo.Core.Support.Components.Settings.Actions
{
	public class ActionOptions
	{
		public bool Filter { get; }

		public bool Display { get; }

		/// <summary>
		/// True unless both flags are false.
		/// </summary>
		public bool Visible { get => this.Filter || this.Display; }

		public ActionOptions(
			bool operationsVisible = true,
			bool opciones = true)
		{
			this.Filter = operationsVisible;
			this.Display = opciones;
		}
	}
}
