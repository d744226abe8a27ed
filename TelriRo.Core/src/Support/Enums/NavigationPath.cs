/*
 * Enumerates navigation targets, most paired with a localized caption. Where a member carries
 * DisplayAttribute with ResourceType set, GetName reads the static property of EnumLocalizer named
 * by Name, so the caption follows the current UI culture, and nameof breaks the build if that
 * property is removed or renamed. Every value is implicit and counts up from Root at 0 in declared
 * order, so inserting or reordering a member renumbers every member after it.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Support.Enums
{
    public enum NavigationPath
    {
        /// <summary>
        /// Root, AuthSignIn, Discount and InventoryMissingGlassFittings carry no DisplayAttribute,
        /// so no localized caption can be read for them; they still hold values 0 to 3.
        /// </summary>
        Root,
        AuthSignIn,
        Discount,
        InventoryMissingGlassFittings,

        /// <summary>
        /// Account is the first captioned member at value 4. From here, members run in groups: a
        /// section such as Directory (5) is followed by its own entries, here DirectoryCustomers 6
        /// through DirectoryUsers 9.
        /// </summary>
        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NavigationPath_Account_Text))]
        Account,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NavigationPath_Directory_Text))]
        Directory,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NavigationPath_Directory_Customers_Text))]
        DirectoryCustomers,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NavigationPath_Directory_Employees_Text))]
        DirectoryEmployees,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NavigationPath_Directory_Suppliers_Text))]
        DirectorySuppliers,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NavigationPath_Directory_Users_Text))]
        DirectoryUsers,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NavigationPath_Inventory_Text))]
        Inventory,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NavigationPath_Inventory_GlassFittingBrands_Text))]
        InventoryGlassFittingBrands,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NavigationPath_Inventory_GlassFittings_Text))]
        InventoryGlassFittings,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NavigationPath_Inventory_GlassSheets_Text))]
        InventoryGlassSheets,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NavigationPath_Measure_Text))]
        Measure,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NavigationPath_Measure_Disaggregated_Text))]
        MeasureDisaggregated,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NavigationPath_Order_Text))]
        Order,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NavigationPath_Order_GlassFittings_Text))]
        OrderGlassFittings,

        /// <summary>
        /// Legacy members sit beside their current counterparts and have their own keys. Key names
        /// do not always mirror member names: OrderProcess reads
        /// NavigationPath_Order_Processes_Text and SaleAllLegacy reads
        /// NavigationPath_Sale_AllLegacy_Text, so check the EnumLocalizer property before renaming
        /// either side.
        /// </summary>
        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NavigationPath_Order_GlassFittings_Legacy_Text))]
        OrderGlassFittingsLegacy,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NavigationPath_Order_Processes_Text))]
        OrderProcess,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NavigationPath_Payroll_Text))]
        Payroll,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NavigationPath_Price_Text))]
        Price,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NavigationPath_Price_CutToSize_Text))]
        PriceCutToSize,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NavigationPath_Price_Finishes_Text))]
        PriceFinishes,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NavigationPath_Price_FrostedGlasses_Text))]
        PriceFrostedGlasses,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NavigationPath_Price_GlassFittings_Text))]
        PriceGlassFittings,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NavigationPath_Price_Tempered_Text))]
        PriceTempered,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NavigationPath_Report_Text))]
        Report,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NavigationPath_Report_Customers_Text))]
        ReportCustomers,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NavigationPath_Report_GlassFittings_Text))]
        ReportGlassFittings,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NavigationPath_Report_GlassFittings_Legacy_Text))]
        ReportGlassFittingsLegacy,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NavigationPath_Report_ProcessErrors_Text))]
        ReportProcessErrors,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NavigationPath_Report_SaleChanges_Text))]
        ReportSaleChanges,

        /// <summary>
        /// SellersReport (33) has no caption and sits between the Report entries and Sales (34).
        /// </summary>
        SellersReport,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NavigationPath_Sales_Text))]
        Sales,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NavigationPath_Sales_All_Text))]
        SalesAll,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NavigationPath_Sale_AllLegacy_Text))]
        SaleAllLegacy,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NavigationPath_Sales_Control_Text))]
        SalesControl,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NavigationPath_Sale_ControlLegacy_Text))]
        SaleControlLegacy,

        /// <summary>
        /// SalesControlEditing (39) and SaleViewerLegacy (40) carry no DisplayAttribute, unlike the
        /// sale entries around them.
        /// </summary>
        SalesControlEditing,
        SaleViewerLegacy,

        /// <summary>
        /// Statement is the last member at 41; appending after it keeps every existing value
        /// unchanged.
        /// </summary>
        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NavigationPath_Statement_Text))]
        Statement
    }
}
