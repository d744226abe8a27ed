/*
 * Declares an empty Report class with no members or behavior.
 */
namespace TelriRo.Core.Models.Virtual
{
    public class Report
    {
    }
}
