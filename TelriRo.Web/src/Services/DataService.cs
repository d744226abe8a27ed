/*
 * Gives the Blazor client one typed gateway to the REST API: it turns model types into endpoint
 * paths, sends each request through the wrapper's AsyncRetryPolicy, and uses the status code to
 * return a value, show a notification or redirect to sign-in. Nearly every public call runs
 * ToEndpoint, then the request, then Validate, and shows an internet error instead of throwing
 * when an HttpRequestException occurs. Post and Put first run Sanitize, which changes the caller's
 * object in place. Shared state is the cached server date plus whatever the wrapped client holds
 * (database, auth token, default headers).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using Havit.Blazor.Components.Web.Bootstrap;
using Havit.Collections;
using iText.IO.Image;
using iText.Layout.Element;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Polly;
using TelriRo.Core.Models;
using TelriRo.Core.Support;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Services.Notification;
using TelriRo.Web.Support.Storage;
using HttpClient = TelriRo.Web.Services.Http.HttpClient;
using HttpStatusCode = System.Net.HttpStatusCode;

namespace TelriRo.Web.Services
{
    public class DataService : IDataService
    {
        private readonly HttpClient _httpClient;
        private readonly NavigationManager _navigationManager;
        private readonly INotificationService _notificationService;
        private readonly ILocalStorage _localStorage;
        private readonly ILogger<DataService> _logger;

        /// <summary>
        /// Cached server date; it stays null until a date request succeeds, so GetDate keeps asking
        /// the server until then.
        /// </summary>
        private DateTime? _globalDateTime;
        /// <summary>
        /// Relative path that GetLogo resolves against the app's base URI.
        /// </summary>
        private const string Logo = "img/logo.png";

        public DataService(
            HttpClient httpClient,
            NavigationManager navigationManager,
            INotificationService notificationService,
            ILocalStorage localStorage,
            ILogger<DataService> logger)
        {
            _httpClient = httpClient;
            _navigationManager = navigationManager;
            _notificationService = notificationService;
            _localStorage = localStorage;
            _logger = logger;
        }

        public void SetDatabase(string dbName) => _httpClient.SetDatabase(dbName);

        /// <summary>
        /// Builds the request path from the type name. List&lt;T&gt; is unwrapped only for the
        /// default arm, so List&lt;CustomerView&gt; gives "customer/view" ("CustomerView" becomes
        /// "Customer/View", then lowercase). The named arms test typeof(TItem).Name itself, so a
        /// List&lt;&gt; never matches them.
        /// </summary>
        private static string ToEndpoint<TItem>(int? id = null, string? query = null)
        {
            var itemType = typeof(TItem);
            if (itemType.IsGenericType && itemType.GetGenericTypeDefinition() == typeof(List<>))
            {
                itemType = itemType.GenericTypeArguments[0];
            }
            var endpoint = typeof(TItem).Name switch
            {
                "SignInResult" => "user/signin",
                "User" when query == "token" => "user/check",
                "Note" when query == "/glass-fitting-details" => "note/glass-fitting-details",
                "OrderCutToSizeDetailsView" => "ordercuttosize",
                "OrderGlassSheetDetailsView" => "orderglasssheet",
                "OrderMeasureDetailsView" => "ordermeasure",
                "OrderProcessView" when query == "/status" => "orderprocess/status",
                "CustomerReportView" => "report/customer",
                "GlassFittingReportView" => "report/glass-fitting",
                "ProcessErrorReportView" => "report/process-error",
                "StatementAllView" => "statement/all",
                "StatementDateView" => "statement/date",
                _ => itemType.Name.Replace("View", "/View").ToLower()
            };
            // The "/status" and "/glass-fitting-details" queries are already part of the chosen
            // endpoint, so they are cleared here so they are not appended a second time. For
            // example, Get<Note>(5, "/glass-fitting-details") gives
            // "note/glass-fitting-details/5".
            if (typeof(TItem).Name == "OrderProcessView" && query == "/status")
            {
                query = null;
            }
            if (typeof(TItem).Name == "Note" && query == "/glass-fitting-details")
            {
                query = null;
            }
            // The id goes before the query, so id 7 with query "?x=1" gives "endpoint/7?x=1", and
            // with no id or query the bare endpoint is returned.
            return $"{endpoint}{(id.HasValue ? $"/{id}" : string.Empty)}{query}";
        }

        /// <summary>
        /// Uses the item's own Id() as the path id, which is how Put addresses the record it
        /// updates.
        /// </summary>
        private static string ToEndpointFrom<TItem>(TItem item, string? query = null) =>
            ToEndpoint<TItem>(item!.Id(), query);

        /// <summary>
        /// Case-insensitive matching lets camelCase JSON fill PascalCase model properties.
        /// </summary>
        private static async Task<TItem> Deserialize<TItem>(HttpContent httpContent) =>
            await JsonSerializer.DeserializeAsync<TItem>(await httpContent.ReadAsStreamAsync(), new JsonSerializerOptions
            {
                PropertyNameCaseInsensitive = true
            });

        /// <summary>
        /// Turns a response into a value. 401 sends the user to the login page. 404, 409 and 500
        /// show a message for the operation, naming the record as <paramref name="name"/>, and any
        /// other unlisted status shows a generic error.
        /// All of these return default. 200 and 201 deserialize the body, and 204 returns the
        /// supplied item, so callers can treat a non-default result as success.
        /// </summary>
        private async Task<TItem> Validate<TItem>(HttpResponseMessage responseMessage, ServiceType serviceType, TItem? item = default, string? name = null)
        {
            switch (responseMessage.StatusCode)
            {
                case HttpStatusCode.Unauthorized:
                    _navigationManager.NavigateTo(NavigationPath.AuthSignIn.ToUrl());
                    return default!;
                case HttpStatusCode.NotFound:
                    _notificationService.Show(serviceType.ToNotificationMessage(), NotificationType.Error, null, name ?? string.Empty);
                    return default!;
                case HttpStatusCode.Conflict:
                    _notificationService.Show(serviceType.ToNotificationMessage(), NotificationType.Error, null, name ?? string.Empty);
                    return default!;
                case HttpStatusCode.InternalServerError:
                    _notificationService.Show(serviceType.ToNotificationMessage(), NotificationType.Error, null, name ?? string.Empty);
                    return default!;
                case HttpStatusCode.OK:
                case HttpStatusCode.Created:
                    // For OK and Created, an empty or "null" body still comes back as default,
                    // which callers read as failure.
                    return await Deserialize<TItem>(responseMessage.Content)!;
                case HttpStatusCode.NoContent:
                    // Put passes the item and Delete passes the id here, so a 204 with no body
                    // still yields a non-default result.
                    return item!;
                default:
                    _notificationService.Show(NotificationMessage.GenericError);
                    return default!;
            }
        }

        /// <summary>
        /// Before serialization, clears navigation and display properties so only scalar fields and
        /// foreign keys go to the server, and sets NoteId on every child order. It changes the
        /// passed object, so after Post or Put the caller's copy has these properties set to null.
        /// It runs outside the try blocks, and for a Note all four order lists must be non-null or
        /// ForEach throws.
        /// </summary>
        private static void Sanitize<TItem>(TItem item)
        {
            switch (item)
            {
                case GlassFitting glassFitting:
                    glassFitting.GlassFittingBrand = null;
                    glassFitting.GlassFittingColor = null;
                    break;
                case GlassFittingPrice glassFittingPrice:
                    glassFittingPrice.GlassFitting = null;
                    glassFittingPrice.Supplier = null;
                    break;
                case GlassSheet glassSheet:
                    glassSheet.GlassType = null;
                    glassSheet.Thickness = null;
                    break;
                case Note note:
                    note.Customer = null;
                    note.CustomerName = null;
                    note.Employee = null;
                    note.EmployeeName = null;
                    note.CutToSizeOrders.ForEach(o =>
                    {
                        o.GlassSpecs = null;
                        o.GlassType = null;
                        o.Differences = null;
                        o.NoteId = note.Id;
                    });
                    note.GlassFittingOrders.ForEach(o =>
                    {
                        o.GlassFitting = null;
                        o.Differences = null;
                        o.NoteId = note.Id;
                    });
                    note.GlassSheetOrders.ForEach(o =>
                    {
                        o.GlassSheet = null;
                        o.Differences = null;
                        o.NoteId = note.Id;
                    });
                    note.MeasureOrders.ForEach(o =>
                    {
                        o.GlassSpecs = null;
                        o.GlassType = null;
                        o.Differences = null;
                        o.Disaggregated = null;
                        o.SystemModel = null;
                        o.SystemModelImage = null;
                        o.GlassFitting = null;
                        o.NoteId = note.Id;
                    });
                    break;
                // Copies the picker range into the StartDate and EndDate fields that are
                // serialized.
                case PayrollPeriod payrollPeriod:
                    payrollPeriod.StartDate = payrollPeriod.DateTimeRange.StartDate;
                    payrollPeriod.EndDate = payrollPeriod.DateTimeRange.EndDate;
                    break;
                case ProcessError processError:
                    processError.Employee = null;
                    break;
            }
        }

        /// <summary>
        /// Returns false only for 401, true for any other status, and null when the request itself
        /// fails, so callers can tell an expired session from a lost connection.
        /// </summary>
        public async Task<bool?> CheckToken()
        {
            try
            {
                var responseMessage = await _httpClient.AsyncRetryPolicy.ExecuteAsync(async () =>
                    await _httpClient.Client.GetAsync(ToEndpoint<Core.Models.User>(query: "token"), HttpCompletionOption.ResponseHeadersRead));
                return responseMessage.StatusCode != HttpStatusCode.Unauthorized;
            }
            catch (HttpRequestException)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the cached server date unless forceRefresh is set. On a failed response Validate
        /// gives null, the cache stays empty and the local clock is used.
        /// </summary>
        public async Task<DateTime> GetDate(bool forceRefresh = false)
        {
            if (!forceRefresh && _globalDateTime != null)
            {
                return _globalDateTime ?? DateTime.Now;
            }
            try
            {
                // The tenantId default header becomes the city parameter. HttpHeaders.GetValues
                // throws when the header is absent, so it must be set before the first uncached
                // call.
                var cityHeader = _httpClient.Client.DefaultRequestHeaders.GetValues("tenantId").FirstOrDefault();
                var param = cityHeader != null ? $"?city={cityHeader}" : string.Empty;
                var responseMessage = await _httpClient.AsyncRetryPolicy.ExecuteAsync(
                    async () => await _httpClient.Client.GetAsync($"date{param}"));
                var value = await Validate<DateTime?>(responseMessage, ServiceType.Get);
                _globalDateTime = value;
                return _globalDateTime ?? GetLocalDate();
            }
            catch (HttpRequestException)
            {
                _notificationService.Show(NotificationMessage.InternetExceptionError);
                return GetLocalDate();
            }
        }

        public DateTime GetLocalDate() => DateTime.Now;

        /// <summary>
        /// Downloads the bundled logo with a separate HttpClient on every call and passes those
        /// bytes as the fallback to the "logo" storage entry. Any failure is logged and gives null.
        /// </summary>
        public async Task<Image?> GetLogo()
        {
            try
            {
                byte[] array = await new System.Net.Http.HttpClient().GetByteArrayAsync(_navigationManager.ToAbsoluteUri(Logo));
                byte[] defaultValue = array;
                return new Image(ImageDataFactory.CreatePng(_localStorage.Get("logo", defaultValue)));
            }
            catch (Exception ex)
            {
                _logger.LogInformation("Logo loading exception: {time}, message: {e}", GetLocalDate(), ex.Message);
                return null;
            }
        }

        /// <summary>
        /// The response is neither checked nor read. A non-null result only means the request
        /// completed, and null means a network failure.
        /// </summary>
        public async Task<string?> GetFirebaseToken()
        {
            try
            {
                await _httpClient.AsyncRetryPolicy.ExecuteAsync(
                    async () => await _httpClient.Client.GetAsync("firebase/token"));
                return "";
            }
            catch (HttpRequestException)
            {
                _notificationService.Show(NotificationMessage.InternetExceptionError);
                return null;
            }
        }

        /// <summary>
        /// Single-item or unpaged fetch. Any failure status or network error returns default after
        /// the notification.
        /// </summary>
        public async Task<TItem?> Get<TItem>(int? id = null, string? query = null)
        {
            try
            {
                var responseMessage = await _httpClient.AsyncRetryPolicy.ExecuteAsync(async () =>
                    await _httpClient.Client.GetAsync(ToEndpoint<TItem>(id, query), HttpCompletionOption.ResponseHeadersRead));
                var value = await Validate<TItem?>(responseMessage, ServiceType.Get);
                return value;
            }
            catch (HttpRequestException)
            {
                _notificationService.Show(NotificationMessage.InternetExceptionError);
                return default;
            }
        }

        /// <summary>
        /// Adapts a grid request using its first sort column only, so Sorting must have at least
        /// one entry, in the form "SortString;ASC|DESC". The page is StartIndex / pageSize + 1, so
        /// StartIndex 20 with pageSize 10 gives page 3. A pageSize of 0 makes the division throw.
        /// </summary>
        public async Task<PagedResult<TView>?> Get<TView>(GridDataProviderRequest<TView> request, int pageSize = 10, (string, string)? query = null, string? extraQuery = null) =>
            await Get<TView>($"{(request.Sorting[0].SortString ?? string.Empty)};{(request.Sorting[0].SortDirection == SortDirection.Ascending ? "ASC" : "DESC")}",
                pageSize, request.StartIndex / pageSize + 1, query, extraQuery);

        public async Task<PagedResult<TView>?> Get<TView>(string orderBy, int pageSize = 10, int page = 1, (string, string)? query = null, string? extraQuery = null) =>
            await Get<TView, TView>(orderBy, pageSize, page, query, extraQuery);

        /// <summary>
        /// TView picks the endpoint and TResult is the type the page is read as. extraQuery is
        /// placed before the "?" as a path suffix, search and filterBy come from the tuple's first
        /// and second items and are URI-escaped, and culture comes from storage with "en-US" as the
        /// default.
        /// </summary>
        public async Task<PagedResult<TResult>?> Get<TResult, TView>(string orderBy, int pageSize = 10, int page = 1, (string, string)? query = null, string? extraQuery = null)
        {
            try
            {
                var responseMessage = await _httpClient.AsyncRetryPolicy.ExecuteAsync(async () =>
                    await _httpClient.Client.GetAsync(ToEndpoint<TView>(query: $"{extraQuery}?page={page}&pageSize={pageSize}&orderBy={orderBy}&search={Uri.EscapeDataString(query?.Item1 ?? string.Empty)}&filterBy={Uri.EscapeDataString(query?.Item2 ?? string.Empty)}&culture={_localStorage.Get("language", "en-US")}"),
                        HttpCompletionOption.ResponseHeadersRead));
                // A failure status becomes InvalidOperationException, which this catch does not
                // handle, so the caller gets the exception after the notification. A network error
                // instead returns an empty page.
                var value = await Validate<PagedResult<TResult>?>(responseMessage, ServiceType.Get) ?? throw new InvalidOperationException();
                _logger.LogInformation("Page: {page} of {totalPages}, Total items: {totalItems}", value.Page, value.TotalPages, value.TotalItems);
                return value;
            }
            catch (HttpRequestException)
            {
                _notificationService.Show(NotificationMessage.InternetExceptionError);
                return new PagedResult<TResult>();
            }
        }

        /// <summary>
        /// TItem1 picks the endpoint and the result type, and TItem2 is the body that is sent. No
        /// item is passed to Validate, so a 204 reply counts as failure here.
        /// </summary>
        public async Task<TItem1?> Post<TItem1, TItem2>(TItem2 item, string? name = null)
        {
            Sanitize(item);
            try
            {
                var responseMessage = await _httpClient.AsyncRetryPolicy.ExecuteAsync(async () =>
                    await _httpClient.Client.PostAsync(ToEndpoint<TItem1>(), new StringContent(JsonSerializer.Serialize(item), Encoding.UTF8, "application/json")));
                return await Validate<TItem1?>(responseMessage, ServiceType.Add, name: name);
            }
            catch (HttpRequestException)
            {
                _notificationService.Show(NotificationMessage.InternetExceptionError);
                return default;
            }
        }

        public async Task<TItem?> Post<TItem>(TItem item, string? name = null) =>
            await Post<TItem, TItem>(item, name);

        /// <summary>
        /// Sends to the item's own id path. It succeeds on 200 with a non-null body, or on 204,
        /// where Validate hands back the item.
        /// </summary>
        public async Task<bool> Put<TItem>(TItem item, string? query = null, string? name = null)
        {
            Sanitize(item);
            try
            {
                var responseMessage = await _httpClient.AsyncRetryPolicy.ExecuteAsync(async () =>
                    await _httpClient.Client.PutAsync(ToEndpointFrom(item, query), new StringContent(JsonSerializer.Serialize(item), Encoding.UTF8, "application/json")));
                return await Validate(responseMessage, ServiceType.Update, item, name) != null;
            }
            catch (HttpRequestException)
            {
                _notificationService.Show(NotificationMessage.InternetExceptionError);
                return false;
            }
        }

        public async Task<bool> Delete<TItem>(int? id, string? name = null)
        {
            try
            {
                var responseMessage = await _httpClient.AsyncRetryPolicy.ExecuteAsync(async () =>
                       await _httpClient.Client.DeleteAsync(ToEndpoint<TItem>(id)));
                // Because the id is passed as the fallback item, a 204 returns it and HasValue is
                // true. A null id has no path segment and can never count as success.
                int? num = await Validate(responseMessage, ServiceType.Delete, id, name);
                return num.HasValue;
            }
            catch (HttpRequestException)
            {
                _notificationService.Show(NotificationMessage.InternetExceptionError);
                return false;
            }
        }

        /// <summary>
        /// Both token methods only delegate to the wrapped client, which holds the header used by
        /// every later request.
        /// </summary>
        public void ClearAuthToken() => _httpClient.ClearAuthToken();

        public void AddAuthToken(string token) => _httpClient.AddAuthToken(token);
    }
}
