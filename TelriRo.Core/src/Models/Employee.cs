/*
 * Defines an employee with a name, phone, numeric role and a required address record. Name is the
 * only field given a display label. Every field is required, and failures use SharedLocalizer
 * messages.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Models
{
    public class Employee : DatabaseModel
    {
        #region Attributes
        [Display(ResourceType = typeof(ModelLocalizer), Name = "Name_Label")]
        [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = "Validation_Required")]
        [MaxLength(80, ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = "Validation_Check")]
        public string Name { get; set; }

        [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = "Validation_Required")]
        [MaxLength(15, ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = "Validation_Check")]
        public string Phone { get; set; }

        /// <summary>
        /// A null or negative AddressId fails validation, and the Address navigation is then
        /// validated as a nested object.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = "Validation_Required")]
        [Range(0, int.MaxValue, ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = "Validation_Check")]
        public int? AddressId { get; set; }

        /// <summary>
        /// Role has no range or enum check, so any non-null integer passes.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = "Validation_Required")]
        public int? Role { get; set; }
        #endregion

        #region Navigation Properties
        [ValidateComplexType]
        public Address Address { get; set; }
        #endregion
    }
}
