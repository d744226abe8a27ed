/*
 * Lists the kinds of specification line an order can show. Each member's Display attribute names
 * static properties on EnumLocalizer, and the label text is read from those properties rather than
 * stored here. Members have no explicit values, so they count from 0 in declaration order, and
 * inserting one shifts the value of every member after it.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Support.Enums;

/// <summary>
/// The label of each line of an order's specifications; GetDisplayValue reads it.
/// </summary>
public enum SpecType
{
    /// <summary>
    /// Only FlatEdge and SeamedEdge name a ShortName resource; for the other members
    /// DisplayAttribute.GetShortName falls back to Name.
    /// </summary>
    [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SpecType_FlatEdge_Text), ShortName = nameof(EnumLocalizer.SpecType_FlatEdge_TextShort))]
    FlatEdge,

    [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SpecType_SeamedEdge_Text), ShortName = nameof(EnumLocalizer.SpecType_SeamedEdge_TextShort))]
    SeamedEdge,

    [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SpecType_BevelEdge_Text))]
    Bevel,

    [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SpecType_Process_Text))]
    Process,

    [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SpecType_FrostedGlass_Text))]
    FrostedGlass,

    [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SpecType_Design_Text))]
    Design,

    [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SpecType_RoundedCorners_Text))]
    RoundedCorners,

    [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SpecType_Drilling_Text))]
    Drilling,

    [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SpecType_Perforation_Text))]
    Perforation
}
