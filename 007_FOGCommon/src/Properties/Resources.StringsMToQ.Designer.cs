namespace FOG.Common.Properties {
    
    
    public partial class Resources {
        
        /// <summary>
        ///   Returns the directory path, where the computation file can be
        ///   created temporary
        /// </summary>
        public static string METADATA_COMPUTATION_FOLDER_NAME {
            get {
                return ResourceManager.GetString("METADATA_COMPUTATION_FOLDER_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the relative path to the computation folder
        /// </summary>
        public static string METADATA_COMPUTATION_PATH {
            get {
                return ResourceManager.GetString("METADATA_COMPUTATION_PATH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the path to the computation store
        /// </summary>
        public static string METADATA_COMPUTATION_STORE {
            get {
                return ResourceManager.GetString("METADATA_COMPUTATION_STORE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the relative path to the computation catalogue
        /// </summary>
        public static string METADATA_COMPUTATION_SUB_CATALOGUE {
            get {
                return ResourceManager.GetString("METADATA_COMPUTATION_SUB_CATALOGUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns metadata value indicating what minimum database version is
        ///   allowed by FOG.
        /// </summary>
        public static string METADATA_DATABASE_VERSION {
            get {
                return ResourceManager.GetString("METADATA_DATABASE_VERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns metadata value for Description.
        /// </summary>
        public static string METADATA_DESCRIPTION {
            get {
                return ResourceManager.GetString("METADATA_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the metadata key of SSA ENGINE Type
        /// </summary>
        public static string METADATA_ENGINE {
            get {
                return ResourceManager.GetString("METADATA_ENGINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns Metadata value for FOG Version.
        /// </summary>
        public static string METADATA_FOG_VERSION {
            get {
                return ResourceManager.GetString("METADATA_FOG_VERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns FOG INITALIZED label
        /// </summary>
        public static string METADATA_INITIALIZED {
            get {
                return ResourceManager.GetString("METADATA_INITIALIZED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns FOG LAST DOWNLOAD label
        /// </summary>
        public static string METADATA_LAST_DOWNLOAD {
            get {
                return ResourceManager.GetString("METADATA_LAST_DOWNLOAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns FOG LAST MODIFIED label
        /// </summary>
        public static string METADATA_LAST_MODIFIED {
            get {
                return ResourceManager.GetString("METADATA_LAST_MODIFIED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns FOG LAST UPLOAD label
        /// </summary>
        public static string METADATA_LAST_UPLOAD {
            get {
                return ResourceManager.GetString("METADATA_LAST_UPLOAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the metadata value that stores information about last user
        ///   that worked on the current project
        /// </summary>
        public static string METADATA_LAST_USER {
            get {
                return ResourceManager.GetString("METADATA_LAST_USER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the projection EPSG code
        /// </summary>
        public static string METADATA_MAP_SPATIAL_REFERENCE_CODE {
            get {
                return ResourceManager.GetString("METADATA_MAP_SPATIAL_REFERENCE_CODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the fog.models file name
        /// </summary>
        public static string METADATA_MODEL_CATALOGUE {
            get {
                return ResourceManager.GetString("METADATA_MODEL_CATALOGUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the full file path to the computation project directory.
        /// </summary>
        public static string METADATA_MODEL_FOLDER_NAME {
            get {
                return ResourceManager.GetString("METADATA_MODEL_FOLDER_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the (*.fog.models) relative project path
        /// </summary>
        public static string METADATA_MODEL_PATH {
            get {
                return ResourceManager.GetString("METADATA_MODEL_PATH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the SSA model version label
        /// </summary>
        public static string METADATA_MODEL_TYPE {
            get {
                return ResourceManager.GetString("METADATA_MODEL_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns Model Type Domain name
        /// </summary>
        public static string METADATA_MODEL_TYPE_DOMAIN {
            get {
                return ResourceManager.GetString("METADATA_MODEL_TYPE_DOMAIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns agent name ("FOG") in metadata
        /// </summary>
        public static string METADATA_NAME {
            get {
                return ResourceManager.GetString("METADATA_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the metadata value that stores information about SSA
        ///   Network
        /// </summary>
        public static string METADATA_NETWORK_TYPE {
            get {
                return ResourceManager.GetString("METADATA_NETWORK_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the metadatra value for SSA Network Type Domain
        /// </summary>
        public static string METADATA_NETWORK_TYPE_DOMAIN {
            get {
                return ResourceManager.GetString("METADATA_NETWORK_TYPE_DOMAIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns an agent UID Prefix ("FOG")
        /// </summary>
        public static string METADATA_PREFIX {
            get {
                return ResourceManager.GetString("METADATA_PREFIX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the metadata value that stores unique internet connected
        ///   part of the current project ID
        /// </summary>
        public static string METADATA_PROJECT_ID {
            get {
                return ResourceManager.GetString("METADATA_PROJECT_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns raster dataset name
        /// </summary>
        public static string METADATA_RASTER_DATASET_NAME {
            get {
                return ResourceManager.GetString("METADATA_RASTER_DATASET_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns raster workspace path
        /// </summary>
        public static string METADATA_RASTER_WORKSPACE_PATH {
            get {
                return ResourceManager.GetString("METADATA_RASTER_WORKSPACE_PATH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns skeleton type domain name
        /// </summary>
        public static string METADATA_SCELETON_DOMAIN {
            get {
                return ResourceManager.GetString("METADATA_SCELETON_DOMAIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the metadata key of SSA SCENARIO Type
        /// </summary>
        public static string METADATA_SCENARIO_GROUP {
            get {
                return ResourceManager.GetString("METADATA_SCENARIO_GROUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the site SSA .site project entry catalogue name
        /// </summary>
        public static string METADATA_SITE_CATALOGUE {
            get {
                return ResourceManager.GetString("METADATA_SITE_CATALOGUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the label for the root SSA .site project entry catalogue
        /// </summary>
        public static string METADATA_SITE_CATALOGUE_NAME {
            get {
                return ResourceManager.GetString("METADATA_SITE_CATALOGUE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the path to the .siteData subdirectory
        /// </summary>
        public static string METADATA_SITE_FOLDER_NAME {
            get {
                return ResourceManager.GetString("METADATA_SITE_FOLDER_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the relative path to the site folder in computation.
        /// </summary>
        public static string METADATA_SITE_PATH {
            get {
                return ResourceManager.GetString("METADATA_SITE_PATH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the relative path to the computation store.
        /// </summary>
        public static string METADATA_SITE_STORE {
            get {
                return ResourceManager.GetString("METADATA_SITE_STORE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the relative path to the site project catalogue.
        /// </summary>
        public static string METADATA_SITE_SUB_CATALOGUE {
            get {
                return ResourceManager.GetString("METADATA_SITE_SUB_CATALOGUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns metadata skeleton value
        /// </summary>
        public static string METADATA_SKELETON {
            get {
                return ResourceManager.GetString("METADATA_SKELETON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the label for the version store
        /// </summary>
        public static string METADATA_STORE_DOMAIN {
            get {
                return ResourceManager.GetString("METADATA_STORE_DOMAIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns Metadata value for time zone property
        /// </summary>
        public static string METADATA_TIME_ZONE {
            get {
                return ResourceManager.GetString("METADATA_TIME_ZONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns Metadata value for Version.
        /// </summary>
        public static string METADATA_VERSION {
            get {
                return ResourceManager.GetString("METADATA_VERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the version-type code value for version copy
        /// </summary>
        public static string METADATA_VERSION_TYPE_COPY {
            get {
                return ResourceManager.GetString("METADATA_VERSION_TYPE_COPY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the version-type code value for master version
        /// </summary>
        public static string METADATA_VERSION_TYPE_MASTER {
            get {
                return ResourceManager.GetString("METADATA_VERSION_TYPE_MASTER", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the name of the filter for MEX template file for in-
        ///   memory network generating
        /// </summary>
        public static string MEX_FILES_FILTER_NAME {
            get {
                return ResourceManager.GetString("MEX_FILES_FILTER_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns Minimum value for profile output, used in spin button
        ///   control.
        /// </summary>
        public static string MINIMUM_VALUE {
            get {
                return ResourceManager.GetString("MINIMUM_VALUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the name of the encoded report template, that is used to
        ///   list missing manholes for pipes
        /// </summary>
        public static string MISISNG_MANHOLES_REPORT_TEMPLATE {
            get {
                return ResourceManager.GetString("MISISNG_MANHOLES_REPORT_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information that profile completion is not allowed if
        ///   computation path doesn't exist for selected project/version/scenario
        /// </summary>
        public static string MISSING_COMPUTATION_PATH_PREVENTS_COMPLETION {
            get {
                return ResourceManager.GetString("MISSING_COMPUTATION_PATH_PREVENTS_COMPLETION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information text that informs that manhole is not
        ///   found in project computation data
        /// </summary>
        public static string MISSING_FEATURE_TO_SHOW {
            get {
                return ResourceManager.GetString("MISSING_FEATURE_TO_SHOW", resourceCulture);
            }
        }
        
        public static string MISSING_REQUIRED_NET_FRAMEWORK_TEMPLATE {
            get {
                return ResourceManager.GetString("MISSING_REQUIRED_NET_FRAMEWORK_TEMPLATE", resourceCulture);
            }
        }
        
        public static string MISSING_WORKSPACE_FOLDER {
            get {
                return ResourceManager.GetString("MISSING_WORKSPACE_FOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns Files filter value when opening SSA Model file.
        /// </summary>
        public static string MODEL_FILES {
            get {
                return ResourceManager.GetString("MODEL_FILES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns a string that informes that a model with same name already
        ///   exists in model catalogue.
        /// </summary>
        public static string MODEL_WITH_THIS_NAME_EXISTS {
            get {
                return ResourceManager.GetString("MODEL_WITH_THIS_NAME_EXISTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns a string information that close editing in model workspace
        ///   is required so as to access more than one catalogue
        /// </summary>
        public static string MODEL_WS_EDITING_MUST_BE_CLOSED {
            get {
                return ResourceManager.GetString("MODEL_WS_EDITING_MUST_BE_CLOSED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the question with a notification about manipulation of
        ///   multiple selection
        /// </summary>
        public static string MORE_THAN_ONE_MANHOLE_IS_SELECTED {
            get {
                return ResourceManager.GetString("MORE_THAN_ONE_MANHOLE_IS_SELECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns a text with localized MOUSE phrase
        /// </summary>
        public static string MOUSE {
            get {
                return ResourceManager.GetString("MOUSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the text with localized phrase &quot;Mouse Current
        ///   Level&quot;
        /// </summary>
        public static string MOUSE_CURRENT_LEVEL {
            get {
                return ResourceManager.GetString("MOUSE_CURRENT_LEVEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the task name for manipulating with profile properties
        /// </summary>
        public static string MOVE_PROPERTY_TASK_NAME {
            get {
                return ResourceManager.GetString("MOVE_PROPERTY_TASK_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the name of the folder to that links stored in file.lnk
        ///   are pointing
        /// </summary>
        public static string MY_PC_FOLDER {
            get {
                return ResourceManager.GetString("MY_PC_FOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the template of the text informing about found features
        /// </summary>
        public static string N_FEATURES_FOUND_TEMPLATE {
            get {
                return ResourceManager.GetString("N_FEATURES_FOUND_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the text &quot;NA&quot; used in profiles while value is
        ///   missing
        /// </summary>
        public static string NA {
            get {
                return ResourceManager.GetString("NA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns a text with information that .NET 4.0 Full framework is
        ///   required
        /// </summary>
        public static string NET_4_0_FULL_IS_REQUIRED {
            get {
                return ResourceManager.GetString("NET_4_0_FULL_IS_REQUIRED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the name for the new base group to be created
        /// </summary>
        public static string NEW_BASE_GROUP_NAME {
            get {
                return ResourceManager.GetString("NEW_BASE_GROUP_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the name for the new city to be created
        /// </summary>
        public static string NEW_CITY_NAME {
            get {
                return ResourceManager.GetString("NEW_CITY_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the name of the project catalogue to be created
        /// </summary>
        public static string NEW_COMPUTATION_CATALOGUE {
            get {
                return ResourceManager.GetString("NEW_COMPUTATION_CATALOGUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information that selected data will be copied to
        ///   computation data layers
        /// </summary>
        public static string NEW_COMPUTATION_DATA_WILL_BE_CREATED {
            get {
                return ResourceManager.GetString("NEW_COMPUTATION_DATA_WILL_BE_CREATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the name of the folder, in that geodatabase, raster and
        ///   other internet connected data would be also stored.
        /// </summary>
        public static string NEW_COMPUTATION_FOLDER_NAME {
            get {
                return ResourceManager.GetString("NEW_COMPUTATION_FOLDER_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the the name of the project subcatalogue to be created
        /// </summary>
        public static string NEW_COMPUTATION_SUBCATALOGUE {
            get {
                return ResourceManager.GetString("NEW_COMPUTATION_SUBCATALOGUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information that not possible to create a new manhole
        ///   on a pipe that is too close to pipe end.
        /// </summary>
        public static string NEW_MANHOLE_IS_TOO_CLOSE_TO_PIPE_END {
            get {
                return ResourceManager.GetString("NEW_MANHOLE_IS_TOO_CLOSE_TO_PIPE_END", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns a text of default model catalogue name.
        /// </summary>
        public static string NEW_MODEL_CATALOGUE_NAME {
            get {
                return ResourceManager.GetString("NEW_MODEL_CATALOGUE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the name for the new scenario group to be created
        /// </summary>
        public static string NEW_SCENARIO_GROUP_NAME {
            get {
                return ResourceManager.GetString("NEW_SCENARIO_GROUP_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the name of the project catalogue to be created
        /// </summary>
        public static string NEW_SITE_CATALOGUE {
            get {
                return ResourceManager.GetString("NEW_SITE_CATALOGUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information that data layer has not been created
        /// </summary>
        public static string NEW_SITE_DATA_HAS_NOT_BEEN_CREATED {
            get {
                return ResourceManager.GetString("NEW_SITE_DATA_HAS_NOT_BEEN_CREATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information that selected data will be copied to site
        ///   data layers
        /// </summary>
        public static string NEW_SITE_DATA_WILL_BE_CREATED {
            get {
                return ResourceManager.GetString("NEW_SITE_DATA_WILL_BE_CREATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the name of the folder, in that geodatabase, raster and
        ///   other internet connected data would be also stored.
        /// </summary>
        public static string NEW_SITE_FOLDER_NAME {
            get {
                return ResourceManager.GetString("NEW_SITE_FOLDER_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the the name of the project subcatalogue to be created
        /// </summary>
        public static string NEW_SITE_SUBCATALOGUE {
            get {
                return ResourceManager.GetString("NEW_SITE_SUBCATALOGUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the text &quot;NEW [VALUE]&quot; that is a value used in
        ///   new added not yet saved profile
        /// </summary>
        public static string NEW_VALUE {
            get {
                return ResourceManager.GetString("NEW_VALUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns a template of message that informs that appropriate
        ///   template to generate missing manholes has not been found
        /// </summary>
        public static string NO_APPROPRIATE_TEMPLATE_TEMPLATE {
            get {
                return ResourceManager.GetString("NO_APPROPRIATE_TEMPLATE_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the description of the dialog with no selection made
        /// </summary>
        public static string NO_ARBITRARY_INFO_ITEM_SELECTED {
            get {
                return ResourceManager.GetString("NO_ARBITRARY_INFO_ITEM_SELECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the text no chain after selected cross-section
        /// </summary>
        public static string NO_CHAIN_AFTER {
            get {
                return ResourceManager.GetString("NO_CHAIN_AFTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the text no chain before selected cross-section
        /// </summary>
        public static string NO_CHAIN_BEFORE {
            get {
                return ResourceManager.GetString("NO_CHAIN_BEFORE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information that there is no data
        /// </summary>
        public static string NO_DATA_IN_LP {
            get {
                return ResourceManager.GetString("NO_DATA_IN_LP", resourceCulture);
            }
        }
        
        public static string NO_ELEMENT_FOUND_SUITABLE_FOR_CONVERTING_TO_GRAPHICS {
            get {
                return ResourceManager.GetString("NO_ELEMENT_FOUND_SUITABLE_FOR_CONVERTING_TO_GRAPHICS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the warning text that no engine type is available in
        ///   computation model metadata
        /// </summary>
        public static string NO_ENGINE_TYPE_IN_METADATA {
            get {
                return ResourceManager.GetString("NO_ENGINE_TYPE_IN_METADATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information that no features have been found
        /// </summary>
        public static string NO_FEATURES_FOUND {
            get {
                return ResourceManager.GetString("NO_FEATURES_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information text that there is no manholes in network
        /// </summary>
        public static string NO_MANHOLE_IN_NETWORK {
            get {
                return ResourceManager.GetString("NO_MANHOLE_IN_NETWORK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the information text to be filled in final panel when map
        ///   itemized by selected default spatial reference couldn't be found.
        /// </summary>
        public static string NO_MAP_FOR_DEFAULT_SPATIAL_REFERENCE {
            get {
                return ResourceManager.GetString("NO_MAP_FOR_DEFAULT_SPATIAL_REFERENCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information that no missing manholes found in the
        ///   network
        /// </summary>
        public static string NO_MISSING_MANHOLES_FOUND {
            get {
                return ResourceManager.GetString("NO_MISSING_MANHOLES_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the braced empty text for name
        /// </summary>
        public static string NO_NAME_BRACED {
            get {
                return ResourceManager.GetString("NO_NAME_BRACED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the text &quot;No valid network in selection&quot;
        /// </summary>
        public static string NO_NETWORK_ITEM_FOUND_IN_SELECTED {
            get {
                return ResourceManager.GetString("NO_NETWORK_ITEM_FOUND_IN_SELECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns a text to infom that database feature doesn't have a
        ///   valid, unique attribute ObjectID field
        /// </summary>
        public static string NO_OBJECTID_FIELD_BRACED {
            get {
                return ResourceManager.GetString("NO_OBJECTID_FIELD_BRACED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information that there is no pipe in network
        /// </summary>
        public static string NO_PIPE_IN_NETWORK {
            get {
                return ResourceManager.GetString("NO_PIPE_IN_NETWORK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the text &quot;No Profile&quot;
        /// </summary>
        public static string NO_PROFILE {
            get {
                return ResourceManager.GetString("NO_PROFILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information text that there is no profile to be
        ///   filtered.
        /// </summary>
        public static string NO_PROFILE_OR_SELECTION {
            get {
                return ResourceManager.GetString("NO_PROFILE_OR_SELECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information that no project has been selected
        /// </summary>
        public static string NO_PROJECT_SELECTED {
            get {
                return ResourceManager.GetString("NO_PROJECT_SELECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns a template of message that informs that no replacement for
        ///   GUID within given template has been found
        /// </summary>
        public static string NO_REPLACEMENT_FOR_GUID_TEMPLATE {
            get {
                return ResourceManager.GetString("NO_REPLACEMENT_FOR_GUID_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information text that there is no cross section
        ///   selected for batch print
        /// </summary>
        public static string NO_SECTIONS_SELECTED_FOR_BATCH_PRINT {
            get {
                return ResourceManager.GetString("NO_SECTIONS_SELECTED_FOR_BATCH_PRINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information that time serie has not been selected
        /// </summary>
        public static string NO_SELECTED_TIME_SERIES {
            get {
                return ResourceManager.GetString("NO_SELECTED_TIME_SERIES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the text that informs that no validation layers in
        ///   designated position exists.
        /// </summary>
        public static string NO_VALIDATION_LAYER_EXISTS {
            get {
                return ResourceManager.GetString("NO_VALIDATION_LAYER_EXISTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the text for no selection
        /// </summary>
        public static string NO_VALUE {
            get {
                return ResourceManager.GetString("NO_VALUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the text for no selection braced
        /// </summary>
        public static string NO_VALUE_BRACED {
            get {
                return ResourceManager.GetString("NO_VALUE_BRACED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the text &quot;None&quot;
        /// </summary>
        public static string NONE_VALUE {
            get {
                return ResourceManager.GetString("NONE_VALUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information that not all projects existing in the
        ///   repository has been loaded
        /// </summary>
        public static string NOT_ALL_PROJECTS_HAS_BEEN_LOADED {
            get {
                return ResourceManager.GetString("NOT_ALL_PROJECTS_HAS_BEEN_LOADED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information that not all required fields has been
        ///   associated and FOG cannot generate missing manholes
        /// </summary>
        public static string NOT_ALL_REQUIRED_FIELDS_ARE_ASSOCIATED {
            get {
                return ResourceManager.GetString("NOT_ALL_REQUIRED_FIELDS_ARE_ASSOCIATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns a text with localized NOT_AVAILABLE phrase
        /// </summary>
        public static string NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("NOT_AVAILABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns a text with localized NOT_AVAILABLE phrase braced
        /// </summary>
        public static string NOT_AVAILABLE_BRACED {
            get {
                return ResourceManager.GetString("NOT_AVAILABLE_BRACED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information that coordinate systems of selected
        ///   features are not compatible
        /// </summary>
        public static string NOT_COMPATIBLE_COORDINATE_SYSTEM {
            get {
                return ResourceManager.GetString("NOT_COMPATIBLE_COORDINATE_SYSTEM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information text that not connected manholes/pipes in
        ///   selection.
        /// </summary>
        public static string NOT_CONNECTED_ELEMENTS_IN_SELECTION {
            get {
                return ResourceManager.GetString("NOT_CONNECTED_ELEMENTS_IN_SELECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information text that catchment areas are not adjacent
        ///   (mergeable)
        /// </summary>
        public static string NOT_ENOUGH_AREAS_TO_MERGE {
            get {
                return ResourceManager.GetString("NOT_ENOUGH_AREAS_TO_MERGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information that selection is not available for current
        ///   tool
        /// </summary>
        public static string NOT_ENOUGH_ELEMENTS_IN_SELECTION {
            get {
                return ResourceManager.GetString("NOT_ENOUGH_ELEMENTS_IN_SELECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information text that selection of one manhole and one
        ///   pipe has not been made. GUID properties of selected pipe cannot be
        ///   copied, due to lack of reference.
        /// </summary>
        public static string NOT_ENOUGH_SELECTION_TO_COPY_MANHOLES {
            get {
                return ResourceManager.GetString("NOT_ENOUGH_SELECTION_TO_COPY_MANHOLES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the text &quot;Not Succeeded&quot;
        /// </summary>
        public static string NOT_SUCCEEDED {
            get {
                return ResourceManager.GetString("NOT_SUCCEEDED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns a template of message that informs that external layer ID
        ///   within sselected manhole feature is not unique in external
        ///   validation layer.
        /// </summary>
        public static string NOT_UNIQUE_ID_IN_EXTERNAL_LAYER_TEMPLATE {
            get {
                return ResourceManager.GetString("NOT_UNIQUE_ID_IN_EXTERNAL_LAYER_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns a template of message that informs that ID is not unique
        ///   within selected features
        /// </summary>
        public static string NOT_UNIQUE_ID_TEMPLATE {
            get {
                return ResourceManager.GetString("NOT_UNIQUE_ID_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns a template of message that informs that not Unique Item is
        ///   Found within selected features
        /// </summary>
        public static string NOT_UNIQUE_ITEM_IS_FOUND_TEMPLATE {
            get {
                return ResourceManager.GetString("NOT_UNIQUE_ITEM_IS_FOUND_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns a text of notification caption there that used on message
        ///   boxes
        /// </summary>
        public static string NOTIFICATION_CAPTION {
            get {
                return ResourceManager.GetString("NOTIFICATION_CAPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the text &quot;{NULL}&quot;
        /// </summary>
        public static string NULL_TEXT {
            get {
                return ResourceManager.GetString("NULL_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information text that object doesn't have a valid ID
        /// </summary>
        public static string OBJECT_HAS_NO_VALID_ID {
            get {
                return ResourceManager.GetString("OBJECT_HAS_NO_VALID_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the possible reason why FOG project that was created
        ///   before, cannot be opened anymore - project metadata cannot be
        ///   updated.
        /// </summary>
        public static string OLD_TEMPLATE_COULD_BE_REASON {
            get {
                return ResourceManager.GetString("OLD_TEMPLATE_COULD_BE_REASON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets the Open image.
        /// </summary>
        public static System.Drawing.Bitmap OPEN {
            get {
                object obj = ResourceManager.GetObject("OPEN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Returns the text &quot;Open Project&quot;
        /// </summary>
        public static string OPEN_PROJECT {
            get {
                return ResourceManager.GetString("OPEN_PROJECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns a template where %dialog% is replaced with name of the
        ///   particular dialog in Options
        /// </summary>
        public static string OPTIONS_DIALOG_NAME_TEMPLATE {
            get {
                return ResourceManager.GetString("OPTIONS_DIALOG_NAME_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information text that batch export path is invalid
        /// </summary>
        public static string OUTPUT_BATCH_EXPORT_PATH_IS_INVALID {
            get {
                return ResourceManager.GetString("OUTPUT_BATCH_EXPORT_PATH_IS_INVALID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information that path is not continous
        /// </summary>
        public static string PATH_IS_NOT_CONTINOUS {
            get {
                return ResourceManager.GetString("PATH_IS_NOT_CONTINOUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns Pipe Bottom Curve name
        /// </summary>
        public static string PIPE_BOTTOM_CURVE_NAME {
            get {
                return ResourceManager.GetString("PIPE_BOTTOM_CURVE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns Current Flow text within map tip
        /// </summary>
        public static string PIPE_CURRENT_FLOW {
            get {
                return ResourceManager.GetString("PIPE_CURRENT_FLOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns Design Flow text within map tip
        /// </summary>
        public static string PIPE_DESIGN_FLOW {
            get {
                return ResourceManager.GetString("PIPE_DESIGN_FLOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns Design Velocity text within map tip
        /// </summary>
        public static string PIPE_DESIGN_VELOCITY {
            get {
                return ResourceManager.GetString("PIPE_DESIGN_VELOCITY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns Diameter text within map tip
        /// </summary>
        public static string PIPE_DIAMETER {
            get {
                return ResourceManager.GetString("PIPE_DIAMETER", resourceCulture);
            }
        }
        
        public static string PIPE_DOES_NOT_HAVE_AN_UPPER_MANHOLE_SPECIFIED {
            get {
                return ResourceManager.GetString("PIPE_DOES_NOT_HAVE_AN_UPPER_MANHOLE_SPECIFIED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns Pipe ID text within map tip
        /// </summary>
        public static string PIPE_ID {
            get {
                return ResourceManager.GetString("PIPE_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information text of situation when pipe is missing
        ///   length value but includes manholes references
        /// </summary>
        public static string PIPE_LENGTH {
            get {
                return ResourceManager.GetString("PIPE_LENGTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information text that at least one pipe has no
        ///   top/bottom level and the same as manhole system level.
        /// </summary>
        public static string PIPE_LEVEL_EQUAL_TO_MANHOLE_LEVEL {
            get {
                return ResourceManager.GetString("PIPE_LEVEL_EQUAL_TO_MANHOLE_LEVEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information text that at least one pipe has no
        ///   top/bottom level
        /// </summary>
        public static string PIPE_LEVELS {
            get {
                return ResourceManager.GetString("PIPE_LEVELS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns Maximum Flow text within map tip
        /// </summary>
        public static string PIPE_MAX_FLOW {
            get {
                return ResourceManager.GetString("PIPE_MAX_FLOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns Maximum Velocity text within map tip
        /// </summary>
        public static string PIPE_MAX_VELOCITY {
            get {
                return ResourceManager.GetString("PIPE_MAX_VELOCITY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information text that pipe is not referenced with
        ///   upper manhole
        /// </summary>
        public static string PIPE_MISSING_FROM_MANHOLE {
            get {
                return ResourceManager.GetString("PIPE_MISSING_FROM_MANHOLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information text that pipe is not referenced with
        ///   lower manhole
        /// </summary>
        public static string PIPE_MISSING_TO_MANHOLE {
            get {
                return ResourceManager.GetString("PIPE_MISSING_TO_MANHOLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns Roughness text within map tip
        /// </summary>
        public static string PIPE_ROUGHNESS {
            get {
                return ResourceManager.GetString("PIPE_ROUGHNESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns Pipe Top Curve name
        /// </summary>
        public static string PIPE_TOP_CURVE_NAME {
            get {
                return ResourceManager.GetString("PIPE_TOP_CURVE_NAME", resourceCulture);
            }
        }
        
        public static string PIPE_WITH_EXISTING_NAME_IS_ADDED_TO_PROFILE_TEMPLATE {
            get {
                return ResourceManager.GetString("PIPE_WITH_EXISTING_NAME_IS_ADDED_TO_PROFILE_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information text of situation when pipe has an empty or
        ///   .null name and need to be added to profile only as a case insensitive (*)
        ///   relation
        /// </summary>
        public static string PIPE_WITH_OID_DOES_NOT_HAVE_A_NAME {
            get {
                return ResourceManager.GetString("PIPE_WITH_OID_DOES_NOT_HAVE_A_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information text that severall pipes are connecting
        ///   manholes
        /// </summary>
        public static string PIPES_BETWEEN_MANHOLES {
            get {
                return ResourceManager.GetString("PIPES_BETWEEN_MANHOLES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information text that some pipes have no reference to
        ///   manholes
        /// </summary>
        public static string PIPES_WITH_NO_MANHOLE_REFERENCES {
            get {
                return ResourceManager.GetString("PIPES_WITH_NO_MANHOLE_REFERENCES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information that changes are lost if new structure is
        ///   added.
        /// </summary>
        public static string PLEASE_APPLY_CHANGES_BEFORE_ADDING_A_NEW_STRUCTURE {
            get {
                return ResourceManager.GetString("PLEASE_APPLY_CHANGES_BEFORE_ADDING_A_NEW_STRUCTURE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information that sprial index is not available since
        ///   in dependency with newl imported manhole data (validation is
        ///   recommended).
        /// </summary>
        public static string PLEASE_RECALCULATE_SPATIAL_INDEX {
            get {
                return ResourceManager.GetString("PLEASE_RECALCULATE_SPATIAL_INDEX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns a text informing that precision must be set to 0 and not
        ///   more than 15
        /// </summary>
        public static string PRECISION_MUST_BE_0_15 {
            get {
                return ResourceManager.GetString("PRECISION_MUST_BE_0_15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns a text with the word &quot;Processing&quot;
        /// </summary>
        public static string PROCESSING {
            get {
                return ResourceManager.GetString("PROCESSING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns text that is displyed on option page area
        /// </summary>
        public static string PRODUCT_IS_NOT_INSTALLED_OR_NO_REGISTRY_VALUES {
            get {
                return ResourceManager.GetString("PRODUCT_IS_NOT_INSTALLED_OR_NO_REGISTRY_VALUES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information text that a profile was generated using
        ///   incomplete path and its shape should be corrected.
        /// </summary>
        public static string PROFILE_IS_BASED_ON_NOT_COMPLETE_PATH {
            get {
                return ResourceManager.GetString("PROFILE_IS_BASED_ON_NOT_COMPLETE_PATH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the alias of section name &quot;Now&quot; representing
        ///   actual date and time in profile print
        /// </summary>
        public static string PROFILE_PRINT_SMART_NOW {
            get {
                return ResourceManager.GetString("PROFILE_PRINT_SMART_NOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the description of section name &quot;Now&quot; for Fog
        ///   OPtion &gt; Output &gt; Smart Options where the &quot;Now&quot;
        ///   section name with its current date time format (fog.lastMod.custom
        ///   format) can be set
        /// </summary>
        public static string PROFILE_PRINT_SMART_NOW_DESCRIPTION {
            get {
                return ResourceManager.GetString("PROFILE_PRINT_SMART_NOW_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the alias of section name &quot;Smart Now&quot; for profile
        ///   print
        /// </summary>
        public static string PROFILE_PRINT_SMART_SECTION_NAME {
            get {
                return ResourceManager.GetString("PROFILE_PRINT_SMART_SECTION_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the description of section name &quot;Smart Now&quot; for
        ///   Fog OPtion &gt; Output &gt; Smart Options where section name, its
        ///   alternative key and value can be changed.
        /// </summary>
        public static string PROFILE_PRINT_SMART_SECTION_NAME_DESCRIPTION {
            get {
                return ResourceManager.GetString("PROFILE_PRINT_SMART_SECTION_NAME_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the alias of section name &quot;Today&quot; representing
        ///   actual date in profile print
        /// </summary>
        public static string PROFILE_PRINT_SMART_TODAY {
            get {
                return ResourceManager.GetString("PROFILE_PRINT_SMART_TODAY", resourceCulture);
            }
        }

        /// <summary>
        ///   Returns the description of section name &quot;Today&quot; for Fog
        ///   OPtion &gt; Output &gt; Smart Options where the Today section name
        ///   with its current date format (fog.today.smart.format) can be set
        /// </summary>
        public static string PROFILE_PRINT_SMART_TODAY_DESCRIPTION {
            get {
                return ResourceManager.GetString("PROFILE_PRINT_SMART_TODAY_DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the question to apply changes
        /// </summary>
        public static string PROFILE_VALIDATION_QUESTION_APPLY {
            get {
                return ResourceManager.GetString("PROFILE_VALIDATION_QUESTION_APPLY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information that project cannot be closed
        /// </summary>
        public static string PROJECT_CANT_CLOSE {
            get {
                return ResourceManager.GetString("PROJECT_CANT_CLOSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information that project cannot be deleted
        /// </summary>
        public static string PROJECT_CANT_DELETE {
            get {
                return ResourceManager.GetString("PROJECT_CANT_DELETE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns Files filter value when opening project file.
        /// </summary>
        public static string PROJECT_FILES {
            get {
                return ResourceManager.GetString("PROJECT_FILES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information text that selected directory does not have
        ///   a proper horizontal coordinate system
        /// </summary>
        public static string PROJECT_IS_MISSING_DISTANCE_PROJECTION {
            get {
                return ResourceManager.GetString("PROJECT_IS_MISSING_DISTANCE_PROJECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the information text that current project does not have a
        ///   map associated - no data frame, no spatial reference
        /// </summary>
        public static string PROJECT_IS_MISSING_MAP_PROJECTION {
            get {
                return ResourceManager.GetString("PROJECT_IS_MISSING_MAP_PROJECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the notification that path exists (shown when choosing
        ///   directory)
        /// </summary>
        public static string PROJECT_PATH_EXISTS {
            get {
                return ResourceManager.GetString("PROJECT_PATH_EXISTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns a message what to do when opening old FOG project that
        ///   requires update.
        /// </summary>
        public static string PROJECT_REQUIRES_UPDATE_OLD_TEMPLATE {
            get {
                return ResourceManager.GetString("PROJECT_REQUIRES_UPDATE_OLD_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns a template of the message that informs that old project
        ///   has been opened and needs to be updated
        /// </summary>
        public static string PROJECT_REQUIRES_UPDATE_TEMPLATE {
            get {
                return ResourceManager.GetString("PROJECT_REQUIRES_UPDATE_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the text &quot;Recent Projects&quot;
        /// </summary>
        public static string PROJECT_TABLE_RECENT_PROJECTS_TEXT {
            get {
                return ResourceManager.GetString("PROJECT_TABLE_RECENT_PROJECTS_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the text &quot;Repository&quot;
        /// </summary>
        public static string PROJECT_TABLE_REPOSITORY_TEXT {
            get {
                return ResourceManager.GetString("PROJECT_TABLE_REPOSITORY_TEXT", resourceCulture);
            }
        }
        
        public static string PROJECT_UPDATE_HAS_FAILED_ACCORDING_TO_LOG {
            get {
                return ResourceManager.GetString("PROJECT_UPDATE_HAS_FAILED_ACCORDING_TO_LOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the closing dialog title
        /// </summary>
        public static string PROJECT_UPDATE_RESULT_DIALOG_TITLE {
            get {
                return ResourceManager.GetString("PROJECT_UPDATE_RESULT_DIALOG_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized text used in ProjectUpdateViewer label
        /// </summary>
        public static string PROJECT_UPDATE_RESULT_DIALOG_UPDATE_MESSAGES {
            get {
                return ResourceManager.GetString("PROJECT_UPDATE_RESULT_DIALOG_UPDATE_MESSAGES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized text used in ProjectUpdateViewer label
        /// </summary>
        public static string PROJECT_UPDATE_RESULT_DIALOG_UPDATE_SUMMARY {
            get {
                return ResourceManager.GetString("PROJECT_UPDATE_RESULT_DIALOG_UPDATE_SUMMARY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns a template that informs about number of maps found in
        ///   opened project
        /// </summary>
        public static string PROJECTS_COUNT_TEMPLATE {
            get {
                return ResourceManager.GetString("PROJECTS_COUNT_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the text of exception value formed when calling a setter
        ///   for non-static method within a static class
        /// </summary>
        public static string PROPERTY_SETTER_METHOD_MUST_BE_STATIC {
            get {
                return ResourceManager.GetString("PROPERTY_SETTER_METHOD_MUST_BE_STATIC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the text of word Question
        /// </summary>
        public static string QUESTION_CAPTION {
            get {
                return ResourceManager.GetString("QUESTION_CAPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns text &quot;Do you want to change selection?&quot;
        /// </summary>
        public static string QUESTION_DO_YOU_WANT_CHANGE_SELECTION {
            get {
                return ResourceManager.GetString("QUESTION_DO_YOU_WANT_CHANGE_SELECTION", resourceCulture);
            }
        }
    }
}
