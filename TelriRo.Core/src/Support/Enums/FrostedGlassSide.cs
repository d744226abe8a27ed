/*
 * Frosted glass side, front or back of the pane and outside or inside, with localized labels.
 */
using System.ComponentModel.DataAnnotations;

namespace TelriRo.Core.Support.Enums;

using Resources = TelriRo.Core.Resources.Localization;

public enum FrostedGlassSide
{
    /// <summary>
    /// Values are set explicitly, so the reverse declaration order does not matter; 2 marks the
    /// back and 1 the inside, so BackIn is 2 + 1 = 3.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.FrostedGlassSide_BackIn_Text))]
    BackIn = 3, // Opuesta aserada, Interior

    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.FrostedGlassSide_BackOutside_Text))]
    BackOutside = 2, // Opuesta aserada, Exterior

    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.FrostedGlassSide_FrontIn_Text))]
    FrontIn = 1, // Frente aserada, Interior

    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.FrostedGlassSide_FrontOutside_Text))]
    FrontOutside = 0 // Frente aserada, Exterior
}
