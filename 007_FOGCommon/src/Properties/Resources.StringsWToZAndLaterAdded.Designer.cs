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
        
        /// <summary>
        ///   Looks up a localized string similar to A selection with the ID {0} exists already..
        /// </summary>
        public static string ERROR_SELECTION_WITH_CURRENT_ID_ALREADY_EXISTS_TEMPLATE {
            get {
                return ResourceManager.GetString("ERROR_SELECTION_WITH_CURRENT_ID_ALREADY_EXISTS_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selection ID fields clearing.
        /// </summary>
        public static string SELECTION_ID_FIELDS_CLEARING {
            get {
                return ResourceManager.GetString("SELECTION_ID_FIELDS_CLEARING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Information selection fields were successfully cleared.
        /// </summary>
        public static string INFORMATION_SELECTION_FIELDS_WERE_SUCCESSFULLY_CLEARED {
            get {
                return ResourceManager.GetString("INFORMATION_SELECTION_FIELDS_WERE_SUCCESSFULLY_CLEARED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The selection fields could not be cleared..
        /// </summary>
        public static string ERROR_CANNOT_CLEAR_SELECTION_FIELDS {
            get {
                return ResourceManager.GetString("ERROR_CANNOT_CLEAR_SELECTION_FIELDS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selection ids writing.
        /// </summary>
        public static string SELECTION_IDS_WRITING {
            get {
                return ResourceManager.GetString("SELECTION_IDS_WRITING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Information selection ID was successfully written.
        /// </summary>
        public static string INFORMATION_SELECTION_ID_WAS_SUCCESSFULLY_WRITTEN {
            get {
                return ResourceManager.GetString("INFORMATION_SELECTION_ID_WAS_SUCCESSFULLY_WRITTEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Network error checking.
        /// </summary>
        public static string NETWORK_ERROR_CHECKING {
            get {
                return ResourceManager.GetString("NETWORK_ERROR_CHECKING", resourceCulture);
            }
        }
    }
}
