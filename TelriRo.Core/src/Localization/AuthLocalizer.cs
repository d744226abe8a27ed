namespace TelriRo.Core.Localization;

/// <summary>
/// Empty marker type that keys the sign-in resource set for IStringLocalizer.
/// </summary>
public abstract class AuthLocalizer
{
}
