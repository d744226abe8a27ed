/*
 * Two price sources with localized names, implicitly Sale 0 and Current 1, so Sale is the default.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Support.Enums
{
    public enum SalePriceType
    {
        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SalePriceType_Sale))]
        Sale,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SalePriceType_Current))]
        Current
    }
}
