/*
 * Classifies sale concepts and picks canvas drawing contexts for glass systems, as pure extension
 * methods with no shared state. For a SaleConcept, the methods build a lettered code, decide
 * whether tempered prices apply, report which options (edges, frosting, extras, pieces,
 * separation, gas) apply, and map it to a TabType. A set of one-line helpers turns raw integers
 * into the system enums through the generic To conversion. The two CanvasCtx overloads choose the
 * CanvasContext for a single SystemComponent, or the array of base contexts for a SystemSubType,
 * based on the component's type, position and base.
 */
using TelriRo.Core.Models;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Support.Extensions;

public static partial class Extensions
{
	/// <summary>
	/// Builds a code of the form letter, hyphen, id, where the letter groups the concept: A for the
	/// cut, tempered, template, laminate, duovent and process family, B for GlassSheet, C for
	/// FinishedMeasure and GapMeasure, D for GlassFitting. For example, GlassSheet with id 12 gives
	/// "B-12". Any other member, such as Others, throws ArgumentOutOfRangeException instead of
	/// producing a code.
	/// </summary>
	private static string ToBaseConcept(this SaleConcept value, int id) =>
		$@"{value switch
		{
			SaleConcept.CutToSize or SaleConcept.FlatEdgeTempered or SaleConcept.SeamedEdgeTempered or SaleConcept.TemplateTempered or SaleConcept.TemplateNotTempered or SaleConcept.LaminateTempered or SaleConcept.LaminateNotTempered or SaleConcept.LaminateArmored or SaleConcept.DuoventTempered or SaleConcept.DuoventNotTempered or SaleConcept.ProcessTempered => "A",
			SaleConcept.GlassFitting => "D",
			SaleConcept.GlassSheet => "B",
			SaleConcept.FinishedMeasure or SaleConcept.GapMeasure => "C",
			_ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
		}}-{id}";

	/// <summary>
	/// True only for the six tempered concepts listed. The explicit false arm and the discard arm
	/// give the same result, so any unlisted member, including the replacement and measure
	/// concepts, also yields false rather than throwing.
	/// </summary>
	public static bool RequiresTemperedPrices(this SaleConcept value) =>
		value switch
		{
			SaleConcept.FlatEdgeTempered or SaleConcept.SeamedEdgeTempered or SaleConcept.TemplateTempered or SaleConcept.LaminateTempered or SaleConcept.DuoventTempered or SaleConcept.ProcessTempered => true,
			SaleConcept.CutToSize or SaleConcept.TemplateNotTempered or SaleConcept.LaminateNotTempered or SaleConcept.LaminateArmored or SaleConcept.DuoventNotTempered => false,
			_ => false
		};

	/// <summary>
	/// Only the two tempered concepts named here allow processing; every other value, including
	/// TemplateNotTempered, returns false.
	/// </summary>
	public static bool ProcessedIsApplicable(this SaleConcept value) =>
		value is SaleConcept.TemplateTempered or SaleConcept.LaminateTempered;

	/// <summary>
	/// The range check compares the enums' underlying numeric values, so its result depends on the
	/// order the SaleConcept members are declared in. Pattern "and" binds tighter than "or", so
	/// this reads as CutToSize, or any value inside the inclusive range.
	/// </summary>
	public static bool SeamedEdgeIsApplicable(this SaleConcept value) =>
		value is SaleConcept.CutToSize or >= SaleConcept.FlatEdgeTempered and <= SaleConcept.DuoventNotTempered;

	/// <summary>
	/// Uses the same condition as SeamedEdgeIsApplicable, so the two flags always agree for every
	/// concept.
	/// </summary>
	public static bool FlatEdgeIsApplicable(this SaleConcept value) =>
		value is SaleConcept.CutToSize or >= SaleConcept.FlatEdgeTempered and <= SaleConcept.DuoventNotTempered;

	/// <summary>
	/// The first arm covers every value numerically at or below SeamedEdgeTempered, and the second
	/// covers the inclusive range from FlatEdgeTempered to DuoventNotTempered. Reordering the enum
	/// members changes which concepts qualify.
	/// </summary>
	public static bool BevelEdgeIsApplicable(this SaleConcept value) =>
		value is <= SaleConcept.SeamedEdgeTempered or >= SaleConcept.FlatEdgeTempered and <= SaleConcept.DuoventNotTempered;

	/// <summary>
	/// True for every value numerically up to DuoventNotTempered, plus ProcessTempered, which the
	/// range check alone would not include.
	/// </summary>
	public static bool FrostedGlassIsApplicable(this SaleConcept value) =>
		value is <= SaleConcept.DuoventNotTempered or SaleConcept.ProcessTempered;

	/// <summary>
	/// Uses the same condition as FrostedGlassIsApplicable.
	/// </summary>
	public static bool ExtrasIsApplicable(this SaleConcept value) =>
		value is <= SaleConcept.DuoventNotTempered or SaleConcept.ProcessTempered;

	/// <summary>
	/// Only TemplateTempered accepts a piece count.
	/// </summary>
	public static bool PiecesIsApplicable(this SaleConcept value) =>
		value is SaleConcept.TemplateTempered;

	/// <summary>
	/// Separation and gas, in the method below, apply only to the two measure concepts that map to
	/// code C.
	/// </summary>
	public static bool SeparationIsApplicable(this SaleConcept value) =>
		value is SaleConcept.FinishedMeasure or SaleConcept.GapMeasure;

	public static bool GasIsApplicable(this SaleConcept value) =>
		value is SaleConcept.FinishedMeasure or SaleConcept.GapMeasure;

	/// <summary>
	/// Maps each concept to its tab one to one. Some tab names differ from the concept names, such
	/// as KitReplacement to ReplacementKit. GlassSheet, GlassFitting and the measure concepts have
	/// no arm here and throw.
	/// </summary>
	public static TabType ToTabType(this SaleConcept value) =>
		value switch
		{
			SaleConcept.CutToSize => TabType.CutToSize,
			SaleConcept.FlatEdgeTempered => TabType.FlatEdge,
			SaleConcept.SeamedEdgeTempered => TabType.SeamedEdge,
			SaleConcept.TemplateTempered => TabType.TemperedTemplates,
			SaleConcept.TemplateNotTempered => TabType.TemplateWithoutTempered,
			SaleConcept.LaminateTempered => TabType.LaminateTempered,
			SaleConcept.LaminateNotTempered => TabType.LaminateNotTempered,
			SaleConcept.LaminateArmored => TabType.LaminateArmored,
			SaleConcept.DuoventTempered => TabType.DuoventTempered,
			SaleConcept.DuoventNotTempered => TabType.DuoventNotTempered,
			SaleConcept.ProcessTempered => TabType.ProcessTempered,
			SaleConcept.LowEReplacement => TabType.LowEReplacement,
			SaleConcept.KitReplacement => TabType.ReplacementKit,
			SaleConcept.FiberPolicarbonate => TabType.FiberPolicarbonate,
			SaleConcept.Others => TabType.Others,
			_ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
		};

	/// <summary>
	/// Each helper in this group only delegates to the generic To conversion for its target enum
	/// type.
	/// </summary>
	public static SystemComponentBase ToSystemComponentBase(this int value) => value.To<SystemComponentBase>();
	public static SystemComponentPosition ToSystemComponentPosition(this int value) => value.To<SystemComponentPosition>();
	public static SystemComponentPositionPercent ToSystemComponentPositionPercent(this int value) => value.To<SystemComponentPositionPercent>();
	public static SystemRemark ToSystemRemark(this int value) => value.To<SystemRemark>();
	public static SystemType ToSystemType(this int value) => value.To<SystemType>();
	public static SystemComponentType ToSystemComponentType(this int value) => value.To<SystemComponentType>();

	/// <summary>
	/// Picks a rotated or inverted variant only for the 135 and 90 degree subtypes, depending on
	/// the component's Base. For example, a Clip at Bottom in TwoDoorTwoFixed90 is rotated for
	/// every base except Left. A Hinge at Start or End with base MiddleRight in that subtype
	/// becomes HingeRotatedInverse. For Start and End clips, the 135 subtype rotates any base
	/// except Middle, while the two 90 subtypes rotate only base Right. A HydraulicPivot1 anywhere
	/// other than Top uses the bottom context. A Trolley uses the Chetumal context only for
	/// SystemType Chetumal, and the Huatulco1 context for every other type. Unlisted component
	/// types throw.
	/// </summary>
	public static CanvasContext CanvasCtx(this SystemComponent systemComponent, SystemType systemType, SystemSubType systemSubType) =>
		systemComponent.Type switch
		{
			SystemComponentType.Clip => systemComponent.Position switch
			{
				SystemComponentPosition.Start or SystemComponentPosition.End =>
					systemSubType == SystemSubType.OneDoorTwoFixed135 && systemComponent.Base != SystemComponentBase.Middle ? CanvasContext.ClipRotated :
					systemSubType is SystemSubType.OneDoorTwoFixed90 or SystemSubType.TwoDoorTwoFixed90 && systemComponent.Base == SystemComponentBase.Right ?
						CanvasContext.ClipRotated : CanvasContext.Clip,
				SystemComponentPosition.Top =>
					systemSubType == SystemSubType.OneDoorTwoFixed135 ? CanvasContext.ClipTopRotated : CanvasContext.ClipTop,
				SystemComponentPosition.Bottom => systemSubType switch
				{
					SystemSubType.OneDoorTwoFixed135 when systemComponent.Base != SystemComponentBase.Middle => CanvasContext.ClipBottomRotated,
					SystemSubType.OneDoorTwoFixed90 when systemComponent.Base == SystemComponentBase.Right => CanvasContext.ClipBottomRotated,
					SystemSubType.TwoDoorTwoFixed90 when systemComponent.Base != SystemComponentBase.Left => CanvasContext.ClipBottomRotated,
					_ => CanvasContext.ClipBottom
				},
				_ => CanvasContext.Clip
			},
			SystemComponentType.ClipV =>
				systemSubType == SystemSubType.OneDoorTwoFixed90 && systemComponent.Base == SystemComponentBase.Right ? CanvasContext.ClipVRotated : CanvasContext.ClipV,
			SystemComponentType.Handle => CanvasContext.Handle,
			SystemComponentType.HandleCenter => CanvasContext.Handle,
			SystemComponentType.HandleHole => CanvasContext.HandleHole,
			SystemComponentType.Hinge => systemComponent.Position switch
			{
				SystemComponentPosition.Start or SystemComponentPosition.End => systemSubType switch
				{
					SystemSubType.OneDoorTwoFixed135 when systemComponent.Base is SystemComponentBase.Left or SystemComponentBase.Right => CanvasContext.HingeRotated,
					SystemSubType.OneDoorTwoFixed90 when systemComponent.Base == SystemComponentBase.Right => CanvasContext.HingeRotated,
					SystemSubType.TwoDoorTwoFixed90 when systemComponent.Base == SystemComponentBase.MiddleRight => CanvasContext.HingeRotatedInverse,
					SystemSubType.TwoDoorTwoFixed90 when systemComponent.Base == SystemComponentBase.Right => CanvasContext.HingeRotated,
					_ => CanvasContext.Hinge
				},
				SystemComponentPosition.Top => CanvasContext.HingeTopBivel,
				SystemComponentPosition.Bottom => CanvasContext.HingeBottomBivel,
				_ => CanvasContext.Hinge
			},
			SystemComponentType.HydraulicPivot1 => systemComponent.Position != SystemComponentPosition.Top ? CanvasContext.HydraulicPivot1Bottom : CanvasContext.HydraulicPivot1Top,
			SystemComponentType.HydraulicPivot1Extra => CanvasContext.HydraulicPivot1Extra,
			SystemComponentType.HydraulicPivot2 => CanvasContext.HydraulicPivot2Bottom,
			SystemComponentType.Perforation => CanvasContext.Perforation,
			SystemComponentType.PerforationOffset => CanvasContext.Perforation,
			SystemComponentType.Trolley => systemType == SystemType.Chetumal ? CanvasContext.TrolleyChetumal : CanvasContext.TrolleyHuatulco1,
			SystemComponentType.TrolleyHuatulco => CanvasContext.TrolleyHuatulco2,
			SystemComponentType.HandleButterfly => CanvasContext.HandleButterfly,
			_ => throw new ArgumentOutOfRangeException()
		};

	/// <summary>
	/// Returns a new array on each call, and its length depends on the subtype: OneDoor gives one
	/// entry, while TwoDoorThreeFixed gives five, ending in BaseSmallTopDouble. The angled subtypes
	/// place BaseLeft and BaseRight at the ends. Any subtype without its own arm falls back to a
	/// single BaseRegular instead of throwing.
	/// </summary>
	public static CanvasContext[] CanvasCtx(this SystemSubType systemSubType) =>
		systemSubType switch
		{
			SystemSubType.OneDoor => new[] { CanvasContext.BaseRegular },
			SystemSubType.OneDoorOneFixed => new[] { CanvasContext.BaseRegular, CanvasContext.BaseRegular },
			SystemSubType.OneDoorTwoFixed => new[] { CanvasContext.BaseSmall, CanvasContext.BaseSmall, CanvasContext.BaseSmall },
			SystemSubType.OneDoorTwoFixed135 => new[] { CanvasContext.BaseLeft, CanvasContext.BaseSmall, CanvasContext.BaseRight },
			SystemSubType.OneDoorTwoFixed90 => new[] { CanvasContext.BaseSmall, CanvasContext.BaseSmall, CanvasContext.BaseRight },
			SystemSubType.TwoDoorTwoFixed90 => new[] { CanvasContext.BaseSmall, CanvasContext.BaseSmall, CanvasContext.BaseRight, CanvasContext.BaseRight },
			SystemSubType.TwoDoorTwoFixed => new[] { CanvasContext.BaseSmall, CanvasContext.BaseSmall, CanvasContext.BaseSmall, CanvasContext.BaseSmall },
			SystemSubType.TwoDoorOneFixed => new[] { CanvasContext.BaseRegularShort, CanvasContext.BaseRegularShort, CanvasContext.BaseRegularTopDouble },
			SystemSubType.OneDoorThreeFixed => new[] { CanvasContext.BaseSmall, CanvasContext.BaseSmallShort, CanvasContext.BaseSmall, CanvasContext.BaseSmallTopSingle },
			SystemSubType.TwoDoorThreeFixed => new[] { CanvasContext.BaseSmall, CanvasContext.BaseSmallShort, CanvasContext.BaseSmallShort, CanvasContext.BaseSmall, CanvasContext.BaseSmallTopDouble },
			SystemSubType.OneDoorOneFixedTop => new[] { CanvasContext.BaseRegularShort, CanvasContext.BaseRegularTopSingle },
			SystemSubType.TwoDoorOneFixedTop => new[] { CanvasContext.BaseRegularShort, CanvasContext.BaseRegularShort, CanvasContext.BaseRegularTopDouble },
			SystemSubType.OneDoorTwoFixedSmall => new[] { CanvasContext.BaseRegularShort, CanvasContext.BaseRegular, CanvasContext.BaseRegularTopSingle },
			SystemSubType.TwoDoor => new[] { CanvasContext.BaseRegular, CanvasContext.BaseRegular },
			SystemSubType.CutToSize => new[] { CanvasContext.BaseRegular },
			SystemSubType.CutToSizeRotated => new[] { CanvasContext.BaseRegularRotated },
			SystemSubType.CutToSizeSquare => new[] { CanvasContext.BaseRegularSquare },
			_ => new[] { CanvasContext.BaseRegular }
		};
}
