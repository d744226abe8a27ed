using System.ComponentModel.DataAnnotations;

namespace TelriRo.Core.Support.Enums;

using Resources = TelriRo.Core.Resources.Localization;

public enum MaquilaProcessType
{
    /// <summary>
    /// Shape = 0 is the default, and Straight is 1.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.MaquilaProcessType_Shape_Text))]
    Shape, // "Forma"

    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.MaquilaProcessType_Straight_Text))]
    Straight, // "Recto"

    /// <summary>
    /// The price tabs that list the maquila processes.
    /// </summary>
    Maquila,
    Templado,
    Esmerilado,
    Transporte
}
