namespace Fog.Evdania.Application.Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
    internal sealed class Settings74 : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings74 defaultInstance = ((Settings74)(global::System.Configuration.SettingsBase.Synchronized(new Settings74())));
        
        private Settings74() {
            SettingsLoaded += new global::System.Configuration.SettingsLoadedEventHandler(SettingsLoadedEventHandler);
        }
        
        private void SettingsLoadedEventHandler(object sender, global::System.Configuration.SettingsLoadedEventArgs e) {
            if (FirstTime)
            {
                bool firstStartEverUpgrade = true;
                try
                {
                    firstStartEverUpgrade = (bool)GetPreviousVersion("FirstTime");
                }
                catch
                {
                }

                if (!firstStartEverUpgrade)
                {
                    Upgrade();
                }
                FirstTime = false;
                Save();
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool FirstTime {
            get {
                return ((bool)(this["FirstTime"]));
            }
            set {
                this["FirstTime"] = value;
            }
        }
        
        public static Settings74 Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExampleDataAlreadyCopied {
            get {
                return ((bool)(this["ExampleDataAlreadyCopied"]));
            }
            set {
                this["ExampleDataAlreadyCopied"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("en")]
        public string CultureName {
            get {
                return ((string)(this["CultureName"]));
            }
            set {
                this["CultureName"] = value;
            }
        }
    }
}
