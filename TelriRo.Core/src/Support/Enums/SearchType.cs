/*
 * Lists searchable kinds and packs three localized texts into each member's DisplayAttribute. Name
 * holds the placeholder key, GroupName the not-found key and Description the null key, all
 * resolved from EnumLocalizer because ResourceType is set. Values are explicit: Unset -1, then
 * Customers 0 through GlassSheets 3.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Support.Enums
{
    public enum SearchType
    {
        /// <summary>
        /// Unset fills the same three slots with different texts: in-progress in Name, data in
        /// GroupName and no-data in Description. The same slot therefore carries a different kind
        /// of message for Unset than for the other members.
        /// </summary>
        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SearchType_Unset_InProgress), GroupName = nameof(EnumLocalizer.SearchType_Unset_Data), Description = nameof(EnumLocalizer.SearchType_Unset_NoData))]
        Unset = -1,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SearchType_Customers_Placeholder), GroupName = nameof(EnumLocalizer.SearchType_Customers_NotFound), Description = nameof(EnumLocalizer.SearchType_Customers_Null))]
        Customers = 0,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SearchType_Employees_Placeholder), GroupName = nameof(EnumLocalizer.SearchType_Employees_NotFound), Description = nameof(EnumLocalizer.SearchType_Employees_Null))]
        Employees = 1,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SearchType_GlassFittings_Placeholder), GroupName = nameof(EnumLocalizer.SearchType_GlassFittings_NotFound), Description = nameof(EnumLocalizer.SearchType_GlassFittings_Null))]
        GlassFittings = 2,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SearchType_GlassSheets_Placeholder), GroupName = nameof(EnumLocalizer.SearchType_GlassSheets_NotFound), Description = nameof(EnumLocalizer.SearchType_GlassSheets_Null))]
        GlassSheets = 3
    }
}
