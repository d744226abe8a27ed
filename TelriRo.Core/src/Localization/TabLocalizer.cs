/*
 * Empty abstract class that ILocalizer uses as the type key for the Tab localizer.
 */
namespace TelriRo.Core.Localization;

public abstract class TabLocalizer
{
}
