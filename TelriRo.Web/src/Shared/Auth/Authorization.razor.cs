/*
 * Renders one of two views from the AuthorizationStatus parameter: a spinner with a localized
 * "authorizing" heading, or a 401 card whose sign-in button navigates away. The page title is
 * built from the same status through GetTitle, so the title and the body always agree. The
 * injected localizer supplies every visible string except the fixed "401" number. The injected
 * NavigationManager supplies both the current address and the navigation.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;

namespace TelriRo.Web.Shared.Auth
{
    /// <summary>
    /// Shown while authorization is pending, and as a 401 page with a sign-in button otherwise.
    /// </summary>
    public class Authorization : ComponentBase
    {
        /// <summary>
        /// Set by the parent component. It decides both the page title and which branch renders.
        /// </summary>
        [Parameter]
        public AuthorizationStatus AuthorizationStatus { get; set; }

        /// <summary>
        /// The null! initializer only silences nullable warnings. Blazor injects the real instance
        /// before the first render, so it is never read as null here.
        /// </summary>
        [Inject]
        private ILocalizer Loc { get; set; } = null!;

        [Inject]
        private NavigationManager NavigationManager { get; set; } = null!;

        /// <summary>
        /// The sequence numbers 0 to 35 are fixed per source position, and Blazor's diffing
        /// compares them between renders. When editing, keep each number constant and unique rather
        /// than computing it.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // PageTitle is rebuilt on every render. A status change from Authorizing to another
            // value therefore also swaps the title.
            __builder.OpenComponent<PageTitle>(0);
            // The page title is the localized component name from GetTitle, wrapped in the shared
            // AppTitle format.
            __builder.AddAttribute(1, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.AddContent(2, Loc.Shared["AppTitle", Loc.Component[GetTitle()]]);
            }));
            __builder.CloseComponent();
            // Every status other than Authorizing falls through to the not-authorized card.
            if (AuthorizationStatus == AuthorizationStatus.Authorizing)
            {
                __builder.OpenElement(3, "div");
                __builder.AddAttribute(4, "class", "d-flex m-3");
                __builder.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxSpinner>(5);
                // TypeCheck passes its value through unchanged. It only makes the attribute's
                // expected type explicit.
                __builder.AddAttribute(6, "Type", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Havit.Blazor.Components.Web.Bootstrap.SpinnerType>((Havit.Blazor.Components.Web.Bootstrap.SpinnerType.Grow)));
                __builder.AddAttribute(7, "Color", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Havit.Blazor.Components.Web.Bootstrap.ThemeColor>((Havit.Blazor.Components.Web.Bootstrap.ThemeColor.Primary)));
                __builder.CloseComponent();
                __builder.AddMarkupContent(8, "\n        ");
                __builder.OpenElement(9, "h4");
                __builder.AddAttribute(10, "class", "text-primary ms-2");
                __builder.AddContent(11, Loc.Auth["Authorizing_Text"]);
                __builder.CloseElement();
                __builder.CloseElement();
            }
            else
            {
                // The HxCard gets its whole body through the BodyTemplate fragment, rendered with
                // a separate builder.
                __builder.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxCard>(12);
                __builder.AddAttribute(13, "BodyTemplate", (RenderFragment)(__builder2 =>
                {
                    __builder2.OpenElement(14, "div");
                    __builder2.AddAttribute(15, "class", "d-flex flex-column flex-lg-row mx-5 mt-5");
                    // The "401" heading and its layout are static markup, so this text is not
                    // localized.
                    __builder2.AddMarkupContent(16, "<div class=\"d-flex my-auto mt-5 mx-5 px-lg-auto\"><h1 class=\"text-primary mx-auto mb-4\" style=\"font-size: 15em;\">401</h1></div>\n                ");
                    __builder2.OpenElement(17, "div");
                    __builder2.AddAttribute(18, "class", "d-flex my-auto mx-5 flex-column");
                    __builder2.OpenElement(19, "h1");
                    __builder2.AddAttribute(20, "class", "text-primary");
                    __builder2.AddContent(21, Loc.Auth["NotAuthorized_Title"]);
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(22, "\n                    ");
                    __builder2.OpenElement(23, "h6");
                    __builder2.AddAttribute(24, "class", "text-primary mt-4");
                    __builder2.AddContent(25, Loc.Auth["NotAuthorized_Text"]);
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(26, "\n            ");
                    __builder2.OpenElement(27, "div");
                    __builder2.AddAttribute(28, "class", "d-flex justify-content-center mt-5 mt-lg-0 me-lg-5 justify-content-lg-end");
                    // Raises the button's stacking order so it can still be clicked where the
                    // large 401 heading overlaps it on narrow layouts.
                    __builder2.AddAttribute(29, "style", "z-index: 999;");
                    __builder2.OpenComponent<Havit.Blazor.Components.Web.Bootstrap.HxButton>(30);
                    __builder2.AddAttribute(31, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>((Loc.Auth["ButtonSignIn_Text"])));
                    // The value is wrapped in Nullable to match the type that TypeCheck declares
                    // for this attribute.
                    __builder2.AddAttribute(32, "Color", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<Havit.Blazor.Components.Web.Bootstrap.ThemeColor>>((new System.Nullable<Havit.Blazor.Components.Web.Bootstrap.ThemeColor>(Havit.Blazor.Components.Web.Bootstrap.ThemeColor.Primary))));
                    __builder2.AddAttribute(33, "Size", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<Havit.Blazor.Components.Web.Bootstrap.ButtonSize>>((new System.Nullable<Havit.Blazor.Components.Web.Bootstrap.ButtonSize>(Havit.Blazor.Components.Web.Bootstrap.ButtonSize.Large))));
                    __builder2.AddAttribute(34, "CssClass", (object?)"me-lg-5");
                    // Passing this as the receiver lets Blazor re-render this component after the
                    // click handler runs.
                    __builder2.AddAttribute(35, "OnClick", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>((Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, (System.Action)(() =>
                    {
                        // The current Uri is passed to the login URL, presumably so sign-in can
                        // return to this page.
                        NavigationManager.NavigateTo(NavigationPath.AuthSignIn.ToUrl(NavigationManager.Uri));
                    })))));
                    __builder2.CloseComponent();
                    __builder2.CloseElement();
                }));
                __builder.CloseComponent();
            }
        }

        /// <summary>
        /// Builds the localization key, either Authorization_Authorizing or
        /// Authorization_Unauthorized.
        /// </summary>
        private string GetTitle()
        {
            // Any status other than Authorizing maps to "Unauthorized". For example,
            // AuthorizationStatus.Authorizing gives "Authorization_Authorizing". Because nameof
            // ties the key prefix to the class name, renaming the class changes both keys and the
            // localized titles would no longer be found.
            var component = AuthorizationStatus == AuthorizationStatus.Authorizing ? "Authorizing" : "Unauthorized";
            // The result is used as a key into Loc.Component, not shown directly.
            return $"{nameof(Authorization)}_{component}";
        }
    }
}
