namespace Drabetia.Dictation.Client.Windows.InputDevice {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed partial class DeviceManagerSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static DeviceManagerSettings defaultInstance = ((DeviceManagerSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new DeviceManagerSettings())));
        
        public static DeviceManagerSettings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("500")]
        public int ButtonHeldDelay {
            get {
                return ((int)(this["ButtonHeldDelay"]));
            }
        }
    }
}
