namespace TelriRo.Core.Resources.Localization {
    /// <summary>
    ///   Clase de recurso fuertemente tipado, para buscar cadenas traducidas, etc.
    /// </summary>
    // Esta clase fue generada automáticamente por la clase StronglyTypedResourceBuilder
    // a través de una herramienta como ResGen o Visual Studio.
    // Para agregar o quitar un miembro, edite el archivo .ResX y, a continuación, vuelva a ejecutar ResGen
    // con la opción /str, o recompile su proyecto de VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ModelLocalizer {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ModelLocalizer() {
        }
        
        /// <summary>
        ///   Devuelve la instancia de ResourceManager almacenada en caché utilizada por esta clase.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TelriRo.Core.Resources.Localization.ModelLocalizer", typeof(ModelLocalizer).Assembly);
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
        
        /// <summary>
        ///   Busca una cadena traducida similar a Titular de la cuenta.
        /// </summary>
        public static string AccountName_Label {
            get {
                return ResourceManager.GetString("AccountName_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Ajustes.
        /// </summary>
        public static string Adjustments_Label {
            get {
                return ResourceManager.GetString("Adjustments_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Anticipo.
        /// </summary>
        public static string AdvancePayment_Text {
            get {
                return ResourceManager.GetString("AdvancePayment_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a El anticipo no está disponible.
        /// </summary>
        public static string AdvancePayment_Unavailable {
            get {
                return ResourceManager.GetString("AdvancePayment_Unavailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Anotaciones.
        /// </summary>
        public static string Annotations_Label {
            get {
                return ResourceManager.GetString("Annotations_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Anotaciones (opcional).
        /// </summary>
        public static string AnnotationsOptional_Text {
            get {
                return ResourceManager.GetString("AnnotationsOptional_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Departamento.
        /// </summary>
        public static string Apartment_Label {
            get {
                return ResourceManager.GetString("Apartment_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Provitrier.
        /// </summary>
        public static string App_Title {
            get {
                return ResourceManager.GetString("App_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Fecha de solicitud.
        /// </summary>
        public static string ApplicationDate_Text {
            get {
                return ResourceManager.GetString("ApplicationDate_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Mercancía disponible.
        /// </summary>
        public static string AvailableTotal_Label {
            get {
                return ResourceManager.GetString("AvailableTotal_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Saldo.
        /// </summary>
        public static string Balance_Text {
            get {
                return ResourceManager.GetString("Balance_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Ver.
        /// </summary>
        public static string Book_Label {
            get {
                return ResourceManager.GetString("Book_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Razón social.
        /// </summary>
        public static string BusinessName_Label {
            get {
                return ResourceManager.GetString("BusinessName_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Caja.
        /// </summary>
        public static string Cashier_Text {
            get {
                return ResourceManager.GetString("Cashier_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Código.
        /// </summary>
        public static string Code_Label {
            get {
                return ResourceManager.GetString("Code_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Color.
        /// </summary>
        public static string Color_Label {
            get {
                return ResourceManager.GetString("Color_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Concepto.
        /// </summary>
        public static string Concept_Label {
            get {
                return ResourceManager.GetString("Concept_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Confirmar contraseña.
        /// </summary>
        public static string ConfirmPassword_Label {
            get {
                return ResourceManager.GetString("ConfirmPassword_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Costo.
        /// </summary>
        public static string Cost_Label {
            get {
                return ResourceManager.GetString("Cost_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a País.
        /// </summary>
        public static string Country_Label {
            get {
                return ResourceManager.GetString("Country_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Cliente.
        /// </summary>
        public static string Customer_Label {
            get {
                return ResourceManager.GetString("Customer_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Buscar Cliente.
        /// </summary>
        public static string CustomerSearch_Label {
            get {
                return ResourceManager.GetString("CustomerSearch_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a No se encontraron resultados.
        /// </summary>
        public static string CustomerSearch_NotFound {
            get {
                return ResourceManager.GetString("CustomerSearch_NotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Buscar Cliente....
        /// </summary>
        public static string CustomerSearch_Placeholder {
            get {
                return ResourceManager.GetString("CustomerSearch_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Fecha.
        /// </summary>
        public static string Date_Label {
            get {
                return ResourceManager.GetString("Date_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Fecha.
        /// </summary>
        public static string DateRange_Label {
            get {
                return ResourceManager.GetString("DateRange_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Dimensiones.
        /// </summary>
        public static string Dimensions_Label {
            get {
                return ResourceManager.GetString("Dimensions_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Modo de descarga.
        /// </summary>
        public static string DownloadMode_Text {
            get {
                return ResourceManager.GetString("DownloadMode_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Tipo de descarga.
        /// </summary>
        public static string DownloadType_Text {
            get {
                return ResourceManager.GetString("DownloadType_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Email.
        /// </summary>
        public static string Email_Label {
            get {
                return ResourceManager.GetString("Email_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Empleado.
        /// </summary>
        public static string Employee_Label {
            get {
                return ResourceManager.GetString("Employee_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Buscar Empleado.
        /// </summary>
        public static string EmployeeSearch_Label {
            get {
                return ResourceManager.GetString("EmployeeSearch_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a No se encontraron resultados.
        /// </summary>
        public static string EmployeeSearch_NotFound {
            get {
                return ResourceManager.GetString("EmployeeSearch_NotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Buscar Empleado...
        /// </summary>
        public static string EmployeeSearch_Placeholder {
            get {
                return ResourceManager.GetString("EmployeeSearch_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Costo de Envío.
        /// </summary>
        public static string FreightCost_Label {
            get {
                return ResourceManager.GetString("FreightCost_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Marca de herrajes.
        /// </summary>
        public static string GlassFittingBrand_Label {
            get {
                return ResourceManager.GetString("GlassFittingBrand_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Color de herrajes.
        /// </summary>
        public static string GlassFittingColor_Label {
            get {
                return ResourceManager.GetString("GlassFittingColor_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Fecha de Entrega de herrajes.
        /// </summary>
        public static string GlassFittingDeliveryDate_Label {
            get {
                return ResourceManager.GetString("GlassFittingDeliveryDate_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Estatus de Entrega de herrajes.
        /// </summary>
        public static string GlassFittingDeliveryStatus_Label {
            get {
                return ResourceManager.GetString("GlassFittingDeliveryStatus_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Tipo de Entrega de herrajes.
        /// </summary>
        public static string GlassFittingDeliveryType_Label {
            get {
                return ResourceManager.GetString("GlassFittingDeliveryType_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Buscar Herraje.
        /// </summary>
        public static string GlassFittingSearch_Label {
            get {
                return ResourceManager.GetString("GlassFittingSearch_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a No se encontraron resultados.
        /// </summary>
        public static string GlassFittingSearch_NotFound {
            get {
                return ResourceManager.GetString("GlassFittingSearch_NotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Buscar Herraje...
        /// </summary>
        public static string GlassFittingSearch_Placeholder {
            get {
                return ResourceManager.GetString("GlassFittingSearch_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Vidrio.
        /// </summary>
        public static string GlassTypeId_Label {
            get {
                return ResourceManager.GetString("GlassTypeId_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Alto.
        /// </summary>
        public static string Height_Label {
            get {
                return ResourceManager.GetString("Height_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Identificador.
        /// </summary>
        public static string Id_Label {
            get {
                return ResourceManager.GetString("Id_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a ¿Activo?
        /// </summary>
        public static string IsActive {
            get {
                return ResourceManager.GetString("IsActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a ¡Válido!
        /// </summary>
        public static string IsValid {
            get {
                return ResourceManager.GetString("IsValid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Contraseña.
        /// </summary>
        public static string Key_Label {
            get {
                return ResourceManager.GetString("Key_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Idioma.
        /// </summary>
        public static string Language_Label {
            get {
                return ResourceManager.GetString("Language_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Mínimo.
        /// </summary>
        public static string Minimum_Label {
            get {
                return ResourceManager.GetString("Minimum_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Municipio.
        /// </summary>
        public static string Municipality_Label {
            get {
                return ResourceManager.GetString("Municipality_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Nombre.
        /// </summary>
        public static string Name_Label {
            get {
                return ResourceManager.GetString("Name_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Nota.
        /// </summary>
        public static string NoteNumber {
            get {
                return ResourceManager.GetString("NoteNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Número.
        /// </summary>
        public static string Number_Label {
            get {
                return ResourceManager.GetString("Number_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Contraseña.
        /// </summary>
        public static string Password_Label {
            get {
                return ResourceManager.GetString("Password_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Contraseña...
        /// </summary>
        public static string Password_Placeholder {
            get {
                return ResourceManager.GetString("Password_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Pago.
        /// </summary>
        public static string Payment_Label {
            get {
                return ResourceManager.GetString("Payment_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Método Pago.
        /// </summary>
        public static string PaymentType_Label {
            get {
                return ResourceManager.GetString("PaymentType_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Período.
        /// </summary>
        public static string Period_Label {
            get {
                return ResourceManager.GetString("Period_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Tipo de persona.
        /// </summary>
        public static string PersonType_Label {
            get {
                return ResourceManager.GetString("PersonType_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Teléfono.
        /// </summary>
        public static string Phone_Label {
            get {
                return ResourceManager.GetString("Phone_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Imagen.
        /// </summary>
        public static string Picture_Label {
            get {
                return ResourceManager.GetString("Picture_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Precio.
        /// </summary>
        public static string Price_Label {
            get {
                return ResourceManager.GetString("Price_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Tipo de precio.
        /// </summary>
        public static string PriceType_Label {
            get {
                return ResourceManager.GetString("PriceType_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Precio con vidrio.
        /// </summary>
        public static string PriceWithGlass_Label {
            get {
                return ResourceManager.GetString("PriceWithGlass_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Precio sin vidrio.
        /// </summary>
        public static string PriceWithoutGlass_Label {
            get {
                return ResourceManager.GetString("PriceWithoutGlass_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Modo de impresión.
        /// </summary>
        public static string PrintMode_Text {
            get {
                return ResourceManager.GetString("PrintMode_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Su orden ha sido procesada con éxito!.
        /// </summary>
        public static string ProcessOrder {
            get {
                return ResourceManager.GetString("ProcessOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Cantidad.
        /// </summary>
        public static string Quantity_Label {
            get {
                return ResourceManager.GetString("Quantity_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Cotización.
        /// </summary>
        public static string Quotation {
            get {
                return ResourceManager.GetString("Quotation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Fecha de alta.
        /// </summary>
        public static string RegistrationDate_Text {
            get {
                return ResourceManager.GetString("RegistrationDate_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a RFC.
        /// </summary>
        public static string Rfc_Label {
            get {
                return ResourceManager.GetString("Rfc_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Rol.
        /// </summary>
        public static string Role_Label {
            get {
                return ResourceManager.GetString("Role_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Venta.
        /// </summary>
        public static string Sale_Label {
            get {
                return ResourceManager.GetString("Sale_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Costo de Entrega.
        /// </summary>
        public static string SaleDeliveryCost_Label {
            get {
                return ResourceManager.GetString("SaleDeliveryCost_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Fecha de Entrega.
        /// </summary>
        public static string SaleDeliveryDate_Label {
            get {
                return ResourceManager.GetString("SaleDeliveryDate_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Hora de Entrega.
        /// </summary>
        public static string SaleDeliveryHour_Label {
            get {
                return ResourceManager.GetString("SaleDeliveryHour_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Estatus de Entrega.
        /// </summary>
        public static string SaleDeliveryStatus_Label {
            get {
                return ResourceManager.GetString("SaleDeliveryStatus_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Tipo de Entrega.
        /// </summary>
        public static string SaleDeliveryType_Label {
            get {
                return ResourceManager.GetString("SaleDeliveryType_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Número de Venta.
        /// </summary>
        public static string SaleNumber_Label {
            get {
                return ResourceManager.GetString("SaleNumber_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Número de venta.
        /// </summary>
        public static string SaleNumber_Placeholder {
            get {
                return ResourceManager.GetString("SaleNumber_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Número de venta.
        /// </summary>
        public static string SaleNumber_Text {
            get {
                return ResourceManager.GetString("SaleNumber_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Tipo de precio de venta.
        /// </summary>
        public static string SalePriceType_Label {
            get {
                return ResourceManager.GetString("SalePriceType_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Tipo de venta.
        /// </summary>
        public static string SaleType_Label {
            get {
                return ResourceManager.GetString("SaleType_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Vendedor..
        /// </summary>
        public static string Seller_Label {
            get {
                return ResourceManager.GetString("Seller_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Especificaciones.
        /// </summary>
        public static string Specs_Label {
            get {
                return ResourceManager.GetString("Specs_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Entidad Federativa.
        /// </summary>
        public static string State_Label {
            get {
                return ResourceManager.GetString("State_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Salidas.
        /// </summary>
        public static string StatementSummary_ExpenseTotal {
            get {
                return ResourceManager.GetString("StatementSummary_ExpenseTotal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Entradas.
        /// </summary>
        public static string StatementSummary_IncomeTotal {
            get {
                return ResourceManager.GetString("StatementSummary_IncomeTotal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Ventas totales.
        /// </summary>
        public static string StatementSummary_SaleTotal {
            get {
                return ResourceManager.GetString("StatementSummary_SaleTotal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Total.
        /// </summary>
        public static string StatementSummary_Total {
            get {
                return ResourceManager.GetString("StatementSummary_Total", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Estatus.
        /// </summary>
        public static string Status_Text {
            get {
                return ResourceManager.GetString("Status_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Existencia.
        /// </summary>
        public static string Stock_Label {
            get {
                return ResourceManager.GetString("Stock_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Calle.
        /// </summary>
        public static string Street_Label {
            get {
                return ResourceManager.GetString("Street_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Importe.
        /// </summary>
        public static string Subtotal_Label {
            get {
                return ResourceManager.GetString("Subtotal_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Colonia.
        /// </summary>
        public static string Suburb_Label {
            get {
                return ResourceManager.GetString("Suburb_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a ID de empresa (Navision).
        /// </summary>
        public static string TenantId_Extra_Label {
            get {
                return ResourceManager.GetString("TenantId_Extra_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a ID de Empresa.
        /// </summary>
        public static string TenantId_Label {
            get {
                return ResourceManager.GetString("TenantId_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Tema gráfico.
        /// </summary>
        public static string Theme_Label {
            get {
                return ResourceManager.GetString("Theme_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Espesor.
        /// </summary>
        public static string ThicknessId_Label {
            get {
                return ResourceManager.GetString("ThicknessId_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Total.
        /// </summary>
        public static string Total_Label {
            get {
                return ResourceManager.GetString("Total_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Aplicado por.
        /// </summary>
        public static string TransactionAppliedBy_Text {
            get {
                return ResourceManager.GetString("TransactionAppliedBy_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Registrado por.
        /// </summary>
        public static string TransactionCreatedBy_Text {
            get {
                return ResourceManager.GetString("TransactionCreatedBy_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Tipo.
        /// </summary>
        public static string Type_Label {
            get {
                return ResourceManager.GetString("Type_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Clave o correo electrónico.
        /// </summary>
        public static string Username_Label {
            get {
                return ResourceManager.GetString("Username_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Clave o correo electrónico...
        /// </summary>
        public static string Username_Placeholder {
            get {
                return ResourceManager.GetString("Username_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Ancho.
        /// </summary>
        public static string Width_Label {
            get {
                return ResourceManager.GetString("Width_Label", resourceCulture);
            }
        }
    }
}
