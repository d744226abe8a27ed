/*
 * Empty abstract class that ILocalizer uses as the type key for the Model localizer.
 */
namespace TelriRo.Core.Localization;

public abstract class ModelLocalizer
{
}
