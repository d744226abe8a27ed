/*
 * Empty abstract class that ILocalizer uses as the type key for the Component localizer.
 */
namespace TelriRo.Core.Localization;

public abstract class ComponentLocalizer
{
}
