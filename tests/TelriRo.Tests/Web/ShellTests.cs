/*
 * Drives the whole web app through its root component in bUnit and checks what the user sees, what
 * lands in storage and which navigations happen. Each test signs in through the shared base
 * helpers or through the form, then opens an address. Open navigates before rendering so the
 * router starts at that address. Tests that need a fresh start dispose the rendered components and
 * open again, which mirrors the reload that a forced load would cause in a browser. Navigation
 * history records each forced load, so tests can check sign-in, sign-out and settings without a
 * real page reload.
 */
using Bunit;
using Bunit.TestDoubles;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web;

namespace TelriRo.Tests.Web;

/// <summary>
/// The app from its root component: signing in and out, the start page, the header's settings and
/// the refusal of an anonymous visitor, against the backend stand-in.
/// </summary>
public class ShellTests : AppContext
{
    /// <summary>
    /// The bUnit navigation manager keeps the current Uri and every NavigateTo call with its
    /// options, which the tests inspect for ForceLoad.
    /// </summary>
    private BunitNavigationManager Navigation => Services.GetRequiredService<BunitNavigationManager>();

    /// <summary>
    /// The address must be set before Render, because App's router reads the current Uri when it
    /// first renders.
    /// </summary>
    private IRenderedComponent<App> Open(string url)
    {
        Services.GetRequiredService<NavigationManager>().NavigateTo(url);
        return Render<App>();
    }

    private static void SignInForm(IRenderedComponent<App> app, string username, string password)
    {
        // The form renders after an asynchronous step, so the fields are only queried once the
        // password input exists.
        app.WaitForElement("input[type=password]");
        app.Find("input[type=text]").Change(username);
        app.Find("input[type=password]").Change(password);
        app.Find("select").Change("2");
    }

    [Fact]
    public async Task A_wrong_password_or_an_empty_field_keeps_the_user_on_the_form()
    {
        var app = Open("/auth/sign-in");
        SignInForm(app, "administrator", string.Empty);
        await app.Find("form").SubmitAsync();
        // Submitting with an empty password must not leave the form; a required-field message must
        // appear in the validation markup instead.
        app.WaitForAssertion(() => Assert.Contains("Requerido", app.Find(".validation-message, .invalid-feedback").TextContent, StringComparison.OrdinalIgnoreCase));

        app.Find("input[type=password]").Change("wrong");
        await app.Find("form").SubmitAsync();
        // A fixed wait is used because the test checks for something that must not happen; a
        // retrying assertion would pass at once, before the refused request finished.
        await Task.Delay(1500);
        Assert.Equal(string.Empty, Storage.Get("jwt_2", string.Empty));
        // A successful sign-in ends in a forced load, as the sign-in test below checks, so no
        // forced load means the user stayed on the form.
        Assert.DoesNotContain(Navigation.History, i => i.Options.ForceLoad);
    }

    [Fact]
    public async Task The_start_page_sends_a_signed_in_user_to_the_start_screen_of_their_role()
    {
        await AddUser("contabilidad", "Cuentas-2026", UserRole.Accounting);
        await SignedInAs("administrator", "Vidrio-2026");
        var app = Open("/");
        app.WaitForAssertion(() => Assert.EndsWith("/sale/all", Navigation.Uri), TimeSpan.FromSeconds(5));

        // The first render is disposed so the second user's visit starts from a new App instance.
        await DisposeComponentsAsync();
        await SignedInAs("contabilidad", "Cuentas-2026");
        app = Open("/");
        app.WaitForAssertion(() => Assert.EndsWith("/statement", Navigation.Uri), TimeSpan.FromSeconds(5));
    }

    [Fact]
    public void An_anonymous_visitor_is_refused_and_led_to_sign_in()
    {
        var app = Open("/");
        // Without a signed-in user the root page shows the 401 refusal rather than redirecting.
        app.WaitForAssertion(() => Assert.Contains("401", app.Markup));

        app.FindAll("button").Single(i => i.TextContent.Contains("Iniciar sesión")).Click();
        // The sign-in link carries the refused address as the redirect query parameter.
        Assert.Contains("/auth/sign-in?redirect=", Navigation.Uri);
    }

