/*
 * Separates legal and natural persons with localized names; Natural, though declared second, is 0
 * and so is default(PersonType).
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Support.Enums
{
    public enum PersonType
    {
        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.PersonType_Legal))]
        Legal = 1,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.PersonType_Natural))]
        Natural = 0
    }
}
