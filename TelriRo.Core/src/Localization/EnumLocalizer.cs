/*
 * Empty abstract class that ILocalizer uses as the type key for the Enum localizer.
 */
namespace TelriRo.Core.Localization;

public abstract class EnumLocalizer
{
}
