namespace FOG.Project.HystemExtran7.Properties {
    
    
    public partial class Resources {
        
        public static string LABELING_CATCHMENT_LAYER_NAME {
            get {
                return ResourceManager.GetString("LABELING_CATCHMENT_LAYER_NAME", resourceCulture);
            }
        }
        
        public static string LABELING_GREEN_LAYER_NAME {
            get {
                return ResourceManager.GetString("LABELING_GREEN_LAYER_NAME", resourceCulture);
            }
        }
        
        public static string LABELING_POINT_RUNOFF_SOURCE_LAYER_NAME {
            get {
                return ResourceManager.GetString("LABELING_POINT_RUNOFF_SOURCE_LAYER_NAME", resourceCulture);
            }
        }
        
        public static string LABELING_ROAD_LAYER_NAME {
            get {
                return ResourceManager.GetString("LABELING_ROAD_LAYER_NAME", resourceCulture);
            }
        }
        
        public static string LABELING_SANITARY_CATCHMENT_LAYER_NAME {
            get {
                return ResourceManager.GetString("LABELING_SANITARY_CATCHMENT_LAYER_NAME", resourceCulture);
            }
        }
        
        public static string LABELING_WATER_LAYER_NAME {
            get {
                return ResourceManager.GetString("LABELING_WATER_LAYER_NAME", resourceCulture);
            }
        }
        
        public static string LABELLING_VIRTUAL_AREA_LAYER_NAME {
            get {
                return ResourceManager.GetString("LABELLING_VIRTUAL_AREA_LAYER_NAME", resourceCulture);
            }
        }
        
        public static string LENGTH_OF_PIPES_CHANGED_DUE_TO_MANHOLE_COORDINATE_SHIFT {
            get {
                return ResourceManager.GetString("LENGTH_OF_PIPES_CHANGED_DUE_TO_MANHOLE_COORDINATE_SHIFT", resourceCulture);
            }
        }
        
        public static string LIMITATION_IS_POSSIBLY_CREATED_TEMPLATE {
            get {
                return ResourceManager.GetString("LIMITATION_IS_POSSIBLY_CREATED_TEMPLATE", resourceCulture);
            }
        }
        
        public static string LITTLE {
            get {
                return ResourceManager.GetString("LITTLE", resourceCulture);
            }
        }
        
        public static string LOAD_RESULT_AS_RASTER {
            get {
                return ResourceManager.GetString("LOAD_RESULT_AS_RASTER", resourceCulture);
            }
        }
        
        public static string LOADING_CURRENT_RESULTS_TO_TABLES {
            get {
                return ResourceManager.GetString("LOADING_CURRENT_RESULTS_TO_TABLES", resourceCulture);
            }
        }
        
        public static string LOCAL_DUPLICATES_LAYER_NAME {
            get {
                return ResourceManager.GetString("LOCAL_DUPLICATES_LAYER_NAME", resourceCulture);
            }
        }
        
        public static string LONGITUDINAL_SECTION_CONFIG {
            get {
                return ResourceManager.GetString("LONGITUDINAL_SECTION_CONFIG", resourceCulture);
            }
        }
        
        public static string LZ_CLASS_KEIN_SANIERUNGSBEDARF {
            get {
                return ResourceManager.GetString("LZ_CLASS_KEIN_SANIERUNGSBEDARF", resourceCulture);
            }
        }
        
        public static string LZ_CLASS_KURZFRISTIGER_SANIERUNGSBEDARF {
            get {
                return ResourceManager.GetString("LZ_CLASS_KURZFRISTIGER_SANIERUNGSBEDARF", resourceCulture);
            }
        }
        
        public static string LZ_CLASS_LANGFRISTIGER_SANIERUNGSBEDARF {
            get {
                return ResourceManager.GetString("LZ_CLASS_LANGFRISTIGER_SANIERUNGSBEDARF", resourceCulture);
            }
        }
        
        public static string LZ_CLASS_MITTELFRISTIGER_SANIERUNGSBEDARF {
            get {
                return ResourceManager.GetString("LZ_CLASS_MITTELFRISTIGER_SANIERUNGSBEDARF", resourceCulture);
            }
        }
        
