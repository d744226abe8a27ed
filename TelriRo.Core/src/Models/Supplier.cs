/*
 * Defines a supplier record whose rules are enforced by data annotations, each reporting a shared
 * localized message: required fields, length limits, email format and numeric ranges. Address is
 * validated as a nested object. AddressId holds the stored link to that address.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Components.Forms;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Models
{
    public class Supplier : DatabaseModel
    {
        /// <summary>
        /// ValidateComplexType makes object-graph validation also apply Address's own rules,
        /// instead of checking only that the property exists.
        /// </summary>
        [ValidateComplexType]
        public Address? Address
        {
            get;
            set;
        }

        /// <summary>
        /// Required rejects null, empty and whitespace-only strings, so MaxLength is checked only
        /// on real text, here up to 80 characters.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required))]
        [MaxLength(80, ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Check))]
        public string? Name
        {
            get;
            set;
        }

        [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required))]
        [MaxLength(15, ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Check))]
        public string? Phone
        {
            get;
            set;
        }

        /// <summary>
        /// EmailAddress checks the format only; Required is what rejects a missing value.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required))]
        [EmailAddress(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Check))]
        public string? Email
        {
            get;
            set;
        }

        /// <summary>
        /// At most 13 characters, a tighter limit than Name's 80 or Phone's 15.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required))]
        [MaxLength(13, ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Check))]
        public string? Rfc
        {
            get;
            set;
        }

        /// <summary>
        /// Only 0 or 1 pass Range. A null value fails Required, not Range.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required))]
        [Range(0, 1, ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Check))]
        public int? Type
        {
            get;
            set;
        }

        /// <summary>
        /// Zero passes and negative ids fail; null fails Required.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required))]
        [Range(0, int.MaxValue, ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Check))]
        public int? AddressId
        {
            get;
            set;
        }
    }
}
