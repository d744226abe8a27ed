/*
 * Empty abstract class that ILocalizer uses as the type key for the Form localizer.
 */
namespace TelriRo.Core.Localization;

public abstract class FormLocalizer
{
}
