/*
 * Empty abstract class that ILocalizer uses as the type key for the Grid localizer.
 */
namespace TelriRo.Core.Localization;

public abstract class GridLocalizer
{
}
