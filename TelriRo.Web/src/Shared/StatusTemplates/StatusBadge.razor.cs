/*
 * Code-behind for a badge that shows Text, with an optional tooltip, icon, icon colour and text
 * colour, each given as a pair of values, plus flags for grid display and a boolean Value.
 * ToBaseCss turns a single theme colour into a Bootstrap text-colour class.
 */
using Havit.Blazor.Components.Web;
using Havit.Blazor.Components.Web.Bootstrap;
using Microsoft.AspNetCore.Components;

namespace TelriRo.Web.Shared.StatusTemplates;

public partial class StatusBadge
{
    [Parameter] public string Text { get; set; } = default!;
    [Parameter] public (string, string)? Tooltip { get; set; }
    [Parameter] public (IconBase IconN, IconBase OtherIconN)? Icon { get; set; }
    [Parameter] public (ThemeColor, ThemeColor)? IconColor { get; set; }
    [Parameter] public (ThemeColor, ThemeColor)? TextColor { get; set; }
    [Parameter] public bool ShowingInGrid { get; set; }
    [Parameter] public bool Value { get; set; }

    private static string ToBaseCss(ThemeColor? themeColor)
    {
        // Null and ThemeColor.None both give an empty string, so no class is added; for example
        // Danger gives "text-danger". A value outside the listed members throws
        // ArgumentOutOfRangeException instead of returning a default.
        return themeColor switch
        {
            null => string.Empty,
            ThemeColor.None => string.Empty,
            ThemeColor.Primary => "text-primary",
            ThemeColor.Secondary => "text-secondary",
            ThemeColor.Success => "text-success",
            ThemeColor.Danger => "text-danger",
            ThemeColor.Warning => "text-warning",
            ThemeColor.Info => "text-info",
            ThemeColor.Light => "text-light",
            ThemeColor.Dark => "text-dark",
            ThemeColor.Link => "text-link",
            _ => throw new ArgumentOutOfRangeException(nameof(themeColor), themeColor, null)
        };
    }
}
