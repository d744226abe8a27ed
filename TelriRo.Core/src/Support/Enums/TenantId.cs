namespace TelriRo.Core.Support.Enums;

/// <summary>
/// Each branch has its own database (see ToDatabase); the value is kept as "tenant_id".
/// </summary>
public enum TenantId
{
    Aguascalientes,
    Durango,
    Mazatlan,
    Torreon,
    Chihuahua,
    Cancun,
    Henenlui,
    Acuario,
    TallUnit
}
