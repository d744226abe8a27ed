/*
 * Chooses which display text to show: description, group, name or short name.
 */
namespace TelriRo.Core.Support.Enums;

public enum DisplayMode
{
    Description,
    GroupName,
    Name,
    ShortName
}
