/*
 * Empty abstract class that ILocalizer uses as the type key for the Modal localizer.
 */
namespace TelriRo.Core.Localization;

public abstract class ModalLocalizer
{
}
