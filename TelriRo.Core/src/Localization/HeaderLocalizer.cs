/*
 * Empty abstract class that ILocalizer uses as the type key for the Header localizer.
 */
namespace TelriRo.Core.Localization;

public abstract class HeaderLocalizer
{
}