    [Fact]
    public async Task The_settings_switch_the_language_and_the_colour_mode()
    {
        await SignedInAs("administrator", "Vidrio-2026");
        var app = Open("/auth/sign-in");
        // The gear is an icon inside the button, so the click goes to its parent element.
        app.WaitForElement("button .bi-gear").ParentElement!.Click();
        app.WaitForAssertion(() => Assert.Equal(3, app.FindAll(".modal select").Count));
        var selects = app.FindAll(".modal select");
        // The modal holds three selects; setting the second and third to 1 must give the en-US
        // language and dark mode asserted below.
        selects[1].Change("1");
        selects[2].Change("1");
        app.FindAll(".modal button").Single(i => i.TextContent.Contains("Aceptar")).Click();

        // The settings are saved once the modal has closed.
        app.WaitForAssertion(() =>
        {
            Assert.Equal("en-US", Storage.Get("language", string.Empty));
            Assert.Contains(JSInterop.Invocations, i => i.Identifier == "setColorMode" && Equals(i.Arguments[0], "dark"));
            Assert.Contains(Navigation.History, i => i.Options.ForceLoad);
        });
    }

    [Fact]
    public async Task Signing_out_clears_the_token_and_signing_in_stores_it_and_lands_on_the_start_screen()
    {
        await SignedInAs("administrator", "Vidrio-2026");
        var app = Open("/auth/sign-in");
        // Clicking inside the retrying assertion repeats until exactly one button shows the user
        // name; Single throws while there is none.
        app.WaitForAssertion(() => app.FindAll("button").Single(i => i.TextContent.Contains("administrator")).Click());
        app.WaitForAssertion(() => app.FindAll(".modal button").Single(i => i.TextContent.Contains("Aceptar")).Click());

        // The default "x" makes this pass only if the key is present and empty, not merely
        // missing.
        app.WaitForAssertion(() => Assert.Equal(string.Empty, Storage.Get("jwt_2", "x")));
        Assert.Contains(Navigation.History, i => i.Options.ForceLoad && i.Uri.EndsWith("/auth/sign-in"));

        // Each forced load starts the app again at its address.
        await DisposeComponentsAsync();
        app = Open("/auth/sign-in");
        SignInForm(app, "administrator", "Vidrio-2026");
        await app.Find("form").SubmitAsync();
        // AbsolutePath ignores any query, so a forced load to "/" with parameters still counts.
        app.WaitForAssertion(() => Assert.Contains(Navigation.History, i => i.Options.ForceLoad && new Uri(i.Uri).AbsolutePath == "/"), TimeSpan.FromSeconds(5));
        // A stored JWT has three dot-separated parts: header, payload and signature.
        Assert.Equal(3, Storage.Get("jwt_2", string.Empty).Split('.').Length);
        await DisposeComponentsAsync();
        app = Open("/");
        app.WaitForAssertion(() => Assert.EndsWith("/sale/all", Navigation.Uri), TimeSpan.FromSeconds(5));
        app.WaitForElement("table thead");
    }

    [Fact]
    public async Task A_failed_request_shows_a_notification_that_closes()
    {
        await SignedInAs("administrator", "Vidrio-2026");
        var app = Open("/auth/sign-in");
        app.WaitForElement("button .bi-gear");

        // InvokeAsync runs the request on the renderer's dispatcher, so the notification it raises
        // can render.
        await app.InvokeAsync(() => Services.GetRequiredService<TelriRo.Web.Services.IDataService>().Get<TelriRo.Core.Models.Customer>(999));
        app.WaitForAssertion(() => Assert.Contains("Ha ocurrido un Problema", app.Find(".toast").TextContent));

        app.Find(".toast .btn-close").Click();
        app.WaitForAssertion(() => Assert.Empty(app.FindAll(".toast")));
    }

    [Fact]
    public async Task A_refused_date_request_falls_back_to_the_local_date()
    {
        var app = Open("/auth/sign-in");
        app.WaitForElement("input[type=password]");
        var data = Services.GetRequiredService<TelriRo.Web.Services.IDataService>();
        // The token "a.b.c" has the three-part shape of a JWT, but the server does not accept it.
        data.SetDatabase(TenantId.Mazatlan.ToDatabase());
        data.AddAuthToken("a.b.c");

        // The server refuses the token, so the date is today's, not the year 1.
        var date = DateTime.MinValue;
        await app.InvokeAsync(async () => date = await data.GetDate(true));
        Assert.Equal(DateTime.Today, date.Date);
    }
}
