/*
 * Five sale options with localized names and explicit values 0 to 4 that match declared order, so
 * CutToSize is the default.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Support.Enums
{
    public enum SaleOption
    {
        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SaleOption_CutToSize_Text))]
        CutToSize = 0,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SaleOption_GlassFittings_Text))]
        GlassFittings = 1,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SaleOption_GlassSheets_Text))]
        GlassSheets = 2,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SaleOption_Tempered_Text))]
        Tempered = 3,

        /// <summary>
        /// Templates is 4. Because values are explicit, a new option needs its own number, here 5,
        /// and reordering lines keeps every value.
        /// </summary>
        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SaleOption_Templates_Text))]
        Templates = 4
    }
}
