using Havit.Blazor.Components.Web.Bootstrap;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Support.Components.Settings;
using TelriRo.Core.Support.Enums;
using TelriRo.Shared.Support;

namespace TelriRo.Web.Shared.ModalTemplates;

/// <summary>
/// The footer for a modal
/// </summary>
public class ModalFooter : ComponentBase
{
    /// <summary>
    /// The localizer to use
    /// </summary>
    [Inject]
    public ILocalizer Localizer { get; set; } = default!;

    /// <summary>
    /// Callback for when the help item is clicked
    /// </summary>
    [Parameter]
    public EventCallback HelpButtonClicked { get; set; }

    /// <summary>
    /// Settings governing the modal
    /// </summary>
    [Parameter]
    [EditorRequired]
    public ComponentSettings Settings { get; set; } = default!;

    /// <summary>
    /// Whether or not we should submit/save the data
    /// </summary>
    [Parameter]
    [EditorRequired]
    public bool ShouldCall { get; set; } = default!;

    /// <summary>
    /// If help is present
    /// </summary>
    [Parameter]
    public bool HasHelp { get; set; }

    /// <summary>
    /// Builds the markup of the footer
    /// </summary>
    /// <param name="builder">The render tree builder</param>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "d-flex w-100 justify-content-between gap-2");

        builder.OpenElement(2, "div");
        // The left div is always emitted, even when empty, so justify-content-between keeps the
        // save button on the right.
        if (HasHelp)
        {
            builder.OpenComponent<HxButton>(3);
            builder.AddAttribute(4, "Settings", Constants.ButtonSettingsMap[ButtonType.Help]);
            builder.AddAttribute(5, "Tooltip", (string)Localizer.Shared["ButtonHelp_Tooltip"]);
            // Wraps the parent's parameterless callback, so a click runs it with the parent as the
            // receiver and the parent re-renders.
            builder.AddAttribute(6, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HelpButtonClicked));
            builder.CloseComponent();
        }
        builder.CloseElement();

        builder.AddMarkupContent(7, "\n    ");
        builder.OpenElement(8, "div");
        builder.OpenComponent<HxSubmit>(9);
        builder.AddAttribute(10, "Settings", Constants.ButtonSettingsMap[ButtonType.Save]);
        builder.AddAttribute(11, "Text", (string)Localizer.Shared["ButtonSave_Text"]);
        // The submit button targets a form by this fixed id, so the modal's form must carry the
        // same id or the button submits nothing.
        builder.AddAttribute(12, "FormId", "EnTEtermiKAdINdWInCE");
        // The save button is enabled only while ShouldCall is true; the cast matches the nullable
        // Enabled parameter.
        builder.AddAttribute(13, "Enabled", (bool?)ShouldCall);
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
    }
}
