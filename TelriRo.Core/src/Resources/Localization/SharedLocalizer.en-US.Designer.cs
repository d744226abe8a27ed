namespace TelriRo.Core.Resources.Localization {
    /// <summary>
    ///   Strongly-typed string resources.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class SharedLocalizer_en_US {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SharedLocalizer_en_US() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TelriRo.Core.Resources.Localization.SharedLocalizer.en-US", typeof(SharedLocalizer_en_US).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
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

        public static string Actions_Text {
            get {
                return ResourceManager.GetString("Actions_Text", resourceCulture);
            }
        }

        public static string Active_Text {
            get {
                return ResourceManager.GetString("Active_Text", resourceCulture);
            }
        }

        public static string Applicable {
            get {
                return ResourceManager.GetString("Applicable", resourceCulture);
            }
        }

        public static string Applicable_Text {
            get {
                return ResourceManager.GetString("Applicable_Text", resourceCulture);
            }
        }

        public static string AppTitle {
            get {
                return ResourceManager.GetString("AppTitle", resourceCulture);
            }
        }

        public static string Article {
            get {
                return ResourceManager.GetString("Article", resourceCulture);
            }
        }

        public static string Article_Fem {
            get {
                return ResourceManager.GetString("Article-Fem", resourceCulture);
            }
        }

        public static string Article_Feminine_Text {
            get {
                return ResourceManager.GetString("Article_Feminine_Text", resourceCulture);
            }
        }

        public static string Article_Text {
            get {
                return ResourceManager.GetString("Article_Text", resourceCulture);
            }
        }

        public static string ButtonAccept_Text {
            get {
                return ResourceManager.GetString("ButtonAccept_Text", resourceCulture);
            }
        }

        public static string ButtonAdd_Text {
            get {
                return ResourceManager.GetString("ButtonAdd_Text", resourceCulture);
            }
        }

        public static string ButtonAdd_Tooltip {
            get {
                return ResourceManager.GetString("ButtonAdd_Tooltip", resourceCulture);
            }
        }

        public static string ButtonAddGlass_Text {
            get {
                return ResourceManager.GetString("ButtonAddGlass_Text", resourceCulture);
            }
        }

        public static string ButtonAddGlass_Tooltip {
            get {
                return ResourceManager.GetString("ButtonAddGlass_Tooltip", resourceCulture);
            }
        }

        public static string ButtonApply_Text {
            get {
                return ResourceManager.GetString("ButtonApply_Text", resourceCulture);
            }
        }

        public static string ButtonCancel_Text {
            get {
                return ResourceManager.GetString("ButtonCancel_Text", resourceCulture);
            }
        }

        public static string ButtonClearNote_Tooltip {
            get {
                return ResourceManager.GetString("ButtonClearNote_Tooltip", resourceCulture);
            }
        }

        public static string ButtonClone_Tooltip_Order {
            get {
                return ResourceManager.GetString("ButtonClone_Tooltip-Order", resourceCulture);
            }
        }

        public static string ButtonCustomers_Tooltip {
            get {
                return ResourceManager.GetString("ButtonCustomers_Tooltip", resourceCulture);
            }
        }

        public static string ButtonCutToSize_Text {
            get {
                return ResourceManager.GetString("ButtonCutToSize_Text", resourceCulture);
            }
        }

        public static string ButtonDelete_Tooltip {
            get {
                return ResourceManager.GetString("ButtonDelete_Tooltip", resourceCulture);
            }
        }

        public static string ButtonDelete_Tooltip_Order {
            get {
                return ResourceManager.GetString("ButtonDelete_Tooltip-Order", resourceCulture);
            }
        }

        public static string ButtonDelete_Tooltip_OrderMark {
            get {
                return ResourceManager.GetString("ButtonDelete_Tooltip-OrderMark", resourceCulture);
            }
        }

        public static string ButtonDetails_Text {
            get {
                return ResourceManager.GetString("ButtonDetails_Text", resourceCulture);
            }
        }

        public static string ButtonDisaggregatedMeasures_Text {
            get {
                return ResourceManager.GetString("ButtonDisaggregatedMeasures_Text", resourceCulture);
            }
        }

        public static string ButtonDuovent_Text {
            get {
                return ResourceManager.GetString("ButtonDuovent_Text", resourceCulture);
            }
        }

        public static string ButtonEmployees_Tooltip {
            get {
                return ResourceManager.GetString("ButtonEmployees_Tooltip", resourceCulture);
            }
        }

        public static string ButtonExtras_Tooltip {
            get {
                return ResourceManager.GetString("ButtonExtras_Tooltip", resourceCulture);
            }
        }

        public static string ButtonExtrasHide_Tooltip {
            get {
                return ResourceManager.GetString("ButtonExtrasHide_Tooltip", resourceCulture);
            }
        }

        public static string ButtonFinishedMeasure_Text {
            get {
                return ResourceManager.GetString("ButtonFinishedMeasure_Text", resourceCulture);
            }
        }

        public static string ButtonGapMeasure_Text {
            get {
                return ResourceManager.GetString("ButtonGapMeasure_Text", resourceCulture);
            }
        }

        public static string ButtonGlasses_Text {
            get {
                return ResourceManager.GetString("ButtonGlasses_Text", resourceCulture);
            }
        }

        public static string ButtonGlassFittings_Text {
            get {
                return ResourceManager.GetString("ButtonGlassFittings_Text", resourceCulture);
            }
        }

        public static string ButtonHelp_Tooltip {
            get {
                return ResourceManager.GetString("ButtonHelp_Tooltip", resourceCulture);
            }
        }

        public static string ButtonHelp_TooltipSale {
            get {
                return ResourceManager.GetString("ButtonHelp_TooltipSale", resourceCulture);
            }
        }

        public static string ButtonLaminate_Text {
            get {
                return ResourceManager.GetString("ButtonLaminate_Text", resourceCulture);
            }
        }

        public static string ButtonManualProcessControl_Text {
            get {
                return ResourceManager.GetString("ButtonManualProcessControl_Text", resourceCulture);
            }
        }

        public static string ButtonPrint_Tooltip {
            get {
                return ResourceManager.GetString("ButtonPrint_Tooltip", resourceCulture);
            }
        }

        public static string ButtonProcessError_Text {
            get {
                return ResourceManager.GetString("ButtonProcessError_Text", resourceCulture);
            }
        }

        public static string ButtonProcessError_Tooltip {
            get {
                return ResourceManager.GetString("ButtonProcessError_Tooltip", resourceCulture);
            }
        }

        public static string ButtonRestore_Tooltip {
            get {
                return ResourceManager.GetString("ButtonRestore_Tooltip", resourceCulture);
            }
        }

        public static string ButtonRestore_Tooltip_Order {
            get {
                return ResourceManager.GetString("ButtonRestore_Tooltip-Order", resourceCulture);
            }
        }

        public static string ButtonRestore_Tooltip_OrderMark {
            get {
                return ResourceManager.GetString("ButtonRestore_Tooltip-OrderMark", resourceCulture);
            }
        }

        public static string ButtonSave_Text {
            get {
                return ResourceManager.GetString("ButtonSave_Text", resourceCulture);
            }
        }

        public static string ButtonSelect_Text {
            get {
                return ResourceManager.GetString("ButtonSelect_Text", resourceCulture);
            }
        }

        public static string ButtonTempered_Text {
            get {
                return ResourceManager.GetString("ButtonTempered_Text", resourceCulture);
            }
        }

        public static string ButtonTemplates_Text {
            get {
                return ResourceManager.GetString("ButtonTemplates_Text", resourceCulture);
            }
        }

        public static string ButtonUpdate_Text {
            get {
                return ResourceManager.GetString("ButtonUpdate_Text", resourceCulture);
            }
        }

        public static string ButtonUpdate_Tooltip {
            get {
                return ResourceManager.GetString("ButtonUpdate_Tooltip", resourceCulture);
            }
        }

        public static string Celling_Measure {
            get {
                return ResourceManager.GetString("Celling_Measure", resourceCulture);
            }
        }

        public static string Check_Sheet {
            get {
                return ResourceManager.GetString("Check_Sheet", resourceCulture);
            }
        }

        public static string clip {
            get {
                return ResourceManager.GetString("clip", resourceCulture);
            }
        }

        public static string Complete {
            get {
                return ResourceManager.GetString("Complete", resourceCulture);
            }
        }

        public static string CompleteOrder_Content {
            get {
                return ResourceManager.GetString("CompleteOrder_Content", resourceCulture);
            }
        }

        public static string CompleteOrder_Title {
            get {
                return ResourceManager.GetString("CompleteOrder_Title", resourceCulture);
            }
        }

        public static string CultureName_1033 {
            get {
                return ResourceManager.GetString("CultureName_1033", resourceCulture);
            }
        }

        public static string CultureName_2058 {
            get {
                return ResourceManager.GetString("CultureName_2058", resourceCulture);
            }
        }

        public static string CultureShortName_1033 {
            get {
                return ResourceManager.GetString("CultureShortName_1033", resourceCulture);
            }
        }

        public static string CultureShortName_2058 {
            get {
                return ResourceManager.GetString("CultureShortName_2058", resourceCulture);
            }
        }

        public static string Daily_Text {
            get {
                return ResourceManager.GetString("Daily_Text", resourceCulture);
            }
        }

        public static string DefiniteArticle {
            get {
                return ResourceManager.GetString("DefiniteArticle", resourceCulture);
            }
        }

        public static string DefiniteArticle_Fem {
            get {
                return ResourceManager.GetString("DefiniteArticle-Fem", resourceCulture);
            }
        }

        public static string DefiniteArticle_Feminine_Text {
            get {
                return ResourceManager.GetString("DefiniteArticle_Feminine_Text", resourceCulture);
            }
        }

        public static string DefiniteArticle_Text {
            get {
                return ResourceManager.GetString("DefiniteArticle_Text", resourceCulture);
            }
        }

        public static string Details_Text {
            get {
                return ResourceManager.GetString("Details_Text", resourceCulture);
            }
        }

        public static string FilterChips_Empty {
            get {
                return ResourceManager.GetString("FilterChips_Empty", resourceCulture);
            }
        }

        public static string FilterChips_Title {
            get {
                return ResourceManager.GetString("FilterChips_Title", resourceCulture);
            }
        }

        public static string Finished_Measure {
            get {
                return ResourceManager.GetString("Finished_Measure", resourceCulture);
            }
        }

        public static string Flat_Edge {
            get {
                return ResourceManager.GetString("Flat_Edge", resourceCulture);
            }
        }

        public static string Free_Measure {
            get {
                return ResourceManager.GetString("Free_Measure", resourceCulture);
            }
        }

        public static string Gap_Measure {
            get {
                return ResourceManager.GetString("Gap_Measure", resourceCulture);
            }
        }

        public static string Glasses_Title {
            get {
                return ResourceManager.GetString("Glasses_Title", resourceCulture);
            }
        }

        public static string GlassFittings_Title {
            get {
                return ResourceManager.GetString("GlassFittings_Title", resourceCulture);
            }
        }

        public static string GridHeader_Actions {
            get {
                return ResourceManager.GetString("GridHeader_Actions", resourceCulture);
            }
        }

        public static string Help_Text {
            get {
                return ResourceManager.GetString("Help_Text", resourceCulture);
            }
        }

        public static string hinge {
            get {
                return ResourceManager.GetString("hinge", resourceCulture);
            }
        }

        public static string Inactive_text {
            get {
                return ResourceManager.GetString("Inactive_text", resourceCulture);
            }
        }

        public static string IncompleteOrder_Content {
            get {
                return ResourceManager.GetString("IncompleteOrder_Content", resourceCulture);
            }
        }

        public static string IncompleteOrder_Title {
            get {
                return ResourceManager.GetString("IncompleteOrder_Title", resourceCulture);
            }
        }

        public static string ItemsPerPage_End {
            get {
                return ResourceManager.GetString("ItemsPerPage_End", resourceCulture);
            }
        }

        public static string ItemsPerPage_Start {
            get {
                return ResourceManager.GetString("ItemsPerPage_Start", resourceCulture);
            }
        }

        public static string LastUpdate_Text {
            get {
                return ResourceManager.GetString("LastUpdate_Text", resourceCulture);
            }
        }

        public static string New {
            get {
                return ResourceManager.GetString("New", resourceCulture);
            }
        }

        public static string New_Fem {
            get {
                return ResourceManager.GetString("New-Fem", resourceCulture);
            }
        }

        public static string Not_Applicable {
            get {
                return ResourceManager.GetString("Not_Applicable", resourceCulture);
            }
        }

        public static string NotApplicable_Text {
            get {
                return ResourceManager.GetString("NotApplicable_Text", resourceCulture);
            }
        }

        public static string OrderFooter_Content {
            get {
                return ResourceManager.GetString("OrderFooter_Content", resourceCulture);
            }
        }

        public static string OrderFooter_Title {
            get {
                return ResourceManager.GetString("OrderFooter_Title", resourceCulture);
            }
        }

        public static string OutOfStock_Text {
            get {
                return ResourceManager.GetString("OutOfStock_Text", resourceCulture);
            }
        }

        public static string Paid_Text {
            get {
                return ResourceManager.GetString("Paid_Text", resourceCulture);
            }
        }

        public static string PanelGridOptions_Display_Title {
            get {
                return ResourceManager.GetString("PanelGridOptions_Display_Title", resourceCulture);
            }
        }

        public static string PanelGridOptions_Filters_Title {
            get {
                return ResourceManager.GetString("PanelGridOptions_Filters_Title", resourceCulture);
            }
        }

        public static string PanelGridOptions_Title {
            get {
                return ResourceManager.GetString("PanelGridOptions_Title", resourceCulture);
            }
        }

        public static string Payment_Text {
            get {
                return ResourceManager.GetString("Payment_Text", resourceCulture);
            }
        }

        public static string PaymentApplication_Text {
            get {
                return ResourceManager.GetString("PaymentApplication_Text", resourceCulture);
            }
        }

        public static string PaymentType_Text {
            get {
                return ResourceManager.GetString("PaymentType_Text", resourceCulture);
            }
        }

        public static string Preposition {
            get {
                return ResourceManager.GetString("Preposition", resourceCulture);
            }
        }

        public static string Preposition_Fem {
            get {
                return ResourceManager.GetString("Preposition-Fem", resourceCulture);
            }
        }

        public static string Preposition_Feminine_Text {
            get {
                return ResourceManager.GetString("Preposition_Feminine_Text", resourceCulture);
            }
        }

        public static string Preposition_Text {
            get {
                return ResourceManager.GetString("Preposition_Text", resourceCulture);
            }
        }

        public static string Process_Shape {
            get {
                return ResourceManager.GetString("Process_Shape", resourceCulture);
            }
        }

        public static string Process_Straigth {
            get {
                return ResourceManager.GetString("Process_Straigth", resourceCulture);
            }
        }

        public static string SearchBox_Placeholder {
            get {
                return ResourceManager.GetString("SearchBox_Placeholder", resourceCulture);
            }
        }

        public static string SearchBox_Placeholder_Legacy {
            get {
                return ResourceManager.GetString("SearchBox_Placeholder_Legacy", resourceCulture);
            }
        }

        public static string SelectedCustomer {
            get {
                return ResourceManager.GetString("SelectedCustomer", resourceCulture);
            }
        }

        public static string SelectedEmployee {
            get {
                return ResourceManager.GetString("SelectedEmployee", resourceCulture);
            }
        }

        public static string SelectedSeller {
            get {
                return ResourceManager.GetString("SelectedSeller", resourceCulture);
            }
        }

        public static string StatementCard_Title {
            get {
                return ResourceManager.GetString("StatementCard_Title", resourceCulture);
            }
        }

        public static string StatementGlassFittingDaily_Text {
            get {
                return ResourceManager.GetString("StatementGlassFittingDaily_Text", resourceCulture);
            }
        }

        public static string StatementSummaryMode_Text {
            get {
                return ResourceManager.GetString("StatementSummaryMode_Text", resourceCulture);
            }
        }

        public static string Total_Text {
            get {
                return ResourceManager.GetString("Total_Text", resourceCulture);
            }
        }

        public static string TransactionApplication_Info {
            get {
                return ResourceManager.GetString("TransactionApplication_Info", resourceCulture);
            }
        }

        public static string TransactionApplication_PaymentConfirmation {
            get {
                return ResourceManager.GetString("TransactionApplication_PaymentConfirmation", resourceCulture);
            }
        }

        public static string TransactionApplication_PaymentDetails {
            get {
                return ResourceManager.GetString("TransactionApplication_PaymentDetails", resourceCulture);
            }
        }

        public static string TransactionApplication_SaleDetails {
            get {
                return ResourceManager.GetString("TransactionApplication_SaleDetails", resourceCulture);
            }
        }

        public static string Unset_Text {
            get {
                return ResourceManager.GetString("Unset_Text", resourceCulture);
            }
        }

        public static string Validation_Check {
            get {
                return ResourceManager.GetString("Validation_Check", resourceCulture);
            }
        }

        public static string Validation_InvalidItem {
            get {
                return ResourceManager.GetString("Validation_InvalidItem", resourceCulture);
            }
        }

        public static string Validation_Required {
            get {
                return ResourceManager.GetString("Validation_Required", resourceCulture);
            }
        }

        public static string Validation_ValidItem {
            get {
                return ResourceManager.GetString("Validation_ValidItem", resourceCulture);
            }
        }

        public static string Weekly_Text {
            get {
                return ResourceManager.GetString("Weekly_Text", resourceCulture);
            }
        }
    }
}
