/*
 * Describes a street address whose postal code is a separate record, referenced by PostalCodeId
 * and carried in PostalCode. Street and Suburb are required text of up to 80 characters. Apartment
 * and Number are optional and limited to 10. Every validation message comes from SharedLocalizer.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Models
{
    public class Address : DatabaseModel
    {
        #region Attributes
        [Display(ResourceType = typeof(ModelLocalizer), Name = "Street_Label")]
        [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = "Validation_Required")]
        [MaxLength(80, ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = "Validation_Check")] public string Street { get; set; }

        [Display(ResourceType = typeof(ModelLocalizer), Name = "Suburb_Label")]
        [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = "Validation_Required")]
        [MaxLength(80, ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = "Validation_Check")]
        public string Suburb { get; set; }

        /// <summary>
        /// MaxLength treats null as valid, so leaving Apartment or Number empty passes, and only a
        /// value longer than 10 characters fails.
        /// </summary>
        [Display(ResourceType = typeof(ModelLocalizer), Name = "Apartment_Label")]
        [MaxLength(10, ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = "Validation_Check")]
        public string Apartment { get; set; }

        [Display(ResourceType = typeof(ModelLocalizer), Name = "Number_Label")]
        [MaxLength(10, ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = "Validation_Check")]
        public string Number { get; set; }
        #endregion
        #region Navigation Attributes
        /// <summary>
        /// Required rejects a null id and Range rejects negatives, so an address fails validation
        /// until a postal code id of zero or more is set.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = "Validation_Required")]
        [Range(0, int.MaxValue, ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = "Validation_Check")]
        public int? PostalCodeId { get; set; }
        #endregion
        #region Navigation Properties
        /// <summary>
        /// ValidateComplexType lets an object-graph validator descend into PostalCode and apply
        /// that model's own attributes as well.
        /// </summary>
        [ValidateComplexType]
        public PostalCode PostalCode { get; set; }
        #endregion
    }
}
