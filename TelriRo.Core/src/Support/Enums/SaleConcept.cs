/*
 * Lists the kinds of work a sale can be for, each fixed to an explicit number. Values 0 to 14 each
 * carry a Display attribute whose Name is an EnumLocalizer key, so they resolve to localized
 * labels, while Unset and every value from 15 up have none. Because each member names its own
 * number, adding or reordering members leaves existing values unchanged. The compiler does not
 * reject two members given the same number, though.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Support.Enums
{
    /// <summary>
    /// Unset at -1 has no Display attribute, so it has no localized label, unlike the rest.
    /// </summary>
    public enum SaleConcept
    {
        /// <summary>
        /// A default-initialized SaleConcept is 0, which is CutToSize, so Unset only appears where
        /// it is assigned.
        /// </summary>
        Unset = -1,

        /// <summary>
        /// Values are explicit and not in declaration order: ProcessTempered is 14 yet is declared
        /// before GlassFitting at 10, so the number, not the position, is what counts.
        /// </summary>
        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SaleConcept_CutToSize_Text))]
        CutToSize = 0,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SaleConcept_FlatEdgeTempered_Text))]
        FlatEdgeTempered = 1,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SaleConcept_SeamedEdgeTempered_Text))]
        SeamedEdgeTempered = 2,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SaleConcept_TemplateTempered_Text))]
        TemplateTempered = 3,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SaleConcept_TemplateNotTempered_Text))]
        TemplateNotTempered = 4,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SaleConcept_LaminateTempered_Text))]
        LaminateTempered = 5,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SaleConcept_LaminateNotTempered_Text))]
        LaminateNotTempered = 6,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SaleConcept_LaminateArmored_Text))]
        LaminateArmored = 7,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SaleConcept_DuoventTempered_Text))]
        DuoventTempered = 8,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SaleConcept_DuoventNotTempered_Text))]
        DuoventNotTempered = 9,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SaleConcept_ProcessTempered_Text))]
        ProcessTempered = 14,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SaleConcept_GlassFitting_Text))]
        GlassFitting = 10,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.SaleConcept_GlassSheet))]
        GlassSheet = 11,

        /// <summary>
        /// The two measure entries take their labels from MeasurementType resource keys, not
        /// SaleConcept keys.
        /// </summary>
        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.MeasurementType_Finished_Text))]
        FinishedMeasure = 12,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.MeasurementType_Gap_Text))]
        GapMeasure = 13,

        /// <summary>
        /// BevelEdgeNotTempered continues the numbering right after ProcessTempered at 14 and is
        /// the first of the unlabeled members.
        /// </summary>
        BevelEdgeNotTempered = 15,
        BevelEdgeTempered = 16,
        PolishedEdgeTempered = 17,
        Mirror = 18,
        OnlyEdges = 19,
        OnlyDrilling = 20,
        OnlyPerforation = 21,
        GlassLamination = 22,
        AluminumService = 23,
        NoServices = 24,
        COMPONENTES = 25,
        ALUMINIO_TELRIRO = 26,
        ALUMINIO_THERMOLIT = 27,
        Inventory = 28,
        UntilQuote = 29,
        /// <summary>
        /// No member has 30 or 31, since the values jump from UntilQuote at 29 to 32. A cast from
        /// 30 still produces a SaleConcept, and its ToString is just "30".
        /// </summary>
        MANUAL_MEASUREMENT = 32,
        MOTORY = 33,
        Budget = 34,
        Custom = 35,
        Enclosure = 36,
        /// <summary>
        /// The numbering also skips 37 and 38, going from Enclosure at 36 to Measure at 39.
        /// </summary>
        Measure = 39,
        MeasureChange = 40,
        MeasureChangeFromCustomer = 41,
        Measures = 42,
        Renovation = 43,
        Repair = 44,
        Vinyl = 45,
        ConflexNoAddition = 46,
        ConflexWithAddition = 47,
        DishwasherShelfStep = 48,
        DoubleGlass = 49,
        FinishedProduct = 50,
        FixedLaminate = 51,
        FixedToSize = 52,
        FixedToSizeWithRoundedCornerBevelOrTemper = 53,
        IceBoxPreChosenWall = 54,
        LightBox = 55,
        Quote = 56,
        Shelf = 57,
        TripleGlass = 58,
        LowEReplacement = 59,
        KitReplacement = 60,
        FiberPolicarbonate = 61,
        /// <summary>
        /// Others at 62 is the highest value, so a new member needs a number not yet used, such as
        /// 63 or one of the gaps.
        /// </summary>
        Others = 62
    }
}
