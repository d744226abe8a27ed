using Havit.Blazor.Components.Web.Bootstrap;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using TelriRo.Core.Support.Components.Settings;

namespace TelriRo.Web.Shared.ModalTemplates;

/// <summary>
/// A labelled select of a modal form over <see cref="Source"/>: <see cref="ValueExpression"/> gives an
/// item's value and <see cref="TextExpression"/> its text.
/// </summary>
public class FormSelect<TItem, TValue> : ComponentBase
{
    [Parameter]
    public TValue Value { get; set; } = default!;

    [Parameter]
    public EventCallback<TValue> ValueChanged { get; set; }

    [Parameter]
    public IEnumerable<TItem>? Source { get; set; }

    [Parameter]
    public Func<TItem, TValue> ValueExpression { get; set; } = default!;

    [Parameter]
    public Func<TItem, string> TextExpression { get; set; } = default!;

    [Parameter]
    public string? Title { get; set; }

    /// <summary>
    /// Settings of the component whose form holds the select
    /// </summary>
    [Parameter]
    public ComponentSettings Settings { get; set; } = default!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "mb-3");
        builder.OpenComponent<HxSelect<TValue, TItem>>(2);
        builder.AddAttribute(3, "Label", Title);
        builder.AddAttribute(4, "Data", Source);
        builder.AddAttribute(5, "ValueSelector", ValueExpression);
        builder.AddAttribute(6, "TextSelector", TextExpression);
        builder.AddAttribute(7, "Value", Value);
        builder.AddAttribute(8, "ValueChanged", ValueChanged);
        builder.CloseComponent();
        builder.CloseElement();
    }
}
