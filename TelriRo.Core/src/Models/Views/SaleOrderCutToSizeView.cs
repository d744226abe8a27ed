/*
 * Holds only a required IsValid flag, shown first under the ModelLocalizer key IsValid; every
 * initializer must set it.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Attributes;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Resources.Localization;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Models.Views
{
    public class SaleOrderCutToSizeView : ViewModel
    {
        [Display(Name = "IsValid", ResourceType = typeof(ModelLocalizer), Order = 1)]
        public required bool IsValid { get; set; }
    }
}
