namespace TelriRo.Core.Localization;

/// <summary>
/// Empty marker type that keys the sidebar resource set for IStringLocalizer.
/// </summary>
public abstract class SidebarLocalizer
{
}
