/*
 * Describes one component of a system model: its kind, base, position and position percentage as
 * enums, tied to the owning model by SystemModelId. Every member is required, so each object
 * initializer must set all five.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Resources.Localization;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Core.Models
{
    public class SystemComponent : DatabaseModel
    {
        [EnumDataType(typeof(SystemComponentType))]
        public required SystemComponentType Type
        {
            get;
            set;
        }

        [EnumDataType(typeof(SystemComponentBase))]
        public required SystemComponentBase Base
        {
            get;
            set;
        }

        [EnumDataType(typeof(SystemComponentPosition))]
        public required SystemComponentPosition Position
        {
            get;
            set;
        }

        [EnumDataType(typeof(SystemComponentPositionPercent))]
        public required SystemComponentPositionPercent Percent
        {
            get;
            set;
        }

        public required int SystemModelId
        {
            get;
            set;
        }
    }
}
