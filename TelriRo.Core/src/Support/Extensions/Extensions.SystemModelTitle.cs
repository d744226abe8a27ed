using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Models;

namespace TelriRo.Core.Support.Extensions;

public static partial class Extensions
{
	/// <summary>
	/// The title of a system model, as its card header shows it: the localized name of its subtype
	/// (for example "1D+F"), lowered when toLower is set.
	/// </summary>
	public static string ToString(this SystemModel value, ILocalizer localizer, bool toLower = false)
	{
		var result = value.SubType.ToString(localizer);

		return toLower ? result.ToLower() : result;
	}
}
