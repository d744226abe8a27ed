/*
 * Three bevel sizes numbered 0 to 2, each captioned from EnumLocalizer through Display. OneInch,
 * at zero, is the default value.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Support.Enums;

public enum BevelType
{
	[Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.BevelType_OneInch_Text))]
	OneInch,
	[Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.BevelType_OneInchOneQuarter_Text))]
	OneInchOneQuarter,
	[Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.BevelType_OneInchOneHalf_Text))]
	OneInchOneHalf,
}
