namespace FOG.Common.Properties {
    
    
    public partial class Resources {
        
        public static string WARNING_VALUE_OF_DISTANCE_MUST_BE_SPECIFIED {
            get {
                return ResourceManager.GetString("WARNING_VALUE_OF_DISTANCE_MUST_BE_SPECIFIED", resourceCulture);
            }
        }
        
        public static string WARNINGS_QUESTION_FOGOBJECT_VALIDATION {
            get {
                return ResourceManager.GetString("WARNINGS_QUESTION_FOGOBJECT_VALIDATION", resourceCulture);
            }
        }
        
        public static string WORKSPACE_FOLDER_MUST_EXIST {
            get {
                return ResourceManager.GetString("WORKSPACE_FOLDER_MUST_EXIST", resourceCulture);
            }
        }
        
        public static string WORKSPACE_FOLDER_MUST_HAVE_WRITE_PERMISSIONS {
            get {
                return ResourceManager.GetString("WORKSPACE_FOLDER_MUST_HAVE_WRITE_PERMISSIONS", resourceCulture);
            }
        }
        
        public static string WRONG_CHAR_TEXT {
            get {
                return ResourceManager.GetString("WRONG_CHAR_TEXT", resourceCulture);
            }
        }
        
        public static string WRONG_FILE_NAME {
            get {
                return ResourceManager.GetString("WRONG_FILE_NAME", resourceCulture);
            }
        }
        
        public static string X_Y_COORDINATES_TEMPLATE {
            get {
                return ResourceManager.GetString("X_Y_COORDINATES_TEMPLATE", resourceCulture);
            }
        }
        
        public static string XML_FILES {
            get {
                return ResourceManager.GetString("XML_FILES", resourceCulture);
            }
        }
        
        public static string YOU_CANT_DELETE_PROJECT_TRY_REOPEN {
            get {
                return ResourceManager.GetString("YOU_CANT_DELETE_PROJECT_TRY_REOPEN", resourceCulture);
            }
        }
        
        public static string YOU_CANT_REMOVE_CURRENT_PROJECT {
            get {
                return ResourceManager.GetString("YOU_CANT_REMOVE_CURRENT_PROJECT", resourceCulture);
            }
        }
        
        public static string YOU_SHOULD_SELECT_SOME_ITEM {
            get {
                return ResourceManager.GetString("YOU_SHOULD_SELECT_SOME_ITEM", resourceCulture);
            }
        }
    }
}
