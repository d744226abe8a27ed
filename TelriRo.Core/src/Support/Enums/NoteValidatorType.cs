/*
 * Two uncaptioned choices, implicitly All 0 and Priority 1.
 */
namespace TelriRo.Core.Support.Enums
{
    public enum NoteValidatorType
    {
        All,
        Priority
    }
}
