/*
 * Empty abstract class that ILocalizer uses as the type key for the System localizer.
 */
namespace TelriRo.Core.Localization;

public abstract class SystemLocalizer
{
}
