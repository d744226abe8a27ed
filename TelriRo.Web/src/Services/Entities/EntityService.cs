/*
 * Builds blank or reset model instances, filling text fields with localized placeholders, numbers
 * with zero and nested objects with their own defaults. GetDefaults dispatches on the runtime type
 * of a given item, or on TItem through GetByType when no item is passed, to the matching private
 * builder. When an item is passed, most builders keep its Id and IsActive, many keep its
 * foreign-key ids, and everything else is reset. Postal codes and notes depend on the current
 * tenant or branch office, and process errors on a date fetched from the data service, which is
 * why the entry point is async.
 */
using TelriRo.Web.Support.Storage;
using Microsoft.Extensions.Localization;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Localization.DependencyInjection;
using TelriRo.Core.Support.Enums;
using TelriRo.Core.Support.Extensions;
using TelriRo.Web.Services.Utility;

namespace TelriRo.Web.Services.Entities;

public class EntityService : IEntityService
{
    private readonly IDataService _dataService;
    private readonly ILocalizer _localizer;
    private readonly ILocalStorage _localStorage;
    private readonly IUtilityService _utilityService;

    public EntityService(IDataService dataService, ILocalizer localizer, ILocalStorage localStorage, IUtilityService utilityService)
    {
        _dataService = dataService;
        _localizer = localizer;
        _localStorage = localStorage;
        _utilityService = utilityService;
    }

    /// <summary>
    /// Type patterns never match null, so a null item reaches only the "item is null" arm and is
    /// built from TItem alone. A non-null item of a type without an arm here, such as Address,
    /// Discount or Payroll, throws ArgumentOutOfRangeException even though GetByType handles those
    /// types.
    /// </summary>
    public async Task<TItem> GetDefaults<TItem>(TItem? item = default)
    {
        var value = item switch
        {
            Customer customer => CustomerDefaults(customer),
            Employee employee => EmployeeDefaults(employee),
            GlassFitting glassFitting => GlassFittingDefaults(glassFitting),
            GlassFittingBrand glassFittingBrand => GlassFittingBrandDefaults(glassFittingBrand),
            GlassFittingPrice glassFittingPrice => GlassFittingPriceDefaults(glassFittingPrice),
            GlassSheet glassSheet => GlassSheetDefaults(glassSheet),
            Note note => NoteDefaults(note),
            ProcessError processError => await ProcessErrorDefaults(processError),
            Supplier supplier => SupplierDefaults(supplier),
            TemperedPrice temperedPrice => TemperedPriceDefaults(temperedPrice),
            User user => UserDefaults(user),
            _ when item is null => await GetByType(typeof(TItem)),
            _ => throw new ArgumentOutOfRangeException(nameof(item), item, null)
        };

        // When the built object's runtime type is TItem, Convert.ChangeType returns it as is.
        return (TItem)Convert.ChangeType(value, typeof(TItem));
    }

    /// <summary>
    /// Matches the exact type only, so a subclass of a listed model falls through to the exception.
    /// Address, Discount, Payroll, PayrollPeriod, PostalCode, Statement and StatementGeneral can be
    /// built here but not from an instance in GetDefaults.
    /// </summary>
    private async Task<IDatabaseModel> GetByType(Type type)
    {
        if (type == typeof(Address))
        {
            return AddressDefaults();
        }

        if (type == typeof(Customer))
        {
            return CustomerDefaults();
        }

        if (type == typeof(Discount))
        {
            return DiscountDefaults();
        }

        if (type == typeof(Employee))
        {
            return EmployeeDefaults();
        }

        if (type == typeof(GlassFitting))
        {
            return GlassFittingDefaults();
        }

        if (type == typeof(GlassFittingBrand))
        {
            return GlassFittingBrandDefaults();
        }

        if (type == typeof(GlassFittingPrice))
        {
            return GlassFittingPriceDefaults();
        }

        if (type == typeof(GlassSheet))
        {
            return GlassSheetDefaults();
        }

        if (type == typeof(Note))
        {
            return NoteDefaults();
        }

        if (type == typeof(Payroll))
        {
            return PayrollDefaults();
        }

        if (type == typeof(PayrollPeriod))
        {
            return PayrollPeriodDefaults();
        }

        if (type == typeof(PostalCode))
        {
            return PostalCodeDefaults();
        }

        if (type == typeof(ProcessError))
        {
            return await ProcessErrorDefaults();
        }

        if (type == typeof(Statement))
        {
            return StatementDefaults();
        }

        if (type == typeof(StatementGeneral))
        {
            return StatementGeneralDefaults();
        }
        
        if (type == typeof(Supplier))
        {
            return SupplierDefaults();
        }

        if (type == typeof(TemperedPrice))
        {
            return TemperedPriceDefaults();
        }

        if (type == typeof(User))
        {
            return UserDefaults();
        }

        throw new ArgumentOutOfRangeException(nameof(type), type, null);
    }

