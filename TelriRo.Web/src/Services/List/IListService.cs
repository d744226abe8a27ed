/*
 * Declares the contract for a per-component cache of lookup lists, one per catalog entity, each
 * read from a shared data service. Callers pass the service and a component to Setup first; each
 * Get method then fills the matching property, which the caller reads after awaiting the call.
 */
using TelriRo.Core.Models;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Web.Services.List
{
    /// <summary>
    /// Each Get method pairs with the property of the same entity, which holds the result of the
    /// last call rather than returning it.
    /// </summary>
    public interface IListService
    {
        /// <summary>
        /// These properties are set by the Get methods and stay null until the matching Get has
        /// completed once.
        /// </summary>
        IEnumerable<Customer>? Customers { get; set; }
        IEnumerable<GlassFittingColor>? GlassFittingColor { get; set; }
        IEnumerable<Employee>? Employees { get; set; }
        IEnumerable<ExtraPrice>? ExtraPrices { get; set; }
        IEnumerable<FrostedGlass>? FrostedGlasses { get; set; }
        IEnumerable<GlassFitting>? GlassFittings { get; set; }
        IEnumerable<GlassFittingBrand>? GlassFittingBrands { get; set; }
        IEnumerable<GlassSpecs>? GlassSpecs { get; set; }
        IEnumerable<GlassType>? GlassTypes { get; set; }
        IEnumerable<MaquilaProcess>? MaquilaProcesses { get; set; }
        IEnumerable<Note>? Notes { get; set; }
        IEnumerable<Payroll>? Payrolls { get; set; }
        IEnumerable<PriceWithKit>? PriceWithKits { get; set; }
        IEnumerable<RoundedCorner>? RoundedCorners { get; set; }
        IEnumerable<Statement>? Statements { get; set; }
        IEnumerable<Supplier>? Suppliers { get; set; }
        IEnumerable<SystemModel>? SystemModels { get; set; }
        IEnumerable<TemperedPrice>? TemperedPrices { get; set; }
        IEnumerable<Disaggregated>? Disaggregated { get; set; }
        /// <summary>
        /// Holds every thickness, with no active or glass-type filter, alongside the filtered
        /// Thicknesses below.
        /// </summary>
        IEnumerable<Thickness>? ThicknessesAll { get; set; }
        IEnumerable<Thickness>? Thicknesses { get; set; }

        /// <summary>
        /// Must run before any Get method, which otherwise has no data service to read from.
        /// </summary>
        void Setup(IDataService dataService, Component component);
        /// <summary>
        /// In every Get method, onlyActive drops entries whose IsActive is false, and reload forces
        /// a new fetch instead of reusing the cached list.
        /// </summary>
        Task GetCustomers(bool onlyActive = true, bool reload = false);
        Task GetGlassFittingColor(bool onlyActive = true, bool reload = false);
        Task GetDisaggregated(bool onlyActive = true, bool reload = false);
        Task GetEmployees(bool onlyActive = true, bool reload = false);
        Task GetExtraPrices(bool onlyActive = true, bool reload = false);
        Task GetFrostedGlasses(bool onlyActive = true, bool reload = false);
        Task GetGlassFittings(bool onlyActive = true, bool reload = false);
        Task GetGlassFittingBrands(bool onlyActive = true, bool reload = false);
        /// <summary>
        /// The glass type id and system type narrow the specs further than the active filter alone.
        /// </summary>
        Task GetGlassSpecs(bool onlyActive = true, int? glassTypeId = null, bool reload = false, SystemType? systemType = null);
        /// <summary>
        /// The sale concept, together with the component given to Setup, decides whether some glass
        /// types are left out.
        /// </summary>
        Task GetGlassTypes(bool onlyActive = true, SaleConcept? saleConcept = null, bool reload = false);
        Task GetMaquilaProcess(bool onlyActive = true, bool reload = false);
        Task GetNotes(bool onlyActive = true, bool reload = false);
        Task GetPayrolls(bool onlyActive = true, bool reload = false);
        Task GetPriceWithKit(bool onlyActive = true, bool reload = false);
        Task GetStatements(bool onlyActive = true, bool reload = false);
        Task GetSuppliers(bool onlyActive = true, bool reload = false);
        Task GetSystemModels(bool onlyActive = true, bool reload = false);
        Task GetTemperedPrices(bool onlyActive = true, bool reload = false);
        /// <summary>
        /// With a glass type id, the result is derived from the matching glass specs instead of the
        /// full thickness list.
        /// </summary>
        Task GetThicknesses(bool onlyActive = true, int? glassTypeId = null, bool reload = false, SystemType? systemType = null);
        Task GetRoundedCorners(bool onlyActive = true, bool reload = false);
    }
}
