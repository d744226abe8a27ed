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
    public class ComponentLocalizer {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ComponentLocalizer() {
        }
        
        /// <summary>
        ///   Vrací instanci ResourceManager, kterou používá tato třída.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TelriRo.Core.Resources.Localization.ComponentLocalizer", typeof(ComponentLocalizer).Assembly);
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
        ///   Vyhledá lokalizovaný řetězec podobný Prodej.
        /// </summary>
        public static string SaleNoteLegacy_Plural {
            get {
                return ResourceManager.GetString("SaleNoteLegacy_Plural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Prodej.
        /// </summary>
        public static string SaleNoteLegacy_Singular {
            get {
                return ResourceManager.GetString("SaleNoteLegacy_Singular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Řez na míru.
        /// </summary>
        public static string SalesControlCutToSize_Singular {
            get {
                return ResourceManager.GetString("SalesControlCutToSize_Singular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Rozměr.
        /// </summary>
        public static string SalesControlMeasure_Singular {
            get {
                return ResourceManager.GetString("SalesControlMeasure_Singular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Měsíc prodeje je od 13. předešlého do 12. aktuálního měsíce.
        /// </summary>
        public static string SalesLegacy_Info {
            get {
                return ResourceManager.GetString("SalesLegacy_Info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Individuální prodej.
        /// </summary>
        public static string SalesLegacy_Plural {
            get {
                return ResourceManager.GetString("SalesLegacy_Plural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Individuální prodej.
        /// </summary>
        public static string SalesLegacy_Singular {
            get {
                return ResourceManager.GetString("SalesLegacy_Singular", resourceCulture);
            }
        }
    }
}
