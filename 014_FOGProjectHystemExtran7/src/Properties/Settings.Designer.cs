namespace FOG.Project.HystemExtran7.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        private Settings()
        {
            this.SettingsLoaded += SettingsLoadedEventHandler;
        }

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExampleDataAlreadyCopied {
            get {
                return ((bool)(this["ExampleDataAlreadyCopied"]));
            }
            set {
                this["ExampleDataAlreadyCopied"] = value;
            }
        }

        private void SettingsLoadedEventHandler(object sender, global::System.Configuration.SettingsLoadedEventArgs e)
        {
            if (FirstTime)
            {
                bool firstTimePrevious = true;

                try
                {
                    firstTimePrevious = (bool)GetPreviousVersion("FirstTime");
                }
                catch
                {
                }

                if (!firstTimePrevious)
                {
                    // Settings weren't upgraded yet
                    Upgrade();
                }
                FirstTime = false;

                // persist
                Save();
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool FirstTime
        {
            get
            {
                return ((bool)(this["FirstTime"]));
            }
            set
            {
                this["FirstTime"] = value;
            }
        }
    }
}
