/*
 * Empty abstract class that ILocalizer uses as the type key for the Filter localizer.
 */
namespace TelriRo.Core.Localization;

public abstract class FilterLocalizer
{
}
