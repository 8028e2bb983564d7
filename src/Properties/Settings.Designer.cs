namespace Norvelia.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("127.0.0.1,14330")]
        public string VeritabaniSunucusu {
            get {
                return ((string)(this["VeritabaniSunucusu"]));
            }
            set {
                this["VeritabaniSunucusu"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("sa")]
        public string VeritabaniKullanici {
            get {
                return ((string)(this["VeritabaniKullanici"]));
            }
            set {
                this["VeritabaniKullanici"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("norvelia")]
        public string VeritabaniSifre {
            get {
                return ((string)(this["VeritabaniSifre"]));
            }
            set {
                this["VeritabaniSifre"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("127.0.0.1")]
        public string EpostaSunucusu {
            get {
                return ((string)(this["EpostaSunucusu"]));
            }
            set {
                this["EpostaSunucusu"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2525")]
        public string EpostaPortu {
            get {
                return ((string)(this["EpostaPortu"]));
            }
            set {
                this["EpostaPortu"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("norvelia@localhost")]
        public string EpostaGonderen {
            get {
                return ((string)(this["EpostaGonderen"]));
            }
            set {
                this["EpostaGonderen"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:2526/sms")]
        public string SmsAdresi {
            get {
                return ((string)(this["SmsAdresi"]));
            }
            set {
                this["SmsAdresi"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool KoliTakibi {
            get {
                return ((bool)(this["KoliTakibi"]));
            }
        }
    }
}
