namespace TelriRo.Core.Support.Enums
{
	/// <summary>
	/// All is 1, not the first value, so default(CutToSizeValidatorType) is Adjustments, not All.
	/// </summary>
	public enum CutToSizeValidatorType
	{
		Adjustments = 0, /* Validate the height and width. */
		All = 1, /* Validate all cut-to-size orders. */
		GlassTypeThickness = 2, /* Validate the glass type and thickness. */
		GlassMeasures = 3, /* Validate the height and width of the cut-to-size order. */
		Quantity = 4, /* Validate the quantity requested of the cut-to-size order. */
		BevelEdge = 5,
		FrostedGlass = 6,
		Extras = 7
	}
}
