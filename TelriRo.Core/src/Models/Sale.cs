/*
 * Represents a sale: header data plus four lists of lines for cut-to-size pieces, glass fittings,
 * glass sheets and measures. Mapped fields hold the date, number, tenant, amounts, status,
 * delivery and glass-fitting delivery details, and the customer and seller keys. NotMapped fields
 * are never stored and carry names, payment, balance, price type and ObjectsComparer differences
 * for in-memory use.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using TelriRo.Core.Attributes;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Resources.Localization;
using TelriRo.Core.Support.Enums;
using ObjectsComparer;

namespace TelriRo.Core.Models;

public class Sale : DatabaseModel
{
    /// <summary>
    /// Creating all four lists here lets a new sale have lines added without null checks. Their
    /// setters still allow the lists to be replaced.
    /// </summary>
    public Sale()
    {
        CutToSizeList = new();
        GlassFittingList = new();
        GlassSheetList = new();
        MeasureList = new();
    }

    public List<SaleOrderCutToSize> CutToSizeList { get; set; }
    public List<SaleOrderGlassFitting> GlassFittingList { get; set; }
    public List<SaleOrderGlassSheet> GlassSheetList { get; set; }
    public List<SaleOrderMeasure> MeasureList { get; set; }

    /// <summary>
    /// The format strings used in this class are .NET standard ones: "g" is a short date with a
    /// short time, and "c2" is currency with two decimals.
    /// </summary>
    [Display(Name = nameof(ModelLocalizer.Date_Label), ResourceType = typeof(ModelLocalizer))]
    [Format("g")]
    public DateTime Date { get; set; }

    [Display(Name = nameof(ModelLocalizer.SaleNumber_Label), Description = nameof(ModelLocalizer.SaleNumber_Placeholder),
            ResourceType = typeof(ModelLocalizer))]
    public string SaleNumber { get; set; } = null!;

    /// <summary>
    /// EnumDataType accepts only defined TenantId members. A cast of an undefined number fails with
    /// Validation_Check.
    /// </summary>
    [Display(Name = nameof(ModelLocalizer.TenantId_Extra_Label), ResourceType = typeof(ModelLocalizer))]
    [EnumDataType(typeof(TenantId), ErrorMessageResourceType = typeof(SharedLocalizer),
            ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Check))]
    public TenantId TenantId { get; set; }

    [Display(Name = nameof(ModelLocalizer.SaleType_Label), ResourceType = typeof(ModelLocalizer))]
    [EnumDataType(typeof(SaleType), ErrorMessageResourceType = typeof(SharedLocalizer),
            ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Check))]
    public SaleType SaleType { get; set; }

    /// <summary>
    /// Subtotal, Adjustments and Total are plain stored floats. Nothing in this class computes one
    /// from the others.
    /// </summary>
    [Display(Name = nameof(ModelLocalizer.Subtotal_Label), ResourceType = typeof(ModelLocalizer))]
    [Format("c2")]
    public float Subtotal { get; set; }

    [Display(Name = nameof(ModelLocalizer.Adjustments_Label), ResourceType = typeof(ModelLocalizer))]
    [Format("c2")]
    public float Adjustments { get; set; }

    [Display(Name = nameof(ModelLocalizer.Total_Label), ResourceType = typeof(ModelLocalizer))]
    [Format("c2")]
    public float Total { get; set; }

    /// <summary>
    /// Status has no label or enum check, unlike the other enum fields.
    /// </summary>
    public OrderStatus Status { get; set; }

    [Display(Name = nameof(ModelLocalizer.Annotations_Label), ResourceType = typeof(ModelLocalizer))]
    public string? Annotations { get; set; }

    [Display(Name = nameof(ModelLocalizer.SaleDeliveryType_Label), ResourceType = typeof(ModelLocalizer))]
    public SaleDeliveryType DeliveryType { get; set; }

    /// <summary>
    /// As a non-nullable DateTime, this holds DateTime.MinValue on a new sale until it is set. The
    /// same holds for GlassFittingDeliveryDate.
    /// </summary>
    [Display(Name = nameof(ModelLocalizer.SaleDeliveryDate_Label), ResourceType = typeof(ModelLocalizer))]
    public DateTime DeliveryDate { get; set; }

    [Display(Name = nameof(ModelLocalizer.SaleDeliveryCost_Label), ResourceType = typeof(ModelLocalizer))]
    [Format("c2")]
    public float DeliveryCost { get; set; }

    [Display(Name = nameof(ModelLocalizer.GlassFittingDeliveryType_Label), ResourceType = typeof(ModelLocalizer))]
    [EnumDataType(typeof(GlassFittingDeliveryType), ErrorMessageResourceType = typeof(SharedLocalizer),
            ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Check))]
    public GlassFittingDeliveryType GlassFittingDeliveryType { get; set; }

    [Display(Name = nameof(ModelLocalizer.GlassFittingDeliveryStatus_Label), ResourceType = typeof(ModelLocalizer))]
    [EnumDataType(typeof(GlassFittingDeliveryStatus), ErrorMessageResourceType = typeof(SharedLocalizer),
            ErrorMessageResourceName = nameof(SharedLocalizer.Validation_Check))]
    public GlassFittingDeliveryStatus GlassFittingDeliveryStatus { get; set; }

    [Display(Name = nameof(ModelLocalizer.GlassFittingDeliveryDate_Label), ResourceType = typeof(ModelLocalizer))]
    public DateTime GlassFittingDeliveryDate { get; set; }

    public string? GlassFittingAnnotations { get; set; }

    [Display(Name = nameof(ModelLocalizer.FreightCost_Label), ResourceType = typeof(ModelLocalizer))]
    public float FreightCost { get; set; }

    [Display(Name = nameof(ModelLocalizer.Book_Label), ResourceType = typeof(ModelLocalizer))]
    public int Book { get; set; }

    /// <summary>
    /// The foreign keys are nullable, so a sale can exist without a customer or seller, and the
    /// matching navigations below may be null.
    /// </summary>
    [Display(Name = nameof(ModelLocalizer.Customer_Label), ResourceType = typeof(ModelLocalizer))]
    public int? CustomerId { get; set; }

    [Display(Name = nameof(ModelLocalizer.Seller_Label), ResourceType = typeof(ModelLocalizer))]
    public int? EmployeeId { get; set; }

    public Customer? Customer { get; set; }
    public Employee? Employee { get; set; }

    /// <summary>
    /// HasGlassFittings, CustomerName and EmployeeName are not stored. They keep their default
    /// values unless the code that loads the sale fills them.
    /// </summary>
    [NotMapped]
    public bool HasGlassFittings { get; set; }

    [NotMapped]
    public string? CustomerName { get; set; }

    [NotMapped]
    public string? EmployeeName { get; set; }

    /// <summary>
    /// Display text only; Selector shows the time of DeliveryDate.
    /// </summary>
    [NotMapped]
    public string? Hour { get; set; }

    /// <summary>
    /// AdvancePayment and Balance are displayed as currency but never persisted, so they must be
    /// set again each time the sale is loaded.
    /// </summary>
    [Display(Name = nameof(ModelLocalizer.AdvancePayment_Text), ResourceType = typeof(ModelLocalizer))]
    [Format("c2")]
    [NotMapped]
    public float AdvancePayment { get; set; }

    [Display(Name = nameof(ModelLocalizer.Balance_Text), ResourceType = typeof(ModelLocalizer))]
    [Format("c2")]
    [NotMapped]
    public float Balance { get; set; }

    /// <summary>
    /// The price type is in-memory only and is not saved with the sale.
    /// </summary>
    [Display(Name = nameof(ModelLocalizer.SalePriceType_Label), ResourceType = typeof(ModelLocalizer))]
    [NotMapped]
public SalePriceType PriceType { get; set; }

    /// <summary>
    /// The differences start as an empty list, so callers can add to it or enumerate it without a
    /// null check. The list is never stored.
    /// </summary>
    [NotMapped]
    public List<Difference> Differences { get; set; } = new();
}
