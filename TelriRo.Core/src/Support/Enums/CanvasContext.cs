namespace TelriRo.Core.Support.Enums
{
	/// <summary>
	/// Values are grouped by meaning, not by number, so new members must take an unused number.
	/// Numbers 0 to 63 are each used once, so the next free value is 64. If these values are stored
	/// or sent elsewhere, renumbering changes what existing data means.
	/// </summary>
	public enum CanvasContext
	{
		/* Prefixes. */
		Container = 0, /* Graphic frame 400px/Default base presets. */
		/// <summary>
		/// Clip, Handle, Hinge and Perforation are prefix entries. The more specific sizes and
		/// styles of each part are listed further down under their own headings.
		/// </summary>
		Clip = 13, /* Clip. */
		Handle = 21, /* Handle. */
		Hinge = 23, /* Hinge. */
		Perforation = 32, /* Perforation. */

		/* Bars. */
		BarRegularH = 37, /* 17px x 200px (VERTICAL)*/
		/// <summary>
		/// The axis letter in the name and the orientation in the comment disagree. For example,
		/// BarRegularH is listed as 17px x 200px, which is vertical. Go by the sizes when drawing.
		/// </summary>
		BarRegularV = 38, /* 200px x 17px (HORIZONTAL)*/
		BarSmallH = 39, /* 11px x 200px (VERTICAL)*/
		BarSmallV = 40, /* 200px x 11px (HORIZONTAL)*/
		BarSmallL = 41, /* 5px 80px & 2px x 165px (LEFT)*/
		BarSmallR = 42, /* 5px 80px & 2px x 165px (RIGHT)*/
		BarSmallShortV = 43, /* 11px x 110px (VERTICAL)*/
		BarSmallShortT = 44, /* 110px x 11px (HORIZONTAL)*/
		BarRegularDouble = 45, /* (17px x 200px) X 2*/
		BarSmallRRotated = 46, /* BarSmallRotated (R) */
		BarSmallTDouble = 47, /* 2 x BarSmallT (HORIZONTAL)*/
		BarSmallTTriple = 48, /* 3 x BarSmallT (HORIZONTAL)*/
		BarSmallTQuadruple = 49, /* 4 x BarSmallT (HORIZONTAL)*/
		BarSmallLRotatedDouble = 50, /* BarSmallRotated (L) X 2*/
		BarSmallRRotatedDouble = 51, /* BarSmallRotated (R) X 2*/
		BarRegularHRotated = 52, /* BarRegularH Rotated (VERTICAL) */
		BarRegularVRotated = 53, /* BarRegularV Rotated (HORIZONTAL) */


		/* Common. */

		/* Base sizes. */
		BaseRegular = 1, /* 25px tall. */
		BaseSmall = 2, /* 18px tall. */

		/* Base positions. */
		BaseLeft = 3, /*Left facing base. (7px*25px or 7px*18px)*/
		BaseRight = 4, /*Right facing base. (7px*25px or 7px*18px)*/

		/* Base sizes & positions. */
		BaseSmallShort = 5, /*Left and right facing base. (10px*18px)*/
		BaseSmallTopSingle = 6, /* Top facing base with Pin 1. (18px*19px) */
		BaseSmallTopDouble = 7, /* Top facing base with Pin 2. (18px*25px) */
		BaseRegularShort = 8, /*Left and right base facing. (10px*25px)*/
		BaseRegularTopSingle = 9, /* Top facing base with Pin 1. (18px*19px) */
		BaseRegularTopDouble = 10, /* Top facing base with Pin 2. (18px*25px) */
		BaseRegularRotated = 11, /* 12.5px bending corner. */
		BaseRegularSquare = 12, /* 25px x 25px. */

		/* Clip sizes & positions. */
		ClipRotated = 14,
		ClipTop = 15,
		ClipBottom = 16,
		ClipTopRotated = 17,
		ClipBottomRotated = 18,
		ClipV = 19,
		ClipVRotated = 20,

		/* Handle styles. */
		HandleHole = 22, /* 4x SF CubicMeter.*/

		/* Hinge sizes. */
		HingeTopBivel = 24,
		HingeBottomBivel = 25,
		HingeRotated = 26,
		HingeRotatedInverse = 27,

		/* Hydraulic Pivot positions. */
		HydraulicPivot1Top = 28,
		HydraulicPivot1Bottom = 29,
		HydraulicPivot1Extra = 30,
		HydraulicPivot2Bottom = 31,

		/* Trolley styles. */
		TrolleyChetumal = 33, /* Regular style. */
		TrolleyHuatulco1 = 34, /* Low Pin. */
		TrolleyHuatulco2 = 35, /* High Pin. */

		HandleButterfly = 36, /* Butterfly style. */

		/* Container placement cases. */
		/// <summary>
		/// Only SystemContainer's placement switch names these. No canvas is created for them
		/// (the canvases are 0 to 53), so they must never be used as an index into _ctx or Canvas.
		/// </summary>
		S15_1_4_2_Routped_Wall_Height_80 = 54,
		S15_1_5_2_Routped_Wall_Height_120 = 55,
		S13_1_19_2_Mobile_Arch_Height_120 = 56,
		S28_1_23_1_Wall_DoorA_Height_80 = 57,
		S29_1_24_1_Wall_DoorC_Height_80 = 58,
		S31_1_27_1_Greek_Border_Height_80 = 59,
		S32_1_28_1_Wall_Height_120 = 60,
		S33_1_34_2_Initial_Half_Mobile_Arch = 61,
		S34_1_30_2_Greek_Border_Height_80 = 62,
		S35_1_29_2_Wall_DoorB_Height_80 = 63
	}
}
