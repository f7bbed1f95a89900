namespace Obledex.PLC.Common.Utility
{
    using System;
    
    
    /// <summary>
    ///   一個強類型的資源類別，用來尋找當地語系的字串等等。
    /// </summary>
    // 這個類別是自動產生的，經由 StronglyTypedResourceBuilder
    // 類別透過類似 ResGen 或 Visual Studio 的工具來製作。
    // 若要加入或移除成員，請編輯您的 .ResX 檔，然後重新執行 ResGen
    // (利用 /str 選項) 或重建 Visual Studio 專案。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Localizable {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Localizable() {
        }
        
        /// <summary>
        ///   傳回這個類別使用的快取的 ResourceManager 執行個體。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Obledex.PLC.Common.Utility.Localizable", typeof(Localizable).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   使用這個強類型資源類別，針對所有的資源查閱，
        ///   覆寫目前執行緒的 CurrentUICulture 屬性。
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
        ///   查詢類似 Firmware Update Tool 的當地語系化字串。
        /// </summary>
        public static string FirmwareUpdateTool {
            get {
                return ResourceManager.GetString("FirmwareUpdateTool", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 LC Wizard 的當地語系化字串。
        /// </summary>
        public static string LcWizard {
            get {
                return ResourceManager.GetString("LcWizard", resourceCulture);
            }
        }
    }
}
