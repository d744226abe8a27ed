/*
 * Holds one customer for display; all five properties are required and init-only, so an object
 * initializer must set each once, and Display pairs each with a ModelLocalizer key and a column
 * order.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Resources.Localization;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Models.Views
{
    public class CustomerView : ViewModel
    {
        [Display(Name = "BusinessName_Label", ResourceType = typeof(ModelLocalizer), Order = 1)]
        public required string Name { get; init; }
        [Display(Name = "Phone_Label", ResourceType = typeof(ModelLocalizer), Order = 2)]
        public required string Phone { get; init; }
        [Display(Name = "Email_Label", ResourceType = typeof(ModelLocalizer), Order = 3)]
        public required string Email { get; init; }
        [Display(Name = "Rfc_Label", ResourceType = typeof(ModelLocalizer), Order = 4)]
        public required string Rfc { get; init; }
        /// <summary>
        /// Validation through EnumDataType fails when Type holds a number that is no defined
        /// PersonType member.
        /// </summary>
        [Display(Name = "PersonType_Label", ResourceType = typeof(ModelLocalizer), Order = 5)]
        [EnumDataType(typeof(PersonType))]
        public required PersonType Type { get; init; }
    }
}
