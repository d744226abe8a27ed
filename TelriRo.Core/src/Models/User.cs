/*
 * Describes a login account with a username, a role and a password, and checks at form entry that
 * the password was typed the same way twice.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Resources.Localization;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Models
{
    public class User : DatabaseModel
    {
        /// <summary>
        /// Username is a C# required member, so it must be set when the object is built. It also
        /// has [Required], so an empty string still fails validation. The message name is a plain
        /// string, so a renamed resource is not caught at build time.
        /// </summary>
        [Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.Username_Label))]
        [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = "Validation_Required")]
        public required string Username { get; set; }

        /// <summary>
        /// Role has no Required check, so a role that is never set keeps the enum's default value.
        /// </summary>
        [Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.Role_Label))]
        [EnumDataType(typeof(UserRole))]
        public UserRole Role { get; set; }

        [Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.Password_Label))]
        public string? Password{ get; set; }

        /// <summary>
        /// Not stored in the database. It is only used for form entry.
        /// </summary>
        [Display(ResourceType = typeof(ModelLocalizer), Name = nameof(ModelLocalizer.ConfirmPassword_Label))]
        [NotMapped]
        [Compare(nameof(Password), ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = "Validation_Check")]
        public string? ConfirmPassword { get; set; }

        /// <summary>
        /// Stored in the database alongside Password.
        /// </summary>
        public byte[]? Salt { get; set; }
    }
}
