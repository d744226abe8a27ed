/*
 * Caches lookup lists fetched through an injected data service and exposes filtered views of them
 * as public properties. Setup stores the data service and a component value and must come first,
 * since every Get method checks for the service. Each Get method fetches its entity list once,
 * keeps it in a private field, refetches only when reload is true, then assigns the public
 * property a view filtered by IsActive and, for a few lists, by extra criteria. GetThicknesses
 * calls GetGlassSpecs and so also overwrites the public GlassSpecs property as a side effect.
 */
using System.Linq.Expressions;
using Havit.Linq;
using TelriRo.Core.Models;
using TelriRo.Core.Models.Base;
using TelriRo.Core.Support.Enums;

namespace TelriRo.Web.Services.List
{
    /// <summary>
    /// An instance keeps its caches for its whole lifetime, so separate instances fetch separately.
    /// </summary>
    public class ListService : IListService
    {
        /// <summary>
        /// Left unset until Setup; every Get method throws while it is null.
        /// </summary>
        private IDataService _dataService;
        /// <summary>
        /// Read only by GetGlassTypes, to decide whether entries named "Luna" are filtered out.
        /// </summary>
        private Component _component;

        /// <summary>
        /// Private caches hold the unfiltered lists; null means not fetched yet, and a failed fetch
        /// stores an empty list so later calls do not fetch again unless reload is requested.
        /// </summary>
        private IEnumerable<Customer>? _customers;
        private IEnumerable<GlassFittingColor>? _glassFittingColors;
        private IEnumerable<Employee>? _employees;
        private IEnumerable<ExtraPrice>? _extraPrices;
        private IEnumerable<FrostedGlass>? _frostedGlasses;
        private IEnumerable<GlassFitting>? _glassFittings;
        private IEnumerable<GlassFittingBrand>? _glassFittingBrands;
        private IEnumerable<GlassSpecs>? _glassSpecs;
        private IEnumerable<GlassType>? _glassTypes;
        private IEnumerable<MaquilaProcess>? _maquilaProcesses;
        private IEnumerable<Note>? _notes;
        private IEnumerable<Payroll>? _payrolls;
        private IEnumerable<PriceWithKit>? _priceWithKits;
        private IEnumerable<RoundedCorner>? _roundedCorners;
        private IEnumerable<Statement>? _statements;
        private IEnumerable<Supplier>? _suppliers;
        private IEnumerable<SystemModel>? _systemModels;
        private IEnumerable<TemperedPrice>? _temperedPrices;
        private IEnumerable<Disaggregated>? _disaggregated;
        private IEnumerable<Thickness>? _thicknesses;

        /// <summary>
        /// Public views rebuilt on each Get call from the private caches; a later call with
        /// different arguments replaces the earlier view.
        /// </summary>
        public IEnumerable<Customer>? Customers { get; set; }
        public IEnumerable<GlassFittingColor>? GlassFittingColor { get; set; }
        public IEnumerable<Employee>? Employees { get; set; }
        public IEnumerable<ExtraPrice>? ExtraPrices { get; set; }
        public IEnumerable<FrostedGlass>? FrostedGlasses { get; set; }
        public IEnumerable<GlassFitting>? GlassFittings { get; set; }
        public IEnumerable<GlassFittingBrand>? GlassFittingBrands { get; set; }
        public IEnumerable<GlassSpecs>? GlassSpecs { get; set; }
        public IEnumerable<GlassType>? GlassTypes { get; set; }
        public IEnumerable<MaquilaProcess>? MaquilaProcesses { get; set; }
        public IEnumerable<Note>? Notes { get; set; }
        public IEnumerable<Payroll>? Payrolls { get; set; }
        public IEnumerable<PriceWithKit>? PriceWithKits { get; set; }
        public IEnumerable<RoundedCorner>? RoundedCorners { get; set; }
        public IEnumerable<Statement>? Statements { get; set; }
        public IEnumerable<Supplier>? Suppliers { get; set; }
        public IEnumerable<SystemModel>? SystemModels { get; set; }
        public IEnumerable<TemperedPrice>? TemperedPrices { get; set; }
        public IEnumerable<Disaggregated>? Disaggregated { get; set; }
        /// <summary>
        /// Set by GetThicknesses to the whole cached thickness list, ignoring onlyActive.
        /// </summary>
        public IEnumerable<Thickness>? ThicknessesAll { get; set; }
        public IEnumerable<Thickness>? Thicknesses { get; set; }

        /// <summary>
        /// Only stores its arguments and fetches nothing; calling it again swaps the service and
        /// component but keeps the lists already cached.
        /// </summary>
        public void Setup(IDataService dataService, Component component)
        {
            _dataService = dataService;
            _component = component;
        }

