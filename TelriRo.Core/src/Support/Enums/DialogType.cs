/*
 * Lists the dialog kinds the app can open, each numbered by its position in declaration order.
 * Most members carry a Display attribute that stores only resource key names on EnumLocalizer:
 * Name for the title, Description, and GroupName for the body text of confirmation dialogs. The
 * text is fetched from those properties when the attribute's getters are called. Members without
 * an attribute each head a group and hold a number but have no text. The `//` group comments group
 * members; the compiler ignores them.
 */
using System.ComponentModel.DataAnnotations;

namespace TelriRo.Core.Support.Enums;

using Resources = TelriRo.Core.Resources.Localization;

/// <summary>
/// Members after Unset take implicit values counting up from 0, so inserting, removing or
/// reordering a member renumbers every member after it. Unset at -1 stays outside that run.
/// </summary>
public enum DialogType
{
    /// <summary>
    /// Because Unset is -1, default(DialogType) is SaleExtras at 0. A field that is never assigned
    /// therefore reads as SaleExtras rather than Unset, so code that needs an unset state has to
    /// store Unset explicitly.
    /// </summary>
    Unset = -1,

    // Global:

    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DialogType_SaleExtras_Title), Description = nameof(Resources.EnumLocalizer.DialogType_SaleExtras_Description))]
    SaleExtras,

    /// <summary>
    /// Each Display attribute resolves its Name and Description by looking up the nameof key on
    /// EnumLocalizer, so renaming a resource property breaks the lookup.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DialogType_SalePrint_Title), Description = nameof(Resources.EnumLocalizer.DialogType_SalePrint_Description))]
    SalePrint,

    /// <summary>
    /// The Title and Description keys follow the member name here, while some members further down
    /// use keys that differ from their member name.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DialogType_SystemGenerator_Title), Description = nameof(Resources.EnumLocalizer.DialogType_SystemGenerator_Description))]
    SystemGenerator,

    /// <summary>
    /// SaleShortcut is 3, counted from SaleExtras 0, SalePrint 1 and SystemGenerator 2. Because
    /// each key is taken with nameof, a key missing from EnumLocalizer fails the build rather than
    /// the lookup.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DialogType_SaleShortcut_Title), Description = nameof(Resources.EnumLocalizer.DialogType_SaleShortcut_Description))]
    SaleShortcut,

    /// <summary>
    /// Settings is 4. Its title and description come from the Settings_Title and
    /// Settings_Description properties at the moment they are read.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DialogType_Settings_Title), Description = nameof(Resources.EnumLocalizer.DialogType_Settings_Description))]
    Settings,

    /// <summary>
    /// Download is 5, the last of the Global run, so the next value, 6, goes to the bare
    /// AccountTransaction.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DialogType_Download_Title), Description = nameof(Resources.EnumLocalizer.DialogType_Download_Description))]
    Download,

    // AccountTransaction:
    AccountTransaction,

    /// <summary>
    /// AccountTransaction just above carries no Display attribute, so reading its localized name
    /// finds no attribute to read.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DialogType_AccountTransactionAdd_Title), Description = nameof(Resources.EnumLocalizer.DialogType_AccountTransactionAdd_Description))]
    AccountTransactionAdd,

    /// <summary>
    /// AccountTransactionUpdate is 8, after AccountTransaction 6 and AccountTransactionAdd 7.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DialogType_AccountTransactionUpdate_Title), Description = nameof(Resources.EnumLocalizer.DialogType_AccountTransactionUpdate_Description))]
    AccountTransactionUpdate,

    // Customer:

    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DialogType_Customer_Title), Description = nameof(Resources.EnumLocalizer.DialogType_Customer_Description))]
    Customer,

    /// <summary>
    /// The resource keys here use GlassFittings_QuickView while the member is
    /// GlassFittingQuickView.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DialogType_GlassFittings_QuickView_Title), Description = nameof(Resources.EnumLocalizer.DialogType_GlassFittings_QuickView_Description))]
    GlassFittingQuickView,

    /// <summary>
    /// GlassSheetQuickView is 11. Its keys follow the same underscore pattern as
    /// GlassFittingQuickView's, but with the singular GlassSheet.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DialogType_GlassSheet_QuickView_Title), Description = nameof(Resources.EnumLocalizer.DialogType_GlassSheet_QuickView_Description))]
    GlassSheetQuickView,

    // Statement:
    Statement,

    /// <summary>
    /// Statement just above, like the other bare group members, still takes a number in the
    /// implicit sequence.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DialogType_StatementAdd_Title), Description = nameof(Resources.EnumLocalizer.DialogType_StatementAdd_Description))]
    StatementAdd,

    /// <summary>
    /// StatementFilter is 14, after Statement 12 and StatementAdd 13.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DialogType_StatementFilter_Title), Description = nameof(Resources.EnumLocalizer.DialogType_StatementFilter_Description))]
    StatementFilter,

    /// <summary>
    /// StatementUpdate is 15, which closes the Statement group, so Transaction takes 16.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DialogType_StatementUpdate_Title), Description = nameof(Resources.EnumLocalizer.DialogType_StatementUpdate_Description))]
    StatementUpdate,

    // Transaction:
    Transaction,

    /// <summary>
    /// TransactionAdd is 17, the first member after the bare Transaction at 16.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DialogType_TransactionAdd_Title), Description = nameof(Resources.EnumLocalizer.DialogType_TransactionAdd_Description))]
    TransactionAdd,

    /// <summary>
    /// TransactionApplication is 18.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DialogType_TransactionApplication_Title), Description = nameof(Resources.EnumLocalizer.DialogType_TransactionApplication_Description))]
    TransactionApplication,

    /// <summary>
    /// TransactionDetails is 19.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DialogType_TransactionDetails_Title), Description = nameof(Resources.EnumLocalizer.DialogType_TransactionDetails_Description))]
    TransactionDetails,

    /// <summary>
    /// TransactionSettler is 20, which ends the Transaction group, so the bare User takes 21.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DialogType_TransactionSettler_Title), Description = nameof(Resources.EnumLocalizer.DialogType_TransactionSettler_Description))]
    TransactionSettler,

    // User:
    User,

    /// <summary>
    /// UserAdd is 22.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DialogType_UserAdd_Title), Description = nameof(Resources.EnumLocalizer.DialogType_UserAdd_Description))]
    UserAdd,

    /// <summary>
    /// UserUpdate is 23, so the next value, 24, goes to ClearFilters, the first Grid member and the
    /// first one to set GroupName.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DialogType_UserUpdate_Title), Description = nameof(Resources.EnumLocalizer.DialogType_UserUpdate_Description))]
    UserUpdate,

    // Grid:

    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DialogType_ClearFilters_Title), GroupName = nameof(Resources.EnumLocalizer.DialogType_ClearFilters_Content), Description = nameof(Resources.EnumLocalizer.DialogType_ClearFilters_Description))]
    ClearFilters,

    /// <summary>
    /// Grid confirmation members also set GroupName to a Content key, which holds the dialog body
    /// text next to the title and description.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DialogType_Delete_Title), GroupName = nameof(Resources.EnumLocalizer.DialogType_Delete_Content), Description = nameof(Resources.EnumLocalizer.DialogType_Delete_Description))]
    Delete,

    /// <summary>
    /// DeleteMark is 26. It has its own keys, separate from Delete at 25, so its title, body and
    /// description can differ from Delete's.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DialogType_DeleteMark_Title), GroupName = nameof(Resources.EnumLocalizer.DialogType_DeleteMark_Content), Description = nameof(Resources.EnumLocalizer.DialogType_DeleteMark_Description))]
    DeleteMark,

    /// <summary>
    /// DeleteOrder is 27. SaveNote at 40 reads the same Title and Content keys, so editing these
    /// two resource strings changes both dialogs.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DialogType_DeleteOrder_Title), GroupName = nameof(Resources.EnumLocalizer.DialogType_DeleteOrder_Content), Description = nameof(Resources.EnumLocalizer.DialogType_DeleteOrder_Description))]
    DeleteOrder,

    /// <summary>
    /// DeleteOrderMark is 28.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DialogType_DeleteOrderMark_Title), GroupName = nameof(Resources.EnumLocalizer.DialogType_DeleteOrderMark_Content), Description = nameof(Resources.EnumLocalizer.DialogType_DeleteOrderMark_Description))]
    DeleteOrderMark,

    /// <summary>
    /// QuotationToSale is 29. Like the other confirmation members, it sets Title, Content and
    /// Description keys.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DialogType_QuotationToSale_Title), GroupName = nameof(Resources.EnumLocalizer.DialogType_QuotationToSale_Content), Description = nameof(Resources.EnumLocalizer.DialogType_QuotationToSale_Description))]
    QuotationToSale,

    /// <summary>
    /// Restore is 30.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DialogType_Restore_Title), GroupName = nameof(Resources.EnumLocalizer.DialogType_Restore_Content), Description = nameof(Resources.EnumLocalizer.DialogType_Restore_Description))]
    Restore,

    /// <summary>
    /// RestoreOrder is 31.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DialogType_RestoreOrder_Title), GroupName = nameof(Resources.EnumLocalizer.DialogType_RestoreOrder_Content), Description = nameof(Resources.EnumLocalizer.DialogType_RestoreOrder_Description))]
    RestoreOrder,

    /// <summary>
    /// RestoreOrderMark is 32.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DialogType_RestoreOrderMark_Title), GroupName = nameof(Resources.EnumLocalizer.DialogType_RestoreOrderMark_Content), Description = nameof(Resources.EnumLocalizer.DialogType_RestoreOrderMark_Description))]
    RestoreOrderMark,

    /// <summary>
    /// SaleClear is 33, the last member with a Content key until SaveNote. SearchCustomer through
    /// FilterDate set no GroupName, so they have no body text to read.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DialogType_SaleClear_Title), GroupName = nameof(Resources.EnumLocalizer.DialogType_SaleClear_Content), Description = nameof(Resources.EnumLocalizer.DialogType_SaleClear_Description))]
    SaleClear,

    /// <summary>
    /// SearchCustomer uses the Customers keys, not a SearchCustomer key.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DialogType_Customers_Title), Description = nameof(Resources.EnumLocalizer.DialogType_Customers_Description))]
    SearchCustomer,

    /// <summary>
    /// SearchEmployee is 35, and its keys match its member name, unlike the neighbouring Search
    /// members.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DialogType_SearchEmployee_Title), Description = nameof(Resources.EnumLocalizer.DialogType_SearchEmployee_Description))]
    SearchEmployee,

    /// <summary>
    /// SearchGlassFitting and SearchGlassSheet use the plural GlassFittings and GlassSheets keys.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DialogType_GlassFittings_Title), Description = nameof(Resources.EnumLocalizer.DialogType_GlassFittings_Description))]
    SearchGlassFitting,

    /// <summary>
    /// SearchGlassSheet is 37 and reads the plural GlassSheets keys, not the GlassSheet_QuickView
    /// keys that GlassSheetQuickView at 11 uses.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DialogType_GlassSheets_Title), Description = nameof(Resources.EnumLocalizer.DialogType_GlassSheets_Description))]
    SearchGlassSheet,

    /// <summary>
    /// Employee is 38 and uses the Employee keys, which are distinct from SearchEmployee's. By
    /// contrast, Customer at 9 and SearchCustomer at 34 use different keys, Customer and Customers.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DialogType_Employee_Title), Description = nameof(Resources.EnumLocalizer.DialogType_Employee_Description))]
    Employee,

    /// <summary>
    /// FilterDate is 39. After it come SaveNote at 40 and SignOut at 41, the highest value.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DialogType_FilterDate_Title), Description = nameof(Resources.EnumLocalizer.DialogType_FilterDate_Description))]
    FilterDate,

    /// <summary>
    /// SaveNote points at the DeleteOrder title and content keys and has no Description, so it
    /// shows the same text as DeleteOrder.
    /// </summary>
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DialogType_DeleteOrder_Title), GroupName = nameof(Resources.EnumLocalizer.DialogType_DeleteOrder_Content))]
    SaveNote,
    
    // Layout Shared:

    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.DialogType_SignOut_Title), GroupName = nameof(Resources.EnumLocalizer.DialogType_SignOut_Content))]
    SignOut
}
