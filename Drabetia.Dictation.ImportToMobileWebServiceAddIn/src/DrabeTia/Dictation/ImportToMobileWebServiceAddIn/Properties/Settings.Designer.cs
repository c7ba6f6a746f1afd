namespace Drabetia.Dictation.ImportToMobileWebServiceAddIn.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11" +
        ".0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("VEN_PHILIPS,VEN_DIGTA,VEN_OLYMPUS,VEN_RIM")]
        public string USBSupportedDevices {
            get {
                return ((string)(this["USBSupportedDevices"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("*.dss|*.ds2|*.wav|*.vox|*.mp3|*.wma")]
        public string ImportFileFilter {
            get {
                return ((string)(this["ImportFileFilter"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DSS files (*.dss)|*.ds?|Wave files (*.wav)|*.wav|VOX files (*.vox)|*.vox|MP3 file" +
            "s (*.mp3)|*.mp3|WMA files (*.wma)|*.wma|All Files (*.*)|*.*")]
        public string AddFilesFilter {
            get {
                return ((string)(this["AddFilesFilter"]));
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string EncryptionInfo {
            get {
                return ((string)(this["EncryptionInfo"]));
            }
            set {
                this["EncryptionInfo"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("OL_GUIDE")]
        public string ImportExcludePaths {
            get {
                return ((string)(this["ImportExcludePaths"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MobileWebServiceURL {
            get {
                return ((string)(this["MobileWebServiceURL"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int DeviceDetectionTimeoutSecs {
            get {
                return ((int)(this["DeviceDetectionTimeoutSecs"]));
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RemoveAfterImport {
            get {
                return ((bool)(this["RemoveAfterImport"]));
            }
            set {
                this["RemoveAfterImport"] = value;
            }
        }
    }
}
