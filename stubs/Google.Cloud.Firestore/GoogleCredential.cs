// Stand-in for Google.Apis.Auth (not served here): GoogleCredential, as FirebaseService builds it from a
// service-account file. It reads the file and keeps its text; nothing here signs requests with it.
namespace Google.Apis.Auth.OAuth2;

public sealed class GoogleCredential
{
    private GoogleCredential(string json) => Json = json;

    /// <summary>The service-account JSON as read from the file.</summary>
    internal string Json { get; }

    /// <summary>Reads the credential file; a missing file throws as File.ReadAllText does.</summary>
    public static GoogleCredential FromFile(string path) => new(File.ReadAllText(path));
}
