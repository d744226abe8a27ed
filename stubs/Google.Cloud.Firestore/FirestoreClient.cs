// Stand-in for Google.Cloud.Firestore.V1 (not served here): the client builder FirebaseService uses.
// Build() only pairs the credential with a client object; no gRPC channel is opened.
using Google.Apis.Auth.OAuth2;

namespace Google.Cloud.Firestore.V1;

public sealed class FirestoreClientBuilder
{
    public GoogleCredential? Credential { get; set; }

    public FirestoreClient Build() => new(Credential);
}

/// <summary>A client holding the credential it was built with.</summary>
public sealed class FirestoreClient
{
    internal FirestoreClient(GoogleCredential? credential) => Credential = credential;

    internal GoogleCredential? Credential { get; }
}
