using TelriRo.Core.Models.Base;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Models
{
    /// <summary>
    /// Every measure field is nullable and unvalidated, so consumers must handle any combination of
    /// missing measures. The price dates are plain dates, read by month and year.
    /// </summary>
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

        public DisaggregatedType DisaggregatedType { get; set; }

        public DateTime CalculationStartDateForeverVat { get; set; }

        public DateTime CalculationStartDateForeverNoVat { get; set; }

        public DateTime CalculationStartDateIndefiniteVat { get; set; }

        public DateTime CalculationStartDateIndefiniteNoVat { get; set; }

        public DateTime CalculationStartDateTimeboundVat { get; set; }

        public DateTime CalculationStartDateTimeboundNoVat { get; set; }

        public DateTime UpdateDateProdCostPermVat { get; set; }

        public DateTime UpdateDateProdCostPermNoVat { get; set; }

        public DateTime UpdateDateProdCostIvaVat { get; set; }

        public DateTime UpdateDateProdCostIvaNoVat { get; set; }

        public DateTime CalculationStartDateSteelVat { get; set; }

        public DateTime CalculationStartDateSteelNoVat { get; set; }

        public DateTime CalculationStartDate30minutesVat { get; set; }

        public DateTime CalculationStartDate30minutesNoVat { get; set; }

        public DateTime CalculationStartDate1hourVat { get; set; }

        public DateTime CalculationStartDate1hourNoVat { get; set; }

        public DateTime UpdateDateAccessoriesVat { get; set; }

        public DateTime UpdateDateAccessoriesNoVat { get; set; }

        public DateTime CalculationStartDatePressingVat { get; set; }

        public DateTime CalculationStartDatePressingNoVat { get; set; }

        public DateTime CalculationStartDateCoverVat { get; set; }

        public DateTime CalculationStartDateCoverNoVat { get; set; }

        public DateTime CalculationStartDateLabourVat { get; set; }

        public DateTime CalculationStartDateLabourNoVat { get; set; }

        public DateTime CalculationStartDateCostTransportVat { get; set; }

        public DateTime CalculationStartDateCostTransportNoVat { get; set; }

        public DateTime CalculationStartDateCostInstallationVat { get; set; }

        public DateTime CalculationStartDateCostInstallationNoVat { get; set; }

        public DateTime UpdateDateRecargoVenta { get; set; }
    }
}
