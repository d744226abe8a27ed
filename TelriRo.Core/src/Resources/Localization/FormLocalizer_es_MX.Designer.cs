namespace TelriRo.Core.Resources.Localization {
    
    
    /// <summary>
    ///   Clase de recurso fuertemente tipado, para buscar cadenas traducidas, etc.
    /// </summary>
    // Esta clase fue generada automáticamente por la clase StronglyTypedResourceBuilder
    // mediante una herramienta como ResGen o Visual Studio.
    // Para agregar o quitar un miembro, edite el archivo .ResX y, a continuación, vuelva a ejecutar ResGen
    // con la opción /str o recompile su proyecto de VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class FormLocalizer_es_MX {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal FormLocalizer_es_MX() {
        }
        
        /// <summary>
        ///   Devuelve la instancia de ResourceManager almacenada en caché utilizada por esta clase.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.Equals(null, resourceMan)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TelriRo.Core.Resources.Localization.FormLocalizer_es_MX", typeof(FormLocalizer_es_MX).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Reemplaza la propiedad CurrentUICulture del subproceso actual para todas las
        ///   búsquedas de recursos mediante esta clase de recurso fuertemente tipado.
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
        
        public static string ButtonClearStorage_Text {
            get {
                return ResourceManager.GetString("ButtonClearStorage_Text", resourceCulture);
            }
        }
        
        public static string ButtonDelete_Tooltip {
            get {
                return ResourceManager.GetString("ButtonDelete_Tooltip", resourceCulture);
            }
        }
        
        public static string ButtonEditMeasures_Tooltip {
            get {
                return ResourceManager.GetString("ButtonEditMeasures_Tooltip", resourceCulture);
            }
        }
        
        public static string ButtonFinalize_Text {
            get {
                return ResourceManager.GetString("ButtonFinalize_Text", resourceCulture);
            }
        }
        
        public static string ButtonFinalize_Tooltip {
            get {
                return ResourceManager.GetString("ButtonFinalize_Tooltip", resourceCulture);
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
        
        public static string ButtonGuide_Text {
            get {
                return ResourceManager.GetString("ButtonGuide_Text", resourceCulture);
            }
        }
        
        public static string ButtonPriority_Tooltip {
            get {
                return ResourceManager.GetString("ButtonPriority_Tooltip", resourceCulture);
            }
        }
        
        public static string ButtonSaleOptions_Text {
            get {
                return ResourceManager.GetString("ButtonSaleOptions_Text", resourceCulture);
            }
        }
        
        public static string ButtonSaleOptions_Tooltip {
            get {
                return ResourceManager.GetString("ButtonSaleOptions_Tooltip", resourceCulture);
            }
        }
        
        public static string ButtonUpdateNote_Text {
            get {
                return ResourceManager.GetString("ButtonUpdateNote_Text", resourceCulture);
            }
        }
        
        public static string ButtonUpdateNote_Tooltip {
            get {
                return ResourceManager.GetString("ButtonUpdateNote_Tooltip", resourceCulture);
            }
        }
        
        public static string HeaderShapePrice_Title {
            get {
                return ResourceManager.GetString("HeaderShapePrice_Title", resourceCulture);
            }
        }
        
        public static string Header_DisaggregatedMeasures {
            get {
                return ResourceManager.GetString("Header_DisaggregatedMeasures", resourceCulture);
            }
        }
        
        public static string Header_ExtraSpecs {
            get {
                return ResourceManager.GetString("Header_ExtraSpecs", resourceCulture);
            }
        }
        
        public static string Header_GlassSpecs {
            get {
                return ResourceManager.GetString("Header_GlassSpecs", resourceCulture);
            }
        }
        
        public static string Header_Measures {
            get {
                return ResourceManager.GetString("Header_Measures", resourceCulture);
            }
        }
        
        public static string Header_Order {
            get {
                return ResourceManager.GetString("Header_Order", resourceCulture);
            }
        }
        
        public static string Header_Orders {
            get {
                return ResourceManager.GetString("Header_Orders", resourceCulture);
            }
        }
        
        public static string Header_Price {
            get {
                return ResourceManager.GetString("Header_Price", resourceCulture);
            }
        }
        
        public static string Info_ProcessDevice {
            get {
                return ResourceManager.GetString("Info_ProcessDevice", resourceCulture);
            }
        }
        
        public static string Label_Adjustments {
            get {
                return ResourceManager.GetString("Label_Adjustments", resourceCulture);
            }
        }
        
        public static string Label_Advance {
            get {
                return ResourceManager.GetString("Label_Advance", resourceCulture);
            }
        }
        
        public static string Label_Annotations {
            get {
                return ResourceManager.GetString("Label_Annotations", resourceCulture);
            }
        }
        
        public static string Label_Apartment {
            get {
                return ResourceManager.GetString("Label_Apartment", resourceCulture);
            }
        }
        
        public static string Label_AssistanceBonus {
            get {
                return ResourceManager.GetString("Label_AssistanceBonus", resourceCulture);
            }
        }
        
        public static string Label_AttitudeBonus {
            get {
                return ResourceManager.GetString("Label_AttitudeBonus", resourceCulture);
            }
        }
        
        public static string Label_AutoPeriod {
            get {
                return ResourceManager.GetString("Label_AutoPeriod", resourceCulture);
            }
        }
        
        public static string Label_Balance {
            get {
                return ResourceManager.GetString("Label_Balance", resourceCulture);
            }
        }
        
        public static string Label_BevelEdge {
            get {
                return ResourceManager.GetString("Label_BevelEdge", resourceCulture);
            }
        }
        
        public static string Label_BranchOffice {
            get {
                return ResourceManager.GetString("Label_BranchOffice", resourceCulture);
            }
        }
        
        public static string Label_BranchOfficeSIgnIn {
            get {
                return ResourceManager.GetString("Label_BranchOfficeSIgnIn", resourceCulture);
            }
        }
        
        public static string Label_BusinessName {
            get {
                return ResourceManager.GetString("Label_BusinessName", resourceCulture);
            }
        }
        
        public static string Label_CardPayment {
            get {
                return ResourceManager.GetString("Label_CardPayment", resourceCulture);
            }
        }
        
        public static string Label_CashPayment {
            get {
                return ResourceManager.GetString("Label_CashPayment", resourceCulture);
            }
        }
        
        public static string Label_Concept {
            get {
                return ResourceManager.GetString("Label_Concept", resourceCulture);
            }
        }
        
        public static string Label_Concepts {
            get {
                return ResourceManager.GetString("Label_Concepts", resourceCulture);
            }
        }
        
        public static string Label_ConfirmPassword {
            get {
                return ResourceManager.GetString("Label_ConfirmPassword", resourceCulture);
            }
        }
        
        public static string Label_Cost {
            get {
                return ResourceManager.GetString("Label_Cost", resourceCulture);
            }
        }
        
        public static string Label_Country {
            get {
                return ResourceManager.GetString("Label_Country", resourceCulture);
            }
        }
        
        public static string Label_Customer {
            get {
                return ResourceManager.GetString("Label_Customer", resourceCulture);
            }
        }
        
        public static string Label_Database {
            get {
                return ResourceManager.GetString("Label_Database", resourceCulture);
            }
        }
        
        public static string Label_Date {
            get {
                return ResourceManager.GetString("Label_Date", resourceCulture);
            }
        }
        
        public static string Label_Debts {
            get {
                return ResourceManager.GetString("Label_Debts", resourceCulture);
            }
        }
        
        public static string Label_DebtsConcept {
            get {
                return ResourceManager.GetString("Label_DebtsConcept", resourceCulture);
            }
        }
        
        public static string Label_DeliveryStatus {
            get {
                return ResourceManager.GetString("Label_DeliveryStatus", resourceCulture);
            }
        }
        
        public static string Label_DeliveryType {
            get {
                return ResourceManager.GetString("Label_DeliveryType", resourceCulture);
            }
        }
        
        public static string Label_Design {
            get {
                return ResourceManager.GetString("Label_Design", resourceCulture);
            }
        }
        
        public static string Label_DesignSide {
            get {
                return ResourceManager.GetString("Label_DesignSide", resourceCulture);
            }
        }
        
        public static string Label_Dimensions {
            get {
                return ResourceManager.GetString("Label_Dimensions", resourceCulture);
            }
        }
        
        public static string Label_DisaggregatedData {
            get {
                return ResourceManager.GetString("Label_DisaggregatedData", resourceCulture);
            }
        }
        
        public static string Label_Drilling {
            get {
                return ResourceManager.GetString("Label_Drilling", resourceCulture);
            }
        }
        
        public static string Label_DrillingNumber {
            get {
                return ResourceManager.GetString("Label_DrillingNumber", resourceCulture);
            }
        }
        
        public static string Label_DrillingPrice {
            get {
                return ResourceManager.GetString("Label_DrillingPrice", resourceCulture);
            }
        }
        
        public static string Label_DrillingType {
            get {
                return ResourceManager.GetString("Label_DrillingType", resourceCulture);
            }
        }
        
        public static string Label_Email {
            get {
                return ResourceManager.GetString("Label_Email", resourceCulture);
            }
        }
        
        public static string Label_Employee {
            get {
                return ResourceManager.GetString("Label_Employee", resourceCulture);
            }
        }
        
        public static string Label_ExtraBonus {
            get {
                return ResourceManager.GetString("Label_ExtraBonus", resourceCulture);
            }
        }
        
        public static string Label_ExtraHours {
            get {
                return ResourceManager.GetString("Label_ExtraHours", resourceCulture);
            }
        }
        
        public static string Label_ExtraHoursPayment {
            get {
                return ResourceManager.GetString("Label_ExtraHoursPayment", resourceCulture);
            }
        }
        
        public static string Label_Freight {
            get {
                return ResourceManager.GetString("Label_Freight", resourceCulture);
            }
        }
        
        public static string Label_FrostedGlass {
            get {
                return ResourceManager.GetString("Label_FrostedGlass", resourceCulture);
            }
        }
        
        public static string Label_FrostedGlassSide {
            get {
                return ResourceManager.GetString("Label_FrostedGlassSide", resourceCulture);
            }
        }
        
        public static string Label_GlassFitting {
            get {
                return ResourceManager.GetString("Label_GlassFitting", resourceCulture);
            }
        }
        
        public static string Label_GlassFittingBrand {
            get {
                return ResourceManager.GetString("Label_GlassFittingBrand", resourceCulture);
            }
        }
        
        public static string Label_GlassFittingColor {
            get {
                return ResourceManager.GetString("Label_GlassFittingColor", resourceCulture);
            }
        }
        
        public static string Label_GlassType {
            get {
                return ResourceManager.GetString("Label_GlassType", resourceCulture);
            }
        }
        
        public static string Label_Height {
            get {
                return ResourceManager.GetString("Label_Height", resourceCulture);
            }
        }
        
        public static string Label_HighlighterColor {
            get {
                return ResourceManager.GetString("Label_HighlighterColor", resourceCulture);
            }
        }
        
        public static string Label_Id {
            get {
                return ResourceManager.GetString("Label_Id", resourceCulture);
            }
        }
        
        public static string Label_Key {
            get {
                return ResourceManager.GetString("Label_Key", resourceCulture);
            }
        }
        
        public static string Label_LaminatedType {
            get {
                return ResourceManager.GetString("Label_LaminatedType", resourceCulture);
            }
        }
        
        public static string Label_Language {
            get {
                return ResourceManager.GetString("Label_Language", resourceCulture);
            }
        }
        
        public static string Label_LinearMeasure {
            get {
                return ResourceManager.GetString("Label_LinearMeasure", resourceCulture);
            }
        }
        
        public static string Label_MeasuresValid {
            get {
                return ResourceManager.GetString("Label_MeasuresValid", resourceCulture);
            }
        }
        
        public static string Label_MeasureType {
            get {
                return ResourceManager.GetString("Label_MeasureType", resourceCulture);
            }
        }
        
        public static string Label_MeterPrice {
            get {
                return ResourceManager.GetString("Label_MeterPrice", resourceCulture);
            }
        }
        
        public static string Label_Minimum {
            get {
                return ResourceManager.GetString("Label_Minimum", resourceCulture);
            }
        }
        
        public static string Label_Municipality {
            get {
                return ResourceManager.GetString("Label_Municipality", resourceCulture);
            }
        }
        
        public static string Label_Name {
            get {
                return ResourceManager.GetString("Label_Name", resourceCulture);
            }
        }
        
        public static string Label_NormalFactoryPrice {
            get {
                return ResourceManager.GetString("Label_NormalFactoryPrice", resourceCulture);
            }
        }
        
        public static string Label_NormalForeignPrice {
            get {
                return ResourceManager.GetString("Label_NormalForeignPrice", resourceCulture);
            }
        }
        
        public static string Label_NormalPublicPrice {
            get {
                return ResourceManager.GetString("Label_NormalPublicPrice", resourceCulture);
            }
        }
        
        public static string Label_Note {
            get {
                return ResourceManager.GetString("Label_Note", resourceCulture);
            }
        }
        
        public static string Label_NoteData {
            get {
                return ResourceManager.GetString("Label_NoteData", resourceCulture);
            }
        }
        
        public static string Label_NotePlaceholder {
            get {
                return ResourceManager.GetString("Label_NotePlaceholder", resourceCulture);
            }
        }
        
        public static string Label_Number {
            get {
                return ResourceManager.GetString("Label_Number", resourceCulture);
            }
        }
        
        public static string Label_Order {
            get {
                return ResourceManager.GetString("Label_Order", resourceCulture);
            }
        }
        
        public static string Label_OutOfStock {
            get {
                return ResourceManager.GetString("Label_OutOfStock", resourceCulture);
            }
        }
        
        public static string Label_Overlap {
            get {
                return ResourceManager.GetString("Label_Overlap", resourceCulture);
            }
        }
        
        public static string Label_Password {
            get {
                return ResourceManager.GetString("Label_Password", resourceCulture);
            }
        }
        
        public static string Label_PaymentType {
            get {
                return ResourceManager.GetString("Label_PaymentType", resourceCulture);
            }
        }
        
        public static string Label_Perforation {
            get {
                return ResourceManager.GetString("Label_Perforation", resourceCulture);
            }
        }
        
        public static string Label_PerforationNumber {
            get {
                return ResourceManager.GetString("Label_PerforationNumber", resourceCulture);
            }
        }
        
        public static string Label_PerforationPrice {
            get {
                return ResourceManager.GetString("Label_PerforationPrice", resourceCulture);
            }
        }
        
        public static string Label_PerforationType {
            get {
                return ResourceManager.GetString("Label_PerforationType", resourceCulture);
            }
        }
        
        public static string Label_Period {
            get {
                return ResourceManager.GetString("Label_Period", resourceCulture);
            }
        }
        
        public static string Label_PersonType {
            get {
                return ResourceManager.GetString("Label_PersonType", resourceCulture);
            }
        }
        
        public static string Label_Phone {
            get {
                return ResourceManager.GetString("Label_Phone", resourceCulture);
            }
        }
        
        public static string Label_Picture {
            get {
                return ResourceManager.GetString("Label_Picture", resourceCulture);
            }
        }
        
        public static string Label_PostalCode {
            get {
                return ResourceManager.GetString("Label_PostalCode", resourceCulture);
            }
        }
        
        public static string Label_Price {
            get {
                return ResourceManager.GetString("Label_Price", resourceCulture);
            }
        }
        
        public static string Label_PriceType {
            get {
                return ResourceManager.GetString("Label_PriceType", resourceCulture);
            }
        }
        
        public static string Label_PriceWithGlass {
            get {
                return ResourceManager.GetString("Label_PriceWithGlass", resourceCulture);
            }
        }
        
        public static string Label_PriceWithoutGlass {
            get {
                return ResourceManager.GetString("Label_PriceWithoutGlass", resourceCulture);
            }
        }
        
        public static string Label_PrintMode {
            get {
                return ResourceManager.GetString("Label_PrintMode", resourceCulture);
            }
        }
        
        public static string Label_Priority {
            get {
                return ResourceManager.GetString("Label_Priority", resourceCulture);
            }
        }
        
        public static string Label_PriorityAnnotations {
            get {
                return ResourceManager.GetString("Label_PriorityAnnotations", resourceCulture);
            }
        }
        
        public static string Label_PriorityDate {
            get {
                return ResourceManager.GetString("Label_PriorityDate", resourceCulture);
            }
        }
        
        public static string Label_PriorityHour {
            get {
                return ResourceManager.GetString("Label_PriorityHour", resourceCulture);
            }
        }
        
        public static string Label_PriorityPayment {
            get {
                return ResourceManager.GetString("Label_PriorityPayment", resourceCulture);
            }
        }
        
        public static string Label_Process {
            get {
                return ResourceManager.GetString("Label_Process", resourceCulture);
            }
        }
        
        public static string Label_ProcessDevice {
            get {
                return ResourceManager.GetString("Label_ProcessDevice", resourceCulture);
            }
        }
        
        public static string Label_PunctualityBonus {
            get {
                return ResourceManager.GetString("Label_PunctualityBonus", resourceCulture);
            }
        }
        
        public static string Label_Quantity {
            get {
                return ResourceManager.GetString("Label_Quantity", resourceCulture);
            }
        }
        
        public static string Label_RFC {
            get {
                return ResourceManager.GetString("Label_RFC", resourceCulture);
            }
        }
        
        public static string Label_RoleType {
            get {
                return ResourceManager.GetString("Label_RoleType", resourceCulture);
            }
        }
        
        public static string Label_RoundedCorner {
            get {
                return ResourceManager.GetString("Label_RoundedCorner", resourceCulture);
            }
        }
        
        public static string Label_RoundedType {
            get {
                return ResourceManager.GetString("Label_RoundedType", resourceCulture);
            }
        }
        
        public static string Label_Salary {
            get {
                return ResourceManager.GetString("Label_Salary", resourceCulture);
            }
        }
        
        public static string Label_Saving {
            get {
                return ResourceManager.GetString("Label_Saving", resourceCulture);
            }
        }
        
        public static string Label_SeamedEdge {
            get {
                return ResourceManager.GetString("Label_SeamedEdge", resourceCulture);
            }
        }
        
        public static string Label_Seller {
            get {
                return ResourceManager.GetString("Label_Seller", resourceCulture);
            }
        }
        
        public static string Label_ShapePrice {
            get {
                return ResourceManager.GetString("Label_ShapePrice", resourceCulture);
            }
        }
        
        public static string Label_Signature {
            get {
                return ResourceManager.GetString("Label_Signature", resourceCulture);
            }
        }
        
        public static string Label_SpecificationsData {
            get {
                return ResourceManager.GetString("Label_SpecificationsData", resourceCulture);
            }
        }
        
        public static string Label_Specs {
            get {
                return ResourceManager.GetString("Label_Specs", resourceCulture);
            }
        }
        
        public static string Label_State {
            get {
                return ResourceManager.GetString("Label_State", resourceCulture);
            }
        }
        
        public static string Label_Status {
            get {
                return ResourceManager.GetString("Label_Status", resourceCulture);
            }
        }
        
        public static string Label_Stock {
            get {
                return ResourceManager.GetString("Label_Stock", resourceCulture);
            }
        }
        
        public static string Label_Storage {
            get {
                return ResourceManager.GetString("Label_Storage", resourceCulture);
            }
        }
        
        public static string Label_Street {
            get {
                return ResourceManager.GetString("Label_Street", resourceCulture);
            }
        }
        
        public static string Label_Subtotal {
            get {
                return ResourceManager.GetString("Label_Subtotal", resourceCulture);
            }
        }
        
        public static string Label_Suburb {
            get {
                return ResourceManager.GetString("Label_Suburb", resourceCulture);
            }
        }
        
        public static string Label_Supplier {
            get {
                return ResourceManager.GetString("Label_Supplier", resourceCulture);
            }
        }
        
        public static string Label_TemplateFactoryPrice {
            get {
                return ResourceManager.GetString("Label_TemplateFactoryPrice", resourceCulture);
            }
        }
        
        public static string Label_TemplateForeignPrice {
            get {
                return ResourceManager.GetString("Label_TemplateForeignPrice", resourceCulture);
            }
        }
        
        public static string Label_TemplatePublicPrice {
            get {
                return ResourceManager.GetString("Label_TemplatePublicPrice", resourceCulture);
            }
        }
        
        public static string Label_Theme {
            get {
                return ResourceManager.GetString("Label_Theme", resourceCulture);
            }
        }
        
        public static string Label_Thickness {
            get {
                return ResourceManager.GetString("Label_Thickness", resourceCulture);
            }
        }
        
        public static string Label_Total {
            get {
                return ResourceManager.GetString("Label_Total", resourceCulture);
            }
        }
        
        public static string Label_TotalDesignPrice {
            get {
                return ResourceManager.GetString("Label_TotalDesignPrice", resourceCulture);
            }
        }
        
        public static string Label_UpdateMode {
            get {
                return ResourceManager.GetString("Label_UpdateMode", resourceCulture);
            }
        }
        
        public static string Label_Username {
            get {
                return ResourceManager.GetString("Label_Username", resourceCulture);
            }
        }
        
        public static string Label_Width {
            get {
                return ResourceManager.GetString("Label_Width", resourceCulture);
            }
        }
        
        public static string Modal_DoorHeight {
            get {
                return ResourceManager.GetString("Modal_DoorHeight", resourceCulture);
            }
        }
        
        public static string Modal_DoorHeight2 {
            get {
                return ResourceManager.GetString("Modal_DoorHeight2", resourceCulture);
            }
        }
        
        public static string Modal_DoorsHeight {
            get {
                return ResourceManager.GetString("Modal_DoorsHeight", resourceCulture);
            }
        }
        
        public static string Modal_DoorsWidth {
            get {
                return ResourceManager.GetString("Modal_DoorsWidth", resourceCulture);
            }
        }
        
        public static string Modal_DoorWidth {
            get {
                return ResourceManager.GetString("Modal_DoorWidth", resourceCulture);
            }
        }
        
        public static string Modal_DoorWidth2 {
            get {
                return ResourceManager.GetString("Modal_DoorWidth2", resourceCulture);
            }
        }
        
        public static string Modal_ExtraHeight {
            get {
                return ResourceManager.GetString("Modal_ExtraHeight", resourceCulture);
            }
        }
        
        public static string Modal_ExtraWidth {
            get {
                return ResourceManager.GetString("Modal_ExtraWidth", resourceCulture);
            }
        }
        
        public static string Modal_FixedHeight {
            get {
                return ResourceManager.GetString("Modal_FixedHeight", resourceCulture);
            }
        }
        
        public static string Modal_FIxedHeight2 {
            get {
                return ResourceManager.GetString("Modal_FIxedHeight2", resourceCulture);
            }
        }
        
        public static string Modal_FixedWidth {
            get {
                return ResourceManager.GetString("Modal_FixedWidth", resourceCulture);
            }
        }
        
        public static string Modal_FixedWidth2 {
            get {
                return ResourceManager.GetString("Modal_FixedWidth2", resourceCulture);
            }
        }
        
        public static string Modal_Height {
            get {
                return ResourceManager.GetString("Modal_Height", resourceCulture);
            }
        }
        
        public static string Modal_Height2 {
            get {
                return ResourceManager.GetString("Modal_Height2", resourceCulture);
            }
        }
        
        public static string Modal_LedgeHeight {
            get {
                return ResourceManager.GetString("Modal_LedgeHeight", resourceCulture);
            }
        }
        
        public static string Modal_LedgeWidth {
            get {
                return ResourceManager.GetString("Modal_LedgeWidth", resourceCulture);
            }
        }
        
        public static string Modal_TapeHeight {
            get {
                return ResourceManager.GetString("Modal_TapeHeight", resourceCulture);
            }
        }
        
        public static string Modal_TapeWidth {
            get {
                return ResourceManager.GetString("Modal_TapeWidth", resourceCulture);
            }
        }
        
        public static string Modal_TopHeight {
            get {
                return ResourceManager.GetString("Modal_TopHeight", resourceCulture);
            }
        }
        
        public static string Modal_TopWidth {
            get {
                return ResourceManager.GetString("Modal_TopWidth", resourceCulture);
            }
        }
        
        public static string Modal_TotalHeight {
            get {
                return ResourceManager.GetString("Modal_TotalHeight", resourceCulture);
            }
        }
        
        public static string Modal_TotalHeight2 {
            get {
                return ResourceManager.GetString("Modal_TotalHeight2", resourceCulture);
            }
        }
        
        public static string Modal_TotalWidth {
            get {
                return ResourceManager.GetString("Modal_TotalWidth", resourceCulture);
            }
        }
        
        public static string Modal_TotalWidth2 {
            get {
                return ResourceManager.GetString("Modal_TotalWidth2", resourceCulture);
            }
        }
        
        public static string Modal_Width {
            get {
                return ResourceManager.GetString("Modal_Width", resourceCulture);
            }
        }
        
        public static string OrderInvalid_Tooltip {
            get {
                return ResourceManager.GetString("OrderInvalid_Tooltip", resourceCulture);
            }
        }
        
        public static string OrderValid_Tooltip {
            get {
                return ResourceManager.GetString("OrderValid_Tooltip", resourceCulture);
            }
        }
        
        public static string Select_NullData {
            get {
                return ResourceManager.GetString("Select_NullData", resourceCulture);
            }
        }
        
        public static string Select_NullItem {
            get {
                return ResourceManager.GetString("Select_NullItem", resourceCulture);
            }
        }
        
        public static string Tape_left {
            get {
                return ResourceManager.GetString("Tape_left", resourceCulture);
            }
        }
        
        public static string Tape_right {
            get {
                return ResourceManager.GetString("Tape_right", resourceCulture);
            }
        }
        
        public static string Text_CriticalKey {
            get {
                return ResourceManager.GetString("Text_CriticalKey", resourceCulture);
            }
        }
        
        public static string Title_StatementAll {
            get {
                return ResourceManager.GetString("Title_StatementAll", resourceCulture);
            }
        }
        
        public static string Title_StatementGeneral {
            get {
                return ResourceManager.GetString("Title_StatementGeneral", resourceCulture);
            }
        }
        
        public static string Title_StatementSales {
            get {
                return ResourceManager.GetString("Title_StatementSales", resourceCulture);
            }
        }
        
        public static string Title_StatementsExpenses {
            get {
                return ResourceManager.GetString("Title_StatementsExpenses", resourceCulture);
            }
        }
        
        public static string Title_StatementsIncome {
            get {
                return ResourceManager.GetString("Title_StatementsIncome", resourceCulture);
            }
        }
        
        public static string Tooltip_InvalidOrder {
            get {
                return ResourceManager.GetString("Tooltip_InvalidOrder", resourceCulture);
            }
        }
        
        public static string Continue_Button {
            get {
                return ResourceManager.GetString("Continue_Button", resourceCulture);
            }
        }
        
        public static string Update_Button {
            get {
                return ResourceManager.GetString("Update_Button", resourceCulture);
            }
        }
        
        public static string Label_SaveMode {
            get {
                return ResourceManager.GetString("Label_SaveMode", resourceCulture);
            }
        }
        
        public static string Label_Update {
            get {
                return ResourceManager.GetString("Label_Update", resourceCulture);
            }
        }
        
        public static string Label_Book {
            get {
                return ResourceManager.GetString("Label_Book", resourceCulture);
            }
        }
        
        public static string Label_GlassFittingAnnotation {
            get {
                return ResourceManager.GetString("Label_GlassFittingAnnotation", resourceCulture);
            }
        }
        
        public static string Label_DeliveryDate {
            get {
                return ResourceManager.GetString("Label_DeliveryDate", resourceCulture);
            }
        }
        
        public static string Label_DeliveryHour {
            get {
                return ResourceManager.GetString("Label_DeliveryHour", resourceCulture);
            }
        }
        
        public static string Stock_Label {
            get {
                return ResourceManager.GetString("Stock_Label", resourceCulture);
            }
        }
        
        public static string Width_Label {
            get {
                return ResourceManager.GetString("Width_Label", resourceCulture);
            }
        }
        
        public static string ThicknessId_Label {
            get {
                return ResourceManager.GetString("ThicknessId_Label", resourceCulture);
            }
        }
    }
}
