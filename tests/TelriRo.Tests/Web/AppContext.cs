extern alias backend;
using System.Globalization;
using System.Net.Http.Json;
using System.Text.Json;
using Blazored.FluentValidation;
using BlazorDownloadFile;
using Bunit;
using FluentValidation;
using Havit.Blazor.Components.Web;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Auth;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Core.Support.Validation;
using TelriRo.Shared.Themes.Base;
using TelriRo.Shared.Themes.Christmas;
using TelriRo.Web;
using TelriRo.Web.Services;
using TelriRo.Web.Services.Entities;
using TelriRo.Web.Services.Firebase;
using TelriRo.Web.Services.List;
using TelriRo.Web.Services.Notification;
using TelriRo.Web.Services.Pdf;
using TelriRo.Web.Services.Price;
using TelriRo.Web.Services.Theme;
using TelriRo.Web.Services.Utility;
using TelriRo.Web.Services.Zpl;
using TelriRo.Web.Support.Storage;
using TelriRo.Web.Support.Validation;

namespace TelriRo.Tests.Web;

/// <summary>
/// The app's services registered as Program.cs registers them, its typed HttpClient handed the
/// in-process backend stand-in, and the browser's local storage kept in memory.
/// </summary>
public abstract class AppContext : BunitContext
{
    private readonly CultureInfo _uiCulture = CultureInfo.CurrentUICulture;

    protected WebApplicationFactory<backend::Program> Backend { get; } = new();

    protected MemoryLocalStorage Storage { get; } = new();

    protected AppContext()
    {
        CultureInfo.CurrentUICulture = new CultureInfo("es-MX");
        JSInterop.Mode = JSRuntimeMode.Loose;
        // A system drawing is read back from its canvas as a PNG; here a 1×1 one.
        JSInterop.Setup<string>("toBase64", _ => true)
            .SetResult("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");
        Services.AddSingleton<IConfiguration>(new ConfigurationBuilder()
            .AddJsonFile(Path.Combine(System.AppContext.BaseDirectory, "web.appsettings.json")).Build());
        // bUnit registers stand-ins that refuse to authorize; the app's own registrations replace them.
        Services.RemoveAll<Microsoft.AspNetCore.Authorization.IAuthorizationService>();
        Services.RemoveAll<Microsoft.AspNetCore.Authorization.IAuthorizationPolicyProvider>();
        Services.RemoveAll<AuthenticationStateProvider>();
        Services.AddAuthorizationCore();
        Services.AddScoped<AuthenticationStateProvider, TelriRo.Web.Providers.AuthenticationStateProvider>();
        Services.AddHttpClient<TelriRo.Web.Services.Http.HttpClient>().ConfigurePrimaryHttpMessageHandler(() => Backend.Server.CreateHandler());
        Services.AddTransient<IValidator<PayrollPeriod>, PayrollPeriodValidator>();
        Services.AddTransient<IValidator<Payroll>, PayrollValidator>();
        Services.AddTransient<IValidator<Discount>, DiscountValidator>();
        Services.AddScoped<DiscountService>();
        Services.AddSingleton<ILocalStorage>(Storage);
        Services.AddScoped<IDataService, DataService>();
        Services.AddSingleton<IListService, ListService>();
        Services.AddScoped<IEntityService, EntityService>();
        Services.AddScoped<IPriceService, PriceService>();
        Services.AddScoped<IUtilityService, UtilityService>();
        Services.AddScoped<IZplService, ZplService>();
        Services.AddScoped<IPdfService, PdfService>();
        Services.AddBlazorDownloadFile();
        Services.AddScoped<IFirebaseService, FirebaseService>();
        Services.AddScoped<INotificationService, NotificationService>();
        Services.AddScoped<IThemeService, ThemeService>();
        Services.AddLocalization(options => options.ResourcesPath = "Resources");
        Services.AddHxServices();
        Services.AddSingleton<ILocalizer, Localizer>();
        Services.AddSingleton<ITheme, ChristmasTheme>();
    }

    /// <summary>
    /// Signs in against the backend as the app does and keeps the token where the app keeps it.
    /// </summary>
    protected async Task SignedInAs(string username, string password, int tenant = 2)
    {
        var (_, bearer) = await SignIn(username, password, tenant);
        Storage.Set("tenant_id", tenant);
        Storage.Set($"jwt_{tenant}", bearer);
    }