        public static string LZ_CLASS_SEHR_LANGFRISTIGER_SANIERUNGSBEDARF {
            get {
                return ResourceManager.GetString("LZ_CLASS_SEHR_LANGFRISTIGER_SANIERUNGSBEDARF", resourceCulture);
            }
        }
        
        public static string LZ_CLASS_SOFORTIGER_SANIERUGNSBEDARF {
            get {
                return ResourceManager.GetString("LZ_CLASS_SOFORTIGER_SANIERUGNSBEDARF", resourceCulture);
            }
        }
        
        public static string MANAGE_PARAMETER_SETS_COMMAND {
            get {
                return ResourceManager.GetString("MANAGE_PARAMETER_SETS_COMMAND", resourceCulture);
            }
        }
        
        public static string MANAGE_STREETS_COMMAND {
            get {
                return ResourceManager.GetString("MANAGE_STREETS_COMMAND", resourceCulture);
            }
        }
        
        public static string MANHOLE_BOTTOM_IS_HIGHER_THAN_PIPE_KEEP_PREVIOUS {
            get {
                return ResourceManager.GetString("MANHOLE_BOTTOM_IS_HIGHER_THAN_PIPE_KEEP_PREVIOUS", resourceCulture);
            }
        }
        
        public static string MANHOLE_DEPTH {
            get {
                return ResourceManager.GetString("MANHOLE_DEPTH", resourceCulture);
            }
        }
        
        public static string MANHOLE_EDITOR_TITLE {
            get {
                return ResourceManager.GetString("MANHOLE_EDITOR_TITLE", resourceCulture);
            }
        }
        
        public static string MANHOLE_GROUP_NAME {
            get {
                return ResourceManager.GetString("MANHOLE_GROUP_NAME", resourceCulture);
            }
        }
        
        public static string MANHOLE_HAS_NO_GEOMETRY_TEMPLATE {
            get {
                return ResourceManager.GetString("MANHOLE_HAS_NO_GEOMETRY_TEMPLATE", resourceCulture);
            }
        }
        
        public static string MANHOLE_LEVEL {
            get {
                return ResourceManager.GetString("MANHOLE_LEVEL", resourceCulture);
            }
        }
        
        public static string MANHOLE_LEVEL_SHORT {
            get {
                return ResourceManager.GetString("MANHOLE_LEVEL_SHORT", resourceCulture);
            }
        }
        
        public static string MANHOLE_OVERFLOW_VOLUME {
            get {
                return ResourceManager.GetString("MANHOLE_OVERFLOW_VOLUME", resourceCulture);
            }
        }
        
        public static string MANHOLE_OVERFLOW_VOLUME_SHORT {
            get {
                return ResourceManager.GetString("MANHOLE_OVERFLOW_VOLUME_SHORT", resourceCulture);
            }
        }
        
        public static string MANHOLE_TOP_LEVELS {
            get {
                return ResourceManager.GetString("MANHOLE_TOP_LEVELS", resourceCulture);
            }
        }
        
        public static string MANHOLE_WITH_INFLOW_CAPACITY_HAS_NO_SURFACE_AREA {
            get {
                return ResourceManager.GetString("MANHOLE_WITH_INFLOW_CAPACITY_HAS_NO_SURFACE_AREA", resourceCulture);
            }
        }
        
        public static string Manning_STRICKLER_VALUE {
            get {
                return ResourceManager.GetString("Manning_STRICKLER_VALUE", resourceCulture);
            }
        }
        
        public static string MANUAL_ASSIGNMENT_AREA_CANNOT_BE_ASSIGNED {
            get {
                return ResourceManager.GetString("MANUAL_ASSIGNMENT_AREA_CANNOT_BE_ASSIGNED", resourceCulture);
            }
        }
        
        public static string MANUAL_ASSIGNMENT_AREA_CANNOT_BE_ASSIGNED1 {
            get {
                return ResourceManager.GetString("MANUAL_ASSIGNMENT_AREA_CANNOT_BE_ASSIGNED1", resourceCulture);
            }
        }
        
        public static string MANUAL_ASSIGNMENT_NO_RUNOFF {
            get {
                return ResourceManager.GetString("MANUAL_ASSIGNMENT_NO_RUNOFF", resourceCulture);
            }
        }
        
