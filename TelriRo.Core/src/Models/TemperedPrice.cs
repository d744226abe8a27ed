/*
 * Holds the tempered glass prices for one glass spec, which are checked by data annotations when a
 * form validates them. Each required field is nullable because a null value passes Range, so
 * Required is what reports a blank field and Range then checks any value that was entered.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Components.Forms;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Models
{
    /// <summary>
    /// Holds three normal and template price pairs per glass spec. Every price must be at least
    /// 0.01, so zero and negative prices are rejected.
    /// </summary>
    public class TemperedPrice : DatabaseModel
    {
        /// <summary>
        /// [ValidateComplexType] makes validation also check the nested GlassSpecs.
        /// </summary>
        [ValidateComplexType]
        public GlassSpecs?
        GlassSpecs
        {
            // GlassSpecs has no Required of its own, so a null object passes; the required
            // GlassSpecsId is the field that must be filled.
            get; set;
        }

        /// <summary>
        /// Range bounds are inclusive, so 0.01 passes and 0.005 fails with the check message. With
        /// float.MaxValue as the top, any positive price above the floor is accepted.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required))]
        [Range(0.01f, float.MaxValue, ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Check))]
        public float? NormalPrice1 { get; set; }

        /// <summary>
        /// Each template price pairs with the normal price of the same number. All six repeat the
        /// same Required and Range pair, so a change to the rules has to be made on every one of
        /// them.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required))]
        [Range(0.01f, float.MaxValue, ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Check))]
        public float? TemplatePrice1 { get; set; }

        [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required))]
        [Range(0.01f, float.MaxValue, ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Check))]
        public float? NormalPrice2 { get; set; }

        [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required))]
        [Range(0.01f, float.MaxValue, ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Check))]
        public float? TemplatePrice2 { get; set; }

        [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required))]
        [Range(0.01f, float.MaxValue, ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Check))]
        public float? NormalPrice3 { get; set; }

        [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required))]
        [Range(0.01f, float.MaxValue, ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Check))]
        public float? TemplatePrice3 { get; set; }

        /// <summary>
        /// Zero passes this check. Only negative ids are rejected.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required))]
        [Range(0, int.MaxValue, ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Check))]
        public int? GlassSpecsId { get; set; }


        /// <summary>
        /// Only 0, 1 and 2 are accepted. How each value relates to the three price pairs is not
        /// shown here.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Required))]
        [Range(0, 2, ErrorMessageResourceType = typeof(SharedLocalizer), ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Check))]
        public int? Type
        {
            // A value of 3 fails Range with the check message, while null fails Required with the
            // required message.
            get;
            set;
        }
    }
}
