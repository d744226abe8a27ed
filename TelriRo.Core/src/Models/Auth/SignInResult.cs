/*
 * Carries a sign-in outcome: a numeric code, an optional message, and the username, role and
 * bearer token, each of which may be null.
 */
namespace TelriRo.Core.Models.Auth;

public class SignInResult
{
	public int Code { get; set; }

	public string? Message { get; set; }

	public string? Username { get; set; }

	public Support.Enums.UserRole? Role { get; set; }

	public string? Bearer { get; set; }
}
