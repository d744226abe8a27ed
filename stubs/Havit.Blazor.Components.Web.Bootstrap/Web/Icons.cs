// Stand-in for Havit.Blazor.Components.Web (not served here): the icon base, the icon component, the
// input type and the service registration TelriRo calls.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.DependencyInjection;

namespace Havit.Blazor.Components.Web;

/// <summary>
/// An icon that renders as an element with the CSS classes of its icon set.
/// </summary>
public abstract class IconBase
{
    internal abstract string CssClassName { get; }
}

public class HxIcon : ComponentBase
{
    [Parameter] public IconBase? Icon { get; set; }
    [Parameter] public string? CssClass { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (Icon is null)
        {
            return;
        }

        builder.OpenElement(0, "i");
        builder.AddAttribute(1, "class", Css.Join("hx-icon", Icon.CssClassName, CssClass));
        builder.CloseElement();
    }
}

/// <summary>
/// Number and Check are the kinds the app's own form fields take beside the text inputs' two.
/// </summary>
public enum InputType
{
    Text,
    Password,
    Number,
    Check
}

public static class ServiceCollectionExtensions
{
    /// <summary>
    /// The components of this stand-in need no services; the call is kept for the app's start.
    /// </summary>
    public static IServiceCollection AddHxServices(this IServiceCollection services) => services;
}

internal static class Css
{
    public static string Join(params string?[] classes) => string.Join(" ", classes.Where(i => !string.IsNullOrWhiteSpace(i)));
}
