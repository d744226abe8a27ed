using System.ComponentModel.DataAnnotations;

using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Support.Enums.Tx;

/// <summary>
/// What an empty grid says: that there are no records yet, or that the search matched none.
/// </summary>
public enum TxGridEmptyMode
{
    [Display(Name = nameof(EnumLocalizer.TxGridEmptyMode_Data), ResourceType = typeof(EnumLocalizer))]
    AddItem,

    [Display(Name = nameof(EnumLocalizer.TxGridEmptyMode_Search), ResourceType = typeof(EnumLocalizer))]
    NoMatch
}
