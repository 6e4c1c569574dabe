//------------------------------------------------------------------------------
// Configurações da biblioteca: o endereço de cada referência web.
// O Conecta.exe.config pode substituir cada valor (applicationSettings).
//------------------------------------------------------------------------------

namespace WelteTix.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/bancoresultados/EnvioServidor/envioservidor.asmx")]
        public string WelteTix_localhost_envioservidor {
            get {
                return ((string)(this["WelteTix_localhost_envioservidor"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://www.labportal.example/envioservidor/envioservidor.asmx")]
        public string WelteTix_servidorsline_envioservidor {
            get {
                return ((string)(this["WelteTix_servidorsline_envioservidor"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://www.labportal.example/envioservidor/envioservidor.asmx")]
        public string WelteTix_resultados_envioservidor {
            get {
                return ((string)(this["WelteTix_resultados_envioservidor"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://www.labportal.example/envioservidor/EnvioSmsSline.asmx")]
        public string WelteTix_enviosms_EnvioSmsSline {
            get {
                return ((string)(this["WelteTix_enviosms_EnvioSmsSline"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://www.labportal.example/envioservidor/EnvioSmsSline.asmx")]
        public string WelteTix_servidorslinesms_EnvioSmsSline {
            get {
                return ((string)(this["WelteTix_servidorslinesms_EnvioSmsSline"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/bancoresultados/EnvioServidor/EnvioSmsSline.asmx")]
        public string WelteTix_localhostsms_EnvioSmsSline {
            get {
                return ((string)(this["WelteTix_localhostsms_EnvioSmsSline"]));
            }
        }
    }
}
