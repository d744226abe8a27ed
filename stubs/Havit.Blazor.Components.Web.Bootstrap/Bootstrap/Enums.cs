// Stand-in for Havit.Blazor.Components.Web.Bootstrap (not served here): the enum values TelriRo uses.
namespace Havit.Blazor.Components.Web.Bootstrap;

public enum ThemeColor { None, Primary, Secondary, Success, Danger, Warning, Info, Light, Dark, Link }

public enum BadgeType { Regular, RoundedPill }

public enum ButtonSize { Small, Large }

public enum ModalSize { Regular, Small, Large, ExtraLarge }

public enum ModalFullscreen { ExtraLargeDown, XlDown }

public enum ModalBackdrop { Static }

public enum CardImagePlacement { Top, Bottom, Left }

public enum TabPanelVariant { Card, Pills }

/// <summary>
/// Every tab's content is rendered, the inactive ones hidden, so they keep their state.
/// </summary>
public enum TabPanelRenderMode { AllTabs }

public enum OffcanvasSize { Small }

public enum OffcanvasPlacement { Start, End }

public enum OffcanvasRenderMode { OpenOnly, Always }

public enum InputSize { Large }

public enum ValidationMessageMode { All }

public enum SpinnerType { Border, Grow }

public enum NavOrientation { Horizontal, Vertical }

public enum ColorMode { None, Light, Dark }

public enum SidebarResponsiveBreakpoint { Never, Sm, Md, Lg, Xl, Xxl }

internal static class EnumCss
{
    public static string Name(this ThemeColor color) => color.ToString().ToLowerInvariant();
}