        public static string MANUAL_ASSIGNMENT_OVERLAPS_CATCHMENTS {
            get {
                return ResourceManager.GetString("MANUAL_ASSIGNMENT_OVERLAPS_CATCHMENTS", resourceCulture);
            }
        }
        
        public static string MANUAL_ASSIGNMENT_SITE_DATA_TYPE {
            get {
                return ResourceManager.GetString("MANUAL_ASSIGNMENT_SITE_DATA_TYPE", resourceCulture);
            }
        }
        
        public static string MANUAL_ASSIGNMENT_TARGET_CATCHMENT {
            get {
                return ResourceManager.GetString("MANUAL_ASSIGNMENT_TARGET_CATCHMENT", resourceCulture);
            }
        }
        
        public static string MANUAL_ASSIGNMENT_TOOL {
            get {
                return ResourceManager.GetString("MANUAL_ASSIGNMENT_TOOL", resourceCulture);
            }
        }
        
        public static string MANUAL_UNASSIGN_TOOL {
            get {
                return ResourceManager.GetString("MANUAL_UNASSIGN_TOOL", resourceCulture);
            }
        }
        
        public static string MAX_VELOCITY {
            get {
                return ResourceManager.GetString("MAX_VELOCITY", resourceCulture);
            }
        }
        
        public static string MAX_VOLUME {
            get {
                return ResourceManager.GetString("MAX_VOLUME", resourceCulture);
            }
        }
        
        public static string MAX_WATERLEVEL {
            get {
                return ResourceManager.GetString("MAX_WATERLEVEL", resourceCulture);
            }
        }
        
        public static string MAXIMUM_INVERT_LEVEL {
            get {
                return ResourceManager.GetString("MAXIMUM_INVERT_LEVEL", resourceCulture);
            }
        }
        
        public static string MDB_EXPORT_NO_DATABASE_TO_OPEN {
            get {
                return ResourceManager.GetString("MDB_EXPORT_NO_DATABASE_TO_OPEN", resourceCulture);
            }
        }
        
        public static string MEASURE_EDITOR_TITLE {
            get {
                return ResourceManager.GetString("MEASURE_EDITOR_TITLE", resourceCulture);
            }
        }
        
        public static string MEASURE_GROUP_NAME {
            get {
                return ResourceManager.GetString("MEASURE_GROUP_NAME", resourceCulture);
            }
        }
        
        public static string MEASURE_TYPE {
            get {
                return ResourceManager.GetString("MEASURE_TYPE", resourceCulture);
            }
        }
        
        public static string MESSAGE_AREA_STORING_PROGRESS {
            get {
                return ResourceManager.GetString("MESSAGE_AREA_STORING_PROGRESS", resourceCulture);
            }
        }
        
        public static string MESSAGE_AREA_VALUES_PROCESSING {
            get {
                return ResourceManager.GetString("MESSAGE_AREA_VALUES_PROCESSING", resourceCulture);
            }
        }
        
        public static string MESSAGE_BREAKING_CONNECTIONS {
            get {
                return ResourceManager.GetString("MESSAGE_BREAKING_CONNECTIONS", resourceCulture);
            }
        }
        
        public static string MESSAGE_CATCHMENT_STORING_PROGRESS {
            get {
                return ResourceManager.GetString("MESSAGE_CATCHMENT_STORING_PROGRESS", resourceCulture);
            }
        }
        
        public static string MESSAGE_CREATING_POLYGON_UNION {
            get {
                return ResourceManager.GetString("MESSAGE_CREATING_POLYGON_UNION", resourceCulture);
            }
        }
        
        public static string MESSAGE_CREATING_STAGING_GEODATABASE_PROGRESS {
            get {
                return ResourceManager.GetString("MESSAGE_CREATING_STAGING_GEODATABASE_PROGRESS", resourceCulture);
            }
        }
        
        public static string MESSAGE_CSVREADER_BLOCKED_FILE_TEMPLATE {
            get {
                return ResourceManager.GetString("MESSAGE_CSVREADER_BLOCKED_FILE_TEMPLATE", resourceCulture);
            }
        }
        
        public static string MESSAGE_CSVREADER_DIRECTORY_NOT_FOUND_TEMPLATE {
            get {
                return ResourceManager.GetString("MESSAGE_CSVREADER_DIRECTORY_NOT_FOUND_TEMPLATE", resourceCulture);
            }
        }
        
