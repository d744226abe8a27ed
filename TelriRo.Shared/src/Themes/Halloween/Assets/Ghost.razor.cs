/*
 * Renders a fixed ghost illustration as inline SVG. The component has no parameters and no state,
 * so every render emits the same single markup frame.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace TelriRo.Shared.Themes.Halloween.Assets
{
    public class Ghost : ComponentBase
    {
        /// <summary>
        /// BuildRenderTree is written by hand rather than with Razor markup. AddMarkupContent
        /// inserts the string as raw HTML in one frame, so the renderer never diffs the individual
        /// SVG elements, and any change to the drawing means replacing the whole string.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // The embedded style block defines three classes. cls-1 gives the body a light fill
            // and a dark outline. cls-3 paths have stroke-width 0 and keep the default black fill.
            // cls-2 paths are a purple tint at 16% opacity with isolation set. A style element
            // inside inline SVG applies to the whole document, so these class names can clash with
            // other inline SVGs that use the same names. The viewBox sets a 130.79 by 135.57
            // coordinate space that scales to whatever size the container gives it.
            __builder.AddMarkupContent(0, "<svg id=\"ghost\" xmlns=\"http://www.w3.org/2000/svg\" viewBox=\"0 0 130.79 135.57\"><defs><style>\n      .cls-1 {\n        fill: #f2f2f9;\n        stroke: #231f20;\n        stroke-miterlimit: 10;\n      }\n\n      .cls-2 {\n        fill: #5a287f;\n        isolation: isolate;\n        opacity: .16;\n      }\n\n      .cls-2, .cls-3 {\n        stroke-width: 0;\n      }\n    </style></defs>\n  <g id=\"Objects\"><g><path class=\"cls-1\" d=\"m109.38,57.41h0c17.48-15.78,9.58-32.66,5.02-33.54-3.58-.69-5.61,3.46-7.26,5.94-1.99,2.99-4.03,5.07-5.57,6.39-8.54-21.8-25.5-47.01-60.77-30.24-17.24,8.2-22.71,26.19-22.56,46.28-1.84-.62-4.17-1.63-6.73-3.24-2.52-1.58-6.08-4.54-9.06-2.44-3.75,2.64-4.05,20.84,17.54,28.24,1.62,14.99,2.69,22.58.45,32.89-2.8,12.84-7.13,25.19,2.12,26.87,5.93,1.07,14.25-1.34,19.22-5.4.37,3.1,2.11,5.77,6.43,5.9,12.64.4,20.41-13.23,23.18-14.16s17.14,8.43,24.97,5.71c7.82-2.71,4.01-11.33,4.01-11.33,0,0,10.56,2.19,19.31-3.83,8.75-6.02-2.13-13.26-2.13-13.26,0,0,11.48-1.11,12.68-10.29,1.11-8.5-13.35-12.05-20.85-30.49h0Z\"></path>\n      <path class=\"cls-3\" d=\"m45.38,35.64c-4.31-.77-8.55,2.92-9.94,8.15-1.44,5.44,2.69,11.96,9.28,9.35,6.6-2.61,8.55-16.1.65-17.51h0Z\"></path>\n      <path class=\"cls-3\" d=\"m69.53,31.77c3.86-2.08,9.03.1,11.99,4.64,3.07,4.72,1.19,12.2-5.89,11.79s-13.16-12.62-6.1-16.42h0Z\"></path>\n      <path class=\"cls-3\" d=\"m57.98,43.28c-4.09,1.2-4.5,10.01-2.42,11.59,2.08,1.58,3.18-1.78,4.85-2.14s3.66,1.87,5.32-.31c1.66-2.18-1.86-10.87-7.74-9.14h-.01Z\"></path>\n      <path class=\"cls-2\" d=\"m39.26,57.27c-.06-.46-.44-.69-.87-.5-.59.26-1.01.58-1.42,1.08-.37.45-.84.9-1.01,1.47-.15.5.26.93.73.96.71.05,1.45-.5,1.9-1,.53-.58.77-1.23.67-2.01Z\"></path>\n      <path class=\"cls-2\" d=\"m42.16,57.17c-.46-.27-.97-.14-1.36.18-.39.31-.64.88-.85,1.31-.24.5-.41,1.56.39,1.7,1,.17,2.02-1.08,2.34-1.92.17-.46-.12-1.04-.52-1.27Z\"></path>\n      <path class=\"cls-2\" d=\"m45.11,56.15c-.63-.17-1.11.45-1.23.98-.13.59-.24,1.29.16,1.78.12.14.38.2.55.14.88-.3,1.82-2.55.52-2.91h0Z\"></path>\n      <path class=\"cls-2\" d=\"m79.4,49.55c-.27-.25-.67-.25-.94,0-.56.52-.71,1.11-.66,1.85.05.68.11,1.39.6,1.91.27.29.78.29,1.05,0,.49-.52.56-1.230.6-1.91.05-.74-.1-1.33-.66-1.85h.01Z\"></path>\n      <path class=\"cls-2\" d=\"m84.9,50.24c-.46-.64-.89-1.33-1.24-2.04-.58-1.17-2.36-.34-2.06.87.22.89.64,1.67,1.16,2.43.37.56,1.09.8,1.7.45.54-.31.84-1.15.45-1.7h-.01Z\"></path>\n      <path class=\"cls-2\" d=\"m87.51,47.39c-.22-.28-.54-.43-.87-.54-.54-.19-.98-.23-1.53-.12-.2.04-.26.28-.18.44.23.45.5.79.85,1.16.19.19.39.38.64.48.27.12.49.08.77.06.42-.02.65-.37.58-.76-.05-.28-.07-.49-.26-.72Z\"></path></g></g></svg>");
        }
    }
}