    /// <summary>
    /// Creates a user of the given role through the backend, signed in as the seeded administrator.
    /// </summary>
    protected async Task AddUser(string username, string password, UserRole role)
    {
        var (client, bearer) = await SignIn("administrator", "Vidrio-2026", 2);
        client.DefaultRequestHeaders.Authorization = new("Bearer", bearer);
        (await client.PostAsJsonAsync("api/user", new { Username = username, Password = password, Role = role, IsActive = true })).EnsureSuccessStatusCode();
    }

    /// <summary>
    /// A client of the backend signed in as the seeded administrator of the office the app signs in to.
    /// </summary>
    protected async Task<HttpClient> Client()
    {
        var (client, bearer) = await SignIn("administrator", "Vidrio-2026", 2);
        client.DefaultRequestHeaders.Authorization = new("Bearer", bearer);
        return client;
    }

    /// <summary>
    /// A client of the backend for the office and the token it answers for the user.
    /// </summary>
    private async Task<(HttpClient Client, string? Bearer)> SignIn(string username, string password, int tenant)
    {
        var client = Backend.CreateClient();
        client.DefaultRequestHeaders.Add("tenantId", tenant.To<TenantId>().ToDatabase());
        var result = await (await client.PostAsJsonAsync("api/user/signin", new { Username = username, Password = password })).Content.ReadFromJsonAsync<SignInResult>();
        return (client, result!.Bearer);
    }

    /// <summary>
    /// The app at a screen's route, signed in as the seeded administrator, once its grid (or what
    /// <paramref name="shown"/> names) shows.
    /// </summary>
    protected async Task<IRenderedComponent<App>> OpenAsAdministrator(string url, string shown = "table thead")
    {
        await SignedInAs("administrator", "Vidrio-2026");
        Services.GetRequiredService<NavigationManager>().NavigateTo(url);
        var app = Render<App>();
        app.WaitForElement(shown);
        return app;
    }

    /// <summary>
    /// A seller, a glass fitting and, per (customer, day, total), a saved sale of a fitting line of that total.
    /// </summary>
    protected async Task AddSales(params (string Customer, string Day, float Total)[] sales)
    {
        var client = await Client();
        var address = new { Street = "Av. Del Mar", Number = "10", Suburb = "Centro", PostalCode = new { Code = 82000, State = "Sinaloa", Municipality = "Mazatlán" } };
        (await client.PostAsJsonAsync("api/employee", new { Name = "Ana Ruiz", Phone = "6690000000", Role = 1, IsActive = true, Address = address })).EnsureSuccessStatusCode();
        (await client.PostAsJsonAsync("api/glassfitting", new { Key = "BIS-01", Name = "Bisagra", PriceWithGlass = 250, PriceWithoutGlass = 180, Stock = 10, Minimum = 2, Cost = 100, GlassFittingColorId = 1, IsActive = true })).EnsureSuccessStatusCode();
        var customers = sales.Select(i => i.Customer).Distinct().ToList();
        foreach (var name in customers)
        {
            (await client.PostAsJsonAsync("api/customer", new { Name = name, Type = 0, IsActive = true, Address = address })).EnsureSuccessStatusCode();
        }
        foreach (var (name, day, total) in sales)
        {
            (await client.PostAsJsonAsync("api/note", new
            {
                Date = DateTime.Parse(day).AddHours(10), CustomerId = customers.IndexOf(name) + 1, EmployeeId = 1, PaymentType = 2, Priority = 4,
                Subtotal = total, Total = total, Quotation = false, Status = 0, IsActive = true,
                GlassFittingOrders = new[] { new { GlassFittingId = 1, PriceType = 1, Price = total, Quantity = 1, Total = total, Status = 17, IsActive = true } }
            })).EnsureSuccessStatusCode();
        }
    }

    protected static void Click(IRenderedComponent<App> app, string selector, string text) =>
        app.WaitForAssertion(() => app.FindAll(selector).First(i => i.TextContent.Contains(text) || i.GetAttribute("title")?.StartsWith(text) == true).Click());

    /// <summary>
    /// Opens the add form (or the one the button <paramref name="opener"/> names) and types
    /// "Label=value" pairs into the fields of those labels (a list by the text of its choice).
    /// </summary>
    protected static void AddWith(IRenderedComponent<App> app, string fields, string opener = "Agregar")
    {
        Click(app, "button", opener);
        app.WaitForElement(".modal form");
        Fill(app, fields);
        app.Find(".modal form").Submit();
    }