        public static string MESSAGE_CSVREADER_FILE_NOT_FOUND_TEMPLATE {
            get {
                return ResourceManager.GetString("MESSAGE_CSVREADER_FILE_NOT_FOUND_TEMPLATE", resourceCulture);
            }
        }
        
        public static string MESSAGE_FILE_IS_EMPTY {
            get {
                return ResourceManager.GetString("MESSAGE_FILE_IS_EMPTY", resourceCulture);
            }
        }
        
        public static string MESSAGE_FROM_MANHOLES_PROCESSING {
            get {
                return ResourceManager.GetString("MESSAGE_FROM_MANHOLES_PROCESSING", resourceCulture);
            }
        }
        
        public static string MESSAGE_IMPORT_RESULT {
            get {
                return ResourceManager.GetString("MESSAGE_IMPORT_RESULT", resourceCulture);
            }
        }
        
        public static string MESSAGE_INVALID_FILE_NAME {
            get {
                return ResourceManager.GetString("MESSAGE_INVALID_FILE_NAME", resourceCulture);
            }
        }
        
        public static string MESSAGE_IS_NOT_IMPLEMENTED {
            get {
                return ResourceManager.GetString("MESSAGE_IS_NOT_IMPLEMENTED", resourceCulture);
            }
        }
        
        public static string MESSAGE_OLD_CATCHMENTS_REMOVING_PROGRESS {
            get {
                return ResourceManager.GetString("MESSAGE_OLD_CATCHMENTS_REMOVING_PROGRESS", resourceCulture);
            }
        }
        
        public static string MESSAGE_OPERATION_WAS_CANCELLED {
            get {
                return ResourceManager.GetString("MESSAGE_OPERATION_WAS_CANCELLED", resourceCulture);
            }
        }
        
        public static string MESSAGE_SAVE_ERROR_CHECKINGS_SETTINGS_BEFORE_CONTINUE {
            get {
                return ResourceManager.GetString("MESSAGE_SAVE_ERROR_CHECKINGS_SETTINGS_BEFORE_CONTINUE", resourceCulture);
            }
        }
        
        public static string MESSAGE_STEP {
            get {
                return ResourceManager.GetString("MESSAGE_STEP", resourceCulture);
            }
        }
        
        public static string MESSAGE_TO_MANHOLES_PROCESSING {
            get {
                return ResourceManager.GetString("MESSAGE_TO_MANHOLES_PROCESSING", resourceCulture);
            }
        }
        
        public static string MESSAGE_UPDATING {
            get {
                return ResourceManager.GetString("MESSAGE_UPDATING", resourceCulture);
            }
        }
        
        public static string MESSAGE_VALUE_MUST_BE_GE_VALUE {
            get {
                return ResourceManager.GetString("MESSAGE_VALUE_MUST_BE_GE_VALUE", resourceCulture);
            }
        }
        
        public static string MESSAGE_VALUE_MUST_BE_GT_VALUE {
            get {
                return ResourceManager.GetString("MESSAGE_VALUE_MUST_BE_GT_VALUE", resourceCulture);
            }
        }
        
        public static string METHOD_IS_NOT_STATIC {
            get {
                return ResourceManager.GetString("METHOD_IS_NOT_STATIC", resourceCulture);
            }
        }
        
        public static string MIGRATED_NATURAL_AREA {
            get {
                return ResourceManager.GetString("MIGRATED_NATURAL_AREA", resourceCulture);
            }
        }
        
        public static string MIGRATED_PARTIALLY_SEALED_AREA {
            get {
                return ResourceManager.GetString("MIGRATED_PARTIALLY_SEALED_AREA", resourceCulture);
            }
        }
        
        public static string MINIMUM_INVERT_LEVEL {
            get {
                return ResourceManager.GetString("MINIMUM_INVERT_LEVEL", resourceCulture);
            }
        }
        
        public static string MISSING {
            get {
                return ResourceManager.GetString("MISSING", resourceCulture);
            }
        }
        
        public static string MISSING_DATA {
            get {
                return ResourceManager.GetString("MISSING_DATA", resourceCulture);
            }
        }
        