    /// <summary>
    /// Text fields are always the localized "Not_Applicable" placeholder, while PostalCode is
    /// rebuilt from the given address's postal code, keeping its Id and IsActive but taking place
    /// names from the tenant.
    /// </summary>
    private Address AddressDefaults(Address? value = null) => new()
    {
        Id = value?.Id ?? 0,
        Street = _localizer.Shared["Not_Applicable"],
        Suburb = _localizer.Shared["Not_Applicable"],
        Apartment = _localizer.Shared["Not_Applicable"],
        Number = _localizer.Shared["Not_Applicable"],
        PostalCodeId = value?.PostalCodeId ?? 0,
        PostalCode = PostalCodeDefaults(value?.PostalCode),
        IsActive = value?.IsActive ?? true
    };
    
    /// <summary>
    /// Example: a customer with Id 7, AddressId 3 and IsActive false comes back with those three
    /// values, an empty Name, Type 0, placeholder Phone and Rfc, and a freshly defaulted Address
    /// built from its own.
    /// </summary>
    private Customer CustomerDefaults(Customer? value = null) => new()
    {
        Id = value?.Id ?? 0,
        Name = string.Empty,
        Phone = _localizer.Shared["Not_Applicable"],
        Email = "ejemplo@email.com",
        Rfc = _localizer.Shared["Not_Applicable"],
        Type = 0,
        AddressId = value?.AddressId ?? 0,
        Address = AddressDefaults(value?.Address),
        IsActive = value?.IsActive ?? true
    };
    
    private Discount DiscountDefaults(Discount? value = null) => new()
    {
        Id = value?.Id ?? 0,
        IsActive = value?.IsActive ?? true
    };
    
    private Employee EmployeeDefaults(Employee? value = null) => new()
    {
        Id = value?.Id ?? 0,
        Name = string.Empty,
        Phone = _localizer.Shared["Not_Applicable"],
        AddressId = value?.AddressId ?? 0,
        Address = AddressDefaults(value?.Address),
        IsActive = value?.IsActive ?? true
    };
    
    /// <summary>
    /// GlassFittingBrandId stays null when there is no value, unlike Id, which falls back to 0;
    /// InCost is also carried over.
    /// </summary>
    private GlassFitting GlassFittingDefaults(GlassFitting? value = null) => new()
    {
        Id = value?.Id ?? 0,
        Key = string.Empty,
        Name = string.Empty,
        PriceWithGlass = 0f,
        PriceWithoutGlass = 0f,
        Stock = 0,
        Minimum = 0,
        Picture = string.Empty,
        Cost = 0f,
        InCost = value?.InCost ?? false,
        GlassFittingBrandId = value?.GlassFittingBrandId,
        IsActive = value?.IsActive ?? true
    };
    
    private GlassFittingBrand GlassFittingBrandDefaults(GlassFittingBrand? value = null) => new()
    {
        Id = value?.Id ?? 0,
        Name = string.Empty,
        IsActive = value?.IsActive ?? true
    };

    /// <summary>
    /// Both nested objects are rebuilt through their own defaults, so the GlassFitting and Supplier
    /// here carry only ids, flags and foreign keys from the given price.
    /// </summary>
    private GlassFittingPrice GlassFittingPriceDefaults(GlassFittingPrice? value = null) => new()
    {
        Id = value?.Id ?? 0,
        GlassFittingId = value?.GlassFittingId,
        GlassFitting = GlassFittingDefaults(value?.GlassFitting),
        Price = 0f,
        SupplierId = value?.SupplierId,
        Supplier = SupplierDefaults(value?.Supplier),
        IsActive = value?.IsActive ?? true
    };

