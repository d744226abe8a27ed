/*
 * Configures and starts the Blazor WebAssembly client: it mounts App and HeadOutlet, registers
 * authentication, HTTP, validation, storage, localization, theme and application services, then
 * builds the host. Before running, it reads the saved language from local storage, falls back to
 * es-MX when that value is not in the supported cultures, and makes the result the default thread
 * culture and UI culture. This step comes after Build because local storage is resolved from the
 * built host, and before RunAsync so components render in that culture.
 */
using System.Globalization;
using BlazorDownloadFile;
using Blazored.FluentValidation;
using Blazored.LocalStorage;
using FluentValidation;
using Havit.Blazor.Components.Web;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Microsoft.AspNetCore.DataProtection;
using Microsoft.Extensions.Localization;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Models;
using TelriRo.Core.Support;
using TelriRo.Core.Support.Validation;
using TelriRo.Web.Support.Validation;
using TelriRo.Shared.Support;
using TelriRo.Shared.Themes.Base;
using TelriRo.Shared.Themes.Christmas;
using TelriRo.Web;
using TelriRo.Web.Providers;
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
using TelriRo.Web.Support.Functions;
using TelriRo.Web.Support.Storage;

var builder = WebAssemblyHostBuilder.CreateDefault(args);
builder.RootComponents.Add<App>("#app");
builder.RootComponents.Add<HeadOutlet>("head::after");

builder.Services.AddAuthorizationCore();
builder.Services.AddAuthenticationCore();
// The fully qualified names are needed because the app's provider shares its class name with the
// framework's abstract base it is registered under.
builder.Services.AddScoped<Microsoft.AspNetCore.Components.Authorization.AuthenticationStateProvider, TelriRo.Web.Providers.AuthenticationStateProvider>();
// The plain HttpClient resolves relative URLs against the host's base address and fails any
// request that takes longer than 30 seconds.
builder.Services.AddScoped(_ => new HttpClient {BaseAddress = new Uri(builder.HostEnvironment.BaseAddress), Timeout = TimeSpan.FromSeconds(30)});
builder.Services.AddHttpClient<TelriRo.Web.Services.Http.HttpClient>();
builder.Services.AddDataProtection().SetDefaultKeyLifetime(TimeSpan.FromDays(365));
builder.Services.AddTransient<IValidator<PayrollPeriod>, PayrollPeriodValidator>();
builder.Services.AddTransient<IValidator<Payroll>, PayrollValidator>();
builder.Services.AddTransient<IValidator<Discount>, DiscountValidator>();
builder.Services.AddBlazoredLocalStorage();
builder.Services.AddScoped<ILocalStorage, LocalStorage>();
builder.Services.AddScoped<IDataService, DataService>();
builder.Services.AddScoped<DiscountService>();
builder.Services.AddSingleton<IListService, ListService>();
builder.Services.AddScoped<IEntityService, EntityService>();
builder.Services.AddScoped<IPriceService, PriceService>();
builder.Services.AddScoped<IUtilityService, UtilityService>();
builder.Services.AddScoped<IZplService, ZplService>();
builder.Services.AddScoped<IPdfService, PdfService>();
builder.Services.AddBlazorDownloadFile();
builder.Services.AddScoped<IFirebaseService, FirebaseService>();
builder.Services.AddScoped<INotificationService, NotificationService>();
builder.Services.AddScoped<IThemeService, ThemeService>();
builder.Services.AddLocalization(options => { options.ResourcesPath = "Resources"; });
builder.Services.AddHxServices();
builder.Services.AddSingleton<ILocalizer, Localizer>();
// Every component that asks for ITheme gets the same ChristmasTheme instance.
builder.Services.AddSingleton<ITheme, ChristmasTheme>();

Functions.Havit.SetupDefaults();

var host = builder.Build();

var localStorage = host.Services.GetRequiredService<ILocalStorage>();
// When nothing is stored under "language", es-MX is returned.
var language = localStorage.Get("language", "es-MX");
var culture = new CultureInfo("es-MX");

// An unsupported stored value such as "fr-FR" is overwritten with es-MX and culture stays es-MX; a
// supported value replaces culture.
if (Constants.SupportedCultures.All(i => language != i)) localStorage.Set("language", culture.Name);
else culture = new CultureInfo(language);

CultureInfo.DefaultThreadCurrentCulture = culture;
CultureInfo.DefaultThreadCurrentUICulture = culture;

await host.RunAsync();
