/*
 * Renders one grid row of three ComplexInput controls: a localized quantity label showing
 * Quantity, then two caller-supplied label/value pairs. Each render copies the current parameters
 * straight into the Label and Value attributes, and no state is kept between renders.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Web.Shared.Controls;

namespace TelriRo.Web.Shared.Measure;

public class DisaggregatedRow : ComponentBase
{
    [Inject]
    public required ILocalizer Localizer { get; set; }

    [Parameter]
    [EditorRequired]
    public int Quantity { get; set; }

    [Parameter, EditorRequired]
    public string FirstLabel { get; set; } = string.Empty;

    [Parameter, EditorRequired]
    public string FirstValue { get; set; } = string.Empty;

    [Parameter, EditorRequired]
    public string SecondLabel { get; set; } = string.Empty;

    [Parameter, EditorRequired]
    public string SecondValue { get; set; } = string.Empty;

    [Parameter]
    public string? ContainerCssClass { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        // Null or blank gives "row", and "mt-2" gives "row mt-2". Whitespace-only input such as "
        // " gets no separator and yields "row  ".
        __builder.AddAttribute(1, "class", "row" + (string.IsNullOrWhiteSpace(ContainerCssClass) ? null : " ") + ContainerCssClass);
        __builder.OpenElement(2, "div");
        // The widths 2, 5 and 5 add up to 12 at sm and wider. Below sm, each column spans the full
        // width, and only the first two get a bottom margin.
        __builder.AddAttribute(3, "class", "col-12 col-sm-2 mb-3 mb-sm-0");
        __builder.OpenComponent<ComplexInput>(4);
        // The fixed sequence numbers let the diff match nodes across renders, so they must stay
        // constant and in order when edited. Casting the LocalizedString to string yields its
        // localized value.
        __builder.AddAttribute(5, "Label", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>((string)((Microsoft.Extensions.Localization.IStringLocalizer)Localizer.Form)["Label_Quantity"]));
        // Formats the integer with the current culture.
        __builder.AddAttribute(6, "Value", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Quantity.ToString()));
        __builder.CloseComponent();
        __builder.CloseElement();
        // Keeps the whitespace between the column divs.
        __builder.AddMarkupContent(7, "\n    ");
        __builder.OpenElement(8, "div");
        __builder.AddAttribute(9, "class", "col-12 col-sm-5 mb-3 mb-sm-0");
        __builder.OpenComponent<ComplexInput>(10);
        __builder.AddAttribute(11, "Label", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(FirstLabel));
        __builder.AddAttribute(12, "Value", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(FirstValue));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(13, "\n    ");
        __builder.OpenElement(14, "div");
        __builder.AddAttribute(15, "class", "col-12 col-sm-5");
        __builder.OpenComponent<ComplexInput>(16);
        __builder.AddAttribute(17, "Label", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(SecondLabel));
        __builder.AddAttribute(18, "Value", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(SecondValue));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.CloseElement();
    }
}
