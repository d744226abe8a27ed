// Stand-in for Havit.Blazor.Components.Web.Bootstrap (not served here): the settings objects TelriRo
// fills. An explicit parameter wins over Settings, which wins over the static Defaults.
using Havit.Blazor.Components.Web;

namespace Havit.Blazor.Components.Web.Bootstrap;

public class ButtonSettings
{
    public ThemeColor? Color { get; set; }
    public IconBase? Icon { get; set; }
    public string? CssClass { get; set; }
    public bool? Outline { get; set; }
}

public class CardSettings
{
    public string? CssClass { get; set; }
    public string? BodyCssClass { get; set; }
}

public class GridSettings
{
    public string? TableCssClass { get; set; }
    public bool? Responsive { get; set; }
}

public class ModalSettings
{
    public ModalBackdrop? Backdrop { get; set; }
    public string? ContentCssClass { get; set; }
    public string? DialogCssClass { get; set; }
    public bool? ShowCloseButton { get; set; }
}

public class SearchBoxSettings
{
    public string? CssClass { get; set; }
    public string? InputCssClass { get; set; }
}

public class InputSettings
{
    public ValidationMessageMode? ValidationMessageMode { get; set; }
}

public class InputDateRangeSettings
{
    public bool? ShowClearButton { get; set; }
}

public class OffcanvasSettings
{
    public string? CssClass { get; set; }
}

public class PagerSettings
{
    public string? CssClass { get; set; }
}

public class ProgressIndicatorSettings
{
    public int? Delay { get; set; }
}
