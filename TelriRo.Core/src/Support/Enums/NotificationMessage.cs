/*
 * Names every notification the application can raise as a single enum value. The first sixteen
 * members, AddQuotationSuccess through UpdateSuccess, pair a title key and a content key in
 * EnumLocalizer through their Display attributes, so a reader of those attributes can build both
 * lines of a message from one value. The members after them are bare identifiers. No member has an
 * explicit number, so each value is its position: AddQuotationSuccess is 0, UpdateSuccess is 15
 * and Add is 16. Inserting, removing or reordering a member therefore renumbers every member after
 * it.
 */
using System.ComponentModel.DataAnnotations;
using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Support.Enums
{
    /// <summary>
    /// Name holds the title key and Description holds the content key, so one member supplies both
    /// lines of a notification.
    /// </summary>
    public enum NotificationMessage
    {
        /// <summary>
        /// The keys are written with nameof, so renaming or deleting a property on EnumLocalizer
        /// breaks the build here rather than leaving a Display attribute that points at a missing
        /// resource. ResourceType lets DisplayAttribute.GetName and GetDescription return the
        /// localized strings instead of the key names themselves.
        /// </summary>
        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NotificationMessage_AddQuotationSuccess_Title), Description = nameof(EnumLocalizer.NotificationMessage_AddQuotationSuccess_Content))]
        AddQuotationSuccess,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NotificationMessage_AddSaleSuccess_Title), Description = nameof(EnumLocalizer.NotificationMessage_AddSaleSuccess_Content))]
        AddSaleSuccess,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NotificationMessage_AddSuccess_Title), Description = nameof(EnumLocalizer.NotificationMessage_AddSuccess_Content))]
        AddSuccess,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NotificationMessage_ConvertSuccess_Title), Description = nameof(EnumLocalizer.NotificationMessage_ConvertSuccess_Content))]
        ConvertSuccess,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NotificationMessage_DeleteError_Title), Description = nameof(EnumLocalizer.NotificationMessage_DeleteError_Content))]
        DeleteError,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NotificationMessage_DeleteSuccess_Title), Description = nameof(EnumLocalizer.NotificationMessage_DeleteSuccess_Content))]
        DeleteSuccess,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NotificationMessage_DocumentGenerated_Title), Description = nameof(EnumLocalizer.NotificationMessage_DocumentGenerated_Content))]
        DocumentGenerated,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NotificationMessage_EmptyList_Title), Description = nameof(EnumLocalizer.NotificationMessage_EmptyList_Content))]
        EmptyList,

        /// <summary>
        /// Error is 8 and is a separate value from GenericError at 38, and only Error has a
        /// localized title and content.
        /// </summary>
        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NotificationMessage_Error_Title), Description = nameof(EnumLocalizer.NotificationMessage_Error_Content))]
        Error,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NotificationMessage_PaymentNotAllowed_Title), Description = nameof(EnumLocalizer.NotificationMessage_PaymentNotAllowed_Content))]
        PaymentNotAllowed,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NotificationMessage_RestoreSuccess_Title), Description = nameof(EnumLocalizer.NotificationMessage_RestoreSuccess_Content))]
        RestoreSuccess,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NotificationMessage_SaleNotExists_Title), Description = nameof(EnumLocalizer.NotificationMessage_SaleNotExists_Content))]
        SaleNotExists,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NotificationMessage_SaleNotValid_Title), Description = nameof(EnumLocalizer.NotificationMessage_SaleNotValid_Content))]
        SaleNotValid,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NotificationMessage_SignInError_Title), Description = nameof(EnumLocalizer.NotificationMessage_SignInError_Content))]
        SignInError,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NotificationMessage_SignInSuccess_Title), Description = nameof(EnumLocalizer.NotificationMessage_SignInSuccess_Content))]
        SignInSuccess,

        [Display(ResourceType = typeof(EnumLocalizer), Name = nameof(EnumLocalizer.NotificationMessage_UpdateSuccess_Title), Description = nameof(EnumLocalizer.NotificationMessage_UpdateSuccess_Content))]
        UpdateSuccess,

        /// <summary>
        /// From here on members carry no Display attribute and therefore no localized title or
        /// content of their own.
        /// </summary>
        Add,
        /// <summary>
        /// AddNote is 17, and from Add onward each member is one more than the member before it, up
        /// to Updated at 69.
        /// </summary>
        AddNote,
        AddOrder,
        Connection,
        Delete,
        DeleteNote,
        DeleteOrder,
        DeleteOrderMark,
        Get,
        ProcessOrder,
        Restore,
        RestoreOrder,
        RestoreOrderMark,
        Update,
        UpdateNote,
        UpdateOrder,
        Unknown,
        CodeNotRecognized,
        Created,
        DataCleaned,
        Deleted,
        GenerateOrderPrinted,
        GenericError,
        InternetExceptionError,
        ItemAdded,
        ItemCreated,
        ItemDeleted,
        ItemEdited,
        ItemRestored,
        ItemUpdated,
        NewMale,
        NoOrdersForLabelsFound,
        /// <summary>
        /// None is 48, not 0. An unassigned NotificationMessage field holds 0, which is
        /// AddQuotationSuccess, so the default value does not read as no message.
        /// </summary>
        None,
        NotPrintable,
        NoteModeChanged,
        OrderAdded,
        OrderDeleted,
        OrderDeletedToEdit,
        OrderHasBeenAdded,
        OrderHasBeenReplaced,
        OrderMarkedAsDeleted,
        OrderNoData,
        OrderNoDataRestored,
        OrderNotRestored,
        OrderRestored,
        OrderUpdated,
        OrderWasModified,
        OrdersWereNoPrinted,
        ReferenceAndQuantityRequired,
        Saved,
        SuccessfulDelete,
        SuccessfulEdit,
        SuccessfulSave,
        /// <summary>
        /// Updated is the highest value, 69, and appending after it is the only change that leaves
        /// every existing number in place.
        /// </summary>
        Updated
    }
}
