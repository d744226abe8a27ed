/*
 * Defines a customer with a business name, phone, email, an Rfc value and a PersonType, plus a
 * required link to an Address. Every text field is required, and each rule reports through the
 * Validation_Required or Validation_Check messages in SharedLocalizer. Because the Address
 * navigation is validated as a nested object, a customer fails validation when its address, or
 * that address's postal code, is invalid.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Resources.Localization;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Models
{
    public class Customer : DatabaseModel
    {
        #region Attributes
        /// <summary>
        /// Required also rejects empty and whitespace-only strings, because AllowEmptyStrings is
        /// left false.
        /// </summary>
        [Display(ResourceType = typeof(ModelLocalizer), Name = "BusinessName_Label")]
        [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = "Validation_Required")]
        [MaxLength(80, ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = "Validation_Check")]
        public string Name { get; set; }

        [Display(ResourceType = typeof(ModelLocalizer), Name = "Phone_Label")]
        [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = "Validation_Required")]
        [MaxLength(15, ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = "Validation_Check")]
        public string Phone { get; set; }

        /// <summary>
        /// EmailAddress only checks the shape of the text and accepts null, so Required is what
        /// makes the email mandatory.
        /// </summary>
        [Display(ResourceType = typeof(ModelLocalizer), Name = "Email_Label")]
        [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = "Validation_Required")]
        [EmailAddress(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = "Validation_Check")]
        public string Email { get; set; }

        [Display(ResourceType = typeof(ModelLocalizer), Name = "Rfc_Label")]
        [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = "Validation_Required")]
        [MaxLength(13, ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = "Validation_Check")]
        public string Rfc { get; set; }

        /// <summary>
        /// EnumDataType fails any value that is not a defined PersonType member, for example an
        /// integer cast to the enum outside its declared values.
        /// </summary>
        [Display(ResourceType = typeof(ModelLocalizer), Name = "PersonType_Label")]
        [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = "Validation_Required")]
        [EnumDataType(typeof(PersonType), ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = "Validation_Check")]
        public PersonType Type { get; set; }
        #endregion

        #region Navigation Attributes
        /// <summary>
        /// A null or negative AddressId fails validation, while zero passes the Range check.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = "Validation_Required")]
        [Range(0, int.MaxValue, ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = "Validation_Check")]
        public int? AddressId { get; set; }
        #endregion

        #region Navigation Properties
        [ValidateComplexType]
        public Address Address { get; set; }
        #endregion
    }
}
