/*
 * Empty abstract class that ILocalizer uses as the type key for the Shared localizer.
 */
namespace TelriRo.Core.Localization;

public abstract class SharedLocalizer
{
}
