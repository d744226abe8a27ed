using System.ComponentModel.DataAnnotations.Schema;
using TelriRo.Core.Models.Views.Base;

namespace TelriRo.Core.Models.Views
{
    public class GlassSheetView : ViewModel
    {
        public string? Type { get; set; }
        public int? Thickness { get; set; }
        public float? Width { get; set; }
        public float? Height { get; set; }
        public int? Stock { get; set; }
        public float? Price { get; set; }
        /// <summary>
        /// NotMapped: Search has no database column. Every other member is nullable.
        /// </summary>
        [NotMapped]
        public int Search { get; set; }

        /// <summary>
        /// Display text only; Selector builds it from Type and Thickness.
        /// </summary>
        [NotMapped]
        public string? Specs { get; set; }

        /// <summary>
        /// Display text only; Selector builds it from Width and Height.
        /// </summary>
        [NotMapped]
        public string? Dimensions { get; set; }
    }
}
