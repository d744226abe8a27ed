// Stand-in for Google.Cloud.Firestore (not served here): FirestoreDb and DocumentReference as
// FirebaseService names them. They keep the project id and document path; there is no database
// behind them and no member reads or writes documents.
using Google.Cloud.Firestore.V1;

namespace Google.Cloud.Firestore;

public sealed class FirestoreDb
{
    private FirestoreDb(string projectId, FirestoreClient client)
    {
        ProjectId = projectId;
        Client = client;
    }

    internal string ProjectId { get; }

    internal FirestoreClient Client { get; }

    public static FirestoreDb Create(string? projectId, FirestoreClient client)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(projectId);
        ArgumentNullException.ThrowIfNull(client);
        return new FirestoreDb(projectId, client);
    }

    /// <summary>
    /// A reference to the document at <paramref name="path"/> ("collection/document[/collection/document...]").
    /// A path with an odd number of segments names a collection, not a document, and throws ArgumentException.
    /// </summary>
    public DocumentReference Document(string path)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(path);
        var segments = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
        if (segments.Length % 2 != 0)
        {
            throw new ArgumentException($"'{path}' does not name a document: a document path has an even number of segments.", nameof(path));
        }

        return new DocumentReference(this, string.Join('/', segments));
    }
}

/// <summary>The address of one document in a <see cref="FirestoreDb"/>.</summary>
public sealed class DocumentReference
{
    internal DocumentReference(FirestoreDb database, string path)
    {
        Database = database;
        Path = path;
    }

    internal FirestoreDb Database { get; }

    internal string Path { get; }
}
