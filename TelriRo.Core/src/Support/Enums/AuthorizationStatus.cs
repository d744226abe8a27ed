/*
 * Two states; Authorizing is zero, so a default value reads as Authorizing.
 */
namespace TelriRo.Core.Support.Enums
{
	public enum AuthorizationStatus
	{
			Authorizing,
			NotAuthorized
	}
}
