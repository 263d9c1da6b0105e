namespace QuariTo.AlbeNix.Signatures.Engine.Sisa.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0" +
        ".0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AlbeNix.Signatures.SisaManager.log")]
        public string DebugLogFilename {
            get {
                return ((string)(this["DebugLogFilename"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AlbeNix.Signatures.SisaManager")]
        public string DebugLogName {
            get {
                return ((string)(this["DebugLogName"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100MB")]
        public string DebugLogMaxSize {
            get {
                return ((string)(this["DebugLogMaxSize"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Xml")]
        public string DebugLogFormat {
            get {
                return ((string)(this["DebugLogFormat"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseNetSecurity {
            get {
                return ((bool)(this["UseNetSecurity"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AlbeNixSignatures2")]
        public string ProductTypeName
        {
            get
            {
                return ((string)(this["ProductTypeName"]));
            }
        }
    }
}

namespace QuariTo.AlbeNix.Signatures.Engine.Sisa.Properties {
    
    
    internal sealed partial class Settings {
        
        public Settings() {
        }
        
        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }
    }
}
