/*
 * Carries a sign-up outcome: a numeric code, an optional message and the username.
 */
namespace TelriRo.Core.Models.Auth;

public class SignUpResult
{
	public int Code { get; set; }

	public string? Message { get; set; }

	public string? Username { get; set; }
}
