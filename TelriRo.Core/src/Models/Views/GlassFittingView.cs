/*
 * Describes one catalog fitting with stock, prices and cost; every property except Search is
 * required, so initializers must set them, though several accept null.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using TelriRo.Core.Models.Views.Base;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Models.Views
{
    public class GlassFittingView : ViewModel
    {
        [Display(Name = "Name_Label", ResourceType = typeof(ModelLocalizer))]
        public required string Name { get; set; }
        public required string? Picture { get; set; }
        [Display(Name = "Key_Label", ResourceType = typeof(ModelLocalizer))]
        public required string? Key { get; set; }
        public required string? Color { get; set; }
        public required string? Brand { get; set; }
        /// <summary>
        /// Both prices, Stock, Minimum and Cost are required non-nullable numbers, so each instance
        /// gets an explicit value; nothing here compares Stock with Minimum.
        /// </summary>
        public required float PriceWithGlass { get; set; }
        public required float PriceWithoutGlass { get; set; }
        public required int Stock { get; set; }
        public required int Minimum { get; set; }
        public required float Cost { get; set; }
        public required bool InCost { get; set; }
        /// <summary>
        /// GroupName and Description hold further ModelLocalizer keys, which DisplayAttribute's
        /// GetGroupName and GetDescription resolve; NotMapped keeps Search out of the entity
        /// mapping.
        /// </summary>
        [Display(Name = "GlassFittingSearch_Label", ResourceType = typeof(ModelLocalizer), GroupName = "GlassFittingSearch_NotFound", Description = "GlassFittingSearch_Placeholder")]
        [NotMapped]
        public int Search { get; set; }
    }
}
