/*
 * Describes a system by type, subtype and remark enums plus Uid, which
 * SaleOrderMeasure.SetDisaggregatedMeasures compares with the ids listed in
 * Disaggregated.SystemId. Components can only be set at creation.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Resources.Localization;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Models
{
    public class SystemModel : DatabaseModel
    {
        [EnumDataType(typeof(SystemType))]
        public required SystemType Type
        {
            get;
            set;
        }

        [EnumDataType(typeof(SystemSubType))]
        public required SystemSubType SubType { get; set; }

        [EnumDataType(typeof(SystemRemark))]
        public required SystemRemark Remark { get; set; }

        public required int Uid
        {
            get;
            set;
        }

        public List<SystemComponent>? Components
        {
            get;
            init;
        }
    }
}
