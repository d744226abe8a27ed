using Havit.Blazor.Components.Web.Bootstrap;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Support.Enums;
using TelriRo.Shared.Support;

namespace TelriRo.Web.Shared.ModalTemplates;

/// <summary>
/// The footer for the quick view modal
/// </summary>
public class QuickViewModalFooter : ComponentBase
{
    /// <summary>
    /// The localizer to use
    /// </summary>
    [Inject]
    public ILocalizer Localizer { get; set; } = default!;

    /// <summary>
    /// Whether or not we should submit/save the data
    /// </summary>
    [Parameter]
    [EditorRequired]
    public bool ShouldCall { get; set; } = default!;

    /// <summary>
    /// Is the card editable
    /// </summary>
    [Parameter]
    [EditorRequired]
    public bool IsEditable { get; set; } = default!;

    /// <summary>
    /// If help is present
    /// </summary>
    [Parameter]
    public bool HasHelp { get; set; }

    /// <summary>
    /// The form ID
    /// </summary>
    [Parameter]
    [EditorRequired]
    public string FormId { get; set; } = string.Empty;

    /// <summary>
    /// The submit button text
    /// </summary>
    [Parameter]
    [EditorRequired]
    public string SubmitButtonText { get; set; } = string.Empty;

    /// <summary>
    /// The cancel button text
    /// </summary>
    [Parameter]
    [EditorRequired]
    public string CancelButtonText { get; set; } = string.Empty;

    /// <summary>
    /// Callback for when the cancel button is clicked
    /// </summary>
    [Parameter]
    [EditorRequired]
    public EventCallback CancelButtonClicked { get; set; }

    /// <summary>
    /// Callback for when the help item is clicked
    /// </summary>
    [Parameter]
    public EventCallback HelpButtonClicked { get; set; }

    /// <summary>
    /// Builds the markup of the footer
    /// </summary>
    /// <param name="builder">The render tree builder</param>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "d-flex w-100 justify-content-between");

        builder.OpenElement(2, "div");
        // As in the other footer, the empty left div is kept so the right-hand buttons stay
        // aligned right.
        if (HasHelp)
        {
            builder.OpenComponent<HxButton>(3);
            builder.AddAttribute(4, "Settings", Constants.ButtonSettingsMap[ButtonType.Help]);
            builder.AddAttribute(5, "Tooltip", (string)Localizer.Shared["ButtonHelp_Tooltip"]);
            builder.AddAttribute(6, "Enabled", (bool?)ShouldCall);
            builder.AddAttribute(7, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
            {
                // Guarded again inside the handler, so a click that lands while ShouldCall is
                // false, for example before the disabled state has rendered, does nothing.
                if (ShouldCall)
                {
                    await HelpButtonClicked.InvokeAsync();
                }
            }));
            builder.CloseComponent();
        }
        builder.CloseElement();

        builder.AddMarkupContent(8, "\n    ");
        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "d-flex justify-content-end gap-2");

        builder.OpenComponent<HxButton>(11);
        builder.AddAttribute(12, "Settings", Constants.ButtonSettingsMap[ButtonType.Cancel]);
        builder.AddAttribute(13, "Text", CancelButtonText);
        // Cancel is disabled together with help and save while ShouldCall is false, so the modal
        // cannot be dismissed from here during that time.
        builder.AddAttribute(14, "Enabled", (bool?)ShouldCall);
        builder.AddAttribute(15, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () =>
        {
            if (ShouldCall)
            {
                await CancelButtonClicked.InvokeAsync();
            }
        }));
        builder.CloseComponent();

        // The save button is left out entirely for read-only cards, leaving only cancel on the
        // right.
        if (IsEditable)
        {
            builder.OpenComponent<HxSubmit>(16);
            builder.AddAttribute(17, "Settings", Constants.ButtonSettingsMap[ButtonType.Save]);
            builder.AddAttribute(18, "Text", SubmitButtonText);
            // Unlike the plain footer, the target form id comes from the parent, so it must match
            // the id of the form being submitted.
            builder.AddAttribute(19, "FormId", FormId);
            builder.AddAttribute(20, "Enabled", (bool?)ShouldCall);
            builder.CloseComponent();
        }

        builder.CloseElement();
        builder.CloseElement();
    }
}
