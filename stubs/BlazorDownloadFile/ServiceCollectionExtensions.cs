// Stand-in for BlazorDownloadFile (not served here): the registration Program.cs calls.
using Microsoft.Extensions.DependencyInjection;

namespace BlazorDownloadFile;

public static class ServiceCollectionExtensions
{
    /// <summary>Registers <see cref="IBlazorDownloadFileService"/> (scoped: one JS module per user session).</summary>
    public static IServiceCollection AddBlazorDownloadFile(this IServiceCollection services)
        => services.AddScoped<IBlazorDownloadFileService, BlazorDownloadFileService>();
}
