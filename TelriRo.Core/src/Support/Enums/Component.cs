/*
 * Identifies each screen, tab and grid by a fixed integer: Unknown is -1 and the rest run from 0
 * to 124, with 92 unused. The Display attributes hold EnumLocalizer property names, not texts.
 * Because ResourceType is set, DisplayAttribute's GetName, GetGroupName, GetDescription and
 * GetShortName read the localized string from the property of that name. The keys follow one
 * pattern: Name is the singular, GroupName the plural, Description a description or section title,
 * and ShortName a document title. Members without the attribute get no texts from this enum.
 */
using System.ComponentModel.DataAnnotations;

using TelriRo.Core.Resources.Localization;

namespace TelriRo.Core.Support.Enums
{
	public enum Component
	{
		/// <summary>
		/// Being negative, it cannot collide with any numbered component, yet Enum.IsDefined still
		/// accepts it because it is a declared member.
		/// </summary>
		Unknown = -1, /* Indicates an component that is not defined in the system. */

		//Accounts
		[Display(Description = nameof(EnumLocalizer.Component_Account_Title), ResourceType = typeof(EnumLocalizer))] Account = 0,
		/// <summary>
		/// Sets all four keys, so this member yields a singular caption, a plural caption, a
		/// description and a document title, each looked up in EnumLocalizer when read.
		/// </summary>
		[Display(Name = nameof(EnumLocalizer.Component_AccountAll_Singular), GroupName = nameof(EnumLocalizer.Component_AccountAll_Plural), Description = nameof(EnumLocalizer.Component_AccountAll_Description), ShortName = nameof(EnumLocalizer.Component_AccountAll_DocumentTitle), ResourceType = typeof(EnumLocalizer))] AccountAll = 1,
		[Display(Name = nameof(EnumLocalizer.Component_AccountTransactions_Singular), GroupName = nameof(EnumLocalizer.Component_AccountTransactions_Plural), Description = nameof(EnumLocalizer.Component_AccountTransactions_Description), ShortName = nameof(EnumLocalizer.Component_AccountTransactions_DocumentTitle), ResourceType = typeof(EnumLocalizer))] AccountTransactions = 2,

		//Directorys
		[Display(Description = nameof(EnumLocalizer.Component_DirectoryCustomers_Title), ResourceType = typeof(EnumLocalizer))] DirectoryCustomers = 3,
		/// <summary>
		/// Like the section headings, this sub-entry sets only Description, so
		/// DisplayAttribute.GetName returns null for it.
		/// </summary>
		[Display(Description = nameof(EnumLocalizer.Component_DirectoryCustomersAccount_Description), ResourceType = typeof(EnumLocalizer))] DirectoryCustomersAccount = 4,
		[Display(Name = nameof(EnumLocalizer.Component_DirectoryCustomersAll_Singular), GroupName = nameof(EnumLocalizer.Component_DirectoryCustomersAll_Plural), Description = nameof(EnumLocalizer.Component_DirectoryCustomersAll_Description), ShortName = nameof(EnumLocalizer.Component_DirectoryCustomersAll_DocumentTitle), ResourceType = typeof(EnumLocalizer))] DirectoryCustomersAll = 5,
		[Display(Description = nameof(EnumLocalizer.Component_DirectoryCustomersFrequent_Description), ResourceType = typeof(EnumLocalizer))] DirectoryCustomersFrequent = 6,
		[Display(Description = nameof(EnumLocalizer.Component_DirectoryUsers_Title), ResourceType = typeof(EnumLocalizer))] DirectoryUsers = 7,
		[Display(Name = nameof(EnumLocalizer.Component_DirectoryUsersAll_Singular), GroupName = nameof(EnumLocalizer.Component_DirectoryUsersAll_Plural), Description = nameof(EnumLocalizer.Component_DirectoryUsersAll_Description), ShortName = nameof(EnumLocalizer.Component_DirectoryUsersAll_DocumentTitle), ResourceType = typeof(EnumLocalizer))] DirectoryUsersAll = 8,

