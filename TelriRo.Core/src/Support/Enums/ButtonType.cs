using System.ComponentModel.DataAnnotations;

using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Support.Enums
{
    /// <summary>
    /// Each member's Display attribute names resource keys that EnumLocalizer resolves: Name holds
    /// the button caption and GroupName holds the tooltip text. A member with no attribute has
    /// neither a caption nor a tooltip from this enum.
    /// </summary>
    public enum ButtonType
    {
        /// <summary>
        /// Negative so it can never collide with a real button, which all use values from zero
        /// upward.
        /// </summary>
        Unset = -1, // Indicates that no button is selected in a group of buttons.

        [Display(Name = nameof(EnumLocalizer.ButtonType_Account_Text), GroupName = nameof(EnumLocalizer.ButtonType_Account_Tooltip), ResourceType = typeof(EnumLocalizer))] Account = 0, /* Account Details. */
        /// <summary>
        /// This member has only a tooltip, no caption. It reuses the Account tooltip key, so both
        /// account buttons show the same hover text.
        /// </summary>
        [Display(ResourceType = typeof(EnumLocalizer), GroupName = nameof(EnumLocalizer.ButtonType_Account_Tooltip))] AccountMinimal = 1, /*Simplified Account Details.*/

        [Display(Name = nameof(EnumLocalizer.ButtonType_Add_Text), ResourceType = typeof(EnumLocalizer))] Add = 2,
        [Display(Name = nameof(EnumLocalizer.ButtonType_Apply_Text), ResourceType = typeof(EnumLocalizer))] Apply = 3,
        /// <summary>
        /// Barcode, Clear, Invisible, GlassFittingAdd and SavePrice carry no Display attribute, so
        /// any lookup of their caption or tooltip finds nothing here.
        /// </summary>
        Barcode = 4,
        [Display(Name = nameof(EnumLocalizer.ButtonType_Cancel_Text), ResourceType = typeof(EnumLocalizer))] Cancel = 5,
        Clear = 6,
        [Display(GroupName = nameof(EnumLocalizer.ButtonType_ClearFilters_Tooltip), ResourceType = typeof(EnumLocalizer))] ClearFilters = 7,
        /// <summary>
        /// ClearFilters carries only a tooltip, while ClearFiltersText carries only a caption. They
        /// are separate values for the icon button and the text button.
        /// </summary>
        [Display(Name = nameof(EnumLocalizer.ButtonType_ClearFilters_Text), ResourceType = typeof(EnumLocalizer))] ClearFiltersText = 8,
        [Display(GroupName = nameof(EnumLocalizer.ButtonType_Clone_Tooltip), ResourceType = typeof(EnumLocalizer))] Clone = 9, /* Clone the object being edited. */

        [Display(GroupName = nameof(EnumLocalizer.ButtonType_Close_Tooltip), ResourceType = typeof(EnumLocalizer))] Close = 10,
        [Display(GroupName = nameof(EnumLocalizer.ButtonType_Confirm_Tooltip), ResourceType = typeof(EnumLocalizer))] Confirm = 11,
        [Display(Name = nameof(EnumLocalizer.ButtonType_ConfirmPayment_Text), ResourceType = typeof(EnumLocalizer))] ConfirmPayment = 12,
        [Display(GroupName = nameof(EnumLocalizer.ButtonType_CustomerAdd_Tooltip), ResourceType = typeof(EnumLocalizer))] CustomerAdd = 13, /* Allows a new customer to be added. */
        [Display(GroupName = nameof(EnumLocalizer.ButtonType_Download_Tooltip), ResourceType = typeof(EnumLocalizer))] Download = 14, /* Allows the reception of a generated document (excel,pdf,etc).  */
        [Display(GroupName = nameof(EnumLocalizer.ButtonType_QuotationToSale_Tooltip), ResourceType = typeof(EnumLocalizer))] QuotationToSale = 15, /* Allows you to make a quote from an existing one. */
        [Display(GroupName = nameof(EnumLocalizer.ButtonType_Customers_Tooltip), ResourceType = typeof(EnumLocalizer))] SearchCustomer = 16, /* Allows the search of another or new customer. */
        [Display(GroupName = nameof(EnumLocalizer.ButtonType_Delete_Tooltip), ResourceType = typeof(EnumLocalizer))] Delete = 17,
        /// <summary>
        /// For DeleteOrder and DeleteOrderMark, GroupName points at a key ending in _Text rather
        /// than _Tooltip, yet it still fills the tooltip slot.
        /// </summary>
        [Display(GroupName = nameof(EnumLocalizer.ButtonType_DeleteOrder_Text), ResourceType = typeof(EnumLocalizer))] DeleteOrder = 18,
        [Display(GroupName = nameof(EnumLocalizer.ButtonType_DeleteOrderMark_Text), ResourceType = typeof(EnumLocalizer))] DeleteOrderMark = 19,
        [Display(GroupName = nameof(EnumLocalizer.ButtonType_Details_Tooltip), ResourceType = typeof(EnumLocalizer))] Details = 20,
        [Display(GroupName = nameof(EnumLocalizer.ButtonType_Employees_Tooltip), ResourceType = typeof(EnumLocalizer))] SearchEmployee = 21, /* Allows the search of another or new employee. */
        [Display(GroupName = nameof(EnumLocalizer.ButtonType_Extras_Tooltip), ResourceType = typeof(EnumLocalizer))] SaleExtras = 22, /* Allows you to add or remove an extra amount to the sale. */
        [Display(GroupName = nameof(EnumLocalizer.ButtonType_Filters_Tooltip), ResourceType = typeof(EnumLocalizer))] Filters = 23,
        [Display(GroupName = nameof(EnumLocalizer.ButtonType_Hamburger_Tooltip), ResourceType = typeof(EnumLocalizer))] Hamburger = 24,
        [Display(GroupName = nameof(EnumLocalizer.ButtonType_Help_Tooltip), ResourceType = typeof(EnumLocalizer))] Help = 25,
        Invisible = 26,
        [Display(GroupName = nameof(EnumLocalizer.ButtonType_Print_Tooltip), ResourceType = typeof(EnumLocalizer))] Print = 27,
        [Display(GroupName = nameof(EnumLocalizer.ButtonType_Restore_Tooltip), ResourceType = typeof(EnumLocalizer))] Restore = 28,
        [Display(GroupName = nameof(EnumLocalizer.ButtonType_RestoreOrder_Tooltip), ResourceType = typeof(EnumLocalizer))] RestoreOrder = 29,
        [Display(GroupName = nameof(EnumLocalizer.ButtonType_RestoreOrderStatus_Tooltip), ResourceType = typeof(EnumLocalizer))] RestoreOrderStatus = 30,
        [Display(GroupName = nameof(EnumLocalizer.ButtonType_SaleClear_Tooltip), ResourceType = typeof(EnumLocalizer))] SaleClear = 31, /* Clears the orders in the Inventory (CGI) */
        [Display(Name = nameof(EnumLocalizer.ButtonType_SaleFinalizeAsQuotation_Text), GroupName = nameof(EnumLocalizer.ButtonType_SaleFinalizeAsQuotation_Tooltip), ResourceType = typeof(EnumLocalizer))] SaleFinalizeAsQuotation = 32, /* Create a quotation with the orders contained in the Inventory (CGI) */
        [Display(Name = nameof(EnumLocalizer.ButtonType_SaleFinalizeAsSale_Text), GroupName = nameof(EnumLocalizer.ButtonType_SaleFinalizeAsSale_Tooltip), ResourceType = typeof(EnumLocalizer))] SaleFinalizeAsSale = 33, /* Create a sale with the orders contained in the Inventory (CGI) */
        [Display(Name = nameof(EnumLocalizer.ButtonType_SaleOption_Text), ResourceType = typeof(EnumLocalizer))] SaleOption = 34,
        [Display(Name = nameof(EnumLocalizer.ButtonType_SaleOptions_Text), GroupName = nameof(EnumLocalizer.ButtonType_SaleOptions_Tooltip), ResourceType = typeof(EnumLocalizer))] SaleOptions = 35, /* Dropdown menu of sales options. */
        [Display(GroupName = nameof(EnumLocalizer.ButtonType_SaleShortcut_Tooltip), ResourceType = typeof(EnumLocalizer))] SaleShortcut = 36, /* Setup the sale options with shortcut keys. */
		[Display(GroupName = nameof(EnumLocalizer.ButtonType_SaleTransactionDetails_Tooltip), ResourceType = typeof(EnumLocalizer))] SaleTransactionDetails = 37, /* Allow open a dialog form to see transaction, settlement or payment of a sale. */
        [Display(Name = nameof(EnumLocalizer.ButtonType_SaleUpdate_Text), GroupName = nameof(EnumLocalizer.ButtonType_SaleUpdate_Tooltip), ResourceType = typeof(EnumLocalizer))] SaleFinalizeAsUpdate = 38, /* Updates a sale with the orders contained in the Inventory (CGI) */
        GlassFittingAdd = 39, /* Allows you to add a stemper to the service order. */
        [Display(Name = nameof(EnumLocalizer.ButtonType_Select_Text), ResourceType = typeof(EnumLocalizer))] Select = 40,
        [Display(Name = nameof(EnumLocalizer.ButtonType_SettleNote_Text), ResourceType = typeof(EnumLocalizer))] SettleNote = 41,
        [Display(GroupName = nameof(EnumLocalizer.ButtonType_Settings_Tooltip), ResourceType = typeof(EnumLocalizer))] Settings = 42,
        [Display(Name = nameof(EnumLocalizer.ButtonType_SignIn_Text), ResourceType = typeof(EnumLocalizer))] SignIn = 43,
        [Display(Name = nameof(EnumLocalizer.ButtonType_Submit_Text), ResourceType = typeof(EnumLocalizer))] Submit = 44,
        [Display(GroupName = nameof(EnumLocalizer.ButtonType_Update_Tooltip), ResourceType = typeof(EnumLocalizer))] Update = 45,
		SavePrice = 46, /* Add a Price Button. */

        // Styles of Constants.ButtonSettingsMap that the screens name; only Save has a caption here.
        Scan = 47,
        User = 48,
        SuppSimpleMove = 49,
        Patron = 50,
        Info = 51,
        Placeholder = 52,
        PlusSlashMinus = 53,
        Print2 = 54,
        Reset = 55,
        SaveOutliner = 56,
        SaveContained = 57,
        Edit = 58,
        [Display(Name = nameof(SharedLocalizer.ButtonSave_Text), ResourceType = typeof(SharedLocalizer))] Save = 59,
        Lock = 60,
        Accept = 62,
        Default = 63,
        ShowExtras = 65,
        Search = 66,
        FetchPrice = 67,
        Expand = 68,
        AddExtra = 69,
        Option = 70,
        Options = 71,
    }
}