        public static string MISSING_REFERENCED_OBJECTS_LAYER_NAME {
            get {
                return ResourceManager.GetString("MISSING_REFERENCED_OBJECTS_LAYER_NAME", resourceCulture);
            }
        }
        
        public static string MISSING_REFERENCES_TEMPLATE {
            get {
                return ResourceManager.GetString("MISSING_REFERENCES_TEMPLATE", resourceCulture);
            }
        }
        
        public static string MODEL_AREA_MUST_BE_GREATER_OR_EQUAL_TO_1_SQM {
            get {
                return ResourceManager.GetString("MODEL_AREA_MUST_BE_GREATER_OR_EQUAL_TO_1_SQM", resourceCulture);
            }
        }
        
        public static string MODEL_COMPARISON {
            get {
                return ResourceManager.GetString("MODEL_COMPARISON", resourceCulture);
            }
        }
        
        public static string MODEL_DATABASE_EXISTS_CAPTION {
            get {
                return ResourceManager.GetString("MODEL_DATABASE_EXISTS_CAPTION", resourceCulture);
            }
        }
        
        public static string MODEL_DATABASE_EXISTS_EXPORT_QUESTION {
            get {
                return ResourceManager.GetString("MODEL_DATABASE_EXISTS_EXPORT_QUESTION", resourceCulture);
            }
        }
        
        public static string MODEL_DEFINITION_EXISTS_VALIDATION {
            get {
                return ResourceManager.GetString("MODEL_DEFINITION_EXISTS_VALIDATION", resourceCulture);
            }
        }
        
        public static string MODEL_DEFINTION_DIRECTORY_DOES_NOT_EXIST {
            get {
                return ResourceManager.GetString("MODEL_DEFINTION_DIRECTORY_DOES_NOT_EXIST", resourceCulture);
            }
        }
        
        public static string MODEL_DIRECTORY {
            get {
                return ResourceManager.GetString("MODEL_DIRECTORY", resourceCulture);
            }
        }
        
        public static string MODEL_DIRECTORY_DOES_NOT_EXIST {
            get {
                return ResourceManager.GetString("MODEL_DIRECTORY_DOES_NOT_EXIST", resourceCulture);
            }
        }
        
        public static string MODEL_EXISTS_VALIDATION {
            get {
                return ResourceManager.GetString("MODEL_EXISTS_VALIDATION", resourceCulture);
            }
        }
        
        public static string MODEL_FOR_SIMULATION_IS_NOT_FOUND_TEMPLATE {
            get {
                return ResourceManager.GetString("MODEL_FOR_SIMULATION_IS_NOT_FOUND_TEMPLATE", resourceCulture);
            }
        }
        
        public static string MODEL_GENERATOR_NAME {
            get {
                return ResourceManager.GetString("MODEL_GENERATOR_NAME", resourceCulture);
            }
        }
        
        public static string MODEL_MENU {
            get {
                return ResourceManager.GetString("MODEL_MENU", resourceCulture);
            }
        }
        
        public static string MODEL_NAME_MUST_BE_SPECIFIED {
            get {
                return ResourceManager.GetString("MODEL_NAME_MUST_BE_SPECIFIED", resourceCulture);
            }
        }
        
        public static string MODEL_SHAPEFILE_POSTFIX {
            get {
                return ResourceManager.GetString("MODEL_SHAPEFILE_POSTFIX", resourceCulture);
            }
        }
        
        public static string MODELL_COMPARISON {
            get {
                return ResourceManager.GetString("MODELL_COMPARISON", resourceCulture);
            }
        }
        
        public static string MODERATE {
            get {
                return ResourceManager.GetString("MODERATE", resourceCulture);
            }
        }
        
        public static string MOVING_MANHOLE {
            get {
                return ResourceManager.GetString("MOVING_MANHOLE", resourceCulture);
            }
        }
        
        public static string MULTIPLIER {
            get {
                return ResourceManager.GetString("MULTIPLIER", resourceCulture);
            }
        }
        
        public static string MUST_BE_A_NUMBER_TEMPLATE {
            get {
                return ResourceManager.GetString("MUST_BE_A_NUMBER_TEMPLATE", resourceCulture);
            }
        }
        
        public static string MUST_BE_A_TIME_SPAN_TEMPLATE {
            get {
                return ResourceManager.GetString("MUST_BE_A_TIME_SPAN_TEMPLATE", resourceCulture);
            }
        }
        
