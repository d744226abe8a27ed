namespace TelriRo.Core.Resources.Localization {
    using System.Reflection;


    /// <summary>
    ///   Třída zdroje s lokalizovanými řetězci, atd.
    /// </summary>
    // Tato třída byla automaticky generována programem StronglyTypedResourceBuilder
    // pomocí nástroje, jako je ResGen nebo Visual Studio.
    // Chcete-li přidat nebo odebrat člen, upravte soubor .ResX a pak znovu spusťte ResGen
    // s možností /str nebo znovu sestavte svůj projekt VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ComponentLocalizer_en_US {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ComponentLocalizer_en_US() {
        }
        
        /// <summary>
        ///   Vrací instanci ResourceManager, kterou používá tato třída.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TelriRo.Core.Resources.Localization.ComponentLocalizer.en-US", typeof(ComponentLocalizer_en_US).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Přepíše vlastnost CurrentUICulture aktuálního vlákna pro všechna
        ///   vyhledávání prostředků pomocí této třídy prostředků.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Authorized.
        /// </summary>
        public static string Authorization_Authorized {
            get {
                return ResourceManager.GetString("Authorization_Authorized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Authorizing....
        /// </summary>
        public static string Authorization_Authorizing {
            get {
                return ResourceManager.GetString("Authorization_Authorizing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Unauthorized.
        /// </summary>
        public static string Authorization_Unauthorized {
            get {
                return ResourceManager.GetString("Authorization_Unauthorized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Customer Report.
        /// </summary>
        public static string CustomerReport_Plural {
            get {
                return ResourceManager.GetString("CustomerReport_Plural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Customer Report.
        /// </summary>
        public static string CustomerReport_Singular {
            get {
                return ResourceManager.GetString("CustomerReport_Singular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný CustomerReport.pdf.
        /// </summary>
        public static string CustomerReportView_DocumentFilename {
            get {
                return ResourceManager.GetString("CustomerReportView_DocumentFilename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Customer Report - {0} ({1}) - {2}.
        /// </summary>
        public static string CustomerReportView_DocumentTitle {
            get {
                return ResourceManager.GetString("CustomerReportView_DocumentTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Customers.
        /// </summary>
        public static string Customers_Plural {
            get {
                return ResourceManager.GetString("Customers_Plural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Customer.
        /// </summary>
        public static string Customers_Singular {
            get {
                return ResourceManager.GetString("Customers_Singular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Customer.pdf.
        /// </summary>
        public static string CustomerView_DocumentFilename {
            get {
                return ResourceManager.GetString("CustomerView_DocumentFilename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Customer - {0} ({1}) - {2}.
        /// </summary>
        public static string CustomerView_DocumentTitle {
            get {
                return ResourceManager.GetString("CustomerView_DocumentTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Cut to Sizes.
        /// </summary>
        public static string CutToSize_Plural {
            get {
                return ResourceManager.GetString("CutToSize_Plural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Cut to Size.
        /// </summary>
        public static string CutToSize_Singular {
            get {
                return ResourceManager.GetString("CutToSize_Singular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Cut to Size Prices.
        /// </summary>
        public static string CutToSizePrices_Plural {
            get {
                return ResourceManager.GetString("CutToSizePrices_Plural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Disaggregated measure values.
        /// </summary>
        public static string DisaggregatedMeasureValues_Plural {
            get {
                return ResourceManager.GetString("DisaggregatedMeasureValues_Plural", resourceCulture);
            }
        }
        
        public static string Employees_Plural {
            get {
                return ResourceManager.GetString("Employees_Plural", resourceCulture);
            }
        }
        
        public static string Employees_Singular {
            get {
                return ResourceManager.GetString("Employees_Singular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Employee.pdf.
        /// </summary>
        public static string EmployeeView_DocumentFilename {
            get {
                return ResourceManager.GetString("EmployeeView_DocumentFilename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Employee - {0} ({1}) - {2}.
        /// </summary>
        public static string EmployeeView_DocumentTitle {
            get {
                return ResourceManager.GetString("EmployeeView_DocumentTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Extra Prices.
        /// </summary>
        public static string ExtraPrices_Plural {
            get {
                return ResourceManager.GetString("ExtraPrices_Plural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Frosted Glass Prices.
        /// </summary>
        public static string FrostedGlassPrices_Plural {
            get {
                return ResourceManager.GetString("FrostedGlassPrices_Plural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Glass Fitting Brands.
        /// </summary>
        public static string GlassFittingBrands_Plural {
            get {
                return ResourceManager.GetString("GlassFittingBrands_Plural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Glass Fitting Brand.
        /// </summary>
        public static string GlassFittingBrands_Singular {
            get {
                return ResourceManager.GetString("GlassFittingBrands_Singular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný GlassFittingBrand.pdf.
        /// </summary>
        public static string GlassFittingBrandView_DocumentFilename {
            get {
                return ResourceManager.GetString("GlassFittingBrandView_DocumentFilename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Glass Fitting Brand - {0} - {1}.
        /// </summary>
        public static string GlassFittingBrandView_DocumentTitle {
            get {
                return ResourceManager.GetString("GlassFittingBrandView_DocumentTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Definitions of Glass Fittings.
        /// </summary>
        public static string GlassFittingOrders_Plural {
            get {
                return ResourceManager.GetString("GlassFittingOrders_Plural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Definition of Glass Fitting.
        /// </summary>
        public static string GlassFittingOrders_Singular {
            get {
                return ResourceManager.GetString("GlassFittingOrders_Singular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný .
        /// </summary>
        public static string GlassFittingOrdersAll_Info {
            get {
                return ResourceManager.GetString("GlassFittingOrdersAll_Info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný All definitions.
        /// </summary>
        public static string GlassFittingOrdersAll_Plural {
            get {
                return ResourceManager.GetString("GlassFittingOrdersAll_Plural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Definition.
        /// </summary>
        public static string GlassFittingOrdersAll_Singular {
            get {
                return ResourceManager.GetString("GlassFittingOrdersAll_Singular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Divided glass can be easily determined by material and thickness..
        /// </summary>
        public static string GlassFittingOrdersDetails_Info {
            get {
                return ResourceManager.GetString("GlassFittingOrdersDetails_Info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Definitions by material and thickness.
        /// </summary>
        public static string GlassFittingOrdersDetails_Plural {
            get {
                return ResourceManager.GetString("GlassFittingOrdersDetails_Plural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Glass Fitting Prices.
        /// </summary>
        public static string GlassFittingPrice_Plural {
            get {
                return ResourceManager.GetString("GlassFittingPrice_Plural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Glass Fitting Prices.
        /// </summary>
        public static string GlassFittingPrices_Plural {
            get {
                return ResourceManager.GetString("GlassFittingPrices_Plural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Glass Fitting Price.
        /// </summary>
        public static string GlassFittingPrices_Singular {
            get {
                return ResourceManager.GetString("GlassFittingPrices_Singular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Glass Fitting Price - {0} - {1}.
        /// </summary>
        public static string GlassFittingPriceView_DocumentTitle {
            get {
                return ResourceManager.GetString("GlassFittingPriceView_DocumentTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Glass Fitting Report.
        /// </summary>
        public static string GlassFittingReport_Plural {
            get {
                return ResourceManager.GetString("GlassFittingReport_Plural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Glass Fitting Report.
        /// </summary>
        public static string GlassFittingReport_Singular {
            get {
                return ResourceManager.GetString("GlassFittingReport_Singular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný GlassFittingReport.pdf.
        /// </summary>
        public static string GlassFittingReportView_DocumentFilename {
            get {
                return ResourceManager.GetString("GlassFittingReportView_DocumentFilename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Glass Fitting Report - {0} - {1}.
        /// </summary>
        public static string GlassFittingReportView_DocumentTitle {
            get {
                return ResourceManager.GetString("GlassFittingReportView_DocumentTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný .
        /// </summary>
        public static string GlassFittings_Info {
            get {
                return ResourceManager.GetString("GlassFittings_Info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Glass Fittings.
        /// </summary>
        public static string GlassFittings_Plural {
            get {
                return ResourceManager.GetString("GlassFittings_Plural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Glass Fitting.
        /// </summary>
        public static string GlassFittings_Singular {
            get {
                return ResourceManager.GetString("GlassFittings_Singular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný GlassFitting.pdf.
        /// </summary>
        public static string GlassFittingView_DocumentFilename {
            get {
                return ResourceManager.GetString("GlassFittingView_DocumentFilename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Glass Fitting - {0} - {1}.
        /// </summary>
        public static string GlassFittingView_DocumentTitle {
            get {
                return ResourceManager.GetString("GlassFittingView_DocumentTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Glass Sheets.
        /// </summary>
        public static string GlassSheets_Plural {
            get {
                return ResourceManager.GetString("GlassSheets_Plural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Glass Sheet.
        /// </summary>
        public static string GlassSheets_Singular {
            get {
                return ResourceManager.GetString("GlassSheets_Singular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný GlassSheet.pdf.
        /// </summary>
        public static string GlassSheetView_DocumentFilename {
            get {
                return ResourceManager.GetString("GlassSheetView_DocumentFilename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Glass Sheet - {0} ({1}) - {2} - {3}.
        /// </summary>
        public static string GlassSheetView_DocumentTitle {
            get {
                return ResourceManager.GetString("GlassSheetView_DocumentTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Income Dates.
        /// </summary>
        public static string IncomeStatementDate_Plural {
            get {
                return ResourceManager.GetString("IncomeStatementDate_Plural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Income Date.
        /// </summary>
        public static string IncomeStatementDate_Singular {
            get {
                return ResourceManager.GetString("IncomeStatementDate_Singular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný label.pdf.
        /// </summary>
        public static string LabelPrinter_DocumentFilename {
            get {
                return ResourceManager.GetString("LabelPrinter_DocumentFilename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Missing Glass Fittings.
        /// </summary>
        public static string MissingGlassFittings_Plural {
            get {
                return ResourceManager.GetString("MissingGlassFittings_Plural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Missing Glass Fitting.
        /// </summary>
        public static string MissingGlassFittings_Singular {
            get {
                return ResourceManager.GetString("MissingGlassFittings_Singular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný NoteGlassFitting.pdf.
        /// </summary>
        public static string NoteGlassFittingView_DocumentFilename {
            get {
                return ResourceManager.GetString("NoteGlassFittingView_DocumentFilename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Glass Fitting - {0} - {1} - {2}.
        /// </summary>
        public static string NoteGlassFittingView_DocumentTitle {
            get {
                return ResourceManager.GetString("NoteGlassFittingView_DocumentTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný note.pdf.
        /// </summary>
        public static string NotePrinter_DocumentFilename {
            get {
                return ResourceManager.GetString("NotePrinter_DocumentFilename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Note.
        /// </summary>
        public static string NotePrinter_DocumentTitle {
            get {
                return ResourceManager.GetString("NotePrinter_DocumentTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Note.pdf.
        /// </summary>
        public static string NoteView_DocumentFilename {
            get {
                return ResourceManager.GetString("NoteView_DocumentFilename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Note - {0} ({1}) - {2}.
        /// </summary>
        public static string NoteView_DocumentTitle {
            get {
                return ResourceManager.GetString("NoteView_DocumentTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný OrderGlassFitting.pdf.
        /// </summary>
        public static string OrderGlassFittingView_DocumentFilename {
            get {
                return ResourceManager.GetString("OrderGlassFittingView_DocumentFilename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Glass Fitting - {0} - {1} - {2}.
        /// </summary>
        public static string OrderGlassFittingView_DocumentTitle {
            get {
                return ResourceManager.GetString("OrderGlassFittingView_DocumentTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný order.pdf.
        /// </summary>
        public static string OrderPrinter_DocumentFilename {
            get {
                return ResourceManager.GetString("OrderPrinter_DocumentFilename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Order.
        /// </summary>
        public static string OrderPrinter_DocumentTitle {
            get {
                return ResourceManager.GetString("OrderPrinter_DocumentTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Payroll Details.
        /// </summary>
        public static string PayrollDetails_Plural {
            get {
                return ResourceManager.GetString("PayrollDetails_Plural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Payroll Detail.
        /// </summary>
        public static string PayrollDetails_Singular {
            get {
                return ResourceManager.GetString("PayrollDetails_Singular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Income Periods.
        /// </summary>
        public static string PayrollPeriods_Plural {
            get {
                return ResourceManager.GetString("PayrollPeriods_Plural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Income Period.
        /// </summary>
        public static string PayrollPeriods_Singular {
            get {
                return ResourceManager.GetString("PayrollPeriods_Singular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Payrolls.
        /// </summary>
        public static string Payrolls_Plural {
            get {
                return ResourceManager.GetString("Payrolls_Plural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Payroll.
        /// </summary>
        public static string Payrolls_Singular {
            get {
                return ResourceManager.GetString("Payrolls_Singular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Process Errors.
        /// </summary>
        public static string ProcessErrorReport_Plural {
            get {
                return ResourceManager.GetString("ProcessErrorReport_Plural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Process Error.
        /// </summary>
        public static string ProcessErrorReport_Singular {
            get {
                return ResourceManager.GetString("ProcessErrorReport_Singular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný ProcessErrorReport.pdf.
        /// </summary>
        public static string ProcessErrorReportView_DocumentFilename {
            get {
                return ResourceManager.GetString("ProcessErrorReportView_DocumentFilename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Process Error Report - {0} ({1}) - {2}.
        /// </summary>
        public static string ProcessErrorReportView_DocumentTitle {
            get {
                return ResourceManager.GetString("ProcessErrorReportView_DocumentTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Orders.
        /// </summary>
        public static string ProcessOrders_Plural {
            get {
                return ResourceManager.GetString("ProcessOrders_Plural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Order.
        /// </summary>
        public static string ProcessOrders_Singular {
            get {
                return ResourceManager.GetString("ProcessOrders_Singular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný quotation.pdf.
        /// </summary>
        public static string QuotationPrinter_DocumentFilename {
            get {
                return ResourceManager.GetString("QuotationPrinter_DocumentFilename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Quotation.
        /// </summary>
        public static string QuotationPrinter_DocumentTitle {
            get {
                return ResourceManager.GetString("QuotationPrinter_DocumentTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Sale.pdf.
        /// </summary>
        public static string SaleNote_PdfFilename {
            get {
                return ResourceManager.GetString("SaleNote_PdfFilename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Sale - {0} ({1}) - {2}.
        /// </summary>
        public static string SaleNote_PdfTitle {
            get {
                return ResourceManager.GetString("SaleNote_PdfTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Sales.
        /// </summary>
        public static string SaleNote_Plural {
            get {
                return ResourceManager.GetString("SaleNote_Plural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Sale.
        /// </summary>
        public static string SaleNote_Singular {
            get {
                return ResourceManager.GetString("SaleNote_Singular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Sale.
        /// </summary>
        public static string SaleNoteLegacy_Plural {
            get {
                return ResourceManager.GetString("SaleNoteLegacy_Plural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Sale.
        /// </summary>
        public static string SaleNoteLegacy_Singular {
            get {
                return ResourceManager.GetString("SaleNoteLegacy_Singular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný SaleOrder.pdf.
        /// </summary>
        public static string SaleNoteOrder_PdfFilename {
            get {
                return ResourceManager.GetString("SaleNoteOrder_PdfFilename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Sale Order - {0} ({1}) - {2}.
        /// </summary>
        public static string SaleNoteOrder_PdfTitle {
            get {
                return ResourceManager.GetString("SaleNoteOrder_PdfTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný SaleQuotation.pdf.
        /// </summary>
        public static string SaleNoteQuotation_PdfFilename {
            get {
                return ResourceManager.GetString("SaleNoteQuotation_PdfFilename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Sale Quotation - {0} ({1}) - {2}.
        /// </summary>
        public static string SaleNoteQuotation_PdfTitle {
            get {
                return ResourceManager.GetString("SaleNoteQuotation_PdfTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Sales.
        /// </summary>
        public static string Sales_Singular {
            get {
                return ResourceManager.GetString("Sales_Singular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Control of sales.
        /// </summary>
        public static string SalesControl_Plural {
            get {
                return ResourceManager.GetString("SalesControl_Plural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Cut to Size.
        /// </summary>
        public static string SalesControlCutToSize_Singular {
            get {
                return ResourceManager.GetString("SalesControlCutToSize_Singular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Measure.
        /// </summary>
        public static string SalesControlMeasure_Singular {
            get {
                return ResourceManager.GetString("SalesControlMeasure_Singular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Sales are processed from 13. previous until  12. current month..
        /// </summary>
        public static string SalesLegacy_Info {
            get {
                return ResourceManager.GetString("SalesLegacy_Info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Individual Sales.
        /// </summary>
        public static string SalesLegacy_Plural {
            get {
                return ResourceManager.GetString("SalesLegacy_Plural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Individual Sale.
        /// </summary>
        public static string SalesLegacy_Singular {
            get {
                return ResourceManager.GetString("SalesLegacy_Singular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný StatementDate.pdf.
        /// </summary>
        public static string StatementDateView_DocumentFilename {
            get {
                return ResourceManager.GetString("StatementDateView_DocumentFilename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Income date - {0} - {1}.
        /// </summary>
        public static string StatementDateView_DocumentTitle {
            get {
                return ResourceManager.GetString("StatementDateView_DocumentTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Suppliers.
        /// </summary>
        public static string Suppliers_Plural {
            get {
                return ResourceManager.GetString("Suppliers_Plural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Supplier.
        /// </summary>
        public static string Suppliers_Singular {
            get {
                return ResourceManager.GetString("Suppliers_Singular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Supplier.pdf.
        /// </summary>
        public static string SupplierView_DocumentFilename {
            get {
                return ResourceManager.GetString("SupplierView_DocumentFilename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Supplier - {0} ({1}) - {2}.
        /// </summary>
        public static string SupplierView_DocumentTitle {
            get {
                return ResourceManager.GetString("SupplierView_DocumentTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Tempered Prices.
        /// </summary>
        public static string TemperedPrices_Plural {
            get {
                return ResourceManager.GetString("TemperedPrices_Plural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Tempered Price.
        /// </summary>
        public static string TemperedPrices_Singular {
            get {
                return ResourceManager.GetString("TemperedPrices_Singular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný TemperedPrice.pdf.
        /// </summary>
        public static string TemperedPriceView_DocumentFilename {
            get {
                return ResourceManager.GetString("TemperedPriceView_DocumentFilename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Tempered Price - {0} - {1}.
        /// </summary>
        public static string TemperedPriceView_DocumentTitle {
            get {
                return ResourceManager.GetString("TemperedPriceView_DocumentTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Users.
        /// </summary>
        public static string Users_Plural {
            get {
                return ResourceManager.GetString("Users_Plural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný User.
        /// </summary>
        public static string Users_Singular {
            get {
                return ResourceManager.GetString("Users_Singular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Users.pdf.
        /// </summary>
        public static string UserView_DocumentFilename {
            get {
                return ResourceManager.GetString("UserView_DocumentFilename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný User - {0} ({1}) - {2}.
        /// </summary>
        public static string UserView_DocumentTitle {
            get {
                return ResourceManager.GetString("UserView_DocumentTitle", resourceCulture);
            }
        }
    }
}