        /// <summary>
        /// Each Get method follows the same three steps: guard on Setup, clear the cache if reload
        /// is true, fetch when the cache is null, then filter into the public property.
        /// </summary>
        public async Task GetCustomers(bool onlyActive = true, bool reload = false)
        {
            // Guards against use before Setup, which would otherwise fail on the null data
            // service.
            if (_dataService == null) throw new InvalidOperationException("No setup method called.");

            // Clearing the cache here makes the null check below fetch again.
            if (reload)
            {
                _customers = null;
            }

            // Skipped on every later call once a list, even an empty one, has been cached.
            if (_customers == null)
            {
                var response = await _dataService.Get<List<Customer>>();
                // A null response becomes an empty list, so the public property is never null
                // after this method completes.
                _customers = response ?? new List<Customer>();
            }

            // WhereIf applies the IsActive predicate only when onlyActive is true; with onlyActive
            // false the whole cached list is exposed.
            Customers = _customers.WhereIf(onlyActive, i => i.IsActive);
        }

        public async Task GetGlassFittingColor(bool onlyActive = true, bool reload = false)
        {
            if (_dataService == null) throw new InvalidOperationException("No setup method called.");

            if (reload)
            {
                _glassFittingColors = null;
            }

            if (_glassFittingColors == null)
            {
                var response = await _dataService.Get<List<GlassFittingColor>>();
                _glassFittingColors = response ?? new List<GlassFittingColor>();
            }

            // The property is named in the singular, unlike the cache field it reads from.
            GlassFittingColor = _glassFittingColors.WhereIf(onlyActive, i => i.IsActive);
        }

        public async Task GetDisaggregated(bool onlyActive = true, bool reload = false)
        {
            if (_dataService == null) throw new InvalidOperationException("No setup method called.");

            if (reload)
            {
                _disaggregated = null;
            }

            if (_disaggregated == null)
            {
                var response = await _dataService.Get<List<Disaggregated>>();
                _disaggregated = response ?? new List<Disaggregated>();
            }

            Disaggregated = _disaggregated.WhereIf(onlyActive, i => i.IsActive);
        }

        public async Task GetEmployees(bool onlyActive = true, bool reload = false)
        {
            if (_dataService == null) throw new InvalidOperationException("No setup method called.");

            if (reload)
            {
                _employees = null;
            }

            if (_employees == null)
            {
                var response = await _dataService.Get<List<Employee>>();
                _employees = response ?? new List<Employee>();
            }

            // Writes the count of the cached list, before active filtering, to the console.
            Console.WriteLine($"Customer list: {_employees.Count()}");
            // Only the assigned view is filtered; the cache keeps inactive employees for later
            // calls with onlyActive false.
            Employees = _employees.WhereIf(onlyActive, i => i.IsActive);
        }

        public async Task GetExtraPrices(bool onlyActive = true, bool reload = false)
        {
            if (_dataService == null) throw new InvalidOperationException("No setup method called.");

            if (reload)
            {
                _extraPrices = null;
            }

            if (_extraPrices == null)
            {
                var response = await _dataService.Get<List<ExtraPrice>>();
                _extraPrices = response ?? new List<ExtraPrice>();
            }

            ExtraPrices = _extraPrices.WhereIf(onlyActive, i => i.IsActive);
        }

        public async Task GetFrostedGlasses(bool onlyActive = true, bool reload = false)
        {
            if (_dataService == null) throw new InvalidOperationException("No setup method called.");

            if (reload)
            {
                _frostedGlasses = null;
            }

            if (_frostedGlasses == null)
            {
                var response = await _dataService.Get<List<FrostedGlass>>();
                _frostedGlasses = response ?? new List<FrostedGlass>();
            }

            FrostedGlasses = _frostedGlasses.WhereIf(onlyActive, i => i.IsActive);
        }

        public async Task GetGlassFittings(bool onlyActive = true, bool reload = false)
        {
            if (_dataService == null) throw new InvalidOperationException("No setup method called.");

            if (reload)
            {
                _glassFittings = null;
            }

            if (_glassFittings == null)
            {
                var response = await _dataService.Get<List<GlassFitting>>();
                _glassFittings = response ?? new List<GlassFitting>();
            }

            GlassFittings = _glassFittings.WhereIf(onlyActive, i => i.IsActive);
        }

        public async Task GetGlassFittingBrands(bool onlyActive = true, bool reload = false)
        {
            if (_dataService == null) throw new InvalidOperationException("No setup method called.");

            if (reload)
            {
                _glassFittingBrands = null;
            }

            if (_glassFittingBrands == null)
            {
                var response = await _dataService.Get<List<GlassFittingBrand>>();
                _glassFittingBrands = response ?? new List<GlassFittingBrand>();
            }

            GlassFittingBrands = _glassFittingBrands.WhereIf(onlyActive, i => i.IsActive);
        }