        public static string MUST_BE_POSITIVE_VALUE_TEMPATE {
            get {
                return ResourceManager.GetString("MUST_BE_POSITIVE_VALUE_TEMPATE", resourceCulture);
            }
        }
        
        public static string MUST_IMPLEMENT_TEMPLATE {
            get {
                return ResourceManager.GetString("MUST_IMPLEMENT_TEMPLATE", resourceCulture);
            }
        }
        
        public static string MUST_NOT_EXCEED_HUNDRET_TEMPLATE {
            get {
                return ResourceManager.GetString("MUST_NOT_EXCEED_HUNDRET_TEMPLATE", resourceCulture);
            }
        }
        
        public static string NAME_CONTAINS_INVALID_CHARACTERS {
            get {
                return ResourceManager.GetString("NAME_CONTAINS_INVALID_CHARACTERS", resourceCulture);
            }
        }
        
        public static string NAME_CONTAINS_SPACES_PATTERN {
            get {
                return ResourceManager.GetString("NAME_CONTAINS_SPACES_PATTERN", resourceCulture);
            }
        }
        
        public static string NAME_IS_NOT_VALID {
            get {
                return ResourceManager.GetString("NAME_IS_NOT_VALID", resourceCulture);
            }
        }
        
        public static string NAME_NOT_UNIQUE_TEMPLATE {
            get {
                return ResourceManager.GetString("NAME_NOT_UNIQUE_TEMPLATE", resourceCulture);
            }
        }
        
        public static string NATIVE_CROSS_SECTION_TYPE_CIRCLE {
            get {
                return ResourceManager.GetString("NATIVE_CROSS_SECTION_TYPE_CIRCLE", resourceCulture);
            }
        }
        
        public static string NATIVE_CROSS_SECTION_TYPE_EGG_WH_23 {
            get {
                return ResourceManager.GetString("NATIVE_CROSS_SECTION_TYPE_EGG_WH_23", resourceCulture);
            }
        }
        
        public static string NATIVE_CROSS_SECTION_TYPE_HORSESHOE_DIN_WH_215 {
            get {
                return ResourceManager.GetString("NATIVE_CROSS_SECTION_TYPE_HORSESHOE_DIN_WH_215", resourceCulture);
            }
        }
        
        public static string NEGATIVE_BUFFER_DISTANCE {
            get {
                return ResourceManager.GetString("NEGATIVE_BUFFER_DISTANCE", resourceCulture);
            }
        }
        
        public static string NET_FILE_HAS_UNKNOWN_STRUCTURE {
            get {
                return ResourceManager.GetString("NET_FILE_HAS_UNKNOWN_STRUCTURE", resourceCulture);
            }
        }
        
        public static string NET_VOLUME {
            get {
                return ResourceManager.GetString("NET_VOLUME", resourceCulture);
            }
        }
        
        public static string NET_VOLUME_DITCH {
            get {
                return ResourceManager.GetString("NET_VOLUME_DITCH", resourceCulture);
            }
        }
        
        public static string NEW {
            get {
                return ResourceManager.GetString("NEW", resourceCulture);
            }
        }
        
        public static string NEW_HOUSING_ESTATE_AREA_HAS_NO_VALID_CATCHMENT_ID {
            get {
                return ResourceManager.GetString("NEW_HOUSING_ESTATE_AREA_HAS_NO_VALID_CATCHMENT_ID", resourceCulture);
            }
        }
        
        public static string NEW_RAINGAUGE_CREATE_TEMPLATE {
            get {
                return ResourceManager.GetString("NEW_RAINGAUGE_CREATE_TEMPLATE", resourceCulture);
            }
        }
        
        public static string NEW_SUBCATCHMENT_CREATE_TEMPLATE {
            get {
                return ResourceManager.GetString("NEW_SUBCATCHMENT_CREATE_TEMPLATE", resourceCulture);
            }
        }
        
        public static string NEWLY_SELECTED_EDGES_MUST_FORM_A_CONTINOUOS_PATH_WITH_THE_EDGES_CONTAINED_IN_THE_EXISTING_PATH {
            get {
                return ResourceManager.GetString("NEWLY_SELECTED_EDGES_MUST_FORM_A_CONTINOUOS_PATH_WITH_THE_EDGES_CONTAINED_IN_THE_EXISTING_PATH", resourceCulture);
            }
        }
        
