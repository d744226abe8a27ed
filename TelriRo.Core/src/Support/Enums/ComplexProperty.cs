/*
 * Numbers six properties from 0 to 5. Only Dimensions and Specs have Display names, and each is
 * read from EnumLocalizer because ResourceType is set.
 */
using System.ComponentModel.DataAnnotations;

using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Support.Enums
{
	public enum ComplexProperty
	{
		Concept = 0,
		[Display(Name = nameof(EnumLocalizer.ComplexProperty_Dimensions_Text), ResourceType = typeof(EnumLocalizer))] Dimensions = 1,
		DimensionsExtra = 2,
		FullSpecs = 3,
		[Display(Name = nameof(EnumLocalizer.ComplexProperty_Specs_Text), ResourceType = typeof(EnumLocalizer))] Specs = 4,
		Period = 5,
	}
}