        /// <summary>
        /// Applies the most filtering of any list: by glass type, by active flag, then by system
        /// type, and orders the result.
        /// </summary>
        public async Task GetGlassSpecs(bool onlyActive = true, int? glassTypeId = null, bool reload = false, SystemType? systemType = null)
        {
            if (_dataService == null) throw new InvalidOperationException("No setup method called.");

            if (reload)
            {
                _glassSpecs = null;
            }

            if (_glassSpecs == null)
            {
                var response = await _dataService.Get<List<GlassSpecs>>();
                // Fetches every spec once; the glass type and system type filters are applied to
                // the cached list on each call, so changing them needs no reload.
                _glassSpecs = response ?? new List<GlassSpecs>();
            }

            // With no glassTypeId every spec passes; with one, only specs whose GlassTypeId equals
            // it remain.
            GlassSpecs = _glassSpecs.WhereIf(glassTypeId.HasValue, i => i.GlassTypeId == glassTypeId)
                .WhereIf(onlyActive, i => i.IsActive);
            // Sorts by glass type, then by thickness value; a spec without a Thickness has a null
            // key and sorts before specs that have one under the default comparer.
            GlassSpecs = GlassSpecs.OrderBy(i => i.GlassTypeId).ThenBy(i => i.Thickness?.Value);
            // A null or unlisted system type keeps the sorted list unchanged; MP41 and MP42 keep
            // only specs with ThicknessId 2, and MP61 only those with ThicknessId 4.
            GlassSpecs = systemType switch
            {
                SystemType.MP41 or SystemType.MP42 => GlassSpecs.Where(i => i.ThicknessId == 2),
                SystemType.MP61 => GlassSpecs.Where(i => i.ThicknessId == 4),
                _ => GlassSpecs
            };
        }

        /// <summary>
        /// Besides the active filter, may drop glass types by name depending on the sale concept
        /// and the component.
        /// </summary>
        public async Task GetGlassTypes(bool onlyActive = true, SaleConcept? saleConcept = null, bool reload = false)
        {
            if (_dataService == null) throw new InvalidOperationException("No setup method called.");

            if (reload)
            {
                _glassTypes = null;
            }

            if (_glassTypes == null)
            {
                var response = await _dataService.Get<List<GlassType>>();
                _glassTypes = response ?? new List<GlassType>();
            }

            // The name filter applies only when both conditions hold: the sale concept is none of
            // the three listed values (a null sale concept counts as none of them) and the
            // component is COTIZADOR_TELRIRO or PRODUCCION_TELRIRO; for example, a null sale
            // concept with COTIZADOR_TELRIRO drops "Luna", while COMPONENTES with the same
            // component keeps it.
            GlassTypes = _glassTypes.WhereIf(onlyActive, i => i.IsActive)
                .WhereIf(saleConcept is not (SaleConcept.COMPONENTES or SaleConcept.ALUMINIO_TELRIRO or SaleConcept.ALUMINIO_THERMOLIT) && _component is Component.COTIZADOR_TELRIRO or Component.PRODUCCION_TELRIRO, 
                    i => i.Name != "Luna");
        }

        public async Task GetMaquilaProcess(bool onlyActive = true, bool reload = false)
        {
            if (_dataService == null) throw new InvalidOperationException("No setup method called.");

            if (reload)
            {
                _maquilaProcesses = null;
            }

            if (_maquilaProcesses == null)
            {
                var response = await _dataService.Get<List<MaquilaProcess>>();
                _maquilaProcesses = response ?? new List<MaquilaProcess>();
            }

            MaquilaProcesses = _maquilaProcesses.WhereIf(onlyActive, i => i.IsActive);
        }

        public async Task GetNotes(bool onlyActive = true, bool reload = false)
        {
            if (_dataService == null) throw new InvalidOperationException("No setup method called.");

            if (reload)
            {
                _notes = null;
            }

            if (_notes == null)
            {
                var response = await _dataService.Get<List<Note>>();
                _notes = response ?? new List<Note>();
            }

            Notes = _notes.WhereIf(onlyActive, i => i.IsActive);
        }

        public async Task GetPayrolls(bool onlyActive = true, bool reload = false)
        {
            if (_dataService == null) throw new InvalidOperationException("No setup method called.");

            if (reload)
            {
                _payrolls = null;
            }

            if (_payrolls == null)
            {
                var response = await _dataService.Get<List<Payroll>>();
                _payrolls = response ?? new List<Payroll>();
            }

            Payrolls = _payrolls.WhereIf(onlyActive, i => i.IsActive);
        }

