/*
 * Lists modal component kinds, numbered implicitly in declaration order from Customers at 0 to
 * GlassSheetExtra at 10.
 */
namespace TelriRo.Core.Support.Enums;

public enum ModalComponentType
{
    /// <summary>
    /// Customers = 0 is the default.
    /// </summary>
    Customers,
    Employees,
    GlassSheets,
    GlassFittings,
    Extras,
    Statements,
    GlassFittingQuickView,
    GlassSheetQuickView,
    ExtrasVat,
    ExtrasNoVat,
    GlassSheetExtra
}
