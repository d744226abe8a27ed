// Stand-in for FirebaseAuthentication.net (not served here): the sign-in FirebaseService does before it
// uploads. No identity service is reachable here, so sign-in checks nothing and answers a fresh opaque
// token made on this machine, good for an hour; the storage stand-in sends it along as a bearer token.
namespace Firebase.Auth;

/// <summary>Project settings for sign-in; only the API key.</summary>
public sealed class FirebaseConfig(string? apiKey)
{
    public string? ApiKey { get; } = apiKey;
}

/// <summary>Signs users in for the project named by a <see cref="FirebaseConfig"/>.</summary>
public sealed class FirebaseAuthProvider
{
    public FirebaseAuthProvider(FirebaseConfig config) => ArgumentNullException.ThrowIfNull(config);

    /// <summary>
    /// Answers a new random token for the account; the email and password are not checked by anyone.
    /// </summary>
    public Task<FirebaseAuthLink> SignInWithEmailAndPasswordAsync(string? email, string? password)
        => Task.FromResult(new FirebaseAuthLink($"stand-in.{Guid.NewGuid():N}"));
}

/// <summary>The result of a sign-in.</summary>
public sealed class FirebaseAuthLink(string firebaseToken)
{
    private readonly DateTime _expires = DateTime.UtcNow.AddHours(1);

    public string FirebaseToken { get; } = firebaseToken;

    /// <summary>Answers this link while its token lasts, else a new link with a new token.</summary>
    public Task<FirebaseAuthLink> GetFreshAuthAsync()
        => Task.FromResult(DateTime.UtcNow < _expires ? this : new FirebaseAuthLink($"stand-in.{Guid.NewGuid():N}"));
}
