namespace ProjectUpdater.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ProjectUpdater.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        
        public static string CAN_T_BIND_TO_ARC_GIS {
            get {
                return ResourceManager.GetString("CAN_T_BIND_TO_ARC_GIS", resourceCulture);
            }
        }

        public static string CAN_T_FIND_MAP_DOCUMENT_TO_UPDATE {
            get {
                return ResourceManager.GetString("CAN_T_FIND_MAP_DOCUMENT_TO_UPDATE", resourceCulture);
            }
        }

        public static string CANT_FIND_METADATA_FILE_TEMPLATE {
            get {
                return ResourceManager.GetString("CANT_FIND_METADATA_FILE_TEMPLATE", resourceCulture);
            }
        }

        public static string CANT_LOCATE_FOG {
            get {
                return ResourceManager.GetString("CANT_LOCATE_FOG", resourceCulture);
            }
        }

        public static string FOG_REGISTRY_IS_INVALID {
            get {
                return ResourceManager.GetString("FOG_REGISTRY_IS_INVALID", resourceCulture);
            }
        }

        public static string MAIN_DIALOG_CLOSE_BUTTON {
            get {
                return ResourceManager.GetString("MAIN_DIALOG_CLOSE_BUTTON", resourceCulture);
            }
        }

        public static string MAIN_DIALOG_INTRODUCTION_TEXT {
            get {
                return ResourceManager.GetString("MAIN_DIALOG_INTRODUCTION_TEXT", resourceCulture);
            }
        }

        public static string MAIN_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("MAIN_DIALOG_TITLE", resourceCulture);
            }
        }

        public static string MAIN_DIALOG_UPDATE_BUTTON {
            get {
                return ResourceManager.GetString("MAIN_DIALOG_UPDATE_BUTTON", resourceCulture);
            }
        }

        public static string NO_APPROPRIATE_TEMPLATE_TEMPLATE {
            get {
                return ResourceManager.GetString("NO_APPROPRIATE_TEMPLATE_TEMPLATE", resourceCulture);
            }
        }

        public static string NO_MAP_FOR_DEFAULT_SPATIAL_REFERENCE {
            get {
                return ResourceManager.GetString("NO_MAP_FOR_DEFAULT_SPATIAL_REFERENCE", resourceCulture);
            }
        }

        public static string OPEN_GDB_WORKSPACE_DIALOG_PROMPT {
            get {
                return ResourceManager.GetString("OPEN_GDB_WORKSPACE_DIALOG_PROMPT", resourceCulture);
            }
        }

        public static string PROJECT_IS_UPDATED_WITHOUT_MESSAGES {
            get {
                return ResourceManager.GetString("PROJECT_IS_UPDATED_WITHOUT_MESSAGES", resourceCulture);
            }
        }

        public static string UNKNOW_TASK {
            get {
                return ResourceManager.GetString("UNKNOW_TASK", resourceCulture);
            }
        }

        public static string UPDATE_CONNECTION_TABLE_AREA_TYPES_TASK_NAME {
            get {
                return ResourceManager.GetString("UPDATE_CONNECTION_TABLE_AREA_TYPES_TASK_NAME", resourceCulture);
            }
        }

        public static string UPDATE_MODEL_TYPE_TASK_NAME {
            get {
                return ResourceManager.GetString("UPDATE_MODEL_TYPE_TASK_NAME", resourceCulture);
            }
        }
    }
}
