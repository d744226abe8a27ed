/*
 * Names the kinds of grid filter, numbered implicitly in declaration order from ConfirmationPeriod
 * at 0 to UserRole at 15. Some members carry a Display attribute whose Name is a Title key on
 * EnumLocalizer. The others carry none, so reading a localized name for them finds no attribute.
 */
using System.ComponentModel.DataAnnotations;

namespace TelriRo.Core.Support.Enums;

using Resources = TelriRo.Core.Resources.Localization;

/// <summary>
/// Grid Filter Types
/// </summary>
public enum FilterType
{
    // Global:

    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.FilterType_ConfirmationPeriod_Title))]
    ConfirmationPeriod,

    DeliveryStatus,
    DeliveryType,

    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.FilterType_PaymentType_Title))]
    PaymentType,
    
    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.FilterType_Period_Title))]
    Period,
    
    PriceType,
    PriorityType,
    Process,
    SaleConcept,

    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.FilterType_SaleTransactionStatus_Title))]
    SaleTransactionStatus,

    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.FilterType_StatementConcept_Title))]
    StatementConcept,

    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.FilterType_Status_Title))]
    Status,

    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.FilterType_Tenant_Title))]
    Tenant,

    /// <summary>
    /// Year is 13 and Book is 14, sitting between Tenant 12 and UserRole 15, so inserting or moving
    /// a member here renumbers UserRole.
    /// </summary>
    Year,
    Book,

    [Display(ResourceType = typeof(Resources.EnumLocalizer), Name = nameof(Resources.EnumLocalizer.FilterType_UserRole_Title))]
    UserRole
}
