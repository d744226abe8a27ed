/*
 * Empty abstract class that ILocalizer uses as the type key for the Dialog localizer.
 */
namespace TelriRo.Core.Localization;

public abstract class DialogLocalizer
{
}
