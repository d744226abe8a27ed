/*
 * Holds the injected client for the backend API, a separately created client for the label
 * printer, and one retry policy that callers can run their requests through. Auth and tenant
 * methods change default headers on the backend client only, so each later request it sends
 * carries them.
 */
using Microsoft.Extensions.Logging;
using Polly;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;

namespace TelriRo.Web.Services.Http
{
    public class HttpClient
    {
        public System.Net.Http.HttpClient Client { get; }
        public System.Net.Http.HttpClient ZplClient { get; }
        public Polly.Retry.AsyncRetryPolicy<System.Net.Http.HttpResponseMessage> AsyncRetryPolicy { get; }


        public HttpClient(System.Net.Http.HttpClient httpClient, Microsoft.Extensions.Logging.ILogger<HttpClient> logger, Microsoft.Extensions.Configuration.IConfiguration configuration)
        {
            Client = httpClient;
            // Both addresses come from wwwroot/appsettings.json; a missing key throws here.
            ZplClient = new System.Net.Http.HttpClient { BaseAddress = new Uri(configuration["LabelPrinter:BaseAddress"]!) };
            Client.BaseAddress = new Uri(configuration["Backend:BaseAddress"]!);

            // Retries a call that returns 408 or 500 or throws HttpRequestException up to three
            // times after the first attempt, waiting 1, 2 and then 3 seconds. The policy only
            // applies to requests executed through it.
            AsyncRetryPolicy = Policy.HandleResult<System.Net.Http.HttpResponseMessage>(i =>
            i.StatusCode is HttpStatusCode.RequestTimeout or HttpStatusCode.InternalServerError)
    .Or<HttpRequestException>()
    .WaitAndRetryAsync(
        3,
        count => TimeSpan.FromSeconds(count),
        (_, _, _) => 
        {
            // This runs once before each retry wait, so a request that fails every time logs three
            // lines.
            logger.LogInformation("Start retrying after error at: {time}", DateTime.Now);
        }
        );
        }
        public void AddAuthToken(string token)
        {
            // Removing first keeps a single Authorization header, because Add would otherwise
            // append a second value beside the old token.
            ClearAuthToken();
            Client.DefaultRequestHeaders.Add(Microsoft.Net.Http.Headers.HeaderNames.Authorization, $"Bearer {token}");
        }

        public void ClearAuthToken()
        {
            Client.DefaultRequestHeaders.Remove(Microsoft.Net.Http.Headers.HeaderNames.Authorization);
        }
        public void SetDatabase(string dbName)
        {
            // Remove then Add replaces the tenant, so SetDatabase("a") followed by
            // SetDatabase("b") leaves only "b" on later requests.
            Client.DefaultRequestHeaders.Remove("tenantId");
            Client.DefaultRequestHeaders.Add("tenantId", dbName);
        }

    }
}
