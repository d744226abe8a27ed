/*
 * Keeps one shared Havit settings object per component kind, each set to the app's glassmorphism
 * CSS classes.
 */
using Havit.Blazor.Components.Web.Bootstrap;

namespace TelriRo.Shared.Support.Settings;

internal static class HxComponentSettings{
    public static readonly CardSettings HxCardSettings = new(){
        CssClass = "glassmorphism-background",
    };

    /// <summary>
    /// Fully qualified because this namespace has its own GridSettings class.
    /// </summary>
    public static readonly Havit.Blazor.Components.Web.Bootstrap.GridSettings HxGridSettings = new(){
        TableCssClass = "glassmorphism-grid"
    };

    /// <summary>
    /// A static backdrop plus no close button means clicking outside or a header X cannot dismiss
    /// the modal.
    /// </summary>
    public static readonly ModalSettings HxModalSettings = new(){
        Backdrop = ModalBackdrop.Static,
        ContentCssClass = "glassmorphism-modal-background-backdrop",
        DialogCssClass = "box",
        ShowCloseButton = false,
    };

    public static readonly SearchBoxSettings HxSearchBoxSettings = new(){
        CssClass = "w-100",
        InputCssClass = "glassmorphism-input"
    };
}
