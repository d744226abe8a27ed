/*
 * Renders a fixed 20-by-20 pixel SVG drawing as a Blazor component, with no parameters or state,
 * so every render produces the same output. The drawing is a filled disc, white circles and an
 * ellipse, and small black circles, some of them in a group. SVG paints later shapes over earlier
 * ones, so the order of the builder calls sets what shows on top.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace TelriRo.Shared.Themes.Christmas.Assets
{
    public partial class Squirrel : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // The base call runs first, so any content it adds comes before the svg element.
            base.BuildRenderTree(__builder);
            // Each sequence number is a fixed literal that the renderer uses to match frames
            // between renders, so a new shape needs its own unused number rather than renumbering
            // existing ones.
            __builder.OpenElement(0, "svg");
            __builder.AddAttribute(1, "width", "20px");
            __builder.AddAttribute(2, "height", "20px");
            // The viewBox matches width and height, so one unit is one pixel, and the disc at
            // (10,10) with r=10 spans exactly 0 to 20 on both axes.
            __builder.AddAttribute(3, "viewBox", "0 0 20 20");
            __builder.AddAttribute(4, "version", "1.1");
            __builder.AddAttribute(5, "xmlns", "http://www.w3.org/2000/svg");
            __builder.AddAttribute(6, "xmlns:xlink", "http://www.w3.org/1999/xlink");
            // This text goes in as one markup block, and the HTML comments in it reach the
            // browser, which ignores them.
            __builder.AddMarkupContent(7, " <!-- <rect id=\"boundingBox\" width=\"500\" height=\"500\" x=\"653.5\" y=\"602.5\" fill=\"transparent\"/> -->\r\n <circle cx=\"10\" cy=\"10\" r=\"10\" fill=\"#968250\"/>\r\n <!-- <circle cx=\"17\" cy=\"7\" r=\"3\" fill=\"#968250\"/> -->\r\n <circle cx=\"8\" cy=\"14\" r=\"3\" fill=\"white\"/>\r\n <circle cx=\"8.5\" cy=\"8\" r=\"2\" fill=\"white\"/>\r\n ");
            __builder.OpenElement(8, "g");
            __builder.AddAttribute(9, "class", "svelte-1gqx4a0");
            __builder.OpenElement(10, "circle");
            __builder.AddAttribute(11, "cx", "8.5");
            __builder.AddAttribute(12, "cy", "8.5");
            __builder.AddAttribute(13, "r", "0.6");
            __builder.AddAttribute(14, "fill", "black");
            __builder.AddAttribute(15, "class", "svelte-1gqx4a0");
            __builder.CloseElement();
            __builder.AddMarkupContent(16, " ");
            __builder.OpenElement(17, "circle");
            __builder.AddAttribute(18, "cx", "8.5");
            __builder.AddAttribute(19, "cy", "8");
            __builder.AddAttribute(20, "r", "0.6");
            __builder.AddAttribute(21, "fill", "black");
            __builder.AddAttribute(22, "class", "svelte-1gqx4a0");
            __builder.CloseElement();
            __builder.AddMarkupContent(23, " ");
            __builder.OpenElement(24, "circle");
            __builder.AddAttribute(25, "cx", "10");
            __builder.AddAttribute(26, "cy", "5");
            __builder.AddAttribute(27, "fill", "black");
            __builder.AddAttribute(28, "r", "2");
            __builder.AddAttribute(29, "class", "svelte-1gqx4a0");
            __builder.CloseElement();
            __builder.AddMarkupContent(30, " ");
            __builder.CloseElement();
            __builder.AddMarkupContent(31, " ");
            // The ellipse spans x 4 to 12 and y 8 to 18, so the white circle at (8,14) with r=3
            // lies entirely inside it.
            __builder.OpenElement(32, "ellipse");
            __builder.AddAttribute(33, "rx", "4");
            __builder.AddAttribute(34, "ry", "5");
            __builder.AddAttribute(35, "cx", "8");
            __builder.AddAttribute(36, "cy", "13");
            __builder.AddAttribute(37, "fill", "white");
            __builder.AddAttribute(38, "class", "svelte-1gqx4a0");
            __builder.CloseElement();
            __builder.AddMarkupContent(39, " ");
            // This circle shares its centre with the r=2 circle in the group, and both are black,
            // so it leaves the outline unchanged.
            __builder.OpenElement(40, "circle");
            __builder.AddAttribute(41, "cx", "10");
            __builder.AddAttribute(42, "cy", "5");
            __builder.AddAttribute(43, "r", "1");
            __builder.AddAttribute(44, "fill", "black");
            __builder.AddAttribute(45, "class", "svelte-1gqx4a0");
            __builder.CloseElement();
            // This closes the svg element opened at sequence 0, which keeps the open and close
            // calls balanced.
            __builder.CloseElement();
        }
    }
}
