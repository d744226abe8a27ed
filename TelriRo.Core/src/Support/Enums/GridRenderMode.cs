/*
 * Grid render choice, full or minimal, with Full as the default zero.
 */
namespace TelriRo.Core.Support.Enums;

public enum GridRenderMode
{
    Full,
    Minimal
}
