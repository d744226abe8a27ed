/*
 * Lists order stages with explicit numeric values and localizes the first thirteen through
 * DisplayAttribute keys. Declared order is not numeric order: BevelEdge 3 comes before Cut 0.
 * Enum.GetValues sorts by unsigned magnitude, so NotApplicable (-1) comes after Byphysical (22)
 * there. Because each number is fixed per member, moving lines is harmless, but changing a value
 * renumbers that stage.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Support.Enums
{
    public enum OrderStatus
    {
        /// <summary>
        /// NotApplicable takes its caption from SharedLocalizer rather than EnumLocalizer, and -1
        /// keeps it apart from Cut, which holds the default value 0.
        /// </summary>
        [Display(ResourceType = typeof(SharedLocalizer), Name = nameof(SharedLocalizer.NotApplicable_Text))]
        NotApplicable = -1,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.OrderStatus_BevelEdge_Text))]
        BevelEdge = 3,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.OrderStatus_Cut_Text))]
        Cut = 0,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.OrderStatus_Delivered_Text))]
        Delivered = 11,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.OrderStatus_Delivery_Text))]
        Delivery = 10,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.OrderStatus_Duovent_Text))]
        Duovent = 6,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.OrderStatus_FlatEdge_Text))]
        FlatEdge = 2,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.OrderStatus_FrostedGlass_Text))]
        FrostedGlass = 7,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.OrderStatus_Laminate_Text))]
        Laminate = 5,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.OrderStatus_Laser_Text))]
        Laser = 8,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.OrderStatus_Paint_Text))]
        Paint = 9,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.OrderStatus_Process_Text))]
        Process = 1,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.OrderStatus_Tempered_Text))]
        Tempered = 4,

        /// <summary>
        /// Stages that option lists leave out (see ToEnumCollection).
        /// </summary>
        Removed = 12,
        /// <summary>
        /// Backed, Cancelled and Returned continue at 13 to 15 without DisplayAttribute.
        /// </summary>
        Backed = 13,
        Cancelled = 14,
        Returned = 15,

        /// <summary>
        /// Marks the sale screens and a process device set on a line or a device.
        /// </summary>
        SeamedEdge = 16,
        /// <summary>
        /// Added through Byphysical take 17 to 22 and likewise carry no caption; the next free
        /// value is 23.
        /// </summary>
        Added = 17,
        Supplied = 18,
        Pending = 19,
        WithMeasuring = 20,
        WithoutMeasuring = 21,
        Byphysical = 22
    }
}
