/*
 * Holds one measured line of a sale order: stored dimensions, glass and finishing options, prices
 * and status, plus many unmapped members that live only in memory (flags for which dimensions are
 * needed, display texts, an image, breakdown rows). SetDisaggregatedMeasures picks the matching
 * Disaggregated entry from a supplied list and builds an indexed list of the eight dimension
 * values. It reads Concept, MeasureType, OverlapType and SystemModel, and SystemModel is unmapped,
 * so the caller must attach it before calling. DisaggregatedMeasures and LabelSystemsMeasure stay
 * null until that method runs, even though their types are not nullable.
 */
using System.ComponentModel.DataAnnotations.Schema;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Models
{
    public class SaleOrderMeasure : SaleOrderModel
    {
        public int? GlassTypeId { get; set; }

        public int? GlassSpecsId { get; set; }


        public int? SystemModelId { get; set; }

        public float? FixedWidth { get; set; }

        public float? FixedHeight { get; set; }

        public float? DoorWidth { get; set; }

        public float? DoorHeight { get; set; }

        public float? Width { get; set; }

        public float? Height { get; set; }

        public float? ExtraWidth { get; set; }

        public float? ExtraHeight { get; set; }

        public MeasureType? MeasureType { get; set; }


        public int? FrostedGlassType { get; set; }

        public int? FrostedGlassSide { get; set; }

        public float? FrostedGlassPrice { get; set; }


        public float? MeterDesignPrice { get; set; }

        public float? TotalDesignPrice { get; set; }

        public int? DesignSide { get; set; }


        public int? DrillingNumber { get; set; }

        public DrillingType? DrillingType { get; set; }

        public float? DrillingPrice { get; set; }


        public int? PerforationNumber { get; set; }

        public string? PerforationType { get; set; }

        public float? PerforationPrice { get; set; }


        public int? PriceType { get; set; }

        public float? Subtotal { get; set; }

        public float? Adjustments { get; set; }

        public int? OverlapType { get; set; }

        public SaleConcept Concept { get; set; }

        public int Status { get; set; }


        public GlassType? GlassType { get; set; }

        public GlassSpecs? GlassSpecs { get; set; }

        [NotMapped]
        public SystemModel? SystemModel { get; set; }

        [NotMapped]
        public bool DoorWidthNeeded { get; set; }

        [NotMapped]
        public bool DoorHeightNeeded { get; set; }

        [NotMapped]
        public bool WidthNeeded { get; set; }

        [NotMapped]
        public bool HeightNeeded { get; set; }

        [NotMapped]
        public bool ExtraWidthNeeded { get; set; }

        [NotMapped]
        public bool ExtraHeightNeeded { get; set; }

        [NotMapped]
        public bool MeasureTypeNeeded { get; set; }

        [NotMapped]
        public int? Index { get; set; }

        /// <summary>
        /// Starts at -1 rather than null, so a new instance already holds a value.
        /// </summary>
        [NotMapped]
        public int? Initial { get; set; } = -1;

        [NotMapped]
        public GlassFitting? GlassFitting { get; set; }

        [NotMapped]
        public byte[]? SystemModelImage { get; set; }

        [NotMapped]
        public List<(int quantity, string description, string total, string totalSystem)>? Disaggregated
        {
            get;
            set;
        }

        [NotMapped]
        public string? SubtotalText { get; set; }

        [NotMapped]
        public string? TotalText { get; set; }

        [NotMapped]
        public bool FrostedGlass { get; set; }

        [NotMapped]
        public bool Design { get; set; }

        [NotMapped]
        public bool Drilling { get; set; }

        [NotMapped]
        public bool Perforation { get; set; }

        [NotMapped]
        public MeasurementType MeasurementType { get; set; }

        /// <summary>
        /// Only SetDisaggregatedMeasures assigns this, through the private setter.
        /// </summary>
        [NotMapped]
        public List<KeyValuePair<int, float?>> LabelSystemsMeasure { get; private set; }

        [NotMapped]
        public bool BlackAndWhite { get; set; }

        /// <summary>
        /// Null until SetDisaggregatedMeasures runs, and also null afterwards when no list entry
        /// matches.
        /// </summary>
        [NotMapped]
        public Disaggregated DisaggregatedMeasures { get; private set; }


        /// <summary>
        /// Turns this measure's state into three lookup keys and takes the first list entry that
        /// matches all of them and the system, in list order.
        /// </summary>
        public void SetDisaggregatedMeasures(IEnumerable<Disaggregated> list)
        {
            // FinishedMeasure gives 0 and every other concept gives 1, so this key is never null.
            int? measureType = Concept == SaleConcept.FinishedMeasure
                ? 0
                : 1;

            // A null MeasureType gives null, so only entries whose HeightType is null can match;
            // Free gives 0 and any other value gives 1.
            int? heightType = MeasureType is not null
                ? MeasureType is not Support.Enums.MeasureType.Free
                    ? 1
                    : 0
                : default;

            // Null stays null; 1 gives 1; any other value, for example 3, gives 2.
            int? overlapType = OverlapType is not null
                ? OverlapType is 1
                    ? 1
                    : 2
                : default;

            // SystemId holds comma-separated integers: "4,7" matches a SystemModel whose Uid is 7.
            // A non-numeric piece makes int.Parse throw. A null SystemModel or null SystemId never
            // matches, which leaves the result null.
            DisaggregatedMeasures = list.FirstOrDefault(i =>
                        i.MeasureType == measureType &&
                        i.HeightType == heightType &&
                        i.Overlap == overlapType &&
                        i.SystemId?.Split(",").Select(int.Parse).Any(uid => uid == SystemModel?.Uid) == true
            );

            // Keys 0 to 7 follow this fixed order of fields, and any value may be null.
            LabelSystemsMeasure = new()
            {
                new(0, FixedWidth),
                new(1, FixedHeight),
                new(2, DoorWidth),
                new(3, DoorHeight),
                new(4, Width),
                new(5, Height),
                new(6, ExtraWidth),
                new(7, ExtraHeight),
            };
        }
    }
}
