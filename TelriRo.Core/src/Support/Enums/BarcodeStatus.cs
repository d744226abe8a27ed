/*
 * Three barcode states; Details is zero and is therefore the default value.
 */
namespace TelriRo.Core.Support.Enums;

public enum BarcodeStatus
{
	Details,
	Idle,
	Invalid
}
