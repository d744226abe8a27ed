/*
 * Whether a glass fitting's price includes the glass; values are fixed at 0 with glass and 1
 * without, each with a localized label.
 */
using System.ComponentModel.DataAnnotations;

namespace TelriRo.Core.Support.Enums;

using Resources = TelriRo.Core.Resources.Localization;

public enum GlassFittingPriceType
{
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.GlassFittingPriceType_PriceWithGlass_Text))]
    PriceWithGlass = 0, // "Con Vidrio"

    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.GlassFittingPriceType_PriceWithoutGlass_Text))]
    PriceWithoutGlass = 1 // "Sin Vidrio"
}
