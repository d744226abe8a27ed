/*
 * Flat shape of a combined statement row. It holds a date, customer name and branch office number,
 * item counts and totals for the cut-to-size, glass fitting, glass sheet and measure categories,
 * text lists of concepts, and per-service and extra-charge totals, plus an overall Total.
 */
using System;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Models.Views.Base;

namespace TelriRo.Core.Models.Views
{
    public class StatementAllView : ViewModel
    {
        public DateTime? Date { get; set; }
        public string? Customer { get; set; }
        /// <summary>
        /// Item counts use float like the totals, so they can hold fractional values.
        /// </summary>
        public float? CutToSizeItems { get; set; }
        public float? CutToSizeTotal { get; set; }
        public float? GlassFittingItems { get; set; }
        public float? GlassFittingTotal { get; set; }
        public float? GlassSheetItems { get; set; }
        public float? GlassSheetTotal { get; set; }
        public float? MeasureItems { get; set; }
        public float? MeasureTotal { get; set; }
        public string? CutToSizeConcepts { get; set; }
        public string? MeasureConcepts { get; set; }
        public float? BevelEdgeTotal { get; set; }
        public float? FrostedGlassTotal { get; set; }
        public float? DesignTotal { get; set; }
        public float? DrillingTotal { get; set; }
        public float? LaminateTotal { get; set; }
        public float? DuoventTotal { get; set; }
        public float? PriorityTotal { get; set; }
        public float? FreightTotal { get; set; }
        public int? BranchOffice { get; set; }
        public float? Total { get; set; }
    }
}
