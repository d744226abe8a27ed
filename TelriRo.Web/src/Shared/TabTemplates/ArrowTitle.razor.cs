/*
 * Renders a tab title as spans. With UseArrow set, a left-arrow icon comes before the title;
 * otherwise the title stands alone, with margins on both sides and a fixed 40px height.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace TelriRo.Web.Shared.TabTemplates
{
    public class ArrowTitle : ComponentBase
    {
        [Parameter, EditorRequired]
        public bool UseArrow { get; set; }
        
        [Parameter, EditorRequired]
        public string Title { get; set; } = string.Empty;

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // Each branch uses its own sequence numbers (0–8 and 9–11), so Blazor's diff treats
            // the two layouts as different content when UseArrow flips.
            if (UseArrow)
            {
                __builder.OpenElement(0, "span");
                __builder.AddAttribute(1, "class", "ms-1 active");
                __builder.AddAttribute(2, "style", "padding-top: 0.5rem");
                __builder.OpenComponent<Havit.Blazor.Components.Web.HxIcon>(3);
                __builder.AddAttribute(4, "Icon", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Havit.Blazor.Components.Web.IconBase>((Havit.Blazor.Components.Web.Bootstrap.BootstrapIcon.ArrowLeft)));
                __builder.CloseComponent();
                __builder.CloseElement();
                __builder.AddMarkupContent(5, "\n    ");
                __builder.OpenElement(6, "span");
                __builder.AddAttribute(7, "style", "padding-top: 0.5rem; margin-right: 1rem");
                __builder.AddContent(8, Title);
                __builder.CloseElement();
                // Returning here keeps the plain-title span from being added after the arrow
                // layout.
                return;
            }
            __builder.OpenElement(9, "span");
            __builder.AddAttribute(10, "style", "padding-top: 0.5rem; margin-left: 1rem; margin-right: 1rem; height: 40px;");
            __builder.AddContent(11, Title);
            __builder.CloseElement();
        }
    }
}
