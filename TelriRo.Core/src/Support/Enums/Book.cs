/*
 * NotBooked is zero, so a default Book value means not booked.
 */
namespace TelriRo.Core.Support.Enums
{
	public enum Book
	{
		NotBooked,
		Booked
	}
}
