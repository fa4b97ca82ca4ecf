namespace FOG.Project.HystemExtran7.Properties {
    public partial class Resources {
        
        public static string ERROR_CHAMBER_LEVEL_IS_NOT_DEFINED {
            get {
                return ResourceManager.GetString("ERROR_CHAMBER_LEVEL_IS_NOT_DEFINED", resourceCulture);
            }
        }
        
        public static string ERROR_CHAMBER_LEVEL_MUST_BE_ABOVE_CREST_LEVEL {
            get {
                return ResourceManager.GetString("ERROR_CHAMBER_LEVEL_MUST_BE_ABOVE_CREST_LEVEL", resourceCulture);
            }
        }
        
        public static string ERROR_CHECKING_GROUP_2D_OBJECTS {
            get {
                return ResourceManager.GetString("ERROR_CHECKING_GROUP_2D_OBJECTS", resourceCulture);
            }
        }
        
        public static string ERROR_CHECKING_GROUP_BASINS {
            get {
                return ResourceManager.GetString("ERROR_CHECKING_GROUP_BASINS", resourceCulture);
            }
        }
        
        public static string ERROR_CHECKING_GROUP_NETWORK_STRUCTURE {
            get {
                return ResourceManager.GetString("ERROR_CHECKING_GROUP_NETWORK_STRUCTURE", resourceCulture);
            }
        }
        
        public static string ERROR_CHECKING_GROUP_ORIFICE {
            get {
                return ResourceManager.GetString("ERROR_CHECKING_GROUP_ORIFICE", resourceCulture);
            }
        }
        
        public static string ERROR_CHECKING_GROUP_PIPE_MANHOLE_LEVELS {
            get {
                return ResourceManager.GetString("ERROR_CHECKING_GROUP_PIPE_MANHOLE_LEVELS", resourceCulture);
            }
        }
        
        public static string ERROR_CHECKING_GROUP_PUMPS {
            get {
                return ResourceManager.GetString("ERROR_CHECKING_GROUP_PUMPS", resourceCulture);
            }
        }
        
        public static string ERROR_CHECKING_GROUP_VALVES {
            get {
                return ResourceManager.GetString("ERROR_CHECKING_GROUP_VALVES", resourceCulture);
            }
        }
        
        public static string ERROR_CHECKING_GROUP_WEIR {
            get {
                return ResourceManager.GetString("ERROR_CHECKING_GROUP_WEIR", resourceCulture);
            }
        }
        
        public static string ERROR_CONNECTIONS_COULD_NOT_BE_FOUND {
            get {
                return ResourceManager.GetString("ERROR_CONNECTIONS_COULD_NOT_BE_FOUND", resourceCulture);
            }
        }
        
        public static string ERROR_COULD_NOT_ASSIGN_CLASS_BREAKS {
            get {
                return ResourceManager.GetString("ERROR_COULD_NOT_ASSIGN_CLASS_BREAKS", resourceCulture);
            }
        }
        
        public static string ERROR_COULD_NOT_CONVERT_CROSS_SECTION_TEMPLATE {
            get {
                return ResourceManager.GetString("ERROR_COULD_NOT_CONVERT_CROSS_SECTION_TEMPLATE", resourceCulture);
            }
        }
        
        public static string ERROR_COULD_NOT_IMPORT_PIPE_WITHOUT_GEOMETRY_NOR_MANHOLES_TEMPLATE {
            get {
                return ResourceManager.GetString("ERROR_COULD_NOT_IMPORT_PIPE_WITHOUT_GEOMETRY_NOR_MANHOLES_TEMPLATE", resourceCulture);
            }
        }
        
        public static string ERROR_COULD_NOT_LOAD_MODEL_FROM_DIRECTORY {
            get {
                return ResourceManager.GetString("ERROR_COULD_NOT_LOAD_MODEL_FROM_DIRECTORY", resourceCulture);
            }
        }
        
        public static string ERROR_COULD_NOT_LOAD_RESULTS_FROM_DIRECTORY {
            get {
                return ResourceManager.GetString("ERROR_COULD_NOT_LOAD_RESULTS_FROM_DIRECTORY", resourceCulture);
            }
        }
        
        public static string ERROR_COULD_NOT_OPEN_TABLE_IN_GEODATABASE_TEMPLATE {
            get {
                return ResourceManager.GetString("ERROR_COULD_NOT_OPEN_TABLE_IN_GEODATABASE_TEMPLATE", resourceCulture);
            }
        }
        
        public static string ERROR_COULD_NOT_OPEN_WORKSPACE {
            get {
                return ResourceManager.GetString("ERROR_COULD_NOT_OPEN_WORKSPACE", resourceCulture);
            }
        }
        
        public static string ERROR_COULD_NOT_OPEN_WORKSPACE_TEMPLATE {
            get {
                return ResourceManager.GetString("ERROR_COULD_NOT_OPEN_WORKSPACE_TEMPLATE", resourceCulture);
            }
        }
        
        public static string ERROR_COUPLING_MANHOLE_MAY_NOT_BE_PRESSURE_TIGHT {
            get {
                return ResourceManager.GetString("ERROR_COUPLING_MANHOLE_MAY_NOT_BE_PRESSURE_TIGHT", resourceCulture);
            }
        }
        
        public static string ERROR_COUPLING_MANHOLES_MAY_NOT_BE_FICTICOUS_OUTOFSERVICE_OR_FILLED {
            get {
                return ResourceManager.GetString("ERROR_COUPLING_MANHOLES_MAY_NOT_BE_FICTICOUS_OUTOFSERVICE_OR_FILLED", resourceCulture);
            }
        }
        
        public static string ERROR_CREATING_ASSIGNMENT_LINES_DUE_TO_GEOMETRY_ERROR {
            get {
                return ResourceManager.GetString("ERROR_CREATING_ASSIGNMENT_LINES_DUE_TO_GEOMETRY_ERROR", resourceCulture);
            }
        }
        
        public static string ERROR_CROSSING_SECTION_DOES_NOT_EXIST {
            get {
                return ResourceManager.GetString("ERROR_CROSSING_SECTION_DOES_NOT_EXIST", resourceCulture);
            }
        }
        
        public static string ERROR_DIRECTORY_DOESNT_EXIST {
            get {
                return ResourceManager.GetString("ERROR_DIRECTORY_DOESNT_EXIST", resourceCulture);
            }
        }
        
        public static string ERROR_DIRECTORY_DOESNT_EXIST_ANYMORE {
            get {
                return ResourceManager.GetString("ERROR_DIRECTORY_DOESNT_EXIST_ANYMORE", resourceCulture);
            }
        }
        
        public static string ERROR_FICTICIOUS_OUTOFSERVICE_OR_FILLED_MANHOLE_MAY_NOT_BE_USED_FOR_2D_COUPLING {
            get {
                return ResourceManager.GetString("ERROR_FICTICIOUS_OUTOFSERVICE_OR_FILLED_MANHOLE_MAY_NOT_BE_USED_FOR_2D_COUPLING", resourceCulture);
            }
        }
        
        public static string ERROR_INVALID_CAST_EXCEPTION {
            get {
                return ResourceManager.GetString("ERROR_INVALID_CAST_EXCEPTION", resourceCulture);
            }
        }
        
        public static string ERROR_INVALID_CROSS_SECTION {
            get {
                return ResourceManager.GetString("ERROR_INVALID_CROSS_SECTION", resourceCulture);
            }
        }
        
        public static string ERROR_INVALID_CROSS_SECTION_ID {
            get {
                return ResourceManager.GetString("ERROR_INVALID_CROSS_SECTION_ID", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_BASIN_INITIAL_LEVEL_BELOW_MANHOLE {
            get {
                return ResourceManager.GetString("ERROR_LAYER_BASIN_INITIAL_LEVEL_BELOW_MANHOLE", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_BASIN_MAX_WATER_LEVEL_ABOVE_MANHOLE_LEVEL {
            get {
                return ResourceManager.GetString("ERROR_LAYER_BASIN_MAX_WATER_LEVEL_ABOVE_MANHOLE_LEVEL", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_BASIN_MIN_WATER_LEVEL_BELOW_MANHOLE_LEVEL {
            get {
                return ResourceManager.GetString("ERROR_LAYER_BASIN_MIN_WATER_LEVEL_BELOW_MANHOLE_LEVEL", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_CHAMBER_LEVEL_ABOVE_LOWER_MANHOLE {
            get {
                return ResourceManager.GetString("ERROR_LAYER_CHAMBER_LEVEL_ABOVE_LOWER_MANHOLE", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_CHAMBER_LEVEL_ABOVE_UPPER_MANHOLE {
            get {
                return ResourceManager.GetString("ERROR_LAYER_CHAMBER_LEVEL_ABOVE_UPPER_MANHOLE", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_CHAMBER_LEVEL_BELOW_LOWER_MANHOLE {
            get {
                return ResourceManager.GetString("ERROR_LAYER_CHAMBER_LEVEL_BELOW_LOWER_MANHOLE", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_CHAMBER_LEVEL_BELOW_UPPER_MANHOLE {
            get {
                return ResourceManager.GetString("ERROR_LAYER_CHAMBER_LEVEL_BELOW_UPPER_MANHOLE", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_CREST_LEVEL_ABOVE_LOWER_MANHOLE {
            get {
                return ResourceManager.GetString("ERROR_LAYER_CREST_LEVEL_ABOVE_LOWER_MANHOLE", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_CREST_LEVEL_ABOVE_UPPER_MANHOLE {
            get {
                return ResourceManager.GetString("ERROR_LAYER_CREST_LEVEL_ABOVE_UPPER_MANHOLE", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_CREST_LEVEL_BELOW_LOWER_MANHOLE {
            get {
                return ResourceManager.GetString("ERROR_LAYER_CREST_LEVEL_BELOW_LOWER_MANHOLE", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_CREST_LEVEL_BELOW_UPPER_MANHOLE {
            get {
                return ResourceManager.GetString("ERROR_LAYER_CREST_LEVEL_BELOW_UPPER_MANHOLE", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_INVALID_CONNECTIONS {
            get {
                return ResourceManager.GetString("ERROR_LAYER_INVALID_CONNECTIONS", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_MANHOLE_BOTTOM_ABOVE_PIPE_BOTTOM {
            get {
                return ResourceManager.GetString("ERROR_LAYER_MANHOLE_BOTTOM_ABOVE_PIPE_BOTTOM", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_MANHOLE_TOP_BELOW_PIPE_TOP_LEVEL {
            get {
                return ResourceManager.GetString("ERROR_LAYER_MANHOLE_TOP_BELOW_PIPE_TOP_LEVEL", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_MANHOLES_MISSING_PIPES {
            get {
                return ResourceManager.GetString("ERROR_LAYER_MANHOLES_MISSING_PIPES", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_MANHOLES_WITHOUT_TOP_BOTTOM_LEVELS {
            get {
                return ResourceManager.GetString("ERROR_LAYER_MANHOLES_WITHOUT_TOP_BOTTOM_LEVELS", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_MORE_THAN_ONE_UPSTREAM_PIPE {
            get {
                return ResourceManager.GetString("ERROR_LAYER_MORE_THAN_ONE_UPSTREAM_PIPE", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_NOT_UNIQUE_BOUNDARY_ID {
            get {
                return ResourceManager.GetString("ERROR_LAYER_NOT_UNIQUE_BOUNDARY_ID", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_ORIFICE_BOTTOM_LINE_ABOVE_MANHOLE_TOP_LEVEL {
            get {
                return ResourceManager.GetString("ERROR_LAYER_ORIFICE_BOTTOM_LINE_ABOVE_MANHOLE_TOP_LEVEL", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_PARALLEL_PIPES {
            get {
                return ResourceManager.GetString("ERROR_LAYER_PARALLEL_PIPES", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_PIPE_AND_CROSS_SECTION_HEIGHTWIDTH {
            get {
                return ResourceManager.GetString("ERROR_LAYER_PIPE_AND_CROSS_SECTION_HEIGHTWIDTH", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_PIPE_BOTTOM_BELOW_MANHOLE_BOTTOM {
            get {
                return ResourceManager.GetString("ERROR_LAYER_PIPE_BOTTOM_BELOW_MANHOLE_BOTTOM", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_PIPE_INVERT_STEP {
            get {
                return ResourceManager.GetString("ERROR_LAYER_PIPE_INVERT_STEP", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_PIPE_TOP_ABOVE_MANHOLE_TOP_LEVEL {
            get {
                return ResourceManager.GetString("ERROR_LAYER_PIPE_TOP_ABOVE_MANHOLE_TOP_LEVEL", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_PIPES_MISSING_MANHOLES {
            get {
                return ResourceManager.GetString("ERROR_LAYER_PIPES_MISSING_MANHOLES", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_PIPES_WITH_NO_DIMENSION {
            get {
                return ResourceManager.GetString("ERROR_LAYER_PIPES_WITH_NO_DIMENSION", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_PIPES_WITH_NO_RAINGAUGE_ASSIGNED {
            get {
                return ResourceManager.GetString("ERROR_LAYER_PIPES_WITH_NO_RAINGAUGE_ASSIGNED", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_PIPES_WITH_SAME_FROM_AND_TO_MANHOLES {
            get {
                return ResourceManager.GetString("ERROR_LAYER_PIPES_WITH_SAME_FROM_AND_TO_MANHOLES", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_PIPES_WITH_SAME_FROM_AND_TO_MANHOLES1 {
            get {
                return ResourceManager.GetString("ERROR_LAYER_PIPES_WITH_SAME_FROM_AND_TO_MANHOLES1", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_PIPES_WITH_UNSPECIFIED_CROSS_SECTIONS {
            get {
                return ResourceManager.GetString("ERROR_LAYER_PIPES_WITH_UNSPECIFIED_CROSS_SECTIONS", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_PIPES_WITHOUT_FROM_TO_LEVELS {
            get {
                return ResourceManager.GetString("ERROR_LAYER_PIPES_WITHOUT_FROM_TO_LEVELS", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_PUMP_INCONSISTENT_LEVELS {
            get {
                return ResourceManager.GetString("ERROR_LAYER_PUMP_INCONSISTENT_LEVELS", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_PUMP_START_STOP_LEVEL_BELOW_MANHOLE {
            get {
                return ResourceManager.GetString("ERROR_LAYER_PUMP_START_STOP_LEVEL_BELOW_MANHOLE", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_START_STOP_PUMP_LEVEL_ABOVE_MANHOLE {
            get {
                return ResourceManager.GetString("ERROR_LAYER_START_STOP_PUMP_LEVEL_ABOVE_MANHOLE", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_SUBNETWORKS {
            get {
                return ResourceManager.GetString("ERROR_LAYER_SUBNETWORKS", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_VALVE_INCONSISTENT_LEVELS {
            get {
                return ResourceManager.GetString("ERROR_LAYER_VALVE_INCONSISTENT_LEVELS", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_VALVE_MAX_LEVEL_ABOVE_LOWER_PIPE {
            get {
                return ResourceManager.GetString("ERROR_LAYER_VALVE_MAX_LEVEL_ABOVE_LOWER_PIPE", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_VALVE_MAX_LEVEL_ABOVE_UPPER_PIPE {
            get {
                return ResourceManager.GetString("ERROR_LAYER_VALVE_MAX_LEVEL_ABOVE_UPPER_PIPE", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_VALVE_MIN_LEVEL_BELOW_LOWER_MANHOLE {
            get {
                return ResourceManager.GetString("ERROR_LAYER_VALVE_MIN_LEVEL_BELOW_LOWER_MANHOLE", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_VALVE_MIN_LEVEL_BELOW_UPPER_MANHOLE {
            get {
                return ResourceManager.GetString("ERROR_LAYER_VALVE_MIN_LEVEL_BELOW_UPPER_MANHOLE", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_VALVE_MORE_THAN_ONE_DOWNSTREAM_PIPE {
            get {
                return ResourceManager.GetString("ERROR_LAYER_VALVE_MORE_THAN_ONE_DOWNSTREAM_PIPE", resourceCulture);
            }
        }
        
        public static string ERROR_LAYER_WEIR_CREST_LEVEL_ABOVE_CHAMBER_LEVEL {
            get {
                return ResourceManager.GetString("ERROR_LAYER_WEIR_CREST_LEVEL_ABOVE_CHAMBER_LEVEL", resourceCulture);
            }
        }
        
        public static string ERROR_LAYERS_HAVE_BEEN_LOADED {
            get {
                return ResourceManager.GetString("ERROR_LAYERS_HAVE_BEEN_LOADED", resourceCulture);
            }
        }
        
        public static string ERROR_MORE_THAN_ONE_CAD_FILE_WERE_SELECTED {
            get {
                return ResourceManager.GetString("ERROR_MORE_THAN_ONE_CAD_FILE_WERE_SELECTED", resourceCulture);
            }
        }
        
        public static string ERROR_MOVIE_GENERATION_FAILED {
            get {
                return ResourceManager.GetString("ERROR_MOVIE_GENERATION_FAILED", resourceCulture);
            }
        }
        
        public static string ERROR_NAME_OF_2D_COUPLING_ELEMENT_MUST_NOT_CONTAIN_SPACES {
            get {
                return ResourceManager.GetString("ERROR_NAME_OF_2D_COUPLING_ELEMENT_MUST_NOT_CONTAIN_SPACES", resourceCulture);
            }
        }
        
        public static string ERROR_NAME_OF_2D_OBJECT_MUST_NOT_CONTAIN_SPACES {
            get {
                return ResourceManager.GetString("ERROR_NAME_OF_2D_OBJECT_MUST_NOT_CONTAIN_SPACES", resourceCulture);
            }
        }
        
        public static string ERROR_NO_BOUNDARY_PROVIDED {
            get {
                return ResourceManager.GetString("ERROR_NO_BOUNDARY_PROVIDED", resourceCulture);
            }
        }
        
        public static string ERROR_NO_CLIP_FEATURES_REMAIN {
            get {
                return ResourceManager.GetString("ERROR_NO_CLIP_FEATURES_REMAIN", resourceCulture);
            }
        }
        
        public static string ERROR_NOT_SUPPORTED_WORKSPACE_TYPE {
            get {
                return ResourceManager.GetString("ERROR_NOT_SUPPORTED_WORKSPACE_TYPE", resourceCulture);
            }
        }
        
        public static string ERROR_NOT_UNIQUE_ID_IN_EXTERNAL_LAYER {
            get {
                return ResourceManager.GetString("ERROR_NOT_UNIQUE_ID_IN_EXTERNAL_LAYER", resourceCulture);
            }
        }
        
        public static string ERROR_PIPE_DOES_NOT_HAVE_CROSSING_SECTION {
            get {
                return ResourceManager.GetString("ERROR_PIPE_DOES_NOT_HAVE_CROSSING_SECTION", resourceCulture);
            }
        }
        
        public static string ERROR_POLYGON_COLLECTION_IS_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_POLYGON_COLLECTION_IS_EMPTY", resourceCulture);
            }
        }
        
        public static string ERROR_PRESSURE_TIGHT_MANHOLE_MAY_NOT_BE_COUPLING_ENABLED {
            get {
                return ResourceManager.GetString("ERROR_PRESSURE_TIGHT_MANHOLE_MAY_NOT_BE_COUPLING_ENABLED", resourceCulture);
            }
        }
        
        public static string ERROR_RAIN_SERIES_ALREADY_CONTAINS_VALUES {
            get {
                return ResourceManager.GetString("ERROR_RAIN_SERIES_ALREADY_CONTAINS_VALUES", resourceCulture);
            }
        }
        
        public static string ERROR_SITE_AREA_WITH_2D_RUNOFF_GENERATION_NAME_MUST_NOT_CONTAIN_SPACES {
            get {
                return ResourceManager.GetString("ERROR_SITE_AREA_WITH_2D_RUNOFF_GENERATION_NAME_MUST_NOT_CONTAIN_SPACES", resourceCulture);
            }
        }
        
        public static string ERROR_STAGING_GEODATABASE_WAS_NOT_CREATED {
            get {
                return ResourceManager.GetString("ERROR_STAGING_GEODATABASE_WAS_NOT_CREATED", resourceCulture);
            }
        }
        
        public static string ERROR_VALUE_MUST_NOT_BE_EMPTY {
            get {
                return ResourceManager.GetString("ERROR_VALUE_MUST_NOT_BE_EMPTY", resourceCulture);
            }
        }
        
        public static string ERROR_WRONG_MAPPING_FILE_SELECTED {
            get {
                return ResourceManager.GetString("ERROR_WRONG_MAPPING_FILE_SELECTED", resourceCulture);
            }
        }
        
        public static string ESTATE_AREAS_EDITOR_TITLE {
            get {
                return ResourceManager.GetString("ESTATE_AREAS_EDITOR_TITLE", resourceCulture);
            }
        }
        
        public static string ESTATE_AREAS_GROUP_NAME {
            get {
                return ResourceManager.GetString("ESTATE_AREAS_GROUP_NAME", resourceCulture);
            }
        }
        
        public static string ESTIMATING_IMPORT_SIZE {
            get {
                return ResourceManager.GetString("ESTIMATING_IMPORT_SIZE", resourceCulture);
            }
        }
        
        public static string EVAPORATION_ASSISTANT {
            get {
                return ResourceManager.GetString("EVAPORATION_ASSISTANT", resourceCulture);
            }
        }
        
        public static string EXCEEDING_FALSE {
            get {
                return ResourceManager.GetString("EXCEEDING_FALSE", resourceCulture);
            }
        }
        
        public static string EXCEEDING_TRUE {
            get {
                return ResourceManager.GetString("EXCEEDING_TRUE", resourceCulture);
            }
        }
        
        public static string EXPORT_ERROR_TEMPLATE {
            get {
                return ResourceManager.GetString("EXPORT_ERROR_TEMPLATE", resourceCulture);
            }
        }
        
        public static string EXPORT_FINISHED {
            get {
                return ResourceManager.GetString("EXPORT_FINISHED", resourceCulture);
            }
        }
        
        public static string EXPORT_LEFT_VALIDATION_ERRORS_TEMPLATE {
            get {
                return ResourceManager.GetString("EXPORT_LEFT_VALIDATION_ERRORS_TEMPLATE", resourceCulture);
            }
        }
        
        public static string EXPORT_MODE_ALL {
            get {
                return ResourceManager.GetString("EXPORT_MODE_ALL", resourceCulture);
            }
        }
        
        public static string EXPORT_MODE_NEW_ELEMENTS {
            get {
                return ResourceManager.GetString("EXPORT_MODE_NEW_ELEMENTS", resourceCulture);
            }
        }
        
        public static string EXPORT_MODE_NEW_MDB_REPLACE {
            get {
                return ResourceManager.GetString("EXPORT_MODE_NEW_MDB_REPLACE", resourceCulture);
            }
        }
        
        public static string EXPORT_MODE_UPDATE {
            get {
                return ResourceManager.GetString("EXPORT_MODE_UPDATE", resourceCulture);
            }
        }
        
        public static string EXPORT_OF_MODEL_SUCCESSFUL {
            get {
                return ResourceManager.GetString("EXPORT_OF_MODEL_SUCCESSFUL", resourceCulture);
            }
        }
        
        public static string EXPORT_OF_MODEL_SUCCESSFUL_DO_YOU_WANT_TO_OPEN_QUESTION {
            get {
                return ResourceManager.GetString("EXPORT_OF_MODEL_SUCCESSFUL_DO_YOU_WANT_TO_OPEN_QUESTION", resourceCulture);
            }
        }
        
        public static string EXPORT_TO_HE7_NATIVE {
            get {
                return ResourceManager.GetString("EXPORT_TO_HE7_NATIVE", resourceCulture);
            }
        }
        
        public static string EXPORT_TO_MDB {
            get {
                return ResourceManager.GetString("EXPORT_TO_MDB", resourceCulture);
            }
        }
        
        public static string EXPORT_TO_MDB_REQUIRES_PATH_AND_EXPORT_MODE {
            get {
                return ResourceManager.GetString("EXPORT_TO_MDB_REQUIRES_PATH_AND_EXPORT_MODE", resourceCulture);
            }
        }
        
        public static string EXPORT_TO_NET_FILE_FAILED {
            get {
                return ResourceManager.GetString("EXPORT_TO_NET_FILE_FAILED", resourceCulture);
            }
        }
        
        public static string EXPORT_TO_NET_FILE_TEMPLATE {
            get {
                return ResourceManager.GetString("EXPORT_TO_NET_FILE_TEMPLATE", resourceCulture);
            }
        }
        
        public static string EXPORT_TO_SON {
            get {
                return ResourceManager.GetString("EXPORT_TO_SON", resourceCulture);
            }
        }
        
        public static string EXPORT_VALIDATION_ERROR_MESSAGE_TEMPLATE {
            get {
                return ResourceManager.GetString("EXPORT_VALIDATION_ERROR_MESSAGE_TEMPLATE", resourceCulture);
            }
        }
        
        public static string EXTERNAL_AREA_ASSGNED_TO_SANITARY_MANHOLE {
            get {
                return ResourceManager.GetString("EXTERNAL_AREA_ASSGNED_TO_SANITARY_MANHOLE", resourceCulture);
            }
        }
        
        public static string EXTERNAL_AREA_DOES_NOT_CORRESPOND_TO_CN_AREAS_TEMPLATE {
            get {
                return ResourceManager.GetString("EXTERNAL_AREA_DOES_NOT_CORRESPOND_TO_CN_AREAS_TEMPLATE", resourceCulture);
            }
        }
        
        public static string EXTERNAL_AREA_EDITOR_TITLE {
            get {
                return ResourceManager.GetString("EXTERNAL_AREA_EDITOR_TITLE", resourceCulture);
            }
        }
        
        public static string EXTERNAL_AREA_GROUP_NAME {
            get {
                return ResourceManager.GetString("EXTERNAL_AREA_GROUP_NAME", resourceCulture);
            }
        }
        
        public static string EXTRAN_2D_GROUP_SIMULATION_IS_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("EXTRAN_2D_GROUP_SIMULATION_IS_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        public static string EXTRAN_FORMAT_CLASS {
            get {
                return ResourceManager.GetString("EXTRAN_FORMAT_CLASS", resourceCulture);
            }
        }
        
        public static string EXTRAN_HEIGHT_CHANGE_WARNING_MESSAGE {
            get {
                return ResourceManager.GetString("EXTRAN_HEIGHT_CHANGE_WARNING_MESSAGE", resourceCulture);
            }
        }
        
        public static string EXTRAN_PARAMETER_DIALOG {
            get {
                return ResourceManager.GetString("EXTRAN_PARAMETER_DIALOG", resourceCulture);
            }
        }
        
        public static string EXTRAN_PARAMETER_SET_DOES_NOT_REF_HYSTEM {
            get {
                return ResourceManager.GetString("EXTRAN_PARAMETER_SET_DOES_NOT_REF_HYSTEM", resourceCulture);
            }
        }
        
        public static string EXTRAN_PARAMETER_SET_NOT_PROVIDED {
            get {
                return ResourceManager.GetString("EXTRAN_PARAMETER_SET_NOT_PROVIDED", resourceCulture);
            }
        }
        
        public static string EXTRAN_WIDTH_CHANGE_WARNING_MESSAGE {
            get {
                return ResourceManager.GetString("EXTRAN_WIDTH_CHANGE_WARNING_MESSAGE", resourceCulture);
            }
        }
        
        public static string FAILDE_TO_OPEN_FEATURE_CLASS_FROM_GEODATABASE {
            get {
                return ResourceManager.GetString("FAILDE_TO_OPEN_FEATURE_CLASS_FROM_GEODATABASE", resourceCulture);
            }
        }
        
        public static string FAILED_TO_BUILD_CONNECTION_LINES {
            get {
                return ResourceManager.GetString("FAILED_TO_BUILD_CONNECTION_LINES", resourceCulture);
            }
        }
        
        public static string FAILED_TO_FILL_CATCHMENT_AREA_TEMPLATE {
            get {
                return ResourceManager.GetString("FAILED_TO_FILL_CATCHMENT_AREA_TEMPLATE", resourceCulture);
            }
        }
        
        public static string FAILED_TO_GET_RAIN_RASTER_REPOSITORY_INFO {
            get {
                return ResourceManager.GetString("FAILED_TO_GET_RAIN_RASTER_REPOSITORY_INFO", resourceCulture);
            }
        }
        
        public static string FAILED_TO_IMPORT_DURING_EDIT_MODE_WITH_SPATIAL_INDEX_CONSERVED {
            get {
                return ResourceManager.GetString("FAILED_TO_IMPORT_DURING_EDIT_MODE_WITH_SPATIAL_INDEX_CONSERVED", resourceCulture);
            }
        }
        
        public static string FAILED_TO_IMPORT_VIRTUAL_AREA_WITH_GEOMETRY_NEITHER_POINT_NOR_AREA {
            get {
                return ResourceManager.GetString("FAILED_TO_IMPORT_VIRTUAL_AREA_WITH_GEOMETRY_NEITHER_POINT_NOR_AREA", resourceCulture);
            }
        }
        
        public static string FAILED_TO_OPEN_GEODATABASE {
            get {
                return ResourceManager.GetString("FAILED_TO_OPEN_GEODATABASE", resourceCulture);
            }
        }
        
        public static string FAILED_TO_OPEN_INPUT_RASTER_TEMPLATE {
            get {
                return ResourceManager.GetString("FAILED_TO_OPEN_INPUT_RASTER_TEMPLATE", resourceCulture);
            }
        }
        
        public static string FAILURES_IN_FILL_CATCHMENT_HEADER {
            get {
                return ResourceManager.GetString("FAILURES_IN_FILL_CATCHMENT_HEADER", resourceCulture);
            }
        }
    }
}
