/*
 * Numbers the days the way System.DayOfWeek does, Sunday 0 to Saturday 6, so a cast between the
 * two keeps the same day. Each day has an EnumLocalizer name. Members are declared alphabetically,
 * but Enum.GetValues returns them in numeric order, Sunday first.
 */
using System.ComponentModel.DataAnnotations;

using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Support.Enums
{
	public enum Day
	{
		[Display(Name = nameof(EnumLocalizer.Day_Friday_Text), ResourceType = typeof(EnumLocalizer))] Friday = 5,
		[Display(Name = nameof(EnumLocalizer.Day_Monday_Text), ResourceType = typeof(EnumLocalizer))] Monday = 1,
		[Display(Name = nameof(EnumLocalizer.Day_Saturday_Text), ResourceType = typeof(EnumLocalizer))] Saturday = 6,
		[Display(Name = nameof(EnumLocalizer.Day_Sunday_Text), ResourceType = typeof(EnumLocalizer))] Sunday = 0,
		[Display(Name = nameof(EnumLocalizer.Day_Thursday_Text), ResourceType = typeof(EnumLocalizer))] Thursday = 4,
		[Display(Name = nameof(EnumLocalizer.Day_Tuesday_Text), ResourceType = typeof(EnumLocalizer))] Tuesday = 2,
		[Display(Name = nameof(EnumLocalizer.Day_Wednesday_Text), ResourceType = typeof(EnumLocalizer))] Wednesday = 3
	}
}