		//Sale
		[Display(Description = nameof(EnumLocalizer.Component_Sales_Title), ResourceType = typeof(EnumLocalizer))] Sales = 9,
		/// <summary>
		/// Sales entries set no ShortName, so GetShortName falls back to the Name value and returns
		/// the singular caption instead of a document title.
		/// </summary>
		[Display(Name = nameof(EnumLocalizer.Component_SalesAll_Singular), GroupName = nameof(EnumLocalizer.Component_SalesAll_Plural), Description = nameof(EnumLocalizer.Component_SalesAll_Description), ResourceType = typeof(EnumLocalizer))] SalesAll = 10,
		[Display(Name = nameof(EnumLocalizer.Component_SalesQuotations_Singular), GroupName = nameof(EnumLocalizer.Component_SalesQuotations_Plural), Description = nameof(EnumLocalizer.Component_SalesQuotations_Description), ResourceType = typeof(EnumLocalizer))] SalesQuotations = 11,
		//SaleControl
		[Display(Description = nameof(EnumLocalizer.Component_SalesControl_Title), ResourceType = typeof(EnumLocalizer))] SalesControl = 12,
		[Display(Description = nameof(EnumLocalizer.Component_SalesControl_CutToSize_Description), ResourceType = typeof(EnumLocalizer))] SalesControlCutToSize = 13,
		[Display(Description = nameof(EnumLocalizer.Component_SalesControl_Measure_Description), ResourceType = typeof(EnumLocalizer))] SalesControlMeasure = 14,
		/// <summary>
		/// GroupName holds the note grid key instead of a plural, so anything that reads GroupName
		/// gets the grid caption for this member.
		/// </summary>
		[Display(GroupName = nameof(EnumLocalizer.Component_SalesControl_Note_Grid), Description = nameof(EnumLocalizer.Component_SalesControl_Note_Description), ResourceType = typeof(EnumLocalizer))] SalesControlSale = 15,
		[Display(Description = nameof(EnumLocalizer.Component_SalesControl_Systems_Description), ResourceType = typeof(EnumLocalizer))] SalesControlSystems = 16,
		[Display(Description = nameof(EnumLocalizer.Component_SalesControl_Tempered_Description), ResourceType = typeof(EnumLocalizer))] SalesControlTempered = 17,
		//Transactions
		[Display(Name = nameof(EnumLocalizer.Component_SalesTransactionApplication_Singular), ResourceType = typeof(EnumLocalizer))] SalesTransactionApplication = 18,
		/// <summary>
		/// GroupName reuses the StatementTransactions plural key, so this member and
		/// StatementTransactions (23) report the same plural text. Its Description holds a title
		/// key.
		/// </summary>
		[Display(Name = nameof(EnumLocalizer.Component_SalesTransactionDetails_Singular), GroupName = nameof(EnumLocalizer.Component_StatementTransactions_Plural), Description = nameof(EnumLocalizer.Component_SalesTransactionDetails_Title), ResourceType = typeof(EnumLocalizer))] SalesTransactionDetails = 19,

		//Statement
		[Display(Description = nameof(EnumLocalizer.Component_Statement_Title), ResourceType = typeof(EnumLocalizer))] Statement = 20,
		[Display(Description = nameof(EnumLocalizer.Component_Statement_Summary_Description), ResourceType = typeof(EnumLocalizer))] StatementSummary = 21,
		[Display(Name = nameof(EnumLocalizer.Component_StatementMovements_Singular), GroupName = nameof(EnumLocalizer.Component_StatementMovements_Plural), Description = nameof(EnumLocalizer.Component_StatementMovements_Title), ResourceType = typeof(EnumLocalizer))] StatementMovements = 22,
		[Display(Name = nameof(EnumLocalizer.Component_StatementTransactions_Singular), GroupName = nameof(EnumLocalizer.Component_StatementTransactions_Plural), Description = nameof(EnumLocalizer.Component_StatementTransactions_Title), ResourceType = typeof(EnumLocalizer))] StatementTransactions = 23,

		/// <summary>
		/// These statement sub-entries, like StatementSummary, set only Description.
		/// </summary>
		[Display(Description = nameof(EnumLocalizer.Component_Statement_Glasses_Description), ResourceType = typeof(EnumLocalizer))] StatementGlasses = 24,
		[Display(Description = nameof(EnumLocalizer.Component_Statement_GlassFittings_Description), ResourceType = typeof(EnumLocalizer))] StatementGlassFittings = 25,

		[Display(Description = nameof(EnumLocalizer.Component_SignIn_Description), ResourceType = typeof(EnumLocalizer))] SignIn = 26,

		//Developer
		ChangeReport = 27,
		/// <summary>
		/// From ChangeReport (27) to the end, no member carries a Display attribute, so none of
		/// them gets localized texts from this enum.
		/// </summary>
		ChangesTable = 28,
		NoteChangedC = 29,
		OrdersChangedC = 30,
		GeneralTableChanges = 31,

