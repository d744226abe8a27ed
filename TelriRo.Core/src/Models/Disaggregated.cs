/*
 * Holds a set of optional measurements and settings, classified by a DisaggregatedType. Every
 * field but the type is nullable, so an unset value stays null.
 */
using TelriRo.Core.Models.Base;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Models
{
    public class Disaggregated : DatabaseModel
    {
        public string? SystemId { get; set; }

        public int? MeasureType { get; set; }

        public int? HeightType { get; set; }

        public int? Overlap { get; set; }

        public float? FixedWidth { get; set; }

        public float? FixedHeight { get; set; }

        public float? DoorWidth { get; set; }

        public float? DoorHeight { get; set; }

        public float? Width { get; set; }

        public float? Height { get; set; }

        public float? ExtraWidth { get; set; }

        public float? ExtraHeight { get; set; }

        /// <summary>
        /// This enum is not nullable, so a new instance holds the enum's zero value until it is
        /// assigned.
        /// </summary>
        public DisaggregatedType DisaggregatedType { get; set; }
    }
}