        public async Task GetPriceWithKit(bool onlyActive = true, bool reload = false)
        {
            if (_dataService == null) throw new InvalidOperationException("No setup method called.");

            if (reload)
            {
                _priceWithKits = null;
            }

            if (_priceWithKits == null)
            {
                var response = await _dataService.Get<List<PriceWithKit>>();
                _priceWithKits = response ?? new List<PriceWithKit>();
            }

            PriceWithKits = _priceWithKits.WhereIf(onlyActive, i => i.IsActive);
        }

        public async Task GetRoundedCorners(bool onlyActive = true, bool reload = false)
        {
            if (_dataService == null) throw new InvalidOperationException("No setup method called.");

            if (reload)
            {
                _roundedCorners = null;
            }

            if (_roundedCorners == null)
            {
                var response = await _dataService.Get<List<RoundedCorner>>();
                _roundedCorners = response ?? new List<RoundedCorner>();
            }

            RoundedCorners = _roundedCorners.WhereIf(onlyActive, i => i.IsActive);
        }

        public async Task GetStatements(bool onlyActive = true, bool reload = false)
        {
            if (_dataService == null) throw new InvalidOperationException("No setup method called.");

            if (reload)
            {
                _statements = null;
            }

            if (_statements == null)
            {
                var response = await _dataService.Get<List<Statement>>();
                _statements = response ?? new List<Statement>();
            }

            Statements = _statements.WhereIf(onlyActive, i => i.IsActive);
        }

        public async Task GetSuppliers(bool onlyActive = true, bool reload = false)
        {
            if (_dataService == null) throw new InvalidOperationException("No setup method called.");

            if (reload)
            {
                _suppliers = null;
            }

            if (_suppliers == null)
            {
                var response = await _dataService.Get<List<Supplier>>();
                _suppliers = response ?? new List<Supplier>();
            }

            Suppliers = _suppliers.WhereIf(onlyActive, i => i.IsActive);
        }

        public async Task GetSystemModels(bool onlyActive = true, bool reload = false)
        {
            if (_dataService == null) throw new InvalidOperationException("No setup method called.");

            if (reload)
            {
                _systemModels = null;
            }

            if (_systemModels == null)
            {
                var response = await _dataService.Get<List<SystemModel>>();
                _systemModels = response ?? new List<SystemModel>();
            }

            SystemModels = _systemModels.WhereIf(onlyActive, i => i.IsActive);
        }

        public async Task GetTemperedPrices(bool onlyActive = true, bool reload = false)
        {
            if (_dataService == null) throw new InvalidOperationException("No setup method called.");

            if (reload)
            {
                _temperedPrices = null;
            }

            if (_temperedPrices == null)
            {
                var response = await _dataService.Get<List<TemperedPrice>>();
                _temperedPrices = response ?? new List<TemperedPrice>();
            }

            TemperedPrices = _temperedPrices.WhereIf(onlyActive, i => i.IsActive);
        }

        /// <summary>
        /// Fills two properties: ThicknessesAll with every cached thickness, and Thicknesses either
        /// with the active list or with the thicknesses used by one glass type's specs.
        /// </summary>
        public async Task GetThicknesses(bool onlyActive = true, int? glassTypeId = null, bool reload = false, SystemType? systemType = null)
        {
            if (_dataService == null) throw new InvalidOperationException("No setup method called.");

            if (reload)
            {
                _thicknesses = null;
            }

            if (_thicknesses == null)
            {
                var response = await _dataService.Get<List<Thickness>>();
                _thicknesses = response ?? new List<Thickness>();
            }

            // Materializes the cache once so both properties below share the same list.
            var allThicknesses = _thicknesses.ToList();
            ThicknessesAll = allThicknesses;
            // With a glass type id, the thicknesses come from the glass specs, so their order and
            // repeats follow those specs.
            if (glassTypeId.HasValue)
            {
                // Always asks for active specs and never reloads them, whatever onlyActive and
                // reload are here; this replaces the public GlassSpecs property with this glass
                // type's specs.
                await GetGlassSpecs(true, glassTypeId, false, systemType);
                // Maps each spec to the cached thickness with the same Id, so two specs with the
                // same thickness yield it twice, and First throws if a spec names a thickness
                // missing from the cache; onlyActive then filters the mapped thicknesses.
                Thicknesses = (GlassSpecs ?? Array.Empty<GlassSpecs>()).Select(i => _thicknesses.First(j => j.Id == i.ThicknessId)).WhereIf(onlyActive, i => i.IsActive);
            }
            else
            {
                // Without a glass type id the system type argument has no effect.
                Thicknesses = allThicknesses.WhereIf(onlyActive, i => i.IsActive);
            }
        }
    }
}