		//Operations
		Customers = 32,
		Employees = 33,
		GlassFittings = 34,
		GlassFittingBrands = 35,
		GlassFittingOrders = 36,
		GlassFittingOrdersAll = 37,
		GlassFittingOrdersDetails = 38,
		/// <summary>
		/// Legacy variants are separate values from their current counterparts, such as
		/// GlassFittingOrdersAll at 37, so each can be told apart.
		/// </summary>
		GlassFittingOrdersLegacy = 39,
		GlassFittingOrdersAllLegacy = 40,
		GlassFittingOrdersDetailsLegacy = 41,
		GlassFittingPrices = 42,
		GlassSheets = 43,
		MissingGlassFittings = 44,
		Payrolls = 45,
		PayrollDetails = 46,
		PayrollPeriods = 47,
		ProcessOrders = 48,
		SalesLegacy = 49,
		CutToSizeLegacy = 50,
		SaleNoteLegacy = 51,
		SalesControlLegacy = 52,
		SellersReport = 53,
		SellersReportsAll = 54,
		Suppliers = 55,
		SystemsLegacy = 56,
		TemperedPrices = 57,
		Users = 58,

		//Reports
		CustomerReport = 59,
		GlassFittingReport = 60,
		GlassFittingReportAll = 61,
		GlassFittingReportLegacy = 62,
		ProcessErrorReport = 63,
		Measure = 64,
		/// <summary>
		/// MeasureLegacy is distinct from both Measure at 64 and MeasureTable1Legacy at 124.
		/// </summary>
		MeasureLegacy = 65,

		//Pending reports
		Discounts = 66,
		IncomeStatementDate = 67,
		IncomeStatementAll = 68,
		IncomeStatementDetails = 69,
		IncomeStatementGeneral = 70,


		/// <summary>
		/// Numbers run up to 100 (92 is free), so the next new member takes 101.
		/// </summary>
		DisaggregatedMeasureValues = 71,


		/// <summary>
		/// The price lists continue directly after DisaggregatedMeasureValues at 71 and run up to
		/// 76.
		/// </summary>
		CutToSizePrices = 72,
		FrostedGlassPrices = 73,

		FinishesPrices = 74,
		MaquilaPrices = 75,
		ExtraPrices = 76,

		// Tabs and lists of the Tx templates (TxTabPanel, TxTabWrapper, TxComponentSettings, TxHeader).
		Dashboard = 77,
		Statements = 78,
		Productions = 79,
		Stock = 80,
		PointOfSale = 81,
		Reports = 82,

		// Names the grid templates (GridComponent, GridWrapper, GridHeader, GridOptions, GridEmpty) compare
		// with or fall back on. No screen class bears them, so they need no ComponentSettings case; the
		// first five have their texts in the component resources.
		Orders = 83,
		Product = 84,
		GlassFitting = 85,
		GlassFittingPrice = 86,
		OrderGlassFitting = 87,
		Groups = 88,
		GlassGroups = 89,
		GlassSheetOrders = 90,
		GlassSheetPrices = 91,
		/// <summary>
		/// GlassSpecs takes 93 after GlassSheetPrices at 91, which leaves 92 as the only gap in the
		/// whole run.
		/// </summary>
		GlassSpecs = 93,
		SaleOrder = 94,
		Export = 95,
		Delivery = 96,
		Order = 97,
		Extra = 98,
		Expenses = 99,
		/// <summary>
		/// Inventory at 100 is followed without a gap by FactoryDetail at 101.
		/// </summary>
		Inventory = 100,

		// Names the base components (BaseComponent, TabComponent) and ListService compare with; no
		// screen class bears them either.
		FactoryDetail = 101,
		OrderProcessing = 102,
		ProcessingCost = 103,
		GlassType = 104,
		Quotation = 105,
		OrderGlassFittingDetails = 106,
		OrderSpecialItems = 107,
		OrderOutsourcing = 108,
		OrderQuotation = 109,
		OrderGlassPlate = 110,
		SpecialItem = 111,
		/// <summary>
		/// Upper-case names must keep this exact spelling wherever code matches by name, since
		/// ToString returns it and Enum.Parse is case-sensitive by default.
		/// </summary>
		COTIZADOR_TELRIRO = 112,
		PRODUCCION_TELRIRO = 113,
		OrderGlassSheet = 114,
		GlassFittingOrder = 115,
		GlassSheetOrder = 116,
		SaleNote = 117,
		Tempered = 118,
		CutToSize = 119,
		Systems = 120,
		MeasureTable = 121,
		ProcessError = 122,
		OrderDetails = 123,
		/// <summary>
		/// MeasureTable1Legacy holds 124, the highest value, so a new member takes 125 unless 92 is
		/// reused.
		/// </summary>
		MeasureTable1Legacy = 124
	}
}
