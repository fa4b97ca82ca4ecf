namespace FOG.Common.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        public static string TABLE_SETTING_AVR_PIPE_QUALITY {
            get {
                return ResourceManager.GetString("TABLE_SETTING_AVR_PIPE_QUALITY", resourceCulture);
            }
        }

        public static string TABLE_SETTING_AVR_PRESSURE {
            get {
                return ResourceManager.GetString("TABLE_SETTING_AVR_PRESSURE", resourceCulture);
            }
        }

        public static string TABLE_SETTING_AVR_QUALITY {
            get {
                return ResourceManager.GetString("TABLE_SETTING_AVR_QUALITY", resourceCulture);
            }
        }

        public static string TABLE_SETTING_AVR_REACTION_RATE {
            get {
                return ResourceManager.GetString("TABLE_SETTING_AVR_REACTION_RATE", resourceCulture);
            }
        }

        public static string TABLE_SETTING_AVR_SETTING {
            get {
                return ResourceManager.GetString("TABLE_SETTING_AVR_SETTING", resourceCulture);
            }
        }

        public static string TABLE_SETTING_AVR_TOTAL_HEAD {
            get {
                return ResourceManager.GetString("TABLE_SETTING_AVR_TOTAL_HEAD", resourceCulture);
            }
        }

        public static string TABLE_SETTING_AVR_VELOCITY {
            get {
                return ResourceManager.GetString("TABLE_SETTING_AVR_VELOCITY", resourceCulture);
            }
        }

        public static string TABLE_SETTING_CUR_DEMAND {
            get {
                return ResourceManager.GetString("TABLE_SETTING_CUR_DEMAND", resourceCulture);
            }
        }

        public static string TABLE_SETTING_CUR_FLOW {
            get {
                return ResourceManager.GetString("TABLE_SETTING_CUR_FLOW", resourceCulture);
            }
        }

        public static string TABLE_SETTING_CUR_FRICTIONFACTOR {
            get {
                return ResourceManager.GetString("TABLE_SETTING_CUR_FRICTIONFACTOR", resourceCulture);
            }
        }

        public static string TABLE_SETTING_CUR_HEADLOSS {
            get {
                return ResourceManager.GetString("TABLE_SETTING_CUR_HEADLOSS", resourceCulture);
            }
        }

        public static string TABLE_SETTING_CUR_PIPEQUALITY {
            get {
                return ResourceManager.GetString("TABLE_SETTING_CUR_PIPEQUALITY", resourceCulture);
            }
        }

        public static string TABLE_SETTING_CUR_PRESSURE {
            get {
                return ResourceManager.GetString("TABLE_SETTING_CUR_PRESSURE", resourceCulture);
            }
        }

        public static string TABLE_SETTING_CUR_QUALITY {
            get {
                return ResourceManager.GetString("TABLE_SETTING_CUR_QUALITY", resourceCulture);
            }
        }

        public static string TABLE_SETTING_CUR_REACTIONRATE {
            get {
                return ResourceManager.GetString("TABLE_SETTING_CUR_REACTIONRATE", resourceCulture);
            }
        }

        public static string TABLE_SETTING_CUR_SETTING {
            get {
                return ResourceManager.GetString("TABLE_SETTING_CUR_SETTING", resourceCulture);
            }
        }

        public static string TABLE_SETTING_CUR_TOTAL_HEAD {
            get {
                return ResourceManager.GetString("TABLE_SETTING_CUR_TOTAL_HEAD", resourceCulture);
            }
        }

        public static string TABLE_SETTING_CUR_VELOCITY {
            get {
                return ResourceManager.GetString("TABLE_SETTING_CUR_VELOCITY", resourceCulture);
            }
        }

        public static string TABLE_SETTING_MAX_DEMAND {
            get {
                return ResourceManager.GetString("TABLE_SETTING_MAX_DEMAND", resourceCulture);
            }
        }

        public static string TABLE_SETTING_MAX_FLOW {
            get {
                return ResourceManager.GetString("TABLE_SETTING_MAX_FLOW", resourceCulture);
            }
        }

        public static string TABLE_SETTING_MAX_FRICTION_FACTOR {
            get {
                return ResourceManager.GetString("TABLE_SETTING_MAX_FRICTION_FACTOR", resourceCulture);
            }
        }

        public static string TABLE_SETTING_MAX_HEAD_LOSS {
            get {
                return ResourceManager.GetString("TABLE_SETTING_MAX_HEAD_LOSS", resourceCulture);
            }
        }

        public static string TABLE_SETTING_MAX_PIPE_QUALITY {
            get {
                return ResourceManager.GetString("TABLE_SETTING_MAX_PIPE_QUALITY", resourceCulture);
            }
        }

        public static string TABLE_SETTING_MAX_PRESSURE {
            get {
                return ResourceManager.GetString("TABLE_SETTING_MAX_PRESSURE", resourceCulture);
            }
        }

        public static string TABLE_SETTING_MAX_QUALITY {
            get {
                return ResourceManager.GetString("TABLE_SETTING_MAX_QUALITY", resourceCulture);
            }
        }

        public static string TABLE_SETTING_MAX_REACTION_RATE {
            get {
                return ResourceManager.GetString("TABLE_SETTING_MAX_REACTION_RATE", resourceCulture);
            }
        }

        public static string TABLE_SETTING_MAX_SETTING {
            get {
                return ResourceManager.GetString("TABLE_SETTING_MAX_SETTING", resourceCulture);
            }
        }

        public static string TABLE_SETTING_MAX_TOTAL_HEAD {
            get {
                return ResourceManager.GetString("TABLE_SETTING_MAX_TOTAL_HEAD", resourceCulture);
            }
        }

        public static string TABLE_SETTING_MAX_VELOCITY {
            get {
                return ResourceManager.GetString("TABLE_SETTING_MAX_VELOCITY", resourceCulture);
            }
        }

        public static string TABLE_SETTING_MIN_DEMAND {
            get {
                return ResourceManager.GetString("TABLE_SETTING_MIN_DEMAND", resourceCulture);
            }
        }

        public static string TABLE_SETTING_MIN_FLOW {
            get {
                return ResourceManager.GetString("TABLE_SETTING_MIN_FLOW", resourceCulture);
            }
        }

        public static string TABLE_SETTING_MIN_FRICTION_FACTOR {
            get {
                return ResourceManager.GetString("TABLE_SETTING_MIN_FRICTION_FACTOR", resourceCulture);
            }
        }

        public static string TABLE_SETTING_MIN_HEAD_LOSS {
            get {
                return ResourceManager.GetString("TABLE_SETTING_MIN_HEAD_LOSS", resourceCulture);
            }
        }

        public static string TABLE_SETTING_MIN_PIPE_QUALITY {
            get {
                return ResourceManager.GetString("TABLE_SETTING_MIN_PIPE_QUALITY", resourceCulture);
            }
        }

        public static string TABLE_SETTING_MIN_PRESSURE {
            get {
                return ResourceManager.GetString("TABLE_SETTING_MIN_PRESSURE", resourceCulture);
            }
        }

        public static string TABLE_SETTING_MIN_QUALITY {
            get {
                return ResourceManager.GetString("TABLE_SETTING_MIN_QUALITY", resourceCulture);
            }
        }

        public static string TABLE_SETTING_MIN_REACTION_RATE {
            get {
                return ResourceManager.GetString("TABLE_SETTING_MIN_REACTION_RATE", resourceCulture);
            }
        }

        public static string TABLE_SETTING_MIN_SETTING {
            get {
                return ResourceManager.GetString("TABLE_SETTING_MIN_SETTING", resourceCulture);
            }
        }

        public static string TABLE_SETTING_MIN_TOTAL_HEAD {
            get {
                return ResourceManager.GetString("TABLE_SETTING_MIN_TOTAL_HEAD", resourceCulture);
            }
        }

        public static string TABLE_SETTING_MIN_VELOCITY {
            get {
                return ResourceManager.GetString("TABLE_SETTING_MIN_VELOCITY", resourceCulture);
            }
        }

        public static string TABLE_SETTING_STATUS {
            get {
                return ResourceManager.GetString("TABLE_SETTING_STATUS", resourceCulture);
            }
        }

        public static string TABLE_WAS_REPLACED_WITH_FEATURE_CLASS {
            get {
                return ResourceManager.GetString("TABLE_WAS_REPLACED_WITH_FEATURE_CLASS", resourceCulture);
            }
        }

        public static string TABULAR_DATA_NAME_ALREADY_EXIST {
            get {
                return ResourceManager.GetString("TABULAR_DATA_NAME_ALREADY_EXIST", resourceCulture);
            }
        }

        public static string TABULAR_DATA_PATTERN {
            get {
                return ResourceManager.GetString("TABULAR_DATA_PATTERN", resourceCulture);
            }
        }

        public static string TARGET_DATASET_CONTAINS_DUPLICATED_IDS_TEMPLATE {
            get {
                return ResourceManager.GetString("TARGET_DATASET_CONTAINS_DUPLICATED_IDS_TEMPLATE", resourceCulture);
            }
        }

        public static string TEMPLATE_LANGUAGE_IS_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("TEMPLATE_LANGUAGE_IS_NOT_SUPPORTED", resourceCulture);
            }
        }

        public static string TERRAIN_FOLDER_IS_NOT_EMPTY {
            get {
                return ResourceManager.GetString("TERRAIN_FOLDER_IS_NOT_EMPTY", resourceCulture);
            }
        }

        public static string TERRAIN_IS_ALREADY_IN_TERRAIN_FOLDER {
            get {
                return ResourceManager.GetString("TERRAIN_IS_ALREADY_IN_TERRAIN_FOLDER", resourceCulture);
            }
        }

        public static string TEXT_FIELDS {
            get {
                return ResourceManager.GetString("TEXT_FIELDS", resourceCulture);
            }
        }

        public static string TEXT_IMAGES {
            get {
                return ResourceManager.GetString("TEXT_IMAGES", resourceCulture);
            }
        }

        public static string THE_SPATIAL_INDEX_DOES_NOT_ALLOW_TO_IMPORT_THIS_ENTITY {
            get {
                return ResourceManager.GetString("THE_SPATIAL_INDEX_DOES_NOT_ALLOW_TO_IMPORT_THIS_ENTITY", resourceCulture);
            }
        }

        public static string TIME_DAYS {
            get {
                return ResourceManager.GetString("TIME_DAYS", resourceCulture);
            }
        }

        public static string TIME_HOURS {
            get {
                return ResourceManager.GetString("TIME_HOURS", resourceCulture);
            }
        }

        public static string TIME_MINUTES {
            get {
                return ResourceManager.GetString("TIME_MINUTES", resourceCulture);
            }
        }

        public static string TIME_SECONDS {
            get {
                return ResourceManager.GetString("TIME_SECONDS", resourceCulture);
            }
        }

        public static string TIME_SERIES_NAME_ALREADY_EXIST {
            get {
                return ResourceManager.GetString("TIME_SERIES_NAME_ALREADY_EXIST", resourceCulture);
            }
        }

        public static string TIME_SERIES_PATTERN {
            get {
                return ResourceManager.GetString("TIME_SERIES_PATTERN", resourceCulture);
            }
        }

        public static string TITLE_DYNAMIC_LAYER_PAGE {
            get {
                return ResourceManager.GetString("TITLE_DYNAMIC_LAYER_PAGE", resourceCulture);
            }
        }

        public static string TITLE_INFO {
            get {
                return ResourceManager.GetString("TITLE_INFO", resourceCulture);
            }
        }

        public static string TO_MANHOLE {
            get {
                return ResourceManager.GetString("TO_MANHOLE", resourceCulture);
            }
        }

        public static string TOO_MANY_ERRORS_DO_YOU_WANT_TO_CANCEL {
            get {
                return ResourceManager.GetString("TOO_MANY_ERRORS_DO_YOU_WANT_TO_CANCEL", resourceCulture);
            }
        }

        public static string TOP_LEVEL_EQUAL_TO_TERRAIN_LEVEL {
            get {
                return ResourceManager.GetString("TOP_LEVEL_EQUAL_TO_TERRAIN_LEVEL", resourceCulture);
            }
        }

        public static string TOP_LEVEL_FROM_BOTTOM_LEVEL {
            get {
                return ResourceManager.GetString("TOP_LEVEL_FROM_BOTTOM_LEVEL", resourceCulture);
            }
        }

        public static string TOP_OF_THE_MANHOLES {
            get {
                return ResourceManager.GetString("TOP_OF_THE_MANHOLES", resourceCulture);
            }
        }

        public static string TOPOLOGICAL_ERROR_NOT_FOUND {
            get {
                return ResourceManager.GetString("TOPOLOGICAL_ERROR_NOT_FOUND", resourceCulture);
            }
        }

        public static string TOPOLOGY_AREA_NO_GAPS_DESCRIPTION {
            get {
                return ResourceManager.GetString("TOPOLOGY_AREA_NO_GAPS_DESCRIPTION", resourceCulture);
            }
        }

        public static string TOPOLOGY_AREA_NO_GAPS_NAME {
            get {
                return ResourceManager.GetString("TOPOLOGY_AREA_NO_GAPS_NAME", resourceCulture);
            }
        }

        public static string TOPOLOGY_AREA_NO_OVERLAP_DESCRIPTION {
            get {
                return ResourceManager.GetString("TOPOLOGY_AREA_NO_OVERLAP_DESCRIPTION", resourceCulture);
            }
        }

        public static string TOPOLOGY_AREA_NO_OVERLAP_NAME {
            get {
                return ResourceManager.GetString("TOPOLOGY_AREA_NO_OVERLAP_NAME", resourceCulture);
            }
        }

        public static string TOPOLOGY_AREA_UNSPECIFIED_NAME {
            get {
                return ResourceManager.GetString("TOPOLOGY_AREA_UNSPECIFIED_NAME", resourceCulture);
            }
        }

        public static string TOPOLOGY_ERROR_ALL {
            get {
                return ResourceManager.GetString("TOPOLOGY_ERROR_ALL", resourceCulture);
            }
        }

        public static string TOPOLOGY_ERROR_CHECKING {
            get {
                return ResourceManager.GetString("TOPOLOGY_ERROR_CHECKING", resourceCulture);
            }
        }

        public static string TOPOLOGY_ERROR_FIXING {
            get {
                return ResourceManager.GetString("TOPOLOGY_ERROR_FIXING", resourceCulture);
            }
        }

        public static string TOPOLOGY_ERROR_FIXING_BIGGEST_NEIGHBOUR_AREA {
            get {
                return ResourceManager.GetString("TOPOLOGY_ERROR_FIXING_BIGGEST_NEIGHBOUR_AREA", resourceCulture);
            }
        }

        public static string TOPOLOGY_ERROR_FIXING_LONGEST_SHARED_EDGE {
            get {
                return ResourceManager.GetString("TOPOLOGY_ERROR_FIXING_LONGEST_SHARED_EDGE", resourceCulture);
            }
        }

        public static string TOPOLOGY_FIX_ERRORS {
            get {
                return ResourceManager.GetString("TOPOLOGY_FIX_ERRORS", resourceCulture);
            }
        }

        public static string TOPOLOGY_NOT_SET_FEATURE_CLASSES_ERROR {
            get {
                return ResourceManager.GetString("TOPOLOGY_NOT_SET_FEATURE_CLASSES_ERROR", resourceCulture);
            }
        }

        public static string TOTAL_DURATION {
            get {
                return ResourceManager.GetString("TOTAL_DURATION", resourceCulture);
            }
        }

        public static string TRAINING_VERSION {
            get {
                return ResourceManager.GetString("TRAINING_VERSION", resourceCulture);
            }
        }

        public static string TRUE_TEXT {
            get {
                return ResourceManager.GetString("TRUE_TEXT", resourceCulture);
            }
        }

        public static string UDPATE_FIELD_DOMAINS_TASK_NAME {
            get {
                return ResourceManager.GetString("UDPATE_FIELD_DOMAINS_TASK_NAME", resourceCulture);
            }
        }

        public static string UNABLE_TO_ADD_PROJECT_TO_RECENT_PROJECTS_LIST {
            get {
                return ResourceManager.GetString("UNABLE_TO_ADD_PROJECT_TO_RECENT_PROJECTS_LIST", resourceCulture);
            }
        }

        public static string UNABLE_TO_CONNECT_TO_SERVER_FOLDER {
            get {
                return ResourceManager.GetString("UNABLE_TO_CONNECT_TO_SERVER_FOLDER", resourceCulture);
            }
        }

        public static string UNABLE_TO_COPY_FILE {
            get {
                return ResourceManager.GetString("UNABLE_TO_COPY_FILE", resourceCulture);
            }
        }

        public static string UNABLE_TO_CREATE_COMPUTATION_FOLDER {
            get {
                return ResourceManager.GetString("UNABLE_TO_CREATE_COMPUTATION_FOLDER", resourceCulture);
            }
        }

        public static string UNABLE_TO_CREATE_COPY_OF_CURRENT_PROJECT {
            get {
                return ResourceManager.GetString("UNABLE_TO_CREATE_COPY_OF_CURRENT_PROJECT", resourceCulture);
            }
        }

        public static string UNABLE_TO_CREATE_FOLDER {
            get {
                return ResourceManager.GetString("UNABLE_TO_CREATE_FOLDER", resourceCulture);
            }
        }

        public static string UNABLE_TO_CREATE_PROJECT {
            get {
                return ResourceManager.GetString("UNABLE_TO_CREATE_PROJECT", resourceCulture);
            }
        }

        public static string UNABLE_TO_CREATE_SITE_FOLDER {
            get {
                return ResourceManager.GetString("UNABLE_TO_CREATE_SITE_FOLDER", resourceCulture);
            }
        }

        public static string UNABLE_TO_CREATE_SUBFOLDER {
            get {
                return ResourceManager.GetString("UNABLE_TO_CREATE_SUBFOLDER", resourceCulture);
            }
        }

        public static string UNABLE_TO_CUT_CURRENT_PROJECT {
            get {
                return ResourceManager.GetString("UNABLE_TO_CUT_CURRENT_PROJECT", resourceCulture);
            }
        }

        public static string UNABLE_TO_DELETE_PROJECT {
            get {
                return ResourceManager.GetString("UNABLE_TO_DELETE_PROJECT", resourceCulture);
            }
        }

        public static string UNABLE_TO_DELETE_PROJECT_NO_NAME {
            get {
                return ResourceManager.GetString("UNABLE_TO_DELETE_PROJECT_NO_NAME", resourceCulture);
            }
        }

        public static string UNABLE_TO_DOWNLOAD_SELECTED_PROJECT {
            get {
                return ResourceManager.GetString("UNABLE_TO_DOWNLOAD_SELECTED_PROJECT", resourceCulture);
            }
        }

        public static string UNABLE_TO_LOAD_PROJECT {
            get {
                return ResourceManager.GetString("UNABLE_TO_LOAD_PROJECT", resourceCulture);
            }
        }

        public static string UNABLE_TO_REMOVE_USER {
            get {
                return ResourceManager.GetString("UNABLE_TO_REMOVE_USER", resourceCulture);
            }
        }

        public static string UNABLE_TO_REMOVE_USER_WO_USERNAME {
            get {
                return ResourceManager.GetString("UNABLE_TO_REMOVE_USER_WO_USERNAME", resourceCulture);
            }
        }

        public static string UNABLE_TO_UPDATE_DIARY {
            get {
                return ResourceManager.GetString("UNABLE_TO_UPDATE_DIARY", resourceCulture);
            }
        }

        public static string UNABLE_TO_UPDATE_METADATA {
            get {
                return ResourceManager.GetString("UNABLE_TO_UPDATE_METADATA", resourceCulture);
            }
        }

        public static string UNABLE_TO_UPLOAD_PROJECT_TO_SERVER {
            get {
                return ResourceManager.GetString("UNABLE_TO_UPLOAD_PROJECT_TO_SERVER", resourceCulture);
            }
        }

        public static string UNDO_REDO_BASE_CATCHMENT_ASSIGN {
            get {
                return ResourceManager.GetString("UNDO_REDO_BASE_CATCHMENT_ASSIGN", resourceCulture);
            }
        }

        public static string UNDO_REDO_BASE_CATCHMENT_CALC {
            get {
                return ResourceManager.GetString("UNDO_REDO_BASE_CATCHMENT_CALC", resourceCulture);
            }
        }

        public static string UNDO_REDO_CREATE_MANHOLE {
            get {
                return ResourceManager.GetString("UNDO_REDO_CREATE_MANHOLE", resourceCulture);
            }
        }

        public static string UNDO_REDO_CREATE_PIPE_NETWORK {
            get {
                return ResourceManager.GetString("UNDO_REDO_CREATE_PIPE_NETWORK", resourceCulture);
            }
        }

        public static string UNDO_REDO_CROSSING_SECTIONS_EDITOR {
            get {
                return ResourceManager.GetString("UNDO_REDO_CROSSING_SECTIONS_EDITOR", resourceCulture);
            }
        }

        public static string UNDO_REDO_DATA_IMPORTING {
            get {
                return ResourceManager.GetString("UNDO_REDO_DATA_IMPORTING", resourceCulture);
            }
        }

        public static string UNDO_REDO_INITIALIZING_PROJECT_DEFAULTS {
            get {
                return ResourceManager.GetString("UNDO_REDO_INITIALIZING_PROJECT_DEFAULTS", resourceCulture);
            }
        }

        public static string UNDO_REDO_OBJECT_INFO_TAB {
            get {
                return ResourceManager.GetString("UNDO_REDO_OBJECT_INFO_TAB", resourceCulture);
            }
        }

        public static string UNDO_REDO_PARAMETERS_DIALOG_FORM {
            get {
                return ResourceManager.GetString("UNDO_REDO_PARAMETERS_DIALOG_FORM", resourceCulture);
            }
        }

        public static string UNDO_REDO_PARAMETERS_EDITING {
            get {
                return ResourceManager.GetString("UNDO_REDO_PARAMETERS_EDITING", resourceCulture);
            }
        }

        public static string UNDO_REDO_TABULAR_DATA_EDITOR {
            get {
                return ResourceManager.GetString("UNDO_REDO_TABULAR_DATA_EDITOR", resourceCulture);
            }
        }

        public static string UNDO_REDO_TABULAR_DATA_UPDATING {
            get {
                return ResourceManager.GetString("UNDO_REDO_TABULAR_DATA_UPDATING", resourceCulture);
            }
        }

        public static string UNDO_REDO_TIME_SERIES_EDITOR {
            get {
                return ResourceManager.GetString("UNDO_REDO_TIME_SERIES_EDITOR", resourceCulture);
            }
        }

        public static string UNDO_REDO_TIME_SERIES_UPDATING {
            get {
                return ResourceManager.GetString("UNDO_REDO_TIME_SERIES_UPDATING", resourceCulture);
            }
        }

        public static string UNIT_CBM_S {
            get {
                return ResourceManager.GetString("UNIT_CBM_S", resourceCulture);
            }
        }

        public static string UNIT_DAY_TIME_SPAN {
            get {
                return ResourceManager.GetString("UNIT_DAY_TIME_SPAN", resourceCulture);
            }
        }

        public static string UNIT_DEGREE_C {
            get {
                return ResourceManager.GetString("UNIT_DEGREE_C", resourceCulture);
            }
        }

        public static string UNIT_HOUR {
            get {
                return ResourceManager.GetString("UNIT_HOUR", resourceCulture);
            }
        }

        public static string UNIT_L_S {
            get {
                return ResourceManager.GetString("UNIT_L_S", resourceCulture);
            }
        }

        public static string UNIT_M {
            get {
                return ResourceManager.GetString("UNIT_M", resourceCulture);
            }
        }

        public static string UNIT_M_KM {
            get {
                return ResourceManager.GetString("UNIT_M_KM", resourceCulture);
            }
        }

        public static string UNIT_M_NN {
            get {
                return ResourceManager.GetString("UNIT_M_NN", resourceCulture);
            }
        }

        public static string UNIT_M_S {
            get {
                return ResourceManager.GetString("UNIT_M_S", resourceCulture);
            }
        }

        public static string UNIT_M2 {
            get {
                return ResourceManager.GetString("UNIT_M2", resourceCulture);
            }
        }

        public static string UNIT_M3 {
            get {
                return ResourceManager.GetString("UNIT_M3", resourceCulture);
            }
        }

        public static string UNIT_M3_S {
            get {
                return ResourceManager.GetString("UNIT_M3_S", resourceCulture);
            }
        }

        public static string UNIT_MINUTE {
            get {
                return ResourceManager.GetString("UNIT_MINUTE", resourceCulture);
            }
        }

        public static string UNIT_MM {
            get {
                return ResourceManager.GetString("UNIT_MM", resourceCulture);
            }
        }

        public static string UNIT_MWC {
            get {
                return ResourceManager.GetString("UNIT_MWC", resourceCulture);
            }
        }

        public static string UNIT_NONE {
            get {
                return ResourceManager.GetString("UNIT_NONE", resourceCulture);
            }
        }

        public static string UNIT_PER_YEAR {
            get {
                return ResourceManager.GetString("UNIT_PER_YEAR", resourceCulture);
            }
        }

        public static string UNIT_PERCENT {
            get {
                return ResourceManager.GetString("UNIT_PERCENT", resourceCulture);
            }
        }

        public static string UNIT_PROMILLE {
            get {
                return ResourceManager.GetString("UNIT_PROMILLE", resourceCulture);
            }
        }

        public static string UNIT_TIME {
            get {
                return ResourceManager.GetString("UNIT_TIME", resourceCulture);
            }
        }

        public static string UNKNOWN_ENGINE_TYPE_IN_METADATA {
            get {
                return ResourceManager.GetString("UNKNOWN_ENGINE_TYPE_IN_METADATA", resourceCulture);
            }
        }

        public static string UNKNOWN_ERROR {
            get {
                return ResourceManager.GetString("UNKNOWN_ERROR", resourceCulture);
            }
        }

        public static string UNKNOWN_ERROR_COPYING_FILES {
            get {
                return ResourceManager.GetString("UNKNOWN_ERROR_COPYING_FILES", resourceCulture);
            }
        }

        public static string UNKNOWN_ID {
            get {
                return ResourceManager.GetString("UNKNOWN_ID", resourceCulture);
            }
        }

        public static string UNSPECIFIED_BRACED {
            get {
                return ResourceManager.GetString("UNSPECIFIED_BRACED", resourceCulture);
            }
        }

        public static string UPDATE_ATTRIBUTE_INDICES_TASK_NAME {
            get {
                return ResourceManager.GetString("UPDATE_ATTRIBUTE_INDICES_TASK_NAME", resourceCulture);
            }
        }

        public static string UPDATE_CURRENT_RESULTS {
            get {
                return ResourceManager.GetString("UPDATE_CURRENT_RESULTS", resourceCulture);
            }
        }

        public static string UPDATE_DATASETS_AND_FIELDS_TASK_NAME {
            get {
                return ResourceManager.GetString("UPDATE_DATASETS_AND_FIELDS_TASK_NAME", resourceCulture);
            }
        }

        public static string UPDATE_DEFAULT_VALUE {
            get {
                return ResourceManager.GetString("UPDATE_DEFAULT_VALUE", resourceCulture);
            }
        }

        public static string UPDATE_DEFAULTS_FOR_NEW_FIELDS_TASK_NAME {
            get {
                return ResourceManager.GetString("UPDATE_DEFAULTS_FOR_NEW_FIELDS_TASK_NAME", resourceCulture);
            }
        }

        public static string UPDATE_DELETE_INFO_OPERATION {
            get {
                return ResourceManager.GetString("UPDATE_DELETE_INFO_OPERATION", resourceCulture);
            }
        }

        public static string UPDATE_EXISITNG_OBJECTS {
            get {
                return ResourceManager.GetString("UPDATE_EXISITNG_OBJECTS", resourceCulture);
            }
        }

        public static string UPDATE_EXISITNG_OBJECTS_TOOLTIP {
            get {
                return ResourceManager.GetString("UPDATE_EXISITNG_OBJECTS_TOOLTIP", resourceCulture);
            }
        }

        public static string UPDATE_IS_INITIALIZED_STATUS_TASK {
            get {
                return ResourceManager.GetString("UPDATE_IS_INITIALIZED_STATUS_TASK", resourceCulture);
            }
        }

        public static string UPDATE_MANHOLE_COORDINATES_TASK_NAME {
            get {
                return ResourceManager.GetString("UPDATE_MANHOLE_COORDINATES_TASK_NAME", resourceCulture);
            }
        }

        public static string UPDATE_PROJECT_VERSION_TASK_NAME {
            get {
                return ResourceManager.GetString("UPDATE_PROJECT_VERSION_TASK_NAME", resourceCulture);
            }
        }

        public static string UPDATE_TABULAR_DATA_COORDINATE_SYSTEM_TASK_NAME {
            get {
                return ResourceManager.GetString("UPDATE_TABULAR_DATA_COORDINATE_SYSTEM_TASK_NAME", resourceCulture);
            }
        }

        public static string UPDATING_ELEMENT {
            get {
                return ResourceManager.GetString("UPDATING_ELEMENT", resourceCulture);
            }
        }

        public static string UPLOADING {
            get {
                return ResourceManager.GetString("UPLOADING", resourceCulture);
            }
        }

        public static string USE_MAP_PROJECTION_AS_DISTANCE_TASK_NAME {
            get {
                return ResourceManager.GetString("USE_MAP_PROJECTION_AS_DISTANCE_TASK_NAME", resourceCulture);
            }
        }

        public static string USER_CANCELED {
            get {
                return ResourceManager.GetString("USER_CANCELED", resourceCulture);
            }
        }

        public static string VALIDATE_AND_REPAIR_GEOMTRY_VIA_TOOLBOX {
            get {
                return ResourceManager.GetString("VALIDATE_AND_REPAIR_GEOMTRY_VIA_TOOLBOX", resourceCulture);
            }
        }

        public static string VALIDATING_GEOMETRY {
            get {
                return ResourceManager.GetString("VALIDATING_GEOMETRY", resourceCulture);
            }
        }

        public static string VALIDATION {
            get {
                return ResourceManager.GetString("VALIDATION", resourceCulture);
            }
        }

        public static string WAITING {
            get {
                return ResourceManager.GetString("WAITING", resourceCulture);
            }
        }

        public static string WANT_TO_PROCEED_WITHOUT_PROFILE_ELEMENT_IN_LAYOUT {
            get {
                return ResourceManager.GetString("WANT_TO_PROCEED_WITHOUT_PROFILE_ELEMENT_IN_LAYOUT", resourceCulture);
            }
        }

        public static string WANT_TO_SEE_GENERATED_TS_IN_VIEWER {
            get {
                return ResourceManager.GetString("WANT_TO_SEE_GENERATED_TS_IN_VIEWER", resourceCulture);
            }
        }

        public static string WARNING_CAPTION {
            get {
                return ResourceManager.GetString("WARNING_CAPTION", resourceCulture);
            }
        }

        public static string WARNING_COMMAND_TOP_MANHOLE_TO_GROUND_LEVEL {
            get {
                return ResourceManager.GetString("WARNING_COMMAND_TOP_MANHOLE_TO_GROUND_LEVEL", resourceCulture);
            }
        }

        public static string WARNING_COUNT_TEMPLATE {
            get {
                return ResourceManager.GetString("WARNING_COUNT_TEMPLATE", resourceCulture);
            }
        }

        public static string WARNING_INPUT_DISTANCE_MUST_BE_GREATER_THEN_ZERO {
            get {
                return ResourceManager.GetString("WARNING_INPUT_DISTANCE_MUST_BE_GREATER_THEN_ZERO", resourceCulture);
            }
        }

        public static string WARNING_NO_TERRAIN_LEVEL_IN_MODEL {
            get {
                return ResourceManager.GetString("WARNING_NO_TERRAIN_LEVEL_IN_MODEL", resourceCulture);
            }
        }
    }
}
