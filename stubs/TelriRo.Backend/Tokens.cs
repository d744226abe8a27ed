// Part of the backend stand-in (stubs/TelriRo.Backend): password hashes and the signed bearer token.
using System.Buffers.Text;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using TelriRo.Core.Models;

namespace TelriRo.Backend;

/// <summary>
/// Passwords are kept as PBKDF2 hashes with the user's salt. The token is a JWT signed with HS256 by a key
/// made at start, so tokens end with the process; its payload holds one property per claim the client
/// reads (name and role as the claim types of ASP.NET), the user id, the tenant and the expiry.
/// </summary>
public static class Tokens
{
    public const string NameClaim = "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/name";
    public const string RoleClaim = "http://schemas.microsoft.com/ws/2008/06/identity/claims/role";

    private static readonly TimeSpan Lifetime = TimeSpan.FromHours(12);

    private static readonly byte[] Key = RandomNumberGenerator.GetBytes(32);

    public static void SetPassword(User user, string password)
    {
        user.Salt = RandomNumberGenerator.GetBytes(16);
        user.Password = Hash(password, user.Salt);
    }

    public static bool Verify(User user, string? password) =>
        password is not null && user.Password is not null && user.Salt is not null &&
        CryptographicOperations.FixedTimeEquals(Encoding.UTF8.GetBytes(Hash(password, user.Salt)), Encoding.UTF8.GetBytes(user.Password));

    public static string Issue(User user, string tenant)
    {
        var header = Base64Url.EncodeToString("{\"alg\":\"HS256\",\"typ\":\"JWT\"}"u8);
        var payload = Base64Url.EncodeToString(JsonSerializer.SerializeToUtf8Bytes(new Dictionary<string, object>
        {
            [NameClaim] = user.Username,
            [RoleClaim] = user.Role.ToString(),
            ["sub"] = user.Id.ToString(),
            ["tenantId"] = tenant,
            ["exp"] = DateTimeOffset.UtcNow.Add(Lifetime).ToUnixTimeSeconds()
        }));
        return $"{header}.{payload}.{Sign(header, payload)}";
    }

    /// <summary>
    /// The payload of an "Authorization: Bearer …" value that is signed here, not expired and issued for
    /// this tenant (any tenant when the request names none: the app checks its stored token before it
    /// sets the header); null otherwise.
    /// </summary>
    public static JsonElement? Read(string? authorization, string? tenant)
    {
        if (authorization is null || !authorization.StartsWith("Bearer ", StringComparison.Ordinal))
        {
            return null;
        }
        var parts = authorization["Bearer ".Length..].Trim().Split('.');
        if (parts.Length != 3 || !CryptographicOperations.FixedTimeEquals(
                Encoding.ASCII.GetBytes(Sign(parts[0], parts[1])), Encoding.ASCII.GetBytes(parts[2])))
        {
            return null;
        }
        var payload = JsonDocument.Parse(Base64Url.DecodeFromChars(parts[1])).RootElement;
        return payload.GetProperty("exp").GetInt64() > DateTimeOffset.UtcNow.ToUnixTimeSeconds() &&
               (tenant is null || payload.GetProperty("tenantId").GetString() == tenant) ? payload : null;
    }

    private static string Hash(string password, byte[] salt) =>
        Convert.ToBase64String(Rfc2898DeriveBytes.Pbkdf2(password, salt, 100_000, HashAlgorithmName.SHA256, 32));

    private static string Sign(string header, string payload) =>
        Base64Url.EncodeToString(HMACSHA256.HashData(Key, Encoding.ASCII.GetBytes($"{header}.{payload}")));
}
