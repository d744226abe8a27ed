using TelriRo.Core.Models;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Web.Services.List
{
    /// <summary>
    /// Caches lookup lists for components; each Get method fills the matching property.
    /// </summary>
    public interface IListService
    {
        /*
            Each list have the next properties

            The protected set:

            Prop { get; protected set}

                This will enable changes from another service that implements
                ListService.cs, such as HxGridService or HxSelectService

                This was created for performance, so when a OrderMeasure is reloaded,
                there is no need of requesting all lists, only relevant ones
         */
        IEnumerable<Customer> Customers { get; protected set; }
        IEnumerable<GlassFittingColor> GlassFittingColor { get; protected set; }
        IEnumerable<Employee> Employees { get; protected set; }
        IEnumerable<ExtraPrice> ExtraPrices { get; protected set; }
        IEnumerable<FrostedGlass> FrostedGlasses { get; protected set; }
        IEnumerable<GlassFitting> GlassFittings { get; protected set; }
        IEnumerable<GlassFittingBrand> GlassFittingBrands { get; protected set; }
        IEnumerable<GlassSpecs> GlassSpecs { get; protected set; }
        IEnumerable<GlassType> GlassTypes { get; protected set; }
        IEnumerable<MaquilaProcess> MaquilaProcesses { get; protected set; }
        IEnumerable<Note> Notes { get; protected set; }
        IEnumerable<Payroll> Payrolls { get; protected set; }
        IEnumerable<PriceWithKit> PriceWithKits { get; protected set; }
        IEnumerable<RoundedCorner> RoundedCorners { get; protected set; }
        IEnumerable<Statement> Statements { get; protected set; }
        IEnumerable<Supplier> Suppliers { get; protected set; }
        IEnumerable<SystemModel> SystemModels { get; protected set; }
        IEnumerable<TemperedPrice> TemperedPrices { get; protected set; }
        IEnumerable<Disaggregated> Disaggregated { get; protected set; }
        /// <summary>
        /// Thicknesses that have personalized prices (all prices)
        /// </summary>
        IEnumerable<Thickness> ThicknessesAll { get; protected set; }
        /// <summary>
        /// Thicknesses that have personalized prices (without duplicates)
        /// </summary>
        IEnumerable<Thickness> Thicknesses { get; protected set; }

        /// <summary>
        /// Binds the data service and the owning component, so it must run before any Get method.
        /// </summary>
        void Setup(IDataService dataService, Component component);

        /// <summary>
        /// onlyActive filters out inactive records; reload forces a new request instead of keeping
        /// the cached list.
        /// </summary>
        Task GetCustomers(bool onlyActive = true, bool reload = false);
        Task GetGlassFittingColor(bool onlyActive = true, bool reload = false);
        Task GetEmployees(bool onlyActive = true, bool reload = false);
        Task GetExtraPrices(bool onlyActive = true, bool reload = false);
        Task GetFrostedGlasses(bool onlyActive = true, bool reload = false);
        Task GetGlassFittings(bool onlyActive = true, bool reload = false);
        Task GetGlassFittingBrands(bool onlyActive = true, bool reload = false);
        /// <summary>
        /// glassTypeId and systemType narrow the specs; a changed filter may need reload to refresh
        /// the cached list.
        /// </summary>
        Task GetGlassSpecs(bool onlyActive = true, int? glassTypeId = null, bool reload = false, SystemType? systemType = null);
        /// <summary>
        /// saleConcept narrows the glass types returned; null applies no filter.
        /// </summary>
        Task GetGlassTypes(bool onlyActive = true, SaleConcept? saleConcept = null, bool reload = false);
        Task GetMaquilaProcess(bool onlyActive = true, bool reload = false);
        /// <summary>
        /// Get Notes as list (IEnumerable)
        ///     
        /// <para>
        /// For paged notes, use <c>(Http/IHttpNoteClient) ICustomerContact.NotesAsync</c>
        /// </para>
        /// </summary>
        Task GetNotes(bool onlyActive = true, bool reload = false);
        Task GetPayrolls(bool onlyActive = true, bool reload = false);
        Task GetPriceWithKit(bool onlyActive = true, bool reload = false);
        Task GetRoundedCorners(bool onlyActive = true, bool reload = false);
        Task GetStatements(bool onlyActive = true, bool reload = false);
        Task GetSuppliers(bool onlyActive = true, bool reload = false);
        Task GetSystemModels(bool onlyActive = true, bool reload = false);
        Task GetTemperedPrices(bool onlyActive = true, bool reload = false);
        Task GetDisaggregated(bool onlyActive = true, bool reload = false);
        /// <summary>
        /// Get all Thicknesses that have personalized prices
        /// </summary>
        /// <param name="glassTypeId">If provided, will filter the Thicknesses that have the glass type assigned</param>
        Task GetThicknesses(bool onlyActive = true, int? glassTypeId = null, bool reload = false, SystemType? systemType = null);
    }
}