    private GlassSheet GlassSheetDefaults(GlassSheet? value = null) => new()
    {
        Id = value?.Id ?? 0,
        Stock = 0,
        Price = 0f,
        Width = 0f,
        Height = 0f,
        GlassTypeId = value?.GlassTypeId,
        ThicknessId = value?.ThicknessId,
        IsActive = value?.IsActive ?? true
    };

    /// <summary>
    /// Only reached through TemperedPriceDefaults. The nested GlassType and Thickness are always
    /// blank, even when GlassTypeId and ThicknessId are copied from value.
    /// </summary>
    private GlassSpecs GlassSpecsDefaults(GlassSpecs? value = null) => new()
    {
        Id = value?.Id ?? 0,
        Price = 0f,
        GlassTypeId = value?.GlassTypeId,
        ThicknessId = value?.ThicknessId,
        GlassType = GlassTypeDefaults(),
        Thickness = ThicknessDefaults(),
        IsActive = value?.IsActive ?? true
    };

    private GlassType GlassTypeDefaults(GlassType? value = null) => new()
    {
        Id = value?.Id ?? 0,
        Name = string.Empty,
        IsActive = value?.IsActive ?? true
    };

    /// <summary>
    /// Starts as a cash, low-priority note with empty order lists and every money field at zero;
    /// BranchOffice comes from the utility service at call time, and only Id and IsActive survive
    /// from value.
    /// </summary>
    private Note NoteDefaults(Note? value = null) => new()
    {
        Id = value?.Id ?? 0,
        PaymentType = PaymentType.Cash.ToInt(),
        Priority = PriorityType.Low.ToInt(),
        PriorityPayment = 0f,
        PriorityAnnotations = string.Empty,
        DeliveryStatus = 0,
        Freight = 0f,
        BranchOffice = _utilityService.GetBranchOffice(false).ToInt(),
        Subtotal = 0f,
        Adjustments = 0f,
        Total = 0f,
        Advance = 0f,
        Balance = 0f,
        CutToSizeOrders = new List<OrderCutToSize>(),
        GlassFittingOrders = new List<OrderGlassFitting>(),
        GlassSheetOrders = new List<OrderGlassSheet>(),
        MeasureOrders = new List<OrderMeasure>(),
        Status = 0,
        IsActive = value?.IsActive ?? true
    };
    
    /// <summary>
    /// Apart from Id, nothing is taken from value: IsActive is always true, and PayrollPeriodId and
    /// EmployeeId reset to 0.
    /// </summary>
    private Payroll PayrollDefaults(Payroll? value = null) => new()
    {
        Id = value?.Id ?? 0,
        Salary = 0f,
        PunctualityBonus = 0f,
        AssistanceBonus = 0f,
        AttitudeBonus = 0f,
        ExtraBonus = 0f,
        Adjustments = 0f,
        Debts = 0f,
        DebtsConcept = string.Empty,
        Saving = 0f,
        CardPayment = 0f,
        Annotations = string.Empty,
        Subtotal = 0f,
        PayrollPeriodId = 0,
        EmployeeId = 0,
        IsActive = true
    };
    
    private PayrollPeriod PayrollPeriodDefaults(PayrollPeriod? value = null) => new()
    {
        Id = value?.Id ?? 0,
        IsActive = true
    };
    