        public static string NO_2D_RESULT_AVAILABLE {
            get {
                return ResourceManager.GetString("NO_2D_RESULT_AVAILABLE", resourceCulture);
            }
        }
        
        public static string NO_ACTIVE_RESULT_DATABASE_SPECIFIED {
            get {
                return ResourceManager.GetString("NO_ACTIVE_RESULT_DATABASE_SPECIFIED", resourceCulture);
            }
        }
        
        public static string NO_ATTRIBUTE_DIFFERS {
            get {
                return ResourceManager.GetString("NO_ATTRIBUTE_DIFFERS", resourceCulture);
            }
        }
        
        public static string NO_BINARY_FILE {
            get {
                return ResourceManager.GetString("NO_BINARY_FILE", resourceCulture);
            }
        }
        
        public static string NO_BOUNDARY_EXISTS_COPY_QUESTION {
            get {
                return ResourceManager.GetString("NO_BOUNDARY_EXISTS_COPY_QUESTION", resourceCulture);
            }
        }
        
        public static string NO_CATCHMENTS_ARE_SELECTED {
            get {
                return ResourceManager.GetString("NO_CATCHMENTS_ARE_SELECTED", resourceCulture);
            }
        }
        
        public static string NO_COMPATIBLE_VERSION_OF_HE_FOUND {
            get {
                return ResourceManager.GetString("NO_COMPATIBLE_VERSION_OF_HE_FOUND", resourceCulture);
            }
        }
        
        public static string NO_CONTROL_SECTION_RESULTS {
            get {
                return ResourceManager.GetString("NO_CONTROL_SECTION_RESULTS", resourceCulture);
            }
        }
        
        public static string NO_CROSS_SECTION_ID_PROVIDED {
            get {
                return ResourceManager.GetString("NO_CROSS_SECTION_ID_PROVIDED", resourceCulture);
            }
        }
        
        public static string NO_DATA_TO_SHOW_CURVE {
            get {
                return ResourceManager.GetString("NO_DATA_TO_SHOW_CURVE", resourceCulture);
            }
        }
        
        public static string NO_DESCRIPTION_FILE {
            get {
                return ResourceManager.GetString("NO_DESCRIPTION_FILE", resourceCulture);
            }
        }
        
        public static string NO_ELEMENT_NAME_FOUN_DURING_SEARCH {
            get {
                return ResourceManager.GetString("NO_ELEMENT_NAME_FOUN_DURING_SEARCH", resourceCulture);
            }
        }
        
        public static string NO_ELEVATION_CHECK_RESULTS {
            get {
                return ResourceManager.GetString("NO_ELEVATION_CHECK_RESULTS", resourceCulture);
            }
        }
        
        public static string NO_ERROR_FOUND {
            get {
                return ResourceManager.GetString("NO_ERROR_FOUND", resourceCulture);
            }
        }
        
        public static string NO_GEODATABASE_NAME_PROVIDED {
            get {
                return ResourceManager.GetString("NO_GEODATABASE_NAME_PROVIDED", resourceCulture);
            }
        }
        
        public static string NO_GROUP_COLLECTION_IS_SELECTED {
            get {
                return ResourceManager.GetString("NO_GROUP_COLLECTION_IS_SELECTED", resourceCulture);
            }
        }
        
        public static string NO_GROUP_HAS_BEEN_SELECTED {
            get {
                return ResourceManager.GetString("NO_GROUP_HAS_BEEN_SELECTED", resourceCulture);
            }
        }
        
        public static string NO_GROUP_LAYER_CHOSEN {
            get {
                return ResourceManager.GetString("NO_GROUP_LAYER_CHOSEN", resourceCulture);
            }
        }
        
        public static string NO_INPUT_DIRECTORY_WITH_SCENARIOS {
            get {
                return ResourceManager.GetString("NO_INPUT_DIRECTORY_WITH_SCENARIOS", resourceCulture);
            }
        }
        
        public static string NO_LAYERS_LOADED_BECAUSE_NO_CHANGES {
            get {
                return ResourceManager.GetString("NO_LAYERS_LOADED_BECAUSE_NO_CHANGES", resourceCulture);
            }
        }
        
