// Stand-in for FirebaseStorage.net (not served here): uploads a file to the picture storage of the
// backend stand-in (stubs/TelriRo.Backend) and yields the URL that serves it back.
//
// Request shape of an upload, new FirebaseStorage(bucket, options).Child(a).Child(b).PutAsync(stream):
//   PUT {bucket}/{a}/{b}
//     bucket: used as given when it has a scheme (e.g. http://127.0.0.1:5180/storage), else https://{bucket};
//             each child is URL-escaped ('/' inside a child stays a path separator)
//     Content-Type: from the last child's extension (.png image/png, .jpg/.jpeg image/jpeg, .gif image/gif,
//                   .webp image/webp, .bmp image/bmp, .svg image/svg+xml, else application/octet-stream)
//     Authorization: Bearer {token}, when options.AuthTokenAsyncFactory is set
//     body: the raw bytes of the stream
//   answer: any 2xx; its text body is the URL that serves the file back (absolute, or relative to the
//           PUT URL); an empty body means the file is served back at the PUT URL itself (GET {bucket}/{a}/{b}).
//   Any other status throws HttpRequestException.
namespace Firebase.Storage;

public sealed class FirebaseStorageOptions
{
    /// <summary>Gives the token sent as <c>Authorization: Bearer</c> with each upload.</summary>
    public Func<Task<string>>? AuthTokenAsyncFactory { get; set; }

    /// <summary>
    /// Kept because FirebaseService sets it. PutAsync takes no cancellation token, so the only cancellation
    /// is the HTTP timeout, which surfaces as TaskCanceledException whatever this says.
    /// </summary>
    public bool ThrowOnCancel { get; set; }
}

/// <summary>A storage bucket; <see cref="Child"/> starts a path inside it.</summary>
public sealed class FirebaseStorage
{
    internal static readonly HttpClient Http = new();

    public FirebaseStorage(string? storageBucket, FirebaseStorageOptions options)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(storageBucket);
        ArgumentNullException.ThrowIfNull(options);
        var root = storageBucket.Contains("://", StringComparison.Ordinal) ? storageBucket : $"https://{storageBucket}";
        Root = root.TrimEnd('/');
        Options = options;
    }

    internal string Root { get; }

    internal FirebaseStorageOptions Options { get; }

    public FirebaseStorageReference Child(string childRoot) => new(this, [childRoot]);
}

/// <summary>A path inside a bucket.</summary>
public sealed class FirebaseStorageReference
{
    private readonly FirebaseStorage _storage;
    private readonly IReadOnlyList<string> _children;

    internal FirebaseStorageReference(FirebaseStorage storage, IReadOnlyList<string> children)
    {
        foreach (var child in children)
        {
            ArgumentException.ThrowIfNullOrWhiteSpace(child);
        }

        _storage = storage;
        _children = children;
    }

    public FirebaseStorageReference Child(string name) => new(_storage, [.. _children, name]);

    /// <summary>
    /// Reads the whole stream (disposing it afterwards), uploads it to this path and yields the URL that
    /// serves the file back. Errors of reading, of the request and non-2xx answers are thrown.
    /// </summary>
    public async Task<string> PutAsync(Stream stream)
    {
        ArgumentNullException.ThrowIfNull(stream);

        byte[] bytes;
        await using (stream)
        {
            using var buffer = new MemoryStream();
            await stream.CopyToAsync(buffer);
            bytes = buffer.ToArray();
        }

        var path = string.Join('/', _children.SelectMany(c => c.Split('/', StringSplitOptions.RemoveEmptyEntries)).Select(Uri.EscapeDataString));
        var requestUri = new Uri($"{_storage.Root}/{path}", UriKind.Absolute);

        using var request = new HttpRequestMessage(HttpMethod.Put, requestUri);
        request.Content = new ByteArrayContent(bytes);
        request.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(ContentTypeOf(_children[^1]));
        if (_storage.Options.AuthTokenAsyncFactory is { } tokenFactory)
        {
            request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", await tokenFactory());
        }

        using var response = await FirebaseStorage.Http.SendAsync(request);
        response.EnsureSuccessStatusCode();
        var answer = (await response.Content.ReadAsStringAsync()).Trim();
        return answer.Length == 0 ? requestUri.AbsoluteUri : new Uri(requestUri, answer).AbsoluteUri;
    }

    private static string ContentTypeOf(string name) => Path.GetExtension(name).ToLowerInvariant() switch
    {
        ".png" => "image/png",
        ".jpg" or ".jpeg" => "image/jpeg",
        ".gif" => "image/gif",
        ".webp" => "image/webp",
        ".bmp" => "image/bmp",
        ".svg" => "image/svg+xml",
        _ => "application/octet-stream",
    };
}