    protected static void Fill(IRenderedComponent<App> app, string fields)
    {
        foreach (var (label, value) in fields.Split(';').Select(i => i.Split('=')).Select(i => (i[0], i[1])))
        {
            // Found and changed in one renderer turn, so no re-render comes between the two.
            app.InvokeAsync(() =>
            {
                var field = Field(app, label);
                field.Change(field.TagName == "SELECT" ? field.QuerySelectorAll("option").First(i => i.TextContent == value).GetAttribute("value") : value);
            }).Wait();
        }
    }

    /// <summary>
    /// The field of the label: in the open modal, else on the page.
    /// </summary>
    protected static AngleSharp.Dom.IElement Field(IRenderedComponent<App> app, string label) =>
        app.Find($"#{app.FindAll(".modal.show label").Concat(app.FindAll("label")).First(i => i.TextContent == label).GetAttribute("for")}");

    /// <summary>
    /// The sale control once its new note is ready (customer and seller still "NA").
    /// </summary>
    protected async Task<IRenderedComponent<App>> OpenSaleControl(string url = "/sale/control")
    {
        var app = await OpenAsAdministrator(url, "button[title='Seleccionar cliente']");
        app.WaitForAssertion(() => Assert.Contains("NA", app.FindAll("input").Select(i => i.GetAttribute("value"))), TimeSpan.FromSeconds(5));
        return app;
    }

    /// <summary>
    /// A 120 × 80 cm Filtrasol 9 mm piece in the active cut-to-size tab, on the last row, which the
    /// button <paramref name="adder"/> names adds: its glass, then its measures, each in its modal.
    /// </summary>
    protected static void AddFiltrasolPiece(IRenderedComponent<App> app, string adder)
    {
        Click(app, ".tab-pane.active button", adder);
        app.WaitForAssertion(() => app.FindAll(".tab-pane.active tbody tr").Last().Click());
        app.WaitForAssertion(() => app.FindAll(".tab-pane.active tbody tr").Last().QuerySelectorAll("td")[1].QuerySelectorAll("button")[1].Click());
        app.WaitForAssertion(() => Fill(app, "Tipo de vidrio=Filtrasol"));
        app.WaitForAssertion(() => Fill(app, "Espesor del vidrio=9mm"));
        app.Find(".modal.show form").Submit();
        app.WaitForAssertion(() => app.FindAll(".tab-pane.active tbody tr").Last().QuerySelectorAll("td")[2].QuerySelectorAll("button")[1].Click());
        app.WaitForAssertion(() => Fill(app, "Ancho (cm)=120;Alto (cm)=80"));
        app.Find(".modal.show form").Submit();
    }

    protected static void Pick(IRenderedComponent<App> app, string picker, string row)
    {
        Click(app, "button", picker);
        app.WaitForAssertion(() => app.FindAll(".modal.show tbody tr").First(i => i.TextContent.Contains(row)).Click());
        app.WaitForAssertion(() => Assert.Contains(row, app.FindAll("input").Select(i => i.GetAttribute("value"))));
    }

    /// <summary>
    /// The button of a drawn system model's card, once every model is drawn and it is enabled.
    /// </summary>
    protected static AngleSharp.Dom.IElement MeasureButton(IRenderedComponent<App> app, string model, string button) =>
        app.FindAll(".card").First(i => i.QuerySelector(".card-header")?.TextContent.Trim() == model)
            .QuerySelectorAll("button:not([disabled])").First(i => i.TextContent.Contains(button));

    protected static string Rows(IRenderedComponent<App> app) => string.Join("\n", app.FindAll("table tbody tr").Select(i => i.TextContent));

    protected override void Dispose(bool disposing)
    {
        CultureInfo.CurrentUICulture = _uiCulture;
        Backend.Dispose();
        base.Dispose(disposing);
    }
}

/// <summary>
/// The browser's local storage in memory: values kept as JSON, read back with the stored default
/// when a key is missing, as the app's LocalStorage does.
/// </summary>
public class MemoryLocalStorage : ILocalStorage
{
    private readonly Dictionary<string, string> _items = new();

    public TItem Get<TItem>(string key, TItem defaultValue)
    {
        if (!_items.ContainsKey(key)) Set(key, defaultValue);
        return JsonSerializer.Deserialize<TItem>(_items[key]) ?? defaultValue;
    }

    public void Set<TItem>(string key, TItem value) => _items[key] = JsonSerializer.Serialize(value);
}