    private PostalCode PostalCodeDefaults(PostalCode? value = null)
    {
        // Read the same way as in the authentication provider: a stored tenant_id wins, and the
        // branch office number is the fallback when nothing is stored. Example: no stored id and
        // branch office 3 gives the Torreón row.
        var tenantId = _localStorage.Get("tenant_id", _utilityService.GetBranchOffice(false).ToInt());

        // Only tenant ids 0 to 5 have a known postal area; the other offices (the default one
        // among them) start with an empty postal area for the user to fill in.
        var values = tenantId switch
        {
            0 => (Code: 20000, State: "Aguascalientes", Municipality: "Aguascalientes", Country: "México"),
            1 => (Code: 34000, State: "Durango", Municipality: "Durango", Country: "México"),
            2 => (Code: 82000, State: "Sinaloa", Municipality: "Mazatlán", Country: "México"),
            3 => (Code: 27000, State: "Coahuila", Municipality: "Torreón", Country: "México"),
            4 => (Code: 31000, State: "Chihuahua", Municipality: "Chihuahua", Country: "México"),
            5 => (Code: 77500, State: "Quintana Roo", Municipality: "Cancún", Country: "México"),
            _ => (Code: (int?)null, State: string.Empty, Municipality: string.Empty, Country: string.Empty)
        };

        return new PostalCode
        {
            Id = value?.Id ?? 0,
            Code = values.Code,
            State = values.State,
            Municipality = values.Municipality,
            Country = values.Country,
            IsActive = value?.IsActive ?? true
        };
    }
    
    /// <summary>
    /// Takes any IDatabaseModel, so only Id is read from it; Date comes from the data service's
    /// GetDate(false), and this await is what makes GetDefaults and GetByType async.
    /// </summary>
    private async Task<ProcessError> ProcessErrorDefaults(IDatabaseModel? value = null) => new()
    {
        Id = value?.Id ?? 0,
        Date = await _dataService.GetDate(false),
        Annotations = string.Empty,
        Process = null,
        IsActive = true
    };
    
    private Statement StatementDefaults(Statement? value = null) => new()
    {
        Id = value?.Id ?? 0,
        Total = 0f,
        Annotations = string.Empty,
        IsActive = true
    };
    
    /// <summary>
    /// Unlike ProcessError, Date is the local clock's DateTime.Now; CustomerId, EmployeeId and
    /// SaleConcept are carried over from value, with SaleConcept falling back to 0.
    /// </summary>
    private StatementGeneral StatementGeneralDefaults(StatementGeneral? value = null) => new()
    {
        Id = value?.Id ?? 0,
        CustomerId = value?.CustomerId,
        EmployeeId = value?.EmployeeId,
        SaleConcept = value?.SaleConcept ?? 0,
        Date = DateTime.Now,
        IsActive = true
    };
    
    /// <summary>
    /// Same shape as CustomerDefaults, including the placeholder email and localized Phone and Rfc.
    /// </summary>
    private Supplier SupplierDefaults(Supplier? value = null) => new()
    {
        Id = value?.Id ?? 0,
        Name = string.Empty,
        Phone = _localizer.Shared["Not_Applicable"],
        Email = "ejemplo@email.com",
        Rfc = _localizer.Shared["Not_Applicable"],
        Type = 0,
        AddressId = value?.AddressId ?? 0,
        Address = AddressDefaults(value?.Address),
        IsActive = value?.IsActive ?? true
    };
    
    /// <summary>
    /// All six price fields reset to zero; the GlassSpecs link keeps its id, but its nested type
    /// and thickness come back blank.
    /// </summary>
    private TemperedPrice TemperedPriceDefaults(TemperedPrice? value = null) => new()
    {
        Id = value?.Id ?? 0,
        NormalPrice1 = 0f,
        TemplatePrice1 = 0f,
        NormalPrice2 = 0f,
        TemplatePrice2 = 0f,
        NormalPrice3 = 0f,
        TemplatePrice3 = 0f,
        GlassSpecsId = value?.GlassSpecsId,
        GlassSpecs = GlassSpecsDefaults(value?.GlassSpecs),
        IsActive = value?.IsActive ?? true
    };

    private Thickness ThicknessDefaults(Thickness? value = null) => new()
    {
        Id = value?.Id ?? 0,
        Value = 0,
        IsActive = value?.IsActive ?? true
    };
    
    /// <summary>
    /// Username and Role survive from value, with Role falling back to UserRole.Unknown, while both
    /// password fields are always cleared, so an edited user never starts with a password filled
    /// in.
    /// </summary>
    private User UserDefaults(User? value = null) => new()
    {
        Id = value?.Id ?? 0,
        Username = value?.Username ?? string.Empty,
        Role = value?.Role ?? UserRole.Unknown,
        Password = string.Empty,
        ConfirmPassword = string.Empty,
        IsActive = value?.IsActive ?? true
    };
}