        public static string NO_MANHOLES_SELECTED {
            get {
                return ResourceManager.GetString("NO_MANHOLES_SELECTED", resourceCulture);
            }
        }
        
        public static string NO_MEASUREMENT_DATA_SELECTED {
            get {
                return ResourceManager.GetString("NO_MEASUREMENT_DATA_SELECTED", resourceCulture);
            }
        }
        
        public static string NO_MODEL_SELECTED {
            get {
                return ResourceManager.GetString("NO_MODEL_SELECTED", resourceCulture);
            }
        }
        
        public static string NO_NAME_FOR_OUTPUT_DIRECTORY_PROVIDED {
            get {
                return ResourceManager.GetString("NO_NAME_FOR_OUTPUT_DIRECTORY_PROVIDED", resourceCulture);
            }
        }
        
        public static string NO_NAME_TEMPLATE {
            get {
                return ResourceManager.GetString("NO_NAME_TEMPLATE", resourceCulture);
            }
        }
        
        public static string NO_PERMISSION_TO_READ_FILE_TEMPLATE {
            get {
                return ResourceManager.GetString("NO_PERMISSION_TO_READ_FILE_TEMPLATE", resourceCulture);
            }
        }
        
        public static string NO_PLACE_TO_INSERT_POINT_INTO {
            get {
                return ResourceManager.GetString("NO_PLACE_TO_INSERT_POINT_INTO", resourceCulture);
            }
        }
        
        public static string NO_POLYGON_LAYER_PROVIDED {
            get {
                return ResourceManager.GetString("NO_POLYGON_LAYER_PROVIDED", resourceCulture);
            }
        }
        
        public static string NO_RAIN_GRID_ASSIGNED {
            get {
                return ResourceManager.GetString("NO_RAIN_GRID_ASSIGNED", resourceCulture);
            }
        }
        
        public static string NO_RASTER_DATASET_FOUND_THAT_STARTS_WITH_OAK_AND_ENDS_WITH_A_VALID_TIMESTEP_IDENTIFIER {
            get {
                return ResourceManager.GetString("NO_RASTER_DATASET_FOUND_THAT_STARTS_WITH_OAK_AND_ENDS_WITH_A_VALID_TIMESTEP_IDENTIFIER", resourceCulture);
            }
        }
        
        public static string NO_REFERENCE_POINT_LAYER_PROVIDED {
            get {
                return ResourceManager.GetString("NO_REFERENCE_POINT_LAYER_PROVIDED", resourceCulture);
            }
        }
        
        public static string NO_RESULT_FILE_IS_LOADED {
            get {
                return ResourceManager.GetString("NO_RESULT_FILE_IS_LOADED", resourceCulture);
            }
        }
        
        public static string NO_RESULT_LOCATED {
            get {
                return ResourceManager.GetString("NO_RESULT_LOCATED", resourceCulture);
            }
        }
        
        public static string NO_RESULT_SELECTED {
            get {
                return ResourceManager.GetString("NO_RESULT_SELECTED", resourceCulture);
            }
        }
        
        public static string NO_RESULT_TYPE_IS_SPECIFIED {
            get {
                return ResourceManager.GetString("NO_RESULT_TYPE_IS_SPECIFIED", resourceCulture);
            }
        }
        
        public static string NO_SCENARIO_PROVIDED {
            get {
                return ResourceManager.GetString("NO_SCENARIO_PROVIDED", resourceCulture);
            }
        }
        
        public static string NO_SIMULATION_PARAMETERS {
            get {
                return ResourceManager.GetString("NO_SIMULATION_PARAMETERS", resourceCulture);
            }
        }
        
        public static string NO_SITE_AREA_LAYER_HAS_BEEN_CHOSEN {
            get {
                return ResourceManager.GetString("NO_SITE_AREA_LAYER_HAS_BEEN_CHOSEN", resourceCulture);
            }
        }
        
        public static string NO_SUITABLE_COMPARISON_GROUP_LAYER_FOUND {
            get {
                return ResourceManager.GetString("NO_SUITABLE_COMPARISON_GROUP_LAYER_FOUND", resourceCulture);
            }
        }
    }
}
