using System.Linq.Expressions;

using Havit.Blazor.Components.Web;
using Havit.Blazor.Components.Web.Bootstrap;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using TelriRo.Core.Support.Components.Settings;

namespace TelriRo.Web.Shared.ModalTemplates;

/// <summary>
/// A labelled field of a modal form: a number input, a check box or a text input, by <see cref="Type"/>.
/// </summary>
public class FormInput<TValue> : ComponentBase
{
    [Parameter]
    public InputType Type { get; set; }

    [Parameter]
    public string? Title { get; set; }

    [Parameter]
    public TValue Value { get; set; } = default!;

    [Parameter]
    public EventCallback<TValue> ValueChanged { get; set; }

    [Parameter]
    public Expression<Func<TValue>>? ValueExpression { get; set; }

    /// <summary>
    /// Settings of the component whose form holds the field
    /// </summary>
    [Parameter]
    public ComponentSettings Settings { get; set; } = default!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "mb-3");
        builder.OpenComponent(2, Type switch
        {
            InputType.Number => typeof(HxInputNumber<TValue>),
            InputType.Check => typeof(HxCheckbox),
            _ => typeof(HxInputText)
        });
        builder.AddAttribute(3, Type == InputType.Check ? "Text" : "Label", Title);
        builder.AddAttribute(4, "Value", Value);
        builder.AddAttribute(5, "ValueChanged", ValueChanged);
        builder.AddAttribute(6, "ValueExpression", ValueExpression);
        builder.CloseComponent();
        builder.CloseElement();
    }
}
