/*
 * Empty abstract class that ILocalizer uses as the type key for the Extra localizer.
 */
namespace TelriRo.Core.Localization;

public abstract class ExtraLocalizer
{
}
