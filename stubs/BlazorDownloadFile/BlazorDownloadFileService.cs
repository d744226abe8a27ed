// Stand-in for BlazorDownloadFile (not served here): IBlazorDownloadFileService and its browser
// implementation, which hands the bytes to wwwroot/download.js to be saved as a file.
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;

namespace BlazorDownloadFile;

/// <summary>Saves bytes as a file in the user's browser.</summary>
public interface IBlazorDownloadFileService
{
    /// <summary>
    /// Sends <paramref name="bytes"/> to the browser in chunks of <paramref name="bufferSize"/> bytes,
    /// reporting the fraction sent (0..1] to <paramref name="progress"/> after each chunk, then saves them
    /// as <paramref name="fileName"/> with <paramref name="contentType"/>. Browser errors are returned in
    /// the result, not thrown.
    /// </summary>
    ValueTask<DownloadFileResult> DownloadFile(string fileName, byte[] bytes, int bufferSize, string contentType, Func<double, Task>? progress);
}

/// <summary>Outcome of a download; on failure, the JS error's name and message.</summary>
public sealed class DownloadFileResult
{
    public bool Succeeded { get; init; }

    public string? ErrorName { get; init; }

    public string? ErrorMessage { get; init; }
}

internal sealed class BlazorDownloadFileService(IJSRuntime jsRuntime, ILogger<BlazorDownloadFileService> logger)
    : IBlazorDownloadFileService
{
    // The imported module lives as long as the service's scope (the app, in WebAssembly); it is not
    // disposed, so a container disposed synchronously (as in tests) has nothing async to release.
    private const string ModulePath = "./_content/BlazorDownloadFile/download.js";

    private Task<IJSObjectReference>? _module;

    public async ValueTask<DownloadFileResult> DownloadFile(string fileName, byte[] bytes, int bufferSize, string contentType, Func<double, Task>? progress)
    {
        ArgumentException.ThrowIfNullOrEmpty(fileName);
        ArgumentNullException.ThrowIfNull(bytes);
        ArgumentOutOfRangeException.ThrowIfNegativeOrZero(bufferSize);

        var id = Guid.NewGuid().ToString("N");
        IJSObjectReference? module = null;
        try
        {
            module = await (_module ??= jsRuntime.InvokeAsync<IJSObjectReference>("import", ModulePath).AsTask());
            for (var offset = 0; offset < bytes.Length; offset += bufferSize)
            {
                var chunk = bytes.AsSpan(offset, Math.Min(bufferSize, bytes.Length - offset)).ToArray();
                await module.InvokeVoidAsync("appendChunk", id, chunk);
                if (progress is not null)
                {
                    await progress((double)(offset + chunk.Length) / bytes.Length);
                }
            }

            await module.InvokeVoidAsync("save", id, fileName, contentType);
            return new DownloadFileResult { Succeeded = true };
        }
        catch (JSException ex)
        {
            logger.LogError(ex, "Saving {FileName} in the browser failed.", fileName);
            await Discard(module, id);

            return new DownloadFileResult { Succeeded = false, ErrorName = ex.GetType().Name, ErrorMessage = ex.Message };
        }
    }

    /// <summary>Drops chunks already sent for a download that failed part-way.</summary>
    private static async ValueTask Discard(IJSObjectReference? module, string id)
    {
        if (module is null)
        {
            return;
        }

        try
        {
            await module.InvokeVoidAsync("discard", id);
        }
        catch (JSException)
        {
            // The failure has been logged and returned already.
        }
    }
}
